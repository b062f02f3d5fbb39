/*
 * Supplies vendor contact details and a logo, each property trying registry values under the local
 * machine hive in a fixed order and falling back to application settings. For most properties the
 * RK2 key is asked first, then the RK1 key, then Settings.Default; VendorLogo reads only RK2
 * before falling back. Every lookup goes through REG_SZ, which opens the key afresh and returns an
 * empty string for a missing key or value, so an empty registry string counts as absent. Nothing
 * is cached, so each property read queries the registry again. CorporateAddress formats a registry
 * address only when a complete set of lines is present.
 */
using System.Drawing;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using Ralsanex.SystemSettingsApplication.Properties;
using Ralsanex.SystemSettingsApplication.Model;

namespace Ralsanex.SystemSettingsApplication.Services
{
    public class ManufacturerInformationService : IManufacturerInformationService
    {
        /// <summary>
        /// RK1 key and its value names: the second source for every property except the logo.
        /// </summary>
        private const string RK1_MANUFACTURER_INFO = "SOFTWARE\\DORLEREX\\Shell";
        private const string RV1_ADDRESS1  = "address1";
        private const string RV1_ADDRESS2  = "address2";   
        private const string RV1_CITY = "city";
        private const string RV1_COMPANYNAME = "companyname";
        private const string RV1_COMPANYSHORTNAME  = "companyshortname";  
        private const string RV1_COUNTRY  = "country";
        private const string RV1_FAX = "fax";
        private const string RV1_MAILSUPPORT = "mailsupport";
        private const string RV1_PHONE = "phone";
        private const string RV1_PHONE2 = "phone2";
        private const string RV1_POSTALCODE =  "postalcode";    
        private const string RV1_PROVINCE = "province";
        private const string RV1_TOLLFREE = "tollfree";   
        private const string RV1_WEBSUPPORT = "websupport";

        /// <summary>
        /// RK2 key and its value names: the first source asked by each property.
        /// </summary>
        private const string RK2_MANUFACTURER_INFO = "Software\\Ralsanex\\Info";
        private const string RV2_LOGOFILENAME = "logofilename";
        private const string RV2_CONTACTNAME = "contactname";
        private const string RV2_COMPANYNAME = "companyname";
        private const string RV2_ADDRESSLINE1 ="addressline1";
        private const string RV2_ADDRESSLINE2 ="addressline2";
        private const string RV2_ADDRESSLINE3 ="addressline3";
        private const string RV2_ADDRESSLINE4 ="addressline4";
        private const string RV2_PHONETOLLFREE = "phonetollfree";    
        private const string RV2_PHONEINTERNATIONAL = "phoneinternational";
        private const string RV2_FAX = "fax";
        private const string RV2_EMAIL = "email";
        private const string RV2_WEBSITE = "website";

        public Image VendorLogo
        {
            get
            {
                // Tries the file named by RK2 logofilename first; any exception from loading it is
                // swallowed and the settings path is tried instead.
                string fileName=string.Empty;
                if (!string.IsNullOrEmpty(fileName = REG_SZ(RK2_MANUFACTURER_INFO, RV2_LOGOFILENAME)))
                {
                    try
                    {
                        return new Bitmap(fileName);
                        
                    }
                    catch
                    {

                    }
                }

                try
                {

                    // The settings path is joined to the executable's folder; if the setting holds
                    // an absolute path, Path.Combine returns that path unchanged. When both
                    // attempts fail the property returns null.
                    return new Bitmap(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                                                              Settings.Default.vendorLogoFileNameAndPathRelativeToExecutablePath));
                }
                catch
                {
                }
                return null;
            }
        }

        public string VendorName
        {
            get
            {
                // RK2 contactname is tried first, then RK1 companyshortname, then the settings
                // default.
                string contactName = string.Empty;
                if (!string.IsNullOrEmpty(contactName = REG_SZ(RK2_MANUFACTURER_INFO, RV2_CONTACTNAME )))
                {
                    return contactName;
                }


                if (!string.IsNullOrEmpty(contactName = REG_SZ(RK1_MANUFACTURER_INFO, RV1_COMPANYSHORTNAME)))
                {
                    return contactName;
                }
   
               
                return Settings.Default.productVendorName;
            }
        }

