/*
 * Holds one product's flag positions and hash key and decides whether a company and licence pair
 * grants that product. Every check ends in the overload taking company, licence, licence kind and
 * demo. That overload loads the pair into the shared LicensClass under the total, internet or
 * product hash key and reads the matching flag, trying the requested kinds in that order. The
 * overloads without company and licence first read the pair from the registry through RegEntry.
 * The shorter overloads fill in the Any kind or try sharp and then demo.
 */
using CaldalixLicens;
using System.Linq;

namespace PelneBex
{
    class Product
    {
        private ProductEnum productID;
        private string productName;
        private string hashKey;
        /// <summary>
        /// Positions of the sharp and demo flags in the total licence; LicenseTotalClass sets them
        /// to twice the enum value and one more.
        /// </summary>
        private short totalFlagIndex;
        private short totalDemoFlagIndex;
        /// <summary>
        /// Positions in the internet licence; LicenseTotalClass gives them the same values as the
        /// total positions.
        /// </summary>
        private short internetFlagIndex;
        private short internetDemoFlagIndex;
        /// <summary>
        /// Position of the demo flag in the product's own licence, or -1 when that licence carries
        /// none; see the individual branch of IsProductValid.
        /// </summary>
        private short individualDemoFlagIndex;
        private bool isInternetProduct;
        /// <summary>
        /// Read only for Kryptering_Server, where it replaces the sharp result of the individual
        /// check.
        /// </summary>
        private short SERVER_INDEX_KRYPTERING;

        public ProductEnum ProductID
        {
            get
            {
                return productID;
            }
            set
            {
                productID = value;
            }
        }

        public string ProductName
        {
            get
            {
                return productName;
            }
            set
            {
                productName = value;
            }
        }

        public string HashKey
        {
            get
            {
                return hashKey;
            }
            set
            {
                hashKey = value;
            }
        }

        public short TotalFlagIndex
        {
            get
            {
                return totalFlagIndex;
            }
            set
            {
                totalFlagIndex = value;
            }
        }

        public short TotalDemoFlagIndex
        {
            get
            {
                return totalDemoFlagIndex;
            }
            set
            {
                totalDemoFlagIndex = value;
            }
        }

        public short InternetFlagIndex
        {
            get
            {
                return internetFlagIndex;
            }
            set
            {
                internetFlagIndex= value;
            }
        }

        public short InternetDemoFlagIndex
        {
            get
            {
                return internetDemoFlagIndex;
            }
            set
            {
                internetDemoFlagIndex = value;
            }
        }

        public short IndividualDemoFlagindex
        {
            get
            {
                return individualDemoFlagIndex;
            }
            set
            {
                individualDemoFlagIndex = value;
            }
        }

        public bool IsInternetProduct
        {
            get
            {
                return isInternetProduct;
            }
            set
            {
                isInternetProduct = value;
            }
        }

        Product()   // The default constructor MUST be private
        {
        }

        /// <summary>
        /// Stores the flag positions as given, without range checks; a negative
        /// individualDemoFlagIndex marks a product whose own licence has no demo flag.
        /// </summary>
        public Product(ProductEnum productID, string productName, string hashKey, short totalFlagIndex, short totalDemoFlagIndex, short internetFlagIndex, short internetDemoFlagIndex, short individualDemoFlagIndex, bool isInternetProduct)
        {
            this.productID = productID;
            this.productName = productName;
            this.hashKey = hashKey;
            this.totalFlagIndex = totalFlagIndex;
            this.totalDemoFlagIndex = totalDemoFlagIndex;
            this.internetFlagIndex = internetFlagIndex;
            this.internetDemoFlagIndex = internetDemoFlagIndex;
            this.individualDemoFlagIndex = individualDemoFlagIndex;
            this.isInternetProduct = isInternetProduct;
        }        

        /// <summary>
        /// Check if preferred type of license (Total/Internet/Individual) is valid. Check for both sharp- and demo licenses
        /// </summary>
        public bool IsProductValid(LicensClass myLicense, string company, string license, LicenseTypeEnum licenseType)
        {
            // Sharp is tried before demo; the result is true when either flag grants the product.
            return IsProductValid(myLicense, company, license, licenseType, false) ||
                IsProductValid(myLicense, company, license, licenseType, true);
        }

