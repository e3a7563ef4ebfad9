using System.Collections.Generic;

namespace PelneBex
{
    /// <summary>
    /// Maps a ProductEnum value to its Product. DictionaryBase keeps the entries in a Hashtable, so
    /// Add throws ArgumentException on a duplicate key, and the getter returns null for a missing
    /// key.
    /// </summary>
    class Products : System.Collections.DictionaryBase
    {
        /// <summary>
        /// Adds a product.
        /// </summary>
        /// <param name="newID">Key for the product.</param>
        /// <param name="p">The product to add.</param>
        public void Add(ProductEnum newID, Product p)
        {
            Dictionary.Add(newID, p);
        }
        /// <summary>
        /// Removes a product
        /// </summary>
        /// <param name="productID">Key for the product.</param>
        public void Remove(ProductEnum productID)
        {
            Dictionary.Remove(productID);
        }
        /// <summary>
        /// Gets or sets a product.
        /// </summary>
        /// <param name="productID">Key for the product.</param>
        public Product this[ProductEnum productID]
        {
            get { return (Product)Dictionary[productID]; }
            // The setter adds a new entry or replaces an existing one without throwing.
            set { Dictionary[productID] = value; }
        }
    }
}
