/*
 * Carries one company, licence and date and moves them between these fields and the Windows
 * registry. The shared total and internet values are read from the current user first, with a
 * fallback to the local machine, and are written to both. Arkivering, Kryptering and Presentation
 * each have their own local-machine store with its own value names and format. GetData fills the
 * fields and SetData writes them, so a caller first sets the fields or reads a store, as
 * SaveLicense does with the pending licence. Several registry failures show a Swedish message box.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PelneBex
{
    /// <summary>
    /// Class that gets/sets Company, License & Date from/to registry.
    /// </summary>
    class RegEntry
    {
        private static string REG_DIR_TOTAL = @"Software\Caldalix";
        /// <summary>
        /// Total and internet use the same path, so both kinds read and write the same three
        /// values.
        /// </summary>
        private static string REG_DIR_INTERNET = @"Software\Caldalix";
        private static string COMPANY_KEY = "Company"; 
        private const string LICENSE_KEY = "Lic"; 
        private static string DATE_KEY = "LicDate";

        private string company;
        private string license;
        private DateTime date;

        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        public string License
        {
            get { return license; }
            set { license = value; }
        }

        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        /// <summary>
        /// Default constructor: empty values in member-variables.
        /// </summary>
        public RegEntry()
        {
            // Empty strings rather than null, so callers can test Length even when a later GetData
            // leaves the fields untouched, as GetRegEntry does.
            company = "";
            license = "";
            date = new DateTime();
        }

        /// <summary>
        /// Non-default constructor
        /// </summary>
        public RegEntry(string company, string license, DateTime date)
        {
            this.company = company;
            this.license = license;
            this.date = date;
        }


        // GET

        /// <summary>
        /// Get for "Total" or "Internet"
        /// </summary>
        public void GetData(LicenseTypeEnum licenseType)
        {
            RegistryKey rkey = null;
            // Only Total and Internet are handled; any other kind leaves the fields unchanged.
            if (licenseType == LicenseTypeEnum.Total ||
                licenseType == LicenseTypeEnum.Internet)
            {
                try
                {
                    if (licenseType == LicenseTypeEnum.Total)
                    {
                        // The current user's values come first; the local machine is only a
                        // fallback.
                        rkey = Registry.CurrentUser.OpenSubKey(REG_DIR_TOTAL);
                    }
                    else
                    {
                        rkey = Registry.CurrentUser.OpenSubKey(REG_DIR_INTERNET);
                    }
                }
                catch
                {
                }

                if (rkey != null)
                {
                    // GetValue gives null for a missing value, and "as string" also turns a value
                    // of another type into null; both become empty strings below.
                    company = rkey.GetValue(COMPANY_KEY) as string;
                    license = rkey.GetValue(LICENSE_KEY) as string;

                    if (company == null)
                        company = "";
                    if (license == null)
                        license = "";

                    string tmp = rkey.GetValue(DATE_KEY) as string;
                    try
                    {
                        // The date is stored as text. "G" with a null provider parses the current
                        // culture's general date and time form, the form SetData writes; a missing
                        // value or another format gives DateTime.MinValue.
                        date = DateTime.ParseExact(tmp, "G", null);
                    }
                    catch
                    {
                        date = new DateTime();
                    }
                }
                else
                {
                    // No current-user key: the fields are emptied, which sends the read on to the
                    // local machine below.
                    company = "";
                    license = "";
                    date = new DateTime();
                }
                
                // Handle special case
                if (company.Equals("") || license.Equals(""))
                {
                    // When either value is empty for the current user, the local machine's values
                    // replace all three fields, even one that was set.
                    try
                    {
                        if (licenseType == LicenseTypeEnum.Total)
                        {
                            rkey = Registry.LocalMachine.OpenSubKey(REG_DIR_TOTAL);
                        }
                        else
                        {
                            rkey = Registry.LocalMachine.OpenSubKey(REG_DIR_INTERNET);
                        }
                    }
                    catch (System.Security.SecurityException)
                    {
                        // Only a SecurityException while opening is reported. rkey then still
                        // holds the current user's key, and its values are read again.
                        MessageBox.Show("Ett fel uppstod vid läsning från registret:\nDen aktuella användaren har inte rättighet att läsa från registret.", "Felmeddelande");
                    }
                    catch
                    {
                    }

                    if (rkey != null)
                    {
                        company = rkey.GetValue(COMPANY_KEY) as string;
                        license = rkey.GetValue(LICENSE_KEY) as string;

                        if (company == null)
                            company = "";
                        if (license == null)
                            license = "";

                        string tmp = rkey.GetValue(DATE_KEY) as string;
                        try
                        {
                            date = DateTime.ParseExact(tmp, "G", null);
                        }
                        catch
                        {
                            date = new DateTime();
                        }
                    }
                    else
                    {
                        // No local-machine key either, so all three fields are reset.
                        company = "";
                        license = "";
                        date = new DateTime();
                    }
                }
            }
        }

        /// <summary>
        /// Get for an individual product.
        /// </summary>
        public void GetData(ProductEnum p)
        {
            RegistryKey rkey = null;
            // Every individual store is under the local machine. Products without a branch here
            // leave the fields as they were.
            if (p == ProductEnum.Arkivering)
            {
                try
                {
                    // Failures to open other than SecurityException are ignored and leave rkey
                    // null.
                    rkey = Registry.LocalMachine.OpenSubKey(REG_DIR_TOTAL + "\\Taldato Arkivering");
                }
                catch (System.Security.SecurityException)
                {
                    MessageBox.Show("Ett fel uppstod vid läsning från registret:\nDen aktuella användaren har inte rättighet att läsa från registret.", "Felmeddelande");
                }
                catch
                {
                }                

                if (rkey != null)
                {
                    // Arkivering uses its own value names, different from the shared store's.
                    company = rkey.GetValue("Företag") as string;
                    license = rkey.GetValue("License") as string;

                    if (company == null)
                        company = "";
                    if (license == null)
                        license = "";

                    string tmp = rkey.GetValue("Datum") as string;
                    try
                    {
                        date = DateTime.ParseExact(tmp, "G", null);
                    }
                    catch
                    {
                        date = new DateTime();
                    }
                }
                else
                {
                    // Without the Arkivering key all three fields are reset.
                    company = "";
                    license = "";
                    date = new DateTime();
                }
            }

            if (p == ProductEnum.Kryptering || p == ProductEnum.Kryptering_Server)
            {
                try
                {
                    // Kryptering_Server reads the same store as Kryptering.
                    rkey = Registry.LocalMachine.OpenSubKey(REG_DIR_TOTAL + "\\Taldato Kryptering");
                    if (rkey != null)
                    {
                        // Company and licence are byte arrays here, one byte per character, and
                        // each byte becomes the char with that code. A missing value makes the
                        // cast or Length fail; the catch below swallows that and leaves the fields
                        // not yet set unchanged.
                        byte[] bcompany = (byte[])rkey.GetValue("adminCompany");
                        char[] ccompany = new Char[bcompany.Length];
                        for (int i = 0; i < bcompany.Length; ++i)
                        {
                            ccompany[i] = (char)bcompany[i];
                        }

                        company = new string(ccompany);

                        byte[] lic = (byte[])rkey.GetValue("adminLicens");
                        char[] cLic = new Char[lic.Length];
                        for (int i = 0; i < lic.Length; ++i)
                        {
                            cLic[i] = (char)lic[i];
                        }
                        license = new string(cLic);

                        // The date is text, parsed the same way as in the shared store.
                        string tmp = rkey.GetValue("Datum") as string;
                        try
                        {
                            date = DateTime.ParseExact(tmp, "G", null);
                        }
                        catch
                        {
                            date = new DateTime();
                        }
                    }
                }
                catch (System.Security.SecurityException)
                {
                    MessageBox.Show("Ett fel uppstod vid läsning från registret:\nDen aktuella användaren har inte rättighet att läsa från registret.", "Felmeddelande");
                }
                catch
                {
                }
            }

            if (p == ProductEnum.Presentation)
            {
                try
                {
                    rkey = Registry.LocalMachine.OpenSubKey(REG_DIR_TOTAL + "\\Taldato Presentation\\Data");
                }
                catch (System.Security.SecurityException)
                {
                    MessageBox.Show("Ett fel uppstod vid läsning från registret:\nDen aktuella användaren har inte rättighet att läsa från registret.", "Felmeddelande");
                }
                catch
                {
                }

                if (rkey != null)
                {
                    // Id holds "{company}licence" as one string, split at the first closing brace:
                    // "{AB}123" gives company "AB" and licence "123".
                    string companyAndLicense = rkey.GetValue("Id") as string;
                    if (companyAndLicense != null)
                    {
                        company = companyAndLicense.Substring(1, companyAndLicense.IndexOf('}') - 1);
                        license = companyAndLicense.Substring(companyAndLicense.IndexOf('}') + 1);
                   
                        string tmp = rkey.GetValue("Datum") as string;
                        try
                        {
                            date = DateTime.ParseExact(tmp, "G", null);
                        }
                        catch
                        {
                            date = new DateTime();
                        }
                    }
                    else
                    {
                        // Only a missing Id clears the fields; a missing key leaves them as they
                        // were.
                        company = "";
                        license = "";
                        date = new DateTime();
                    }
                }
            }
        }

        // SET
        
        /// <summary>
        /// Set for "Total" or "Internet"
        /// </summary>
        public void SetData(LicenseTypeEnum licenseType)
        {
            // Other kinds write nothing.
            if (licenseType == LicenseTypeEnum.Total ||
                licenseType == LicenseTypeEnum.Internet)
            {
                RegistryKey rkey;
                // Write to local machine if user has permission
                try
                {
                    if (licenseType == LicenseTypeEnum.Total)
                    {
                        // Writing to the local machine may need rights the user lacks, and any
                        // failure here is silent.
                        rkey = Registry.LocalMachine.CreateSubKey(REG_DIR_TOTAL);
                    }
                    else
                    {
                        rkey = Registry.LocalMachine.CreateSubKey(REG_DIR_INTERNET);
                    }
                    rkey.SetValue(COMPANY_KEY, company);
                    rkey.SetValue(LICENSE_KEY, license);
                    // A DateTime is stored as its string form in the current culture, which is the
                    // form GetData parses with "G".
                    rkey.SetValue(DATE_KEY, date);
                }
                catch
                {
                }

                // Allways write to current user
                try
                {
                    if (licenseType == LicenseTypeEnum.Total)
                    {
                        // The current-user write is attempted in every case, and its failures are
                        // shown to the user.
                        rkey = Registry.CurrentUser.CreateSubKey(REG_DIR_TOTAL);
                    }
                    else
                    {
                        rkey = Registry.CurrentUser.CreateSubKey(REG_DIR_INTERNET);
                    }
                    rkey.SetValue(COMPANY_KEY, company);
                    rkey.SetValue(LICENSE_KEY, license);
                    rkey.SetValue(DATE_KEY, date);
                }
                catch (System.Security.SecurityException)
                {
                    MessageBox.Show("Ett fel uppstod vid skrivning till registret:\nDen aktuella användaren har inte rättighet att skriva till registret.", "Felmeddelande");
                }
                catch
                {
                    MessageBox.Show("Ett fel uppstod vid skrivning till registret.", "Felmeddelande");
                }
            }
        }

        /// <summary>
        /// Set for an individual product. (Except for "Security Server")
        /// </summary>
        public void SetData(ProductEnum p)
        {
            RegistryKey rkey;

            // Only Arkivering, Kryptering and Presentation have a store here; other products,
            // Kryptering_Server included, write nothing. Every store is under the local machine,
            // and failures show a message.
            if (p == ProductEnum.Arkivering)
            {                
                // Write to local machine if user has permission
                try
                {
                    rkey = Registry.LocalMachine.CreateSubKey(REG_DIR_TOTAL + "\\Taldato Arkivering");

                    rkey.SetValue("Företag", company);
                    rkey.SetValue("License", license);
                    // The date is written as text in the current culture, as in the shared store.
                    rkey.SetValue("Datum", date);
                }
                catch (System.Security.SecurityException)
                {
                    MessageBox.Show("Ett fel uppstod vid skrivning till registret:\nDen aktuella användaren har inte rättighet att skriva till registret.", "Felmeddelande");
                }
                catch
                {
                    MessageBox.Show("Ett fel uppstod vid skrivning till registret.", "Felmeddelande");
                }
            }

            if (p == ProductEnum.Kryptering)
            {
                // Write to local machine if user has permission
                try
                {
                    rkey = Registry.LocalMachine.CreateSubKey(REG_DIR_TOTAL + "\\Taldato Kryptering");

                    int i;

                    char[] ccompany = company.ToCharArray();
                    byte[] bcompany = new byte[ccompany.Length];
                    for (i = 0; i < ccompany.Length; ++i)
                    {
                        // Each char is cast to one byte, so only its low eight bits are kept;
                        // characters above 255 do not come back unchanged through GetData.
                        bcompany[i] = (byte)ccompany[i];
                    }
                    rkey.SetValue("adminCompany", bcompany);

                    char[] clic = license.ToCharArray();
                    byte[] blic = new byte[clic.Length];
                    for (i = 0; i < clic.Length; ++i)
                    {
                        blic[i] = (byte)clic[i];
                    }

                    rkey.SetValue("adminLicens", blic);
                    // The date stays a string, unlike company and licence.
                    rkey.SetValue("Datum", date);
                }
                catch (System.Security.SecurityException)
                {
                    MessageBox.Show("Ett fel uppstod vid skrivning till registret:\nDen aktuella användaren har inte rättighet att skriva till registret.", "Felmeddelande");
                }
                catch
                {
                    MessageBox.Show("Ett fel uppstod vid skrivning till registret.", "Felmeddelande");
                }
            }

            if (p == ProductEnum.Presentation)
            {
                // Write to local machine if user has permission
                try
                {
                    rkey = Registry.LocalMachine.CreateSubKey(REG_DIR_TOTAL + "\\Taldato Presentation\\Data");

                    // Same "{company}licence" form that GetData splits at the first closing brace.
                    string companyAndLicense = "{" + company + "}" + license;
                    rkey.SetValue("Id", companyAndLicense);
                    rkey.SetValue("Datum", date);
                }
                catch (System.Security.SecurityException)
                {
                    MessageBox.Show("Ett fel uppstod vid skrivning till registret:\nDen aktuella användaren har inte rättighet att skriva till registret.", "Felmeddelande");
                }
                catch
                {
                    MessageBox.Show("Ett fel uppstod vid skrivning till registret.", "Felmeddelande");
                }
            }
        }       
    }
}