        public string CorporateName
        {
            get
            {
                // RK2 companyname is tried first, then RK1 companyname, then the settings default.
                string companyName = string.Empty;
                if (!string.IsNullOrEmpty(companyName = REG_SZ(RK2_MANUFACTURER_INFO, RV2_COMPANYNAME)))
                {
                    return companyName;
                }

                if (!string.IsNullOrEmpty(companyName = REG_SZ(RK1_MANUFACTURER_INFO, RV1_COMPANYNAME)))
                {
                    return companyName;
                }
   
               
                return Settings.Default.corporateName;
            }
        }

        public string TollFreePhoneNumber
        {
            get
            {
                // Four steps: RK2 phonetollfree, RK1 tollfree, then RK1 phone, then settings. If
                // RK1 holds only phone, that value is returned as the toll-free number.
                string tollFree = string.Empty;
                if (!string.IsNullOrEmpty(tollFree = REG_SZ(RK2_MANUFACTURER_INFO, RV2_PHONETOLLFREE)))
                {
                    return tollFree;
                }

                if (!string.IsNullOrEmpty(tollFree = REG_SZ(RK1_MANUFACTURER_INFO, RV1_TOLLFREE)))
                {
                    return tollFree;
                }

                if (!string.IsNullOrEmpty(tollFree = REG_SZ(RK1_MANUFACTURER_INFO, RV1_PHONE)))
                {
                    return tollFree;
                }
               
                return Settings.Default.tollFreePhoneNumber;
            }
        }

        public string InternationalPhoneNumber
        {
            get
            {
                // RK2 phoneinternational is tried first, then RK1 phone2, then the settings
                // default.
                string international = string.Empty;
                if (!string.IsNullOrEmpty(international = REG_SZ(RK2_MANUFACTURER_INFO, RV2_PHONEINTERNATIONAL)))
                {
                    return international;
                }
                if (!string.IsNullOrEmpty(international = REG_SZ(RK1_MANUFACTURER_INFO, RV1_PHONE2)))
                {
                    return international;
                }
               
                return Settings.Default.internationalPhoneNumber;
            }
        }
        public string FaxNumber
        {
            get
            {

                // RK2 fax is tried first, then RK1 fax, then the settings default.
                string fax = string.Empty;

                if (!string.IsNullOrEmpty(fax = REG_SZ(RK2_MANUFACTURER_INFO, RV2_FAX)))
                {
                    return fax;
                }

                if (!string.IsNullOrEmpty(fax = REG_SZ(RK1_MANUFACTURER_INFO, RV1_FAX)))
                {
                    return fax;
                }

                return Settings.Default.faxNumber;
            }
        }
        public string TechnicalSupportEmail
        {
            get
            {

                // RK2 email is tried first, then RK1 mailsupport, then the settings default.
                string support = string.Empty;

                if (!string.IsNullOrEmpty(support = REG_SZ(RK2_MANUFACTURER_INFO, RV2_EMAIL)))
                {
                    return support;
                }

                if (!string.IsNullOrEmpty(support = REG_SZ(RK1_MANUFACTURER_INFO, RV1_MAILSUPPORT)))
                {
                    return support;
                }
                return Settings.Default.mailSupport;
            }
        }
        public string TechnicalSupportWebAddress
        {
            get
            {

                // RK2 website is tried first, then RK1 websupport, then the settings default.
                string webSupport = string.Empty;

                if (!string.IsNullOrEmpty(webSupport = REG_SZ(RK2_MANUFACTURER_INFO, RV2_WEBSITE)))
                {
                    return webSupport;
                }

                if (!string.IsNullOrEmpty(webSupport = REG_SZ(RK1_MANUFACTURER_INFO, RV1_WEBSUPPORT)))
                {
                    return webSupport;
                }

                return Settings.Default.technicalSupportWebAddress;
            }
        }

