/*
 * Exposes licence checks to COM clients over a table of products. Each product has flag positions
 * in the total and internet licences, and some also have a registry store and hash key of their
 * own. Every check reads company and licence strings from the registry through RegEntry, loads
 * them into the one shared LicensClass object and reads a flag. A licence given by SetNewLicense
 * or the dialog is held in memory and already counts in checks until SaveLicense writes it. Each
 * check resets the shared licence object, so the detail getters validate first and load the
 * licence right before reading an index.
 */
using CaldalixLicens;
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PelneBex
{
    /// <summary>
    /// The numeric values matter: the LicenseTotalClass constructor derives each product's flag
    /// positions from them, so renumbering a member moves the flags read for it.
    /// </summary>
    [Guid("783DBCC8-5747-4f88-83AB-CAC421F19790")]
    public enum ProductEnum
    {
        Unknown = 0,
        BgCom = 1,
        BgLink = 2,
        Nordea = 3,
        SEB = 4,
        SHB = 5,
        Danske_Bank = 6,
        Presentation = 7,
        Kryptering = 8,
        Kryptering_Server = 9,
        E_Fakt = 10,
        Arkivering = 11,
        AG_Mikro = 12,
        Foretag = 13
    };

    [Guid("DB1400B5-F02F-49d3-BEC5-8C04A8CAD3FA")]
    public enum LanguageEnum
    {
        Swedish,
        English
    }

    [Guid("A2240C21-2444-4781-981C-5DD6E75F94D3")]
    public enum LicenseDlgResultEnum
    {
        Ok,
        Cancel,
        Demo
    }

    /// <summary>
    /// Selects which licence kinds a check tries. Total and Internet also select the shared
    /// registry values in RegEntry, while Individual uses the product's own store and hash key.
    /// </summary>
    enum LicenseTypeEnum
    {
        Any,        // verify total, internet & individual
        Total,      // verify total
        Internet,   // verify internet
        Individual  // verify individual
    };

    [Guid("7C7BE1EC-A255-4f25-9132-A057E1A8911B")]
    public interface ILicenseTotalClass
    {
        void SetLanguage(LanguageEnum language);
        
        /// <summary>
        /// Tries to set the new license, preferably sharp-license. If it fails,
        /// try demo instead
        /// </summary>
        bool SetNewLicense(string company, string license, DateTime datum);

        /// <summary>
        /// Shows the license dialog. If user inputs new company & license, it sets sets them via SetNewLicense
        /// </summary>
        LicenseDlgResultEnum SetNewLicenseDialog(string welcomeStr, string infoStr, bool demoPossible);

        /// <summary>
        /// Updates the registry.
        /// </summary>
        void SaveLicense();

        /// <summary>
        /// Checks if sharp product license is found in the reg or as flag in the license dialog
        /// </summary>
        bool IsProductValid(ProductEnum p);

        /// <summary>
        /// Checks if demo product license is found in the reg or as flag in the license dialog
        /// </summary>
        bool IsProductValidDemo(ProductEnum p);
        
        /// <summary>
        /// The include flags are combined with OR: a product is listed when any requested category
        /// fits, so passing both includeSharp and includeInvalidSharp lists every product.
        /// </summary>
        ProductList GetProducts(bool includeSharp, bool includeDemo, bool includeInvalidSharp, bool includeInvalidDemo, bool onlyInternet);

        string GetCompany(ProductEnum p);
        string GetLicense(ProductEnum p);
        DateTime GetLicenseDate(ProductEnum p);
        string GetProductName(ProductEnum p);
        
        /// <summary>
        /// Gets the ticket-level of the peosearch-product
        /// </summary>
        int GetTic(ProductEnum p);
        int GetUserCount(ProductEnum p);
        int GetDirectoryCount(ProductEnum p);
        bool Maxbelopp(ProductEnum p);
        int GetProfilesCount(ProductEnum p);
        bool GetServiceBureauEnabled(ProductEnum p);
        bool GetNetworkEnabled(ProductEnum p);
        

        // För internet licenser, hämtas licens och kurser och annan information från
        // Företagsdatabasen. Detta sker via peoConvert:s license-dialog PEOCONVERTLICENSE_ConvertLicensDlg
        void ShowLicenseInfo(ProductEnum p, bool onlyInternet);
    }
}

namespace PelneBex
{
    /// <summary>
    /// The licence handling that COM clients create. It holds one licence object and the product
    /// table; a licence entered through SetNewLicense or the dialog stays pending until SaveLicense.
    /// </summary>
    [Guid("7E320D14-5BE4-4D08-990D-58D98C86392D")]
    [ClassInterface(ClassInterfaceType.None)]
    public class LicenseTotalClass : ILicenseTotalClass
    {
        /// <summary>
        /// Hash keys for the total and internet licences; Product uses both, and LoadLicenseData
        /// decodes every non-individual licence with the total key.
        /// </summary>
        internal const string gHASH_KEY_TOTAL = "PelneBex.Total";
        internal const string gHASH_KEY_INTERNET = "PelneBex.Internet";

