using CaldalixLicens;
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PelneBex
{
    /// <summary>
    /// COM clients and the licence checks see these numbers, so an existing value should keep its
    /// number and new products should take new ones.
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
    /// This enum is not exposed to COM. Any lets Product try the total, internet and individual
    /// licences in turn.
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
        /// The four include flags choose which full and demo products, valid or invalid, are
        /// returned. onlyInternet restricts the list to internet products.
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
        /// <summary>
        /// Reports a licence setting for the given product as a single flag.
        /// </summary>
        bool Maxbelopp(ProductEnum p);
        int GetProfilesCount(ProductEnum p);
        bool GetServiceBureauEnabled(ProductEnum p);
        bool GetNetworkEnabled(ProductEnum p);
        

        // För internet licenser, hämtas licens och kurser och annan information från
        // Företagsdatabasen. Detta sker via peoConvert:s license-dialog PEOCONVERTLICENSE_ConvertLicensDlg
        void ShowLicenseInfo(ProductEnum p, bool onlyInternet);
    }
}
