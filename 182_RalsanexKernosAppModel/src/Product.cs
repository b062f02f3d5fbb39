using System;
using System.Collections.Generic;
using System.Text;
using Ralsanex.Kernos.AppModel.Properties;
using System.Text.RegularExpressions;
namespace Ralsanex.Kernos.AppModel
{
    public sealed class Product : IDisposable
    {
        private readonly Manufacturer _manufacturer;
        private readonly string _spsn;
        /// <summary>
        /// Chooses the baseline subkey ExtractRegistryInfo reads: empty means none, and "*" means
        /// the first one found.
        /// </summary>
        private string _registryBaseline;
        private string _registrySpsn;
        private string _spon;
        private string _spuf;
        private string _displayName;
        private System.Version _version;
        private string _versionExtension;
        private List<string> _versionDetails;
        /// <summary>
        /// The baseline subkey the data came from. It is null when no baseline was used and is set
        /// only while parsing.
        /// </summary>
        private string _baseline;
        private string _copyrightYearFrom;
        private string _copyrightYearTo;
        private readonly List<string> _nsNumbers;
        private readonly List<string> _csNumbers;
        private string _eulaFilePath;
        private string _osluFilePath;
        private string _helpFileName;
        private EventHandler _versionDetailsChanged;
        /// <summary>
        /// Sets only the identifier, the manufacturer and empty lists. Everything else stays null
        /// until ExtractRegistryInfo or a setter provides it.
        /// </summary>
        public Product(string spsn, Manufacturer manufacturer)
        {
            _spsn = spsn;
            _manufacturer = manufacturer;       
            _versionDetails = new List<string>();
            _nsNumbers = new List<string>();
            _csNumbers = new List<string>();
        }

        #region IDisposable Members

        public void Dispose()
        {
 	        
        }

        #endregion
        public event EventHandler VersionDetailsChanged
        {
            add
            {
                _versionDetailsChanged += value;
            }
            remove
            {
                _versionDetailsChanged -= value;
            }
        }

