/*
 * Works out where the application keeps its data, logs, settings and test configurations, choosing
 * folder layouts by Windows version. The constructor fills every path property once. It uses the
 * static version checks IsWin8 and IsWinXP, which also decide the manufacturer folder, the data
 * folder name and which per-user application data folder is used. From Windows 8 on, test
 * configurations go under the shared documents folder read from the registry; older systems use
 * the common application data folder. The static members work without an instance and give the
 * same settings folder the constructor uses.
 */
namespace Ralsanex.Fip
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Microsoft.Win32;

    public class FipDefault : FipDefaultBase
    {
        public const Environment.SpecialFolder MyDocumentsSpecialFolder = Environment.SpecialFolder.Personal;
        /// <summary>
        /// Every product and registry name constant below has this same value, and it is also the
        /// last folder of each path the constructor builds.
        /// </summary>
        private const string BaseFolderName = "CMAX2";
        public const string ShortProductName = BaseFolderName;
        public const string RegistryKeyName = BaseFolderName;
        public const string LegacyShortProductName = BaseFolderName;
        public const string LegacyRegistryKeyName = BaseFolderName;

        /// <summary>
        /// The trailing backslash lets these be joined to BaseFolderName by plain string
        /// concatenation, giving for example Ralsanex\CMAX2, and Path.Combine adds no second
        /// separator after it.
        /// </summary>
        private const string ManufacturerFolderNameRalsanex = @"Ralsanex\";
        private const string ManufacturerFolderNameDORLEREX = @"DORLEREX\";

        public string DefaultDataFolder { get; private set; }
        public string LogFolder { get; private set; }
        public string TestConfigurationsExportFolder { get; private set; }
        public string ProbesSettingsFilePath { get; private set; }
        public string IdentificationSettingsFilePath { get; private set; }
        public string UserPreferencesSettingsFilePath { get; private set; }
        public string TestConfigurationsFilePath { get; private set; }
        public string ProbeEngineeringFilePath { get; private set; }
        public string ProbeDeviceInfoFilePath { get; private set; }

        public FipDefault()
        {
            string user = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // With IsWin8 true this is Documents\CMAX2; earlier systems get
            // Documents\DORLEREX\CMAX2. Logs share the same folder.
            DefaultDataFolder = Path.Combine(user, MyDataFolderName);
            LogFolder = DefaultDataFolder;

            // The three settings files sit in the per-user settings folder, for example
            // LocalApplicationData\Ralsanex\CMAX2\Probes.cfgcmax from Windows 8 on.
            string applicationSettingsFolder = ApplicationSettingsFolder;
            ProbesSettingsFilePath = Path.Combine(applicationSettingsFolder, "Probes.cfgcmax");
            IdentificationSettingsFilePath = Path.Combine(applicationSettingsFolder, "Identification.cfgcmax");
            UserPreferencesSettingsFilePath = Path.Combine(applicationSettingsFolder, "UserPreferences.cfgcmax");

            if (IsWin8)
            {
                // If the registry read fails, GetCommonDocumentsFolder falls back to the common
                // application data folder, and the export folder is built there instead.
                string commonDoc = GetCommonDocumentsFolder();
                // Result: <common documents>\Test Configurations\CMAX2, with TestConfig.cfgcmax
                // inside this export folder, unlike the older layouts where the file sits beside
                // it.
                TestConfigurationsExportFolder = CombineMultipleFolders(
                    commonDoc, new[] { "Test Configurations", BaseFolderName });

                TestConfigurationsFilePath = Path.Combine(TestConfigurationsExportFolder, "TestConfig.cfgcmax");
            }
            else
            {
                string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string commonConfigFilePath;
                // A major version below 6 uses a flat CommonApplicationData\CMAX2 folder; versions
                // 6.0 and 6.1 add the manufacturer and a Configuration Files level, giving
                // CommonApplicationData\DORLEREX\Configuration Files\CMAX2.
                if (IsWinXP)
                {
                    commonConfigFilePath = Path.Combine(
                        commonAppData,
                        BaseFolderName);
                }
                else
                {
                    commonConfigFilePath = CombineMultipleFolders(
                        commonAppData,
                        new[] { ManufacturerFolderName, "Configuration Files", BaseFolderName });
                }

                // Here the export folder is a subfolder of the configuration folder and
                // TestConfig.cfgcmax sits next to it.
                TestConfigurationsExportFolder = Path.Combine(
                    commonConfigFilePath,
                    "Test Configurations");

                TestConfigurationsFilePath = Path.Combine(commonConfigFilePath, "TestConfig.cfgcmax");
            }

            // Same combination as ApplicationSettingsFolder, so the probe engineering and device
            // info files share the folder of the other settings files.
            string localData = Environment.GetFolderPath(LocalAppDataSpecialFolder);
            string pathTemp = Path.Combine(
                localData,
                ManufacturerSettingsFolderName);

            ProbeEngineeringFilePath = Path.Combine(pathTemp, "ProbeEngineering.cfgcmax");
            ProbeDeviceInfoFilePath = Path.Combine(pathTemp, "ProbeDeviceInfo.cfgcmax");
        }

        /// <summary>
        /// Applies Path.Combine for each name in order, so an empty sequence returns the root
        /// unchanged; a rooted name makes Path.Combine restart from that name.
        /// </summary>
        private string CombineMultipleFolders(string root, IEnumerable<string> folders)
        {
            foreach (string folder in folders)
            {
                root = Path.Combine(root, folder);
            }

            return root;
        }

        public static bool IsWinXP
        {
            // A major version below 6 means a system older than 6.0; such a system is never IsWin8
            // either.
            get { return Environment.OSVersion.Version.Major < 6; }
        }

        public static bool IsWin8
        {
            // 6.2 is Windows 8. Windows 10 reports 10.0 here, so this is true there as well and the
            // Windows 8 layout is used.
            get { return Environment.OSVersion.Version.Major > 6 || (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 2); }
        }

        /// <summary>
        /// The folder name depends on the OS: DORLEREX before Windows 8, Ralsanex from 8 on. It
        /// keeps its trailing backslash so it can be prefixed directly.
        /// </summary>
        private static string ManufacturerFolderName
        {
            get
            {
                if (!IsWin8)
                {
                    return ManufacturerFolderNameDORLEREX;
                }

                return ManufacturerFolderNameRalsanex;
            }
        }

        /// <summary>
        /// Relative folder under Documents: CMAX2 from Windows 8 on, DORLEREX\CMAX2 before.
        /// </summary>
        private static string MyDataFolderName
        {
            get
            {
                if (!IsWin8)
                {
                    return ManufacturerFolderName + BaseFolderName;
                }

                return BaseFolderName;
            }
        }

        /// <summary>
        /// Log files go in the current user's temporary folder, not in LogFolder; baseName is used
        /// as given.
        /// </summary>
        public static string GetLogFilename(string baseName)
        {
            return Path.Combine(Path.GetTempPath(), baseName);
        }

        /// <summary>
        /// DORLEREX\CMAX2 or Ralsanex\CMAX2 by OS version, relative to the per-user folder chosen
        /// by LocalAppDataSpecialFolder.
        /// </summary>
        public static string ManufacturerSettingsFolderName
        {
            get
            {
                return ManufacturerFolderName + BaseFolderName;
            }
        }

        /// <summary>
        /// Always the Ralsanex folder, whatever the OS.
        /// </summary>
        public static string RalsanexSettingsFolderName
        {
            get
            {
                return ManufacturerFolderNameRalsanex + BaseFolderName;
            }
        }

        /// <summary>
        /// Absolute per-user settings folder, for example ApplicationData\DORLEREX\CMAX2 on systems
        /// before Windows 8.
        /// </summary>
        public static string ApplicationSettingsFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(LocalAppDataSpecialFolder), ManufacturerSettingsFolderName);
            }
        }

        /// <summary>
        /// Before Windows 8 the roaming ApplicationData folder is used; from Windows 8 on, the
        /// local one.
        /// </summary>
        public static Environment.SpecialFolder LocalAppDataSpecialFolder
        {
            get
            {
                if (!IsWin8)
                {
                    return Environment.SpecialFolder.ApplicationData;
                }

                return Environment.SpecialFolder.LocalApplicationData;
            }
        }

        /// <summary>
        /// Reads the shared documents path from the machine Shell Folders key. If the key is
        /// missing, the value is missing (its null has no ToString), or access fails, the method
        /// falls back to the common application data folder.
        /// </summary>
        private string GetCommonDocumentsFolder()
        {
            try
            {
                using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"))
                {
                    if (key != null)
                    {
                        return key.GetValue("Common Documents").ToString();
                    }
                }
            }
            catch
            {
                // Could not get the value from the registry.
            }

            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }
    }
}