        // Indexes of the licence details in the licence data.
        private const short TIC_INDEX = 40;
        private const short USER_COUNT_INDEX = 41;
        private const short DIRECTORY_COUNT_INDEX = 42;
        private const short PROFILES_COUNT_INDEX = 43;
        private const short MAXBELOPP_INDEX = 44;
        private const short SERVICE_BUREAU_INDEX = 45;
        private const short NETWORK_INDEX = 46;

        /// <summary>
        /// Shared by every check: each Product.IsProductValid call and LoadLicenseData set its key
        /// and data again, so a value read from it only reflects the load just before the read.
        /// </summary>
        private LicensClass myLicense = new LicensClass();
        private Products products = new Products();
        private LanguageEnum language = LanguageEnum.Swedish;
        /// <summary>
        /// Licence accepted by SetNewLicense but not yet written; null until then. IsValid also
        /// counts it, so a new licence takes effect in checks before SaveLicense stores it.
        /// </summary>
        private RegEntry pending;

        public LicenseTotalClass()
        {
            // Unknown gets no entry in the product table, so lookups for it find nothing.
            foreach (ProductEnum p in Enum.GetValues(typeof(ProductEnum)))
            {
                if (p == ProductEnum.Unknown)
                    continue;
                short i = (short)p;
                // Products with a registry home of their own have an individual licence with a
                // demo flag at index 0; the others have none.
                bool individual = p == ProductEnum.Arkivering || p == ProductEnum.Kryptering ||
                    p == ProductEnum.Kryptering_Server || p == ProductEnum.Presentation;
                bool internet = p == ProductEnum.BgLink || p == ProductEnum.E_Fakt;
                // Flag positions come from the enum value: for SEB (4) the sharp flag is 8 and the
                // demo flag 9, the same pair in the total and the internet licence. The hash key
                // is "PelneBex." plus the enum name, for example "PelneBex.SEB".
                products.Add(p, new Product(p, p.ToString(), "PelneBex." + p, (short)(2 * i), (short)(2 * i + 1),
                    (short)(2 * i), (short)(2 * i + 1), (short)(individual ? 0 : -1), internet));
            }
        }

        internal string Text(string swedish, string english)
        {
            // Swedish is the default and is returned for any language other than English.
            return language == LanguageEnum.English ? english : swedish;
        }

        public void SetLanguage(LanguageEnum language)
        {
            this.language = language;
        }

        public bool SetNewLicense(string company, string license, DateTime datum)
        {
            // Every product is tried with every licence kind, sharp and demo, and one match is
            // enough to accept the pair. Nothing is written to the registry here; the pair waits
            // for SaveLicense.
            bool valid = false;
            foreach (System.Collections.DictionaryEntry entry in products)
            {
                if (((Product)entry.Value).IsProductValid(myLicense, company, license))
                    valid = true;
            }
            if (valid)
                pending = new RegEntry(company, license, datum);
            return valid;
        }

        public LicenseDlgResultEnum SetNewLicenseDialog(string welcomeStr, string infoStr, bool demoPossible)
        {
            // The dialog receives this object; its Result is read after ShowDialog returns and
            // before the using block disposes the dialog.
            using (LicenseDialog dialog = new LicenseDialog(this, welcomeStr, infoStr, demoPossible))
            {
                dialog.ShowDialog();
                return dialog.Result;
            }
        }

        public void SaveLicense()
        {
            // Without a pending licence there is nothing to save.
            if (pending == null)
                return;
            // The pending licence always goes to the shared total store. Then each product that
            // accepts it as an individual licence, sharp or demo, also gets it in its own store;
            // RegEntry writes own stores only for Arkivering, Kryptering and Presentation.
            pending.SetData(LicenseTypeEnum.Total);
            foreach (System.Collections.DictionaryEntry entry in products)
            {
                Product product = (Product)entry.Value;
                if (product.IsProductValid(myLicense, pending.Company, pending.License, LicenseTypeEnum.Individual))
                    pending.SetData(product.ProductID);
            }
        }

        public bool IsProductValid(ProductEnum p)
        {
            return IsValid(p, false);
        }

        public bool IsProductValidDemo(ProductEnum p)
        {
            return IsValid(p, true);
        }

        private bool IsValid(ProductEnum p, bool demo)
        {
            Product product = products[p];
            // The stored registry licences are checked first, with every licence kind; the pending
            // licence only counts once one has been set. Both checks reset myLicense.
            return product.IsProductValid(myLicense, demo) ||
                (pending != null && product.IsProductValid(myLicense, pending.Company, pending.License, demo));
        }

        public ProductList GetProducts(bool includeSharp, bool includeDemo, bool includeInvalidSharp, bool includeInvalidDemo, bool onlyInternet)
        {
            ProductList list = new ProductList();
            foreach (ProductEnum p in Enum.GetValues(typeof(ProductEnum)))
            {
                // With onlyInternet, only BgLink and E_Fakt remain, the two products the
                // constructor marks as internet products.
                if (p == ProductEnum.Unknown || (onlyInternet && !products[p].IsInternetProduct))
                    continue;
                bool sharp = IsProductValid(p);
                bool demo = IsProductValidDemo(p);
                // Example: with includeSharp and includeInvalidDemo, a product with only a demo
                // licence is skipped, while one with no licence at all is listed because it has no
                // demo licence.
                if ((includeSharp && sharp) || (includeDemo && demo) || (includeInvalidSharp && !sharp) || (includeInvalidDemo && !demo))
                    list.Add(p);
            }
            return list;
        }