        public string CorporateAddress
        {
            get
            {


                // Opening the key here only tests that it exists; each REG_SZ call opens it again.
                // All four RK2 address lines must be non-empty, otherwise the RK1 path is tried.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RK2_MANUFACTURER_INFO))
                {
                    if (key != null)
                    {
                        string addressLine1=string.Empty;
                        if (!string.IsNullOrEmpty(addressLine1 = REG_SZ(RK2_MANUFACTURER_INFO, RV2_ADDRESSLINE1)))
                        {
                            string addressLine2 = string.Empty;
                            if (!string.IsNullOrEmpty(addressLine2 = REG_SZ(RK2_MANUFACTURER_INFO, RV2_ADDRESSLINE2)))
                            {
                                string addressLine3  = string.Empty;
                                if (!string.IsNullOrEmpty(addressLine3 = REG_SZ(RK2_MANUFACTURER_INFO, RV2_ADDRESSLINE3)))
                                {
                                    string addressLine4 = string.Empty;
                                    if (!string.IsNullOrEmpty(addressLine4 = REG_SZ(RK2_MANUFACTURER_INFO, RV2_ADDRESSLINE4)))
                                    {
                                        return string.Format(Settings.Default.corporateAddressV2Format,
                                                                                CorporateName,
                                                                                addressLine1,
                                                                                addressLine2,
                                                                                addressLine4,
                                                                                addressLine3);
                                    }
                                }
                            }
                        }
                        
                    }
                   
                }
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RK1_MANUFACTURER_INFO))
                {
                    if (key != null)
                    {
                        string address;
                        // RK1 address1 is required. If address2 is set, only country is then
                        // needed; if address2 is empty, province, city, postal code and country
                        // are all needed.
                        if (!string.IsNullOrEmpty(address = REG_SZ(RK1_MANUFACTURER_INFO, RV1_ADDRESS1)))
                        {
                            string address2;
                            if (!string.IsNullOrEmpty(address2 = REG_SZ(RK1_MANUFACTURER_INFO, RV1_ADDRESS2)))
                            {
                                string country;
                                if (!string.IsNullOrEmpty(country = REG_SZ(RK1_MANUFACTURER_INFO, RV1_COUNTRY)))
                                {
                                    // When address2 is set but country is empty, this branch
                                    // returns nothing and the province branch is not tried, so the
                                    // settings default is used.
                                    return string.Format(Settings.Default.corporateAddressV1aFormat,
                                                                            CorporateName,
                                                                            address,
                                                                            address2,
                                                                            country);
                                }

                            }
                            else
                            {
                                string province;
                                if (!string.IsNullOrEmpty(province = REG_SZ(RK1_MANUFACTURER_INFO, RV1_PROVINCE)))
                                {
                                    string city;
                                    if (!string.IsNullOrEmpty(city = REG_SZ(RK1_MANUFACTURER_INFO, RV1_CITY)))
                                    {
                                        string postalcode;
                                        if (!string.IsNullOrEmpty(postalcode = REG_SZ(RK1_MANUFACTURER_INFO, RV1_POSTALCODE)))
                                        {
                                            string country;
                                            if (!string.IsNullOrEmpty(country = REG_SZ(RK1_MANUFACTURER_INFO, RV1_COUNTRY)))
                                            {

                                                // Fills placeholders 0 to 5 as name, address1,
                                                // province, city, postal code, country.
                                                return string.Format(Settings.Default.corporateAddressV1bFormat,
                                                                                CorporateName,
                                                                                address,
                                                                                province,
                                                                                city,
                                                                                postalcode,
                                                                                country);

                                            }
                                        }
                                    }
                                }  
                            }
                          
                        }

                    }

                }

                // Reached when neither key yields a complete address.
                return Settings.Default.corporateAddress;
            }
        }

        /// <summary>
        /// Opens the local machine subkey with the single-argument OpenSubKey, which is read-only.
        /// A missing key returns empty, a missing value returns the empty default, and other value
        /// types go through ToString, so a DWORD of 5 comes back as "5".
        /// </summary>
        private string REG_SZ(string key, string name)
        {

            using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(key))
            {
                if (reg != null)
                {
                    return reg.GetValue(name, string.Empty).ToString();
                      
                }
            }

            return string.Empty;
        }
    }
}
