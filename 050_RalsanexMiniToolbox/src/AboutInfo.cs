using System;
using System.Drawing;
using System.IO;
using System.Globalization;

using Microsoft.Win32;

namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// Fields never change after construction. A value name missing from an existing key becomes an
    /// empty string, but if the info key itself is absent the contact and address fields stay null.
    /// </summary>
    public class AboutInfo
    {
        private readonly string companyName;
        private readonly string contactName;
        private readonly string addressLine1;
        private readonly string addressLine2;
        private readonly string addressLine3;
        private readonly string addressLine4;
        private readonly string copyrightFrom;
        private readonly string copyrightTo;
        private readonly string phoneTollFree;
        private readonly string phoneInternational;
        private readonly string fax;
        private readonly string email;
        private readonly string website;
        /// <summary>
        /// Path of an image file on disk, read only by CompanyLogo; nothing checks that it points
        /// to an existing file.
        /// </summary>
        private readonly string logoFilename;

        public AboutInfo()
        {
            #region Open configuration key

            // The key is opened read-only, and the using block disposes it once every value has
            // been copied into a field.
            using (RegistryKey canopusKey = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Info", false))
            {
                if (canopusKey != null)
                {
                    // GetValue returns the empty-string default when a value name is absent, so
                    // ToString is never called on null for a missing value. Non-string data is
                    // turned into its text form, so a DWORD of 5 becomes "5".
                    logoFilename = canopusKey.GetValue("LogoFilename", string.Empty).ToString();
                    contactName = canopusKey.GetValue("ContactName", string.Empty).ToString();
                    companyName = canopusKey.GetValue("CompanyName", string.Empty).ToString();
                    addressLine1 = canopusKey.GetValue("AddressLine1", string.Empty).ToString();
                    addressLine2 = canopusKey.GetValue("AddressLine2", string.Empty).ToString();
                    addressLine3 = canopusKey.GetValue("AddressLine3", string.Empty).ToString();
                    addressLine4 = canopusKey.GetValue("AddressLine4", string.Empty).ToString();
                    phoneTollFree = canopusKey.GetValue("PhoneTollFree", string.Empty).ToString();
                    phoneInternational = canopusKey.GetValue("PhoneInternational", string.Empty).ToString();
                    fax = canopusKey.GetValue("Fax", string.Empty).ToString();
                    email = canopusKey.GetValue("Email", string.Empty).ToString();
                    website = canopusKey.GetValue("Website", string.Empty).ToString();
                }
            }

            // These defaults are kept when no installed entry matches. They are also passed as
            // fallbacks to GetValue below, so a matching version key that lacks one of the two
            // values keeps the default for that value only.
            copyrightFrom = "2010";
            copyrightTo = "2010";

            // find our entry in the installed registry
            string installedKey = FindProductKey("SHELL");
            // FindProductKey returns an empty string when nothing qualifies, and in that case the
            // whole version search is skipped.
            if (!string.IsNullOrEmpty(installedKey))
            {
                // The returned path is relative to HKEY_LOCAL_MACHINE, which is why it is reopened
                // from Registry.LocalMachine.
                using (RegistryKey shell = Registry.LocalMachine.OpenSubKey(installedKey, false))
                {
                    if (shell != null)
                    {
                        foreach (string version in shell.GetSubKeyNames())
                        {
                            using (RegistryKey versionKey = shell.OpenSubKey(version))
                            {
                                // Each version's install path is compared with the folder that
                                // holds the executing assembly. The comparison ignores case under
                                // the invariant culture, so C:\App matches c:\app, but a trailing
                                // backslash on only one side does not match.
                                string installPath = versionKey.GetValue("InstallPath1", string.Empty).ToString();
                                string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                                if (string.Compare(installPath, path, true, CultureInfo.InvariantCulture) == 0)
                                {
                                    copyrightFrom = versionKey.GetValue("CopyrightFrom", copyrightFrom).ToString();
                                    copyrightTo = versionKey.GetValue("CopyrightTo", copyrightTo).ToString();
                                    // The first matching version wins, and later subkeys are not
                                    // examined.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Each read builds a new Bitmap from the file, so every call returns a separate image. It
        /// returns null when the path is empty, null or names no existing file, because File.Exists
        /// is false in those cases.
        /// </summary>
        public Image CompanyLogo
        {
            get
            {
                if (File.Exists(logoFilename))
                {
                    return new Bitmap(logoFilename);
                }
                return null;
            }
        }

        public string CompanyName
        {
            get { return companyName; }
        }

        public string AddressLine1
        {
            get { return addressLine1; }
        }

        public string AddressLine2
        {
            get { return addressLine2; }
        }

        public string AddressLine3
        {
            get { return addressLine3; }
        }

        public string AddressLine4
        {
            get { return addressLine4; }
        }


        public string CopyrightFrom
        {
            get { return copyrightFrom; }
        }

        public string CopyrightTo
        {
            get { return copyrightTo; }
        }

        public string PhoneTollFree
        {
            get { return phoneTollFree; }
        }

        public string PhoneInternational
        {
            get { return phoneInternational; }
        }

        public string Fax
        {
            get { return fax; }
        }

        public string Email
        {
            get { return email; }
        }

        public string Website
        {
            get { return website; }
        }

        public string ContactName
        {
            get { return contactName; }
        }

        /// <summary>
        /// Walks three nested subkey levels under the installed-products key, named by the loop
        /// variables as customer, hardware and program. It looks for a program subkey whose name
        /// equals productName.
        /// </summary>
        private string FindProductKey(string productName)
        {
            using (RegistryKey kernosKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ralsanex\Installed Products"))
            {
                if (kernosKey != null)
                {
                    foreach (string customerKeyName in kernosKey.GetSubKeyNames())
                    {
                        using (RegistryKey customerKey = kernosKey.OpenSubKey(customerKeyName))
                        {
                            if (customerKey != null)
                            {
                                foreach (string hardwareKeyName in customerKey.GetSubKeyNames())
                                {
                                    using (RegistryKey hardwareKey = customerKey.OpenSubKey(hardwareKeyName))
                                    {
                                        if (hardwareKey != null)
                                        {
                                            foreach (string programKeyName in hardwareKey.GetSubKeyNames())
                                            {
                                                // The ordinal ignore-case comparison makes a program
                                                // key named shell match a search for SHELL.
                                                if (string.Compare(programKeyName, productName, StringComparison.OrdinalIgnoreCase) == 0)
                                                {
                                                    using (RegistryKey programKey = hardwareKey.OpenSubKey(programKeyName))
                                                    {
                                                        if (programKey != null)
                                                        {
                                                            foreach (string programVersionKeyName in programKey.GetSubKeyNames())
                                                            {
                                                                using (RegistryKey programVersionKey = programKey.OpenSubKey(programVersionKeyName))
                                                                {
                                                                    if (programVersionKey != null)
                                                                    {
                                                                        string installPath = programVersionKey.GetValue("InstallPath1", string.Empty).ToString();
                                                                        // A program entry qualifies only if at least one of
                                                                        // its version subkeys has a non-empty InstallPath1.
                                                                        // Otherwise the search goes on through the remaining
                                                                        // hardware and customer keys.
                                                                        if (installPath.Length != 0)
                                                                        {
                                                                            // This returns the program key's full name with its
                                                                            // root prefix removed, so HKEY_LOCAL_MACHINE\A\B
                                                                            // becomes A\B, ready for OpenSubKey on LocalMachine.
                                                                            // The caller re-scans the versions beneath it.
                                                                            return programKey.Name.Replace(@"HKEY_LOCAL_MACHINE\", string.Empty);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the root key is absent or no program entry has a version with an
            // install path.
            return string.Empty;
        }
    }
}