        public Manufacturer Manufacturer
        {
            get
            {
                return _manufacturer;
            }
        }
        public string SPSN
        {
            get
            {
                return _spsn;
            }
        }
        /// <summary>
        /// Falls back to SPSN when unset or empty, so assigning null or "" restores SPSN as the key
        /// name searched in the registry.
        /// </summary>
        public string RegistrySPSN
        {
            get
            {
                if (string.IsNullOrEmpty(_registrySpsn))
                {
                    return _spsn;
                }else
                {
                    return _registrySpsn;
                }
            }
            set
            {
                _registrySpsn = value;
            }
        }
        public string RegistryBaseline
        {
            get
            {
                return _registryBaseline;
            }
            set
            {
                _registryBaseline = value;
            }
        }
        /// <summary>
        /// SPON and SPUF fall back to SPSN in the same way. Parsing writes an empty string when the
        /// registry value is missing, and that still reads as SPSN.
        /// </summary>
        public string SPON
        {
            get
            {
                if (string.IsNullOrEmpty(_spon))
                {
                    return _spsn;
                }else
                {
                    return _spon;
                }
            }
            set
            {
                _spon = value;
            }
        }
        public string SPUF
        {
            get
            {
                if (string.IsNullOrEmpty(_spuf))
                {
                    return _spsn;
                }else
                {
                    return _spuf;
                }
            }
            set
            {
                _spuf = value;
            }
        }
        /// <summary>
        /// Falls back to SPON, which can in turn fall back to SPSN.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (string.IsNullOrEmpty(_displayName))
                {
                    return this.SPON;
                }else
                {
                    return _displayName;
                }
            }
            set
            {
                _displayName = value;
            }
        }
        public System.Version Version
        {
            get
            {
                if (_version == null)
                {
                    _version=new Version(0,0,0,0);
                }
                return _version;
            }
        }
        public string VersionExtension
        {
            get
            {
                if (string.IsNullOrEmpty(_versionExtension))
                {
                    if (this.Version.Build > 0)
                    {
                        // The derived text is stored in the field, so later reads keep it even if
                        // the version changes afterwards.
                        _versionExtension = string.Format("SP{0}", this.Version.Build);
                    }
                }
                return _versionExtension;
            }
            set
            {
                _versionExtension = value;
            }
        }
        public string Baseline
        {
            get
            {
                return _baseline;
            }
        }
        public string FullVersion
        {
            get
            {
                return FormatVersion(true, true, true);
            }
        }
        public string FullVersionNoBaseline
        {
            get
            {
                return FormatVersion(true, true, false);
            }
        }
        public string HiddenInstallVersion
        {
            get
            {
                return FormatVersion(true, false, true);
            }
        }
        public string PackageVersion
        {
            get
            {
                return FormatVersion(false, true, false);
            }
        }
        private string FormatVersion(bool addSpon, bool majMinOnly, bool addBaseline)
        {
            StringBuilder version = new StringBuilder();
            if (addSpon)
            {
                version.Append(this.SPON);
                if ((NSNumbers.Count > 0) || (CSNumbers.Count > 0))
                {
                    version.AppendFormat(" ({0})", GetCSandNSCommaSeparatedList());
                }
                version.Append(" ");
            }
            // ToString(2) keeps major.minor. The plain form prints only the parts that were
            // parsed, so a two-part registry value prints the same either way.
            version.Append(majMinOnly ? this.Version.ToString(2) : this.Version.ToString());
            if (!string.IsNullOrEmpty(this.VersionExtension))
            {
                version.AppendFormat(" {0}", this.VersionExtension);
            }
            if (addBaseline && !string.IsNullOrEmpty(this.Baseline))
            {
                // The baseline layout comes from the VersionBaselineFormat resource, which
                // receives the baseline name as argument 0.
                version.AppendFormat(Resources.VersionBaselineFormat, Baseline);
            }
            return version.ToString();
        }
        public string CopyrightYearFrom
        {
            get
            {
                return _copyrightYearFrom;
            }
        }

        public string CopyrightYearTo
        {
            get
            {
                return _copyrightYearTo;
            }
        }
        /// <summary>
        /// With both years set and different the text is "A-B". If they are equal, or only one is
        /// set, that single year is used. The fixed company suffix is then appended, and if both
        /// years are empty the result is "" rather than null.
        /// </summary>
        public string CopyrightYears
        {
            get
            {
                string years = "";
                string yearsOnly = "";
                if (!string.IsNullOrEmpty(this.CopyrightYearFrom))
                {
                    yearsOnly = this.CopyrightYearFrom;
                    if (!string.IsNullOrEmpty(this.CopyrightYearTo) && (string.Compare(this.CopyrightYearFrom, this.CopyrightYearTo) != 0))
                    {
                        yearsOnly += "-";
                        yearsOnly += this.CopyrightYearTo;
                    }
                }else if (!string.IsNullOrEmpty(this.CopyrightYearTo))
                {
                    yearsOnly = this.CopyrightYearTo;
                }
                if (!string.IsNullOrEmpty(yearsOnly))
                {
                    years = string.Format("{0}, Sample Instruments Ltd.", yearsOnly);
                }
                return years;
            }
        }
        /// <summary>
        /// The event fires only when a new list is assigned. Adding to or removing from the
        /// returned list does not raise it.
        /// </summary>
        public List<string> VersionDetails
        {
            get
            {
                return _versionDetails;
            }
            set
            {
                _versionDetails = value;
                if (_versionDetailsChanged != null)
                {
                    _versionDetailsChanged.Invoke(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// These list instances never change. Parsing clears and refills them in place, so lists
        /// already held by callers show the new contents.
        /// </summary>
        public List<string> NSNumbers
        {
            get
            {
                return _nsNumbers;
            }
        }
        public List<string> CSNumbers
        {
            get
            {
                return _csNumbers;
            }
        }
        public string EulaFilePath
        {
            get
            {
                return _eulaFilePath;
            }
            set
            {
                _eulaFilePath = value;
            }
        }
        public string OsluFilePath
        {
            get
            {
                return _osluFilePath;
            }
            set
            {
                _osluFilePath = value;
            }
        }
        public string HelpFileName
        {
            get
            {
                return _helpFileName;
            }
            set
            {
                _helpFileName = value;
            }
        }
        // This function populates the fields other than SPSN, Manufacturer and RegistrySPSN (these will be extracted
        // from the product factory
        // If the registry values cannot be found, they will be left to their default.
        public void ExtractRegistryInfo()
        {
            string key;
            key = @"SOFTWARE\Ralsanex\Installed Products\" + this._manufacturer.VendorName;
            using (Microsoft.Win32.RegistryKey vendorKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key))
            {
                if (vendorKey != null)
                {
                    // With a baseline set, only the first subkey matching it ignoring case is
                    // parsed, or simply the first subkey when "*". With no baseline, product keys
                    // are read directly under the vendor key. A missing vendor key leaves every
                    // field unchanged.
                    if (!string.IsNullOrEmpty(_registryBaseline))
                    {
                        foreach (string baselineDir in vendorKey.GetSubKeyNames())
                        {
                            if (_registryBaseline == "*" || string.Compare(baselineDir, _registryBaseline, true) == 0)
                            {
                                using (Microsoft.Win32.RegistryKey baselineKey = vendorKey.OpenSubKey(baselineDir))
                                {
                                    ParseProductsRegistryKeys(baselineKey, baselineDir);
                                    // The loop stops at the first matching baseline even if that
                                    // baseline holds no product key for this product.
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        ParseProductsRegistryKeys(vendorKey, null);
                    }
                }
            }
        }
        /// <summary>
        /// Finds the product subkey whose name equals RegistrySPSN ignoring case, then goes through
        /// its version subkeys and keeps the data of the highest one.
        /// </summary>
        private void ParseProductsRegistryKeys(Microsoft.Win32.RegistryKey productsContainerKey, string baselineKeyName)
        {
            foreach (string productKeyName in productsContainerKey.GetSubKeyNames())
            {
                if (string.Compare(productKeyName, this.RegistrySPSN, true) == 0)
                {
                    using (Microsoft.Win32.RegistryKey sProductKey = productsContainerKey.OpenSubKey(productKeyName))
                    {
                        Version highestVersion = null;
                        foreach (string productVersionKeyName in sProductKey.GetSubKeyNames())
                        {
                            using (Microsoft.Win32.RegistryKey productVersionKey = sProductKey.OpenSubKey(productVersionKeyName))
                            {
                                // This is set before the skip test, so version keys that are not
                                // kept still update it.
                                _baseline = baselineKeyName;
                                Version tmpVersion = null;
                                string tmpVersionString;
                                tmpVersionString = productVersionKey.GetValue("InstallVersion", string.Empty).ToString();
                                if (string.IsNullOrEmpty(tmpVersionString))
                                {
                                    // Probably happens only during development
                                    tmpVersionString = productVersionKey.GetValue("Version", string.Empty).ToString();
                                }
                                if (Regex.IsMatch(tmpVersionString, "^\\d+(?:\\.\\d+){1,3}$"))
                                {
                                    tmpVersion = new Version(tmpVersionString);
                                }
                                // A key is taken unconditionally while highestVersion is still
                                // null, even if its own version is null. After that, a null or
                                // lower version is skipped and an equal one replaces the earlier
                                // data. For example, keys reading 1.2, 1.10 and "abc" keep 1.10,
                                // because Version compares each part as a number.
                                if (highestVersion != null)
                                {
                                    if (tmpVersion == null || tmpVersion.CompareTo(highestVersion) < 0)
                                    {
                                        continue;
                                    }
                                }
                                highestVersion = tmpVersion;
                                // The fields below are replaced together, so they come from one
                                // version key. Missing values become "", which the fallback
                                // properties treat as unset.
                                _version = tmpVersion;
                                _spon = productVersionKey.GetValue("SPON", string.Empty).ToString();
                                _displayName = productVersionKey.GetValue("AppTitle", string.Empty).ToString();
                                _copyrightYearFrom = productVersionKey.GetValue("CopyrightFrom", string.Empty).ToString();
                                _copyrightYearTo = productVersionKey.GetValue("CopyrightTo", string.Empty).ToString();
                                // Clearing first drops the numbers of an earlier key that a higher
                                // one has replaced.
                                _nsNumbers.Clear();
                                _csNumbers.Clear();
                                // NS and CS subkeys are matched by name ignoring case, and only
                                // their value names are collected.
                                foreach (string subkey in productVersionKey.GetSubKeyNames())
                                {
                                    if (string.Compare(subkey, "NS" ,true) == 0)
                                    {
                                        using (Microsoft.Win32.RegistryKey nsKey = productVersionKey.OpenSubKey(subkey))
                                        {
                                            foreach (string nsNum in nsKey.GetValueNames())
                                            {
                                                _nsNumbers.Add(nsNum);
                                            }
                                        }
                                    }else if (string.Compare(subkey, "CS",true) == 0)
                                    {
                                        using (Microsoft.Win32.RegistryKey csKey = productVersionKey.OpenSubKey(subkey))
                                        {
                                            foreach (string csNum in csKey.GetValueNames())
                                            {
                                                _csNumbers.Add(csNum);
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
        /// <summary>
        /// Lists CS numbers first and then NS numbers, each prefixed and separated by ", ". For
        /// example, CS 12 with NS 5 and 7 gives "CS-12, NS-5, NS-7".
        /// </summary>
        private string GetCSandNSCommaSeparatedList()
        {
            StringBuilder allNumbers = new StringBuilder();
            foreach (string csNum in this.CSNumbers)
            {
                if (allNumbers.Length > 0)
                {
                    allNumbers.Append(", ");
                }
                allNumbers.AppendFormat("CS-{0}", csNum);
            }
            foreach (string nsNum in this.NSNumbers)
            {
                if (allNumbers.Length > 0)
                {
                    allNumbers.Append(", ");
                }
                allNumbers.AppendFormat("NS-{0}", nsNum);
            }
            return allNumbers.ToString();
        }
    }
}
