/*
 * Loads a product's installation record from a read-only key under HKEY_LOCAL_MACHINE whose path
 * comes from an IProtocolProductRegistryPathProvider. The constructor runs Initialize, which
 * copies scalar string values, builds one application entry per InstallPathN/ApplicationTitleN
 * pair, and collects hot-fix and non-standard version names from two subkeys, skipping those
 * marked obsolete. When the key is missing, every property gets an empty default instead. Three
 * protected virtual hooks let derived classes create, enrich and post-process entries during this
 * load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Protocol.DetectionTypes;
using Microsoft.Win32;

namespace Ralsanex.Protocol.Detection
{
    public class ProtocolProductRegistry : IProtocolProductRegistry
    {
        #region Private Constants

        private const string SponRegValueName = "SPON";
        private const string SpsnRegValueName = "SPSN";
        private const string PackageVersionRegValueName = "Version";
        private const string BuildVersionRegValueName = "BuildVersion";
        private const string CopyrightFromRegValueName = "CopyrightFrom";
        private const string CopyrightToRegValueName = "CopyrightTo";
        private const string HotFixSubKeyName = "HF";
        private const string NonStandardSubKeyName = "NS";
        private const string AppInstallPathRegValuePrefix = "InstallPath";
        private const string AppTitleRegValuePrefix = "ApplicationTitle";
        private const string ObsoleteRegValue = "obsolete";

        #endregion

        #region Constructors

        /// <summary>
        /// Initialize runs here and calls virtual hooks, so a derived class's overrides execute
        /// before that class's own constructor body. They must not rely on fields that constructor
        /// sets.
        /// </summary>
        public ProtocolProductRegistry(IProtocolProductRegistryPathProvider productRegistryPathProvider)
        {
            ProductRegistryPath = productRegistryPathProvider.ProductRegistryPath;
            Initialize();
        }

        #endregion

        #region Non-public properties

        private string ProductRegistryPath
        {
            get; 
            set;
        }

        #endregion

        #region IProtocolProductRegistry Implementation

        public string SoftwareProductOfficialName
        {
            get; 
            private set;
        }

        public string SoftwareProductShortName
        {
            get; 
            private set;
        }

        public string PackageVersion
        {
            get; 
            private set;
        }

        public string BuildVersion
        {
            get; 
            private set;
        }

        public IList<string> NonStandardVersions
        {
            get; 
            private set;
        }

        public IList<string> HotFixVersions
        {
            get; 
            private set;
        }

        public string CopyrightFrom
        {
            get; 
            private set;
        }

        public string CopyrightTo
        {
            get; 
            private set;
        }

        public IDictionary<int, IProtocolApplicationRegistry> ApplicationRegistries
        {
            get; 
            private set;
        }

        #endregion

        /// <summary>
        /// Lets a derived class return its own ApplicationRegistry subtype for a given index. Title
        /// and install path are set on the returned object afterwards.
        /// </summary>
        protected virtual ApplicationRegistry CreateApplicationRegsitry(int appIndex)
        {
            return new ApplicationRegistry();
        }

        /// <summary>
        /// Called last while the key is still open, after all base properties are filled. The key
        /// is closed once this returns, so it must not be kept.
        /// </summary>
        protected virtual void OnInitialize(RegistryKey productRegistryKey)
        {
        }

        /// <summary>
        /// Called once per application, after its title and path are set and before it is added to
        /// ApplicationRegistries.
        /// </summary>
        protected virtual void OnInitializeApplicationRegistry(ApplicationRegistry appRegistry, int appIndex, RegistryKey productRegistryKey)
        {
            
        }

        private void Initialize()
        {
            //Open the root registry key
            var baseKey = Registry.LocalMachine.OpenSubKey(ProductRegistryPath, false);
            if (baseKey != null)
            {
                try
                {
                // A missing value yields the empty string. The cast throws InvalidCastException if
                // a value is stored as a non-string type.
                SoftwareProductOfficialName = (string)baseKey.GetValue(SponRegValueName, string.Empty);
                SoftwareProductShortName = (string)baseKey.GetValue(SpsnRegValueName, string.Empty);
                PackageVersion = (string)baseKey.GetValue(PackageVersionRegValueName, string.Empty);
                BuildVersion = (string)baseKey.GetValue(BuildVersionRegValueName, string.Empty);
                CopyrightFrom =  (string)baseKey.GetValue(CopyrightFromRegValueName, string.Empty);
                CopyrightTo = (string)baseKey.GetValue(CopyrightToRegValueName, string.Empty);

                // The names are copied once, so the prefix scan and the title lookup below work on
                // the same list.
                var regValueNamesList = new List<string>(baseKey.GetValueNames());

                // Get the application values
                ApplicationRegistries = new Dictionary<int, IProtocolApplicationRegistry>();
                // Value names are matched by prefix: for "InstallPath2" the suffix "2" becomes the
                // index. A bare "InstallPath", or one whose suffix is not an integer, aborts the
                // whole load with ArgumentException.
                var applicationInstallPathRegistryValueNames = regValueNamesList.Where(key => key.StartsWith(AppInstallPathRegValuePrefix));
                foreach (var applicationInstallPathRegistryValueName in applicationInstallPathRegistryValueNames)
                {
                    var appIndexStr = applicationInstallPathRegistryValueName.Remove(0, AppInstallPathRegValuePrefix.Length);
                    
                    int appIndex;
                    if (!int.TryParse(appIndexStr, out appIndex))
                    {
                        throw new ArgumentException("Product application install paths must be of format 'InstallPathX', where 'X' is an integer index.");
                    }
                    // The title name reuses the suffix text, not the parsed number, so
                    // "InstallPath02" needs "ApplicationTitle02".
                    var appTitleRegString = string.Format("{0}{1}", AppTitleRegValuePrefix, appIndexStr);

                    //Pair matching was found between the install path and the title based on a single integer index
                    if (!regValueNamesList.Any(key => key.Equals(appTitleRegString)))
                    {
                        throw new ArgumentException("Every product application install path must be matched with a product application title of the same integer index (E.g. 'InstallPath1' with 'ApplicationTitle1').");    
                    }

                    // Read the application install path
                    var appFilepath = (string)baseKey.GetValue(applicationInstallPathRegistryValueName, string.Empty);

                    // Read the application title
                    var appTitle = (string)baseKey.GetValue(appTitleRegString, string.Empty);

                    //Initialize the application registry and add it to our list
                    var appReg = CreateApplicationRegsitry(appIndex);
                    appReg.ApplicationTitle = appTitle;
                    appReg.InstallPath = appFilepath;
                    OnInitializeApplicationRegistry(appReg, appIndex, baseKey);
                    // Two names that parse to the same index, such as "InstallPath1" and
                    // "InstallPath01", make Add throw ArgumentException on the second one.
                    ApplicationRegistries.Add(appIndex, appReg);
                }

                // Check for hotfix subkey
                var hfVersions = new List<string>();
                RegistryKey hotfixSubKey = baseKey.OpenSubKey(HotFixSubKeyName, false);
                if (hotfixSubKey != null)
                {
                    // Each value name in HF is a hot-fix id. It is kept unless its data equals
                    // "obsolete" ignoring case, so data "Obsolete" drops the id while empty or any
                    // other string data keeps it. Non-string data makes the cast throw.
                    hfVersions.AddRange(hotfixSubKey.GetValueNames().Where(hotFixId => string.Compare((string)hotfixSubKey.GetValue(hotFixId), ObsoleteRegValue, StringComparison.OrdinalIgnoreCase) != 0));
                    hotfixSubKey.Close();
                }
                HotFixVersions = hfVersions;

                // Check for non-standard version subkey
                var nsVersions = new List<string>();
                RegistryKey nonStandardSubKey = baseKey.OpenSubKey(NonStandardSubKeyName, false);
                if (nonStandardSubKey != null)
                {
                    // Same rule as for hot fixes, applied to the NS subkey.
                    nsVersions.AddRange(nonStandardSubKey.GetValueNames().Where(nsId => string.Compare((string)nonStandardSubKey.GetValue(nsId), ObsoleteRegValue, StringComparison.OrdinalIgnoreCase) != 0));
                    nonStandardSubKey.Close();
                }
                NonStandardVersions = nsVersions;

                //Let derived classes do their own initialization
                OnInitialize(baseKey);
                }
                finally
                {
                    // Closing in finally releases the handle even when a malformed application
                    // entry throws above.
                    baseKey.Close();
                }
            }
            else
            {
                //Provide defaults
                SoftwareProductOfficialName = string.Empty;
                SoftwareProductShortName = string.Empty;
                PackageVersion = string.Empty;
                BuildVersion = string.Empty;
                CopyrightFrom = string.Empty;
                CopyrightTo =  string.Empty;
                HotFixVersions = new List<string>();
                NonStandardVersions = new List<string>();
                ApplicationRegistries = new Dictionary<int, IProtocolApplicationRegistry>();
            }
        }

        /// <summary>
        /// Plain holder for one application's title and install path, keyed by its index in
        /// ApplicationRegistries.
        /// </summary>
        protected class ApplicationRegistry :IProtocolApplicationRegistry
        {
            #region Properties

            public string ApplicationTitle { get; set; }
            public string InstallPath { get; set; }

            #endregion
        }
    }
}