        /// <summary>
        /// Check if preferred type of license (Total/Internet/Individual) is valid. Check for both sharp- or demo licenses, depending of "demo"
        /// </summary>
        public bool IsProductValid(LicensClass myLicense, string company, string license, LicenseTypeEnum licenseType, bool demo)
        {
            // An empty company or licence skips every kind and ends in false.
            if (company.Length > 0 && license.Length > 0)
            {
                // Check Total-license
                if (licenseType == LicenseTypeEnum.Total || licenseType == LicenseTypeEnum.Any)
                {
                    // Any exception while loading or reading the licence counts as not granted,
                    // and the next requested kind is tried.
                    try
                    {
                        myLicense.SetKey(LicenseTotalClass.gHASH_KEY_TOTAL);
                        myLicense.SetData("{" + company + "}" + license);
                        // Only the flag matching demo is read, so a licence with just the demo
                        // flag set fails the sharp check, and the reverse.
                        if (demo)
                        {
                            if (myLicense.get_Bool(totalDemoFlagIndex))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (myLicense.get_Bool(totalFlagIndex))
                            {
                                return true;
                            }
                        }
                    }
                    catch
                    {
                        ; // just do nothing if exception
                    }
                }

                // Check internet-license
                if (licenseType == LicenseTypeEnum.Internet || licenseType == LicenseTypeEnum.Any)
                {
                    try
                    {
                        myLicense.SetKey(LicenseTotalClass.gHASH_KEY_INTERNET);
                        myLicense.SetData("{" + company + "}" + license);
                        if (demo)
                        {
                            if (myLicense.get_Bool(internetDemoFlagIndex))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (myLicense.get_Bool(internetFlagIndex))
                            {
                                return true;
                            }
                        }
                    }
                    catch
                    {
                        ; // just do nothing if exception
                    }
                }

                // Check individual product-license
                if (licenseType == LicenseTypeEnum.Individual || licenseType == LicenseTypeEnum.Any)
                {
                    bool returnBool;
                    bool indiDemoFlagBool;

                    try
                    {
                        // Unlike the total and internet branches, this one returns its result
                        // directly instead of falling through to the final false.
                        myLicense.SetKey(hashKey);
                        myLicense.SetData("{" + company + "}" + license);

                        // With a demo flag, set means demo and clear means sharp. Example: for
                        // Arkivering with the flag set, a demo check gives true and a sharp check
                        // false.
                        if (individualDemoFlagIndex >= 0)
                        {
                            indiDemoFlagBool = myLicense.get_Bool(individualDemoFlagIndex);

                            if (demo && indiDemoFlagBool == true)// If checking for demo-license
                            {
                                returnBool = true;
                            }
                            else if (!demo && indiDemoFlagBool == false)
                            {
                                returnBool = true;
                            }
                            else
                            {
                                returnBool = false;
                            }
                        }
                        else
                        {
                            // Without a demo flag, any licence that loads and reads without an
                            // exception counts as sharp and never as demo.
                            returnBool = !demo;
                        }
                        // For Kryptering_Server the sharp result is replaced by the flag at
                        // SERVER_INDEX_KRYPTERING; the demo result is kept.
                        if (this.productID == ProductEnum.Kryptering_Server)
                        {
                            if(!demo)
                                returnBool = myLicense.get_Bool(SERVER_INDEX_KRYPTERING);
                        }

                        return returnBool;
                    }
                    catch
                    {
                        ; // just do nothing if exception
                    }
                }
            }

            // Reached on empty input, when no requested kind grants the product, or after an
            // exception in the individual branch.
            return false;
        }

        /// <summary>
        /// Also check for demo-license
        /// </summary>
        public bool IsProductValid(LicensClass myLicense, string company, string license)
        {
            // Tries all licence kinds, sharp first and then demo.
            return IsProductValid(myLicense, company, license, false) ||
                IsProductValid(myLicense, company, license, true);
        }

        /// <summary>
        /// Don't check if sharp- or demo-license. Check "demo"
        /// </summary>
        public bool IsProductValid(LicensClass myLicense, string company, string license, bool demo)
        {
            return IsProductValid(myLicense, company, license, LicenseTypeEnum.Any, demo);
        }

        public bool IsProductValid(LicensClass myLicense)
        {
            // Registry variant: true when any stored licence grants the product, either as sharp
            // or as demo.
            return IsProductValid(myLicense, false) ||
                   IsProductValid(myLicense, true);
        }

        public bool IsProductValid(LicensClass myLicense, bool demo)
        {
            return IsProductValid(myLicense, LicenseTypeEnum.Any, demo);
        }

        /// <summary>
        /// Don't check if sharp- or demo-license. Check "demo".
        /// Check company & license for registry 
        /// </summary>
        public bool IsProductValid(LicensClass myLicense, LicenseTypeEnum licenseType)
        {
            return IsProductValid(myLicense, licenseType, false) ||
                    IsProductValid(myLicense, licenseType, true);
        }

        public bool IsProductValid(LicensClass myLicense, LicenseTypeEnum licenseType, bool demo)
        {
            // One entry is reused: each GetData call overwrites what the previous kind read.
            RegEntry registry = new RegEntry();

            if (licenseType == LicenseTypeEnum.Total || licenseType == LicenseTypeEnum.Any)
            {
                // Check Total-license from registry
                registry.GetData(LicenseTypeEnum.Total);
                // GetData for Total and Internet turns missing values into empty strings, so these
                // null checks pass, and empty values are rejected by the company-and-license
                // overload.
                if (registry.Company != null && registry.License != null)
                {
                    if (IsProductValid(myLicense, registry.Company, registry.License, LicenseTypeEnum.Total, demo))
                    {
                        return true;
                    }
                }
            }

            if (licenseType == LicenseTypeEnum.Internet || licenseType == LicenseTypeEnum.Any)
            {
                // Check Internet-license from registry
                registry.GetData(LicenseTypeEnum.Internet);
                if (registry.Company != null && registry.License != null)
                {
                    if (IsProductValid(myLicense, registry.Company, registry.License, LicenseTypeEnum.Internet, demo))
                    {
                        return true;
                    }
                }
            }

            if (licenseType == LicenseTypeEnum.Individual || licenseType == LicenseTypeEnum.Any)
            {
                // Check individual-product-license from registry
                registry.GetData(productID);
            }
            // This check sits outside the Individual condition, so it runs for every kind on the
            // values the entry read last. With Any and a product that has no own store, those are
            // still the internet values.
            if (registry.Company != null && registry.License != null)
            {
                if (IsProductValid(myLicense, registry.Company, registry.License, LicenseTypeEnum.Individual, demo))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
