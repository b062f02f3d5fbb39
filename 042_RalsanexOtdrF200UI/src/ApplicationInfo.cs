using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Win32;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Otdr.F200.UI.Properties;
    
namespace Ralsanex.Otdr.F200.UI
{
    [CLSCompliant(false)]
    public class ApplicationInfo : AboutPageContent
    {
        private string copyRightInformation = Resources.Copyright + "Vendor Inc.";
        private string phoneNumber1Caption = Resources.CanadaUsa;
        private string phoneNumber1Value = "1 800 555-0100";
        private string phoneNumber2Caption = Resources.International;
        private string phoneNumber2Value = "1 555 555-0101";
        private string faxNumber = "1 555 555-0102";
        private string website = "www.vendor.example/support";
        private string eMail = "support@vendor.example";
        private string productVendorAddress = "Vendor Inc.\r\n100 Main Street\r\nSpringfield\r\nCountry";
        private string productVendorName = "Vendor";
        private string title = Resources.AboutTitle;
        private List<string> productVersionDetails = new List<string>();
        /// <summary>
        /// Starts as the application title resource and grows in the constructor, so it ends up as
        /// the title followed by zero or more version numbers.
        /// </summary>
        private string productVersion = Resources.ApplicationTitleBidirectional;

        public ApplicationInfo()
        {
            // Versions are looked up relative to the process's current working directory, so the
            // result depends on where the process was started.
            VersionInformation versionInfo = new VersionInformation(Environment.CurrentDirectory, "OTDR");
            foreach (ApplicationVersion appVersion in versionInfo.Versions())
            {
                productVersionDetails.Add(appVersion.ToString());
                // Only a plain release counts toward the displayed version: no hotfix, no
                // non-standard tag, service pack 0 and a non-empty official name. Every version,
                // plain or not, has already been added to the details list above.
                if (string.IsNullOrEmpty(appVersion.Hotfix) &&
                    string.IsNullOrEmpty(appVersion.NonStandard) &&
                    appVersion.ServicePack == 0 &&
                    !string.IsNullOrEmpty(appVersion.SoftwareProductOfficialName))
                {
                    // Each qualifying version is appended in turn, so two plain versions 1.0 and
                    // 2.0 give "<title> 1.0 2.0".
                    productVersion = string.Format("{0} {1}", productVersion, appVersion.Version);
                }
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Ralsanex\\Info"))
            {
                // When the key is missing, nothing below runs and every default from the field
                // initializers stays.
                if (key != null)
                {
                    // Each registry value replaces its default only when it is a non-empty string;
                    // a value of another type becomes null through the as cast and is ignored.
                    string contactName = key.GetValue("ContactName") as string;
                    if (!string.IsNullOrEmpty(contactName))
                    {
                        productVendorName = contactName;
                    }
                    string companyName = key.GetValue("CompanyName") as string;
                    if (!string.IsNullOrEmpty(companyName))
                    {
                        copyRightInformation = Resources.Copyright + companyName;
                    }
                    string line1 = key.GetValue("AddressLine1") as string;
                    string line2 = key.GetValue("AddressLine2") as string;
                    string line3 = key.GetValue("AddressLine3") as string;
                    string line4 = key.GetValue("AddressLine4") as string;
                    if (!string.IsNullOrEmpty(companyName) &&
                        !string.IsNullOrEmpty(line1) &&
                        !string.IsNullOrEmpty(line2) &&
                        !string.IsNullOrEmpty(line3) &&
                        !string.IsNullOrEmpty(line4))
                    {
                        // The company name comes first and the lines are joined with CRLF, the
                        // same layout as the default address.
                        productVendorAddress = string.Format("{0}\r\n{1}\r\n{2}\r\n{3}\r\n{4}",
                            new string[] {companyName, line1, line2, line3, line4});
                    }
                    string tollFreeNumber = key.GetValue("PhoneTollFree") as string;
                    if (!string.IsNullOrEmpty(tollFreeNumber))
                    {
                        phoneNumber1Value = tollFreeNumber;
                    }
                    string internationalNumber = key.GetValue("PhoneInternational") as string;
                    if (!string.IsNullOrEmpty(internationalNumber))
                    {
                        phoneNumber2Value = internationalNumber;
                    }
                    // This local shadows the field of the same name, which is why the assignment
                    // needs "this."; the same holds for website further down.
                    string faxNumber = key.GetValue("Fax") as string;
                    if (!string.IsNullOrEmpty(faxNumber))
                    {
                        this.faxNumber = faxNumber;
                    }
                    string email = key.GetValue("Email") as string;
                    if (!string.IsNullOrEmpty(email))
                    {
                        eMail = email;
                    }
                    string website = key.GetValue("Website") as string;
                    if (!string.IsNullOrEmpty(website))
                    {
                        this.website = website;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the bare title resource, unlike ProductVersion, which carries the appended
        /// version numbers.
        /// </summary>
        public override string ApplicationName
        {
            get
            {
                return Resources.ApplicationTitleBidirectional;
            }
        }

        public override string CopyRightInformation
        {
            get
            {
                return copyRightInformation;
            }
        }

        public override string PhoneNumber1Caption
        {
            get
            {
                return phoneNumber1Caption;
            }
        }
        public override string PhoneNumber1Value
        {
            get
            {
                return phoneNumber1Value;
            }
        }

        public override string PhoneNumber2Caption
        {
            get
            {
                return phoneNumber2Caption;
            }
        }
        public override string PhoneNumber2Value
        {
            get
            {
                return phoneNumber2Value;
            }
        }

        public override string FaxNumber
        {
            get
            {
                return faxNumber;
            }
        }

        public override string Website
        {
            get
            {
                return website;
            }
        }

        public override string EMail
        {
            get
            {
                return eMail;
            }
        }

        public override string ProductVendorName
        {
            get
            {
                return productVendorName;
            }
        }

        public override string ProductVendorAddress
        {
            get
            {
                return productVendorAddress;
            }
        }

        public override string AboutWindowTitle
        {
            get
            {
                return title;
            }
        }

        /// <summary>
        /// Returns the list object itself, so a caller's changes show in later reads.
        /// </summary>
        public override List<string> ProductVersionDetails
        {
            get
            {
                return productVersionDetails;
            }
        }

        public override string ProductVersion
        {
            get
            {
                return productVersion;
            }
            // Replaces the text built in the constructor outright.
            set
            {
                productVersion = value;
            }
        }
    }
}
