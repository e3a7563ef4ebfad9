/*
 * Read-only list of products handed to COM clients; only code in this assembly can create or fill
 * it, as GetProducts does.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace PelneBex
{
    // Interface and class definition for the type (.Net) COM-object ProductList

    [Guid("4042C095-C8C6-482f-B47F-E1252F14F405")]
    public interface IProductList
    {
        ProductEnum GetProduct(int i);
        int Count { get; }
    }

    [Guid("DCC5743A-C443-4772-BF19-EE90B257E5F4")]    
    [ClassInterface(ClassInterfaceType.None)]
    public class ProductList : IProductList
    {
        private ArrayList productEnums;
        
        
        internal ProductList()
        {
            productEnums = new ArrayList();
        }

        public ProductEnum GetProduct(int i)
        {
            // Indexes at or past Count throw IndexOutOfRangeException; a negative index is passed
            // to ArrayList, which throws its own out-of-range exception.
            if (i < productEnums.Count)
                return (ProductEnum) productEnums[i];
            else
                throw new IndexOutOfRangeException();
        }

        public int Count
        {
            get
            {
                return productEnums.Count;
            }
        }

        /// <summary>
        /// adds product
        /// </summary>
        internal void Add(ProductEnum p)
        {
            productEnums.Add(p);
        }
    }
}
