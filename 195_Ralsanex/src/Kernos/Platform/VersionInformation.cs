using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Globalization;
using Ralsanex.Kernos.Platform.Detection;


namespace Ralsanex.Kernos.Platform {
    /// <summary>
    /// VersionInformation class is responsible for compiling the
    /// version information.
    /// </summary>
    public class VersionInformation {

        #region Constructors

        /// <summary>
        /// Constructs a VersionInformation instance using the specified arguments.
        /// </summary>
        /// <param name="executablePath">Executable path.</param>
        public VersionInformation(string executablePath, string softwareProductShortName) {
            // Trailing directory separators are removed so that "C:\App\" and "C:\App" compare
            // equal with registry values, which are trimmed the same way before the comparison in
            // Versions; executablePath must not be null.
            this.executablePath = executablePath.TrimEnd(Path.DirectorySeparatorChar);
            // Compared case-insensitively with each base line key name; if it matches none, no key
            // can produce records and Versions returns an empty list.
            this.softwareProductShortName = softwareProductShortName;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the list of versions.
        /// </summary>
        public List<ApplicationVersion> Versions(){

            // Stays empty when the root key is absent or no vendor product key passes both the
            // path and the base line checks.
            List<ApplicationVersion> retVal = new List<ApplicationVersion>();

            // opens the registry folder under Installed Products
            using (RegistryKey installedProductsRootKey = Registry.LocalMachine.OpenSubKey(RK_INSTALLED_PRODUCT)) {

                // OpenSubKey returns null when the key does not exist, so a machine with no
                // installed products gets an empty list.
                if (installedProductsRootKey != null){

                    // gets all sub-keys below Installed Product key
                    foreach (string manufacturerKeyName in installedProductsRootKey.GetSubKeyNames()) {

                        // opens the Manufacter registry key & gets its all sub-keys
                        using (RegistryKey supplierKey = installedProductsRootKey.OpenSubKey(manufacturerKeyName)) {

                            // A subkey listed by GetSubKeyNames can still fail to open, for
                            // example if it is removed in between, so each level checks for null
                            // before descending.
                            if (supplierKey != null){

                                foreach (string baseLineKeyName in supplierKey.GetSubKeyNames()) {

                                    // opens the Base Line registry key & gets its all sub-keys - software product
                                    using (RegistryKey baseLineKey = supplierKey.OpenSubKey(baseLineKeyName)) {

                                        // Base line key names are the values later compared with
                                        // softwareProductShortName.
                                        if (baseLineKey != null){

                                            // Each subkey name at this level is later parsed as
                                            // the product's Version, so a name like "3.2" becomes
                                            // version 3.2.
                                            foreach (string versionKeyName in baseLineKey.GetSubKeyNames()) {

                                                // opens the VersionInformation registry key & gets its all sub-keys - software version
                                                using (RegistryKey versionInformationKey = baseLineKey.OpenSubKey(versionKeyName)) {

                                                    // Null-checked for the same reason as the outer
                                                    // levels.
                                                    if (versionInformationKey != null){

                                                        foreach (string vendorSoftwareProductNameKeyName in versionInformationKey.GetSubKeyNames()) {

                                                            // opens the Vendor Product Name registry key & gets its all properties
                                                            using (RegistryKey vendorSoftwareProductNameKey = versionInformationKey.OpenSubKey(vendorSoftwareProductNameKeyName)) {

                                                                if (vendorSoftwareProductNameKey != null){

                                                                    // check if any one of EXE entries match with the given executable..
                                                                    bool executableMatch = false;
                                                                    // Any value whose name contains "InstallPath" in any
                                                                    // letter case counts, so a key may list several
                                                                    // paths, such as "InstallPath" and "InstallPath2";
                                                                    // one match is enough.
                                                                    foreach (string exePathKeyName in vendorSoftwareProductNameKey.GetValueNames()) {
                                                                        if (exePathKeyName.IndexOf(RV_EXEPATH, StringComparison.OrdinalIgnoreCase) >= 0){
                                                                            // A missing value falls back to the empty string,
                                                                            // and the same trailing-separator trim as the
                                                                            // constructor keeps the two paths comparable.
                                                                            string registryEXEPath = vendorSoftwareProductNameKey.GetValue(exePathKeyName, string.Empty).ToString().TrimEnd(Path.DirectorySeparatorChar);
                                                                            if (string.Equals(registryEXEPath, executablePath, StringComparison.OrdinalIgnoreCase)) {
                                                                                executableMatch = true;
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                    // A key that matches no path is skipped and the walk
                                                                    // moves on to the next vendor product key.
                                                                    if (!executableMatch){ continue; }

                                                                    // get version information
                                                                    int servicePack = 0;
                                                                    int copyrightFrom = 0;
                                                                    int copyrightTo = 0;
                                                                    try {
                                                                        // A missing value yields an empty string, which
                                                                        // Version rejects; the catch-all leaves servicePack
                                                                        // at 0 in that case or for any other malformed text.
                                                                        Version tempVersion = new Version(vendorSoftwareProductNameKey.GetValue(RV_VERSION, string.Empty).ToString());
                                                                        servicePack = tempVersion.Build;
                                                                    } catch { }
                                                                    try {
                                                                        string pYear = vendorSoftwareProductNameKey.GetValue(RV_COPYRIGHTFROM, string.Empty).ToString();
                                                                        copyrightFrom = int.Parse(pYear, CultureInfo.InvariantCulture);
                                                                    } catch (FormatException) {
                                                                        // no error handling. unable to format..
                                                                    }
                                                                    try {
                                                                        string pYear = vendorSoftwareProductNameKey.GetValue(RV_COPYRIGHTTO, string.Empty).ToString();
                                                                        copyrightTo = int.Parse(pYear, CultureInfo.InvariantCulture);
                                                                    } catch (FormatException) {
                                                                        // no error handling. unable to format..
                                                                    }

                                                                    // get software product official name
                                                                    string softwareProductName = vendorSoftwareProductNameKey.GetValue(RV_SOFTWARE_PRODUCT_OFFICIAL_NAME, string.Empty).ToString();
                                                                    // A key that matches the path but lacks an official
                                                                    // name or belongs to another base line does not end
                                                                    // the search; the walk continues to the remaining
                                                                    // keys.
                                                                    if (!string.IsNullOrEmpty(softwareProductName) && string.Equals(baseLineKeyName, softwareProductShortName, StringComparison.OrdinalIgnoreCase)) {

                                                                        // get non standard information
                                                                        bool found = false;
                                                                        // Only a subkey named "NS", in any letter case, is
                                                                        // used; each value name under it is a non-standard
                                                                        // code and produces its own record.
                                                                        foreach (string nonStandardKeyName in vendorSoftwareProductNameKey.GetSubKeyNames()) {
                                                                            if (string.Equals(nonStandardKeyName, RK_NS, StringComparison.OrdinalIgnoreCase)) {
                                                                                using (RegistryKey nonStandardKey = vendorSoftwareProductNameKey.OpenSubKey(nonStandardKeyName)) {
                                                                                    if (nonStandardKey != null){
                                                                                        foreach (string nonStandardCode in nonStandardKey.GetValueNames()) {
                                                                                            found = true;
                                                                                            // The version key's name is parsed here; no catch
                                                                                            // surrounds this call, so a name that Version cannot
                                                                                            // parse throws out of Versions.
                                                                                            ApplicationVersion softwareVersion = new ApplicationVersion(softwareProductName, string.Empty, nonStandardCode, new Version(versionKeyName), servicePack);
                                                                                            softwareVersion.CopyrightFrom = copyrightFrom;
                                                                                            softwareVersion.CopyrightTo = copyrightTo;
                                                                                            // Manufacturer and base line come from the key names
                                                                                            // walked above, not from values.
                                                                                            softwareVersion.Manufacturer = manufacturerKeyName;
                                                                                            softwareVersion.SoftwareBaseLine = baseLineKeyName;
                                                                                            retVal.Add(softwareVersion);
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        // When there is no NS subkey or it holds no values,
                                                                        // one record with empty hotfix and non-standard
                                                                        // codes stands for the product itself.
                                                                        if (!found){
                                                                            ApplicationVersion softwareVersion = new ApplicationVersion(softwareProductName, string.Empty, string.Empty, new Version(versionKeyName), servicePack);
                                                                            softwareVersion.CopyrightFrom = copyrightFrom;
                                                                            softwareVersion.CopyrightTo = copyrightTo;
                                                                            softwareVersion.Manufacturer = manufacturerKeyName;
                                                                            softwareVersion.SoftwareBaseLine = baseLineKeyName;
                                                                            retVal.Add(softwareVersion);
                                                                        }

                                                                        // get hot fixes information
                                                                        foreach (string hotfixKeyName in vendorSoftwareProductNameKey.GetSubKeyNames()) {
                                                                            if (string.Equals(hotfixKeyName, RK_HF, StringComparison.OrdinalIgnoreCase)) {
                                                                                using (RegistryKey hotfixKey = vendorSoftwareProductNameKey.OpenSubKey(hotfixKeyName)) {
                                                                                    if (hotfixKey != null){
                                                                                        // Each value name under "HF" is a hotfix code; its
                                                                                        // data decides whether it is listed.
                                                                                        foreach (string hotfixCode in hotfixKey.GetValueNames()) {

                                                                                            // Checks whether hot fix is obsolete or not..
                                                                                            if (!string.Equals(hotfixKey.GetValue(hotfixCode).ToString(), RV_OBSOLETE, StringComparison.Ordinal)){
                                                                                                // Reached only when the value's data is not exactly
                                                                                                // "Obsolete" (ordinal, case-sensitive), so
                                                                                                // "obsolete" in lower case is still listed.
                                                                                                ApplicationVersion softwareVersion = new ApplicationVersion(softwareProductName, hotfixCode, string.Empty, new Version(versionKeyName), servicePack);
                                                                                                softwareVersion.CopyrightFrom = copyrightFrom;
                                                                                                softwareVersion.CopyrightTo = copyrightTo;
                                                                                                softwareVersion.Manufacturer = manufacturerKeyName;
                                                                                                softwareVersion.SoftwareBaseLine = baseLineKeyName;
                                                                                                retVal.Add(softwareVersion);
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                        // Returning here means only the first fully matching
                                                                        // key contributes; later manufacturers, base lines
                                                                        // and versions are not visited.
                                                                        return retVal;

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

            // Reached only when no key passed both the path and the base line checks, so the list
            // is empty.
            return retVal;

        }

        #endregion

        #region Variables

        /// <summary>
        /// Read from Registry.LocalMachine, so the path is relative to that hive.
        /// </summary>
        private const string RK_INSTALLED_PRODUCT = @"SOFTWARE\Ralsanex\Installed Products";
        /// <summary>
        /// Matched as a substring of value names, not as an exact name.
        /// </summary>
        private const string RV_EXEPATH = "InstallPath";
        private const string RV_SOFTWARE_PRODUCT_OFFICIAL_NAME = "SPON";
        /// <summary>
        /// The NS and HF subkey names are matched case-insensitively; the Obsolete marker is
        /// matched on hotfix value data, case-sensitively.
        /// </summary>
        private const string RK_NS = "NS";
        private const string RK_HF = "HF";
        private const string RV_VERSION = "Version";
        private const string RV_OBSOLETE = "Obsolete";
        private const string RV_COPYRIGHTFROM = "CopyrightFrom";
        private const string RV_COPYRIGHTTO = "CopyrightTo";

        /// <summary>
        /// Set once by the constructor and only read by Versions.
        /// </summary>
        private string executablePath;
        private string softwareProductShortName;

        #endregion

    }

    /// <summary>
    /// ApplicationVersion class is responsible of storing a
    /// numerical values for describing a version of
    /// the application.
    /// </summary>
    public class ApplicationVersion {

        #region Constructors

        /// <summary>
        /// Constructs a ApplicationVersion instance using the specified
        /// arguments.
        /// </summary>
        /// <param name="softwareProductOfficialName">Official software product name.</param>
        /// <param name="hotfix">Hotfix number of the application.</param>
        /// <param name="nonStandard">Non standard number of the application.</param>
        /// <param name="version">Version of the application.</param>
        /// <param name="servicePack">Service pack revision number of the
        /// application.</param>
        public ApplicationVersion(string softwareProductOfficialName, string hotfix, string nonStandard, Version version, int servicePack) {
            // Manufacturer and SoftwareBaseLine are not parameters; callers set them afterwards
            // through their properties, as Versions does.
            this.softwareProductOfficialName = softwareProductOfficialName;
            this.hotfix = hotfix;
            this.nonStandard = nonStandard;
            this.version = version;
            this.servicePack = servicePack;
        }
        /// <summary>
        /// Constructs a ApplicationVersion instance.
        /// </summary>
        public ApplicationVersion() { }

        #endregion

        #region Variables

        /// <summary>
        /// The parameterless constructor leaves all of these null or 0.
        /// </summary>
        private string softwareProductOfficialName;
        private string hotfix;
        private string nonStandard;
        private Version version;
        private int servicePack;
        /// <summary>
        /// Both years stay 0 until set, which is also what Versions stores when the registry values
        /// are missing.
        /// </summary>
        private int copyrightFrom;
        private int copyrightTo;

        /// <summary>
        /// Gets or sets the Official Software Product Name.
        /// </summary>
        public string SoftwareProductOfficialName {
            get { return softwareProductOfficialName; }
            set { softwareProductOfficialName = value; }
        }
        /// <summary>
        /// Gets or sets the hotfix of the application.
        /// </summary>
        public string Hotfix {
            get { return hotfix; }
            set { hotfix = value; }
        }
        /// <summary>
        /// Gets or sets the nonstandard of the application.
        /// </summary>
        public string NonStandard {
            get { return nonStandard; }
            set { nonStandard = value; }
        }
        /// <summary>
        /// Gets or sets the version of the application.
        /// </summary>
        public Version Version {
            get { return version; }
            set { version = value; }
        }
        /// <summary>
        /// Gets or sets the servicepack of the application.
        /// </summary>
        public int ServicePack {
            get { return servicePack; }
            set { servicePack = value; }
        }
        /// <summary>
        /// Gets or sets the copyright from year of the application.
        /// </summary>
        public int CopyrightFrom {
            get { return copyrightFrom; }
            set { copyrightFrom = value; }
        }
        /// <summary>
        /// Gets or sets the copyright to year of the application.
        /// </summary>
        public int CopyrightTo {
            get { return copyrightTo; }
            set { copyrightTo = value; }
        }

        /// <summary>
        /// Initialised to empty so the property never returns null, even before the setter runs.
        /// </summary>
        private string manufacturer = string.Empty;
        /// <summary>
        /// Gets or sets the manufacturer of the application.
        /// </summary>
        public string Manufacturer {
            get { return manufacturer; }
            set {
                // Null and empty are both stored as the empty string, keeping the no-null rule.
                if (string.IsNullOrEmpty(value)) {
                    manufacturer = string.Empty; 
                    return; 
                }
                manufacturer = value; 
            }
        }
        private string softwareBaseLine = string.Empty;
        /// <summary>
        /// Gets or sets the software base line of the application.
        /// </summary>
        public string SoftwareBaseLine {
            get { return softwareBaseLine; }
            set {
                // Same normalisation as Manufacturer, so the property never returns null.
                if (string.IsNullOrEmpty(value)) {
                    softwareBaseLine = string.Empty; 
                    return;
                }
                softwareBaseLine = value; 
            }
        }
        #endregion

        /// <summary>
        /// A System.String that represents software version information.
        /// </summary>
        public override string ToString() {

            // A non-standard code takes precedence over a hotfix code; if both are set, only the
            // NS form is shown.
            if (!string.IsNullOrEmpty(this.nonStandard)) {
                // A service pack of 0 omits the suffix: official name "Suite", code "12" and
                // version 3.2 give "Suite (NS-12) 3.2", and with service pack 1 they give "Suite
                // (NS-12) 3.2 SP1".
                if (servicePack == 0) {
                    return string.Format("{0} (NS-{1}) {2}", softwareProductOfficialName, nonStandard, version);
                } else {
                    return string.Format("{0} (NS-{1}) {2} SP{3}", softwareProductOfficialName, nonStandard, version, servicePack);
                }
            } else if (!string.IsNullOrEmpty(hotfix)) {
                // Hotfix code "7" with version 3.2 and no service pack gives "Suite (HF-7) 3.2".
                if (servicePack == 0) {
                    return string.Format("{0} (HF-{1}) {2}", softwareProductOfficialName, hotfix, version);
                } else {
                    return string.Format("{0} (HF-{1}) {2} SP{3}", softwareProductOfficialName, hotfix, version, servicePack);
                }
            } else {
                // With no codes the record shows only the name, the version and an optional "SP"
                // suffix, for example "Suite 3.2 SP2".
                if (servicePack == 0){
                    return string.Format("{0} {1}", softwareProductOfficialName, version);
                }else{
                    return string.Format("{0} {1} SP{2}", softwareProductOfficialName, version, servicePack);
                }
            }

        }

    }
}
