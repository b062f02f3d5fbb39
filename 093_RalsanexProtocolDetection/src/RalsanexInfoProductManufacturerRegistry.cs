/*
 * Loads manufacturer contact details, a logo file name and an OEM id from a fixed read-only key
 * under HKEY_LOCAL_MACHINE when the object is constructed. Each value absent from the key becomes
 * the empty string, or 0 for OemId. If the key itself is absent, a hard-coded set of contact
 * details is used instead, with an empty logo name and OemId 0. All properties have private
 * setters, so the values are fixed after construction.
 */
using Ralsanex.Protocol.DetectionTypes;
using Microsoft.Win32;

namespace Ralsanex.Protocol.Detection
{
    public sealed class RalsanexInfoProductManufacturerRegistry : IProtocolProductManufacturerRegistry
    {
        #region Private Constants

        /// <summary>
        /// This path is relative to HKEY_LOCAL_MACHINE; the value-name constants below are the
        /// names read from this key.
        /// </summary>
        private const string RalsanexInfoRegistryPath = @"SOFTWARE\Ralsanex\Info";
        private const string CompanyNameRegValueName = "CompanyName";
        private const string ContactNameRegValueName = "ContactName";
        private const string EmailRegValueName = "Email";
        private const string FaxRegValueName = "Fax";
        /// <summary>
        /// The LogoAbout value is exposed as LogoFilename. Only the name is read here, not the
        /// image.
        /// </summary>
        private const string LogoAboutRegValueName = "LogoAbout";
        private const string PhoneInternationalRegValueName = "PhoneInternational";
        private const string PhoneTollFreeRegValueName = "PhoneTollFree";
        private const string WebsiteRegValueName = "Website";
        private const string AddressLine1RegValueName = "AddressLine1";
        private const string AddressLine2RegValueName = "AddressLine2";
        private const string AddressLine3RegValueName = "AddressLine3";
        private const string AddressLine4RegValueName = "AddressLine4";
        private const string OemIdRegValueName = "OemId";

        #endregion

        #region Constructors

        public RalsanexInfoProductManufacturerRegistry()
        {
            Initialize();
        }

        #endregion


        private void Initialize()
        {
            var baseKey = Registry.LocalMachine.OpenSubKey(RalsanexInfoRegistryPath, false);
            if (baseKey != null)
            {
                // These casts assume string data. A value stored as another registry type makes
                // the cast throw InvalidCastException and the constructor fail.
                CompanyName = (string) baseKey.GetValue(CompanyNameRegValueName, string.Empty);
                ContactName = (string)baseKey.GetValue(ContactNameRegValueName, string.Empty);
                EmailAddress = (string)baseKey.GetValue(EmailRegValueName, string.Empty);
                Fax = (string)baseKey.GetValue(FaxRegValueName, string.Empty);
                LogoFilename = (string)baseKey.GetValue(LogoAboutRegValueName, string.Empty);
                PhoneInternational = (string)baseKey.GetValue(PhoneInternationalRegValueName, string.Empty);
                PhoneTollFree =  (string)baseKey.GetValue(PhoneTollFreeRegValueName, string.Empty);
                Website =  (string)baseKey.GetValue(WebsiteRegValueName, string.Empty);
                AddressLine1 = (string)baseKey.GetValue(AddressLine1RegValueName, string.Empty);
                AddressLine2 = (string)baseKey.GetValue(AddressLine2RegValueName, string.Empty);
                AddressLine3 = (string)baseKey.GetValue(AddressLine3RegValueName, string.Empty);
                AddressLine4 = (string)baseKey.GetValue(AddressLine4RegValueName, string.Empty);
                // The data must be a DWORD to unbox to int; a string or QWORD value throws
                // InvalidCastException. When the value is absent, the boxed default 0 is returned.
                OemId = (int)baseKey.GetValue(OemIdRegValueName, 0);

                baseKey.Close();
            }
            else
            {
                //Provide defaults
                CompanyName = "DORLEREX Inc.";
                ContactName = "DORLEREX";
                EmailAddress = "support@manufacturer.example";
                Fax = "1 555 010-0102";
                LogoFilename = string.Empty;
                PhoneInternational = "1 555 010-0100";
                PhoneTollFree = "1 555 010-0101";
                Website = "http://www.manufacturer.example/support";
                AddressLine1 = "100 Sample Avenue";
                AddressLine2 = "Sample City (Sample Province)";
                AddressLine3 = "Canada";
                AddressLine4 = "A1A 1A1";
                // 0 matches the default used for an absent OemId value above.
                OemId = 0;
            }
        }

        #region IProtocolProductManufacturerRegistry Implementation

        public string CompanyName
        { 
            get;
            private set;
        }

        public string ContactName
        {
            get;
            private set;
        }

        public string EmailAddress
        {
            get;
            private set;
        }

        public string Website
        {
            get;
            private set;
        }

        public string PhoneInternational
        {
            get;
            private set;
        }

        public string PhoneTollFree
        {
            get;
            private set;
        }

        public string Fax
        {
            get;
            private set;
        }

        public string AddressLine1
        {
            get;
            private set;
        }

        public string AddressLine2
        {
            get;
            private set;
        }

        public string AddressLine3
        {
            get;
            private set;
        }

        public string AddressLine4
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds the raw string from LogoAbout, which may be empty; nothing here checks that the
        /// file exists.
        /// </summary>
        public string LogoFilename
        {
            get;
            private set;
        }

        public int OemId
        {
            get;
            private set;
        }

        #endregion
    }
}