        /// <summary>
        /// The registry entry that holds p's licence: the product's own store, unless the total or
        /// internet licence grants it or the own store is empty.
        /// </summary>
        private RegEntry GetRegEntry(ProductEnum p, out bool individual)
        {
            RegEntry registry = new RegEntry();
            Product product = products[p];
            // Products granted by the total or internet licence skip their own store. Otherwise
            // the own store is read; for products without one the entry stays empty.
            if (!product.IsProductValid(myLicense, LicenseTypeEnum.Total) && !product.IsProductValid(myLicense, LicenseTypeEnum.Internet))
                registry.GetData(p);
            // Example: BgCom has no own store, so its entry stays empty, individual is false and
            // the total values are read instead.
            individual = registry.Company.Length > 0 && registry.License.Length > 0;
            if (!individual)
                registry.GetData(LicenseTypeEnum.Total);
            return registry;
        }

        public string GetCompany(ProductEnum p)
        {
            bool individual;
            return GetRegEntry(p, out individual).Company;
        }

        public string GetLicense(ProductEnum p)
        {
            bool individual;
            return GetRegEntry(p, out individual).License;
        }

        public DateTime GetLicenseDate(ProductEnum p)
        {
            bool individual;
            return GetRegEntry(p, out individual).Date;
        }

        public string GetProductName(ProductEnum p)
        {
            return products[p].ProductName;
        }

        /// <summary>
        /// Loads p's licence data into the licence object; false when p has no valid licence.
        /// </summary>
        private bool LoadLicenseData(ProductEnum p)
        {
            // Validation comes before the load because IsProductValid and GetRegEntry both reset
            // myLicense; loading first would leave the wrong data in it.
            if (!IsProductValid(p) && !IsProductValidDemo(p))
                return false;
            bool individual;
            RegEntry registry = GetRegEntry(p, out individual);
            // Individual licences are decoded with the product's hash key. Every other entry from
            // GetRegEntry holds the total values and is decoded with the total key.
            myLicense.SetKey(individual ? products[p].HashKey : gHASH_KEY_TOTAL);
            // Same "{company}licence" form that Product uses when it checks a licence.
            myLicense.SetData("{" + registry.Company + "}" + registry.License);
            return true;
        }

        public int GetTic(ProductEnum p)
        {
            // Without a sharp or demo licence the count is 0, and the boolean getters below return
            // false.
            return LoadLicenseData(p) ? myLicense.get_Int(TIC_INDEX) : 0;
        }

        public int GetUserCount(ProductEnum p)
        {
            return LoadLicenseData(p) ? myLicense.get_Int(USER_COUNT_INDEX) : 0;
        }

        public int GetDirectoryCount(ProductEnum p)
        {
            return LoadLicenseData(p) ? myLicense.get_Int(DIRECTORY_COUNT_INDEX) : 0;
        }

        public bool Maxbelopp(ProductEnum p)
        {
            return LoadLicenseData(p) && myLicense.get_Bool(MAXBELOPP_INDEX);
        }

        public int GetProfilesCount(ProductEnum p)
        {
            return LoadLicenseData(p) ? myLicense.get_Int(PROFILES_COUNT_INDEX) : 0;
        }

        public bool GetServiceBureauEnabled(ProductEnum p)
        {
            return LoadLicenseData(p) && myLicense.get_Bool(SERVICE_BUREAU_INDEX);
        }

        public bool GetNetworkEnabled(ProductEnum p)
        {
            return LoadLicenseData(p) && myLicense.get_Bool(NETWORK_INDEX);
        }

        public void ShowLicenseInfo(ProductEnum p, bool onlyInternet)
        {
            // With onlyInternet, products that are not internet products show nothing.
            if (onlyInternet && !products[p].IsInternetProduct)
                return;
            MessageBox.Show(LicenseInfo(p), Text("Licensinformation", "Licence information"));
        }

        internal string LicenseInfo(ProductEnum p)
        {
            string yes = Text("Ja", "Yes"), no = Text("Nej", "No");
            bool individual;
            // Company, licence and date come from the same store the getters use; the date is
            // DateTime.MinValue when none could be read. The two yes/no lines run the sharp and
            // demo checks again.
            RegEntry registry = GetRegEntry(p, out individual);
            return Text("Produkt", "Product") + ": " + GetProductName(p) + "\n" +
                Text("Företag", "Company") + ": " + registry.Company + "\n" +
                Text("Licens", "Licence") + ": " + registry.License + "\n" +
                Text("Datum", "Date") + ": " + registry.Date.ToShortDateString() + "\n" +
                Text("Full licens", "Full licence") + ": " + (IsProductValid(p) ? yes : no) + "\n" +
                Text("Demolicens", "Demo licence") + ": " + (IsProductValidDemo(p) ? yes : no);
        }
    }
}
