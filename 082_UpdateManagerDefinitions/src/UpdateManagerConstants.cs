using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Principal;
using System.ServiceProcess;

namespace UpdateManager.Definitions
{
    /// <summary>
    /// Constants and helper methods shared by the update manager.
    /// </summary>
    public static class UpdateManagerConstants
    {
        /// <summary>
        /// XML file filter value.
        /// </summary>
        private const string m_xmlFileFilter = "*.xml";

        /// <summary>
        /// XML log file name value.
        /// </summary>
        private const string m_xmlLogFile = "AddLog.xml";

        /// <summary>
        /// XML settings file name value.
        /// </summary>
        private const string m_xmlSettingsFile = "Settings.xml";

        /// <summary>
        /// Silent setup option for EXE files.
        /// </summary>
        private const string m_setupOptionEXE = "/S /v/qn";

        /// <summary>
        /// Silent setup option for MSI files.
        /// </summary>
        private const string m_setupOptionMSI = "/i /qn";

        /// <summary>
        /// Configuration file filter value.
        /// </summary>
        private const string m_configFileFilter = "*.conf";

        /// <summary>
        /// Silent removal option for EXE files.
        /// </summary>
        private const string m_removeOptionEXE = "/S /v/qn /x";

        /// <summary>
        /// Silent removal option for MSI files.
        /// </summary>
        private const string m_removeOptionMSI = "/x /qn";

        /// <summary>
        /// Compressed file filter value.
        /// </summary>
        private const string m_compressFileFilter = "Export Files (*.umc)|*.umc";

        /// <summary>
        /// Platform detection application value.
        /// </summary>
        private const string m_plateformDetectionApp = "DetectPlatform.exe";

        /// <summary>
        /// Device FTB-200v2 value.
        /// </summary>
        private const string m_deviceFTB200v2 = "FTB-200v2";

        /// <summary>
        /// Device FTB-1 value.
        /// </summary>
        private const string m_deviceFTB1 = "FTB-1";

        /// <summary>
        /// Device FTB-500 value.
        /// </summary>
        private const string m_deviceFTB500 = "FTB-500";

        /// <summary>
        /// Device PC value.
        /// </summary>
        private const string m_devicePC = "PC";

        /// <summary>
        /// Device FTB-400 value.
        /// </summary>
        private const string m_deviceFTB400 = "FTB-400";

        /// <summary>
        /// Device IQS-500 value.
        /// </summary>
        private const string m_deviceIQS500 = "IQS-500";

        /// <summary>
        /// Device IQS-600 value.
        /// </summary>
        private const string m_deviceIQS600 = "IQS-600";

        /// <summary>
        /// Undefined device value.
        /// </summary>
        private const string m_deviceUndefined = "UnDefined";

        /// <summary>
        /// Default software update settings path value.
        /// </summary>
        private const string m_settingsPath = @"D:\SoftwareUpdate";

        /// <summary>
        /// Software update settings path value for FTB-200v2 and FTB-1.
        /// </summary>
        private const string m_settingsPathFTb200v2 = @"E:\";

        /// <summary>
        /// Text file filter value.
        /// </summary>
        private const string m_textFileFilter = "Text file (*.txt)|*.txt";

        /// <summary>
        /// File name of the GSL file for the product
        /// </summary>
        public const string GSLFileName = "GSLSettings.xml";

        /// <summary>
        /// Log FileName
        /// </summary>
        public const string Logger_FileName = "UM-HistoryLog-[{0}]";

        /// <summary>
        /// DORLEREX ToolBox Process
        /// </summary>
        public const string DORLEREXToolBoxProcess = "ToolBox";

        /// <summary>
        /// Manifest format version number; it can be changed at run time because it is a static
        /// field and not a const.
        /// </summary>
        public static int UPDATEMANGERMANIFESTVERSION = 4;
        /// <summary>
        /// UpdateManagerDefinition File Name
        /// </summary>
        public const string UM_DEFINITION_DLL = "UpdateManager.Definitions.dll";

        /// <summary>
        /// Must match the GSFIdentificationVersion value written in GSLXMLFileText.
        /// </summary>
        public static string GSFIdentificationVersion = "1";

        /// <summary>
        /// Variable to store the GSF identification name.
        /// </summary>
        public static string GSFIdentificationName = "UpdateManagerGSF";

        /// <summary>
        /// Variable to help in the licensing system version
        /// </summary>
        public static int LICENSINGSYSTEMVERSION = 1;

        /// <summary>
        /// Manifest tag count.
        /// </summary>
        public static int MANIFEST_TAG_COUNT = 26;

        /// <summary>
        /// Variable to store the Help File Name For FTB 1
        /// </summary>
        public static string HELP_FTB_1 = "Help Update Manager FTB-1.chm";

        /// <summary>
        /// Variable to store the Help File Name For FTB 200 v2
        /// </summary>
        public static string HELP_FTB_200v2 = "Help Update Manager FTB-200 v2.chm";

        /// <summary>
        /// Variable to store the Help File Name For FTB 500
        /// </summary>
        public static string HELP_FTB_500 = "Help Update Manager FTB-500.chm";

        /// <summary>
        /// Variable to store the Help File Name For IQS-600
        /// </summary>
        public static string HELP_IQS_600 = "Help Update Manager IQS-600.chm";

        /// <summary>
        /// Tag count for PreSky manifests, beside MANIFEST_TAG_COUNT for the current format.
        /// </summary>
        public static int MANIFEST_TAG_PRESKY_COUNT = 22;

        /// <summary>
        /// Number of tags expected in each dependency entry of a manifest.
        /// </summary>
        public static int MANIFEST_DEPENDENCY_TAG_COUNT = 4;

        /// <summary>
        /// Variable to store the String DORLEREX Instrument Control Service
        /// </summary>
        public static string DORLEREXInstrumentControl = @"DORLEREX InstrumentControl";

        /// <summary>
        /// Variable to store the String DORLEREX KernosHost Service
        /// </summary>
        public static string DORLEREXKernosHost = @"DORLEREX KernosHost";

        /// <summary>
        /// Variable to store the String DORLEREX HanmSrv  Service
        /// </summary>
        public static string DORLEREXHanmSrv = @"DORLEREX HanmSrv";

        /// <summary>
        /// Variable to store the String DORLEREX EventService  Service
        /// </summary>
        public static string DORLEREXEventService = @"DORLEREX EventService";

        /// <summary>
        /// Variable to store the String DORLEREX SysDefModel Service
        /// </summary>
        public static string DORLEREXSysDefModel = @"DORLEREX SysDefModel";

        /// <summary>
        /// Variable to store the Services which are to be started.
        /// </summary>
        /// <remarks>List Services to be started.</remarks>
        private static string[] DorlerexStartServicesList = new string[] 
            {DORLEREXEventService, DORLEREXHanmSrv, DORLEREXKernosHost, 
                DORLEREXSysDefModel, EXFOF200Service,F200Maintenance,
                "RalsanexTrialService"};

        /// <summary>
        /// Variable to store the Services which are to be stoped.
        /// </summary>
        /// <remarks>List of Services to be stop.</remarks>
        private static string[] DorlerexStopServicesList = new string[] 
            {DORLEREXInstrumentControl, DORLEREXKernosHost, DORLEREXHanmSrv, DORLEREXEventService, 
                DORLEREXSysDefModel, EXFOF200Service,F200Maintenance,
                "RalsanexTrialService"};

        /// <summary>
        /// Variable to store the EventLog Source Name For Update Manager
        /// </summary>
        public static string UMEventSourcename = "DORLEREX UpdateManager service";

        /// <summary>
        /// Time span to get the services configure to remove.
        /// </summary>
        /// <returns>Time Span</returns>
        public static TimeSpan ServiceTimeoutSpan
        {
            get
            {
                // Three minutes; a new TimeSpan is returned on every read.
                return new TimeSpan(0, 3, 0);
            }
        }

        /// <summary>
        /// XML file filter. 
        /// </summary>
        public static string XMLFileFilter
        {
            get
            {
                return m_xmlFileFilter; 
            }
        }
        
        /// <summary>
        /// XML Log file name.
        /// </summary>
        public static string XmlLogFile
        {
            get
            {
                return m_xmlLogFile; 
            }
        }

        /// <summary>
        /// Commandline to silently extract the EXE files.
        /// </summary>
        public static string SetupOptionEXE
        {
            get
            {
                return m_setupOptionEXE;
            }
        }
        
        /// <summary>
        /// Commandline to silently extract the MSI files.
        /// </summary>
        public static string SetupOptionMSI
        {
            get
            {
                return m_setupOptionMSI;
            }
        }

        /// <summary>
        /// Variable to store the Device FTB200v2 string.
        /// </summary>
        public static string DeviceFTB200v2
        {
            get
            {
                return m_deviceFTB200v2;
            }
        }

        /// <summary>
        /// Variable to store the Device FTB1 string.
        /// </summary>
        public static string DeviceFTB1
        {
            get
            {
                return m_deviceFTB1;
            }
        }

        /// <summary>
        /// Variable to store the Xml settings file.
        /// </summary>
        public static string XmlSettingsFile
        {
            get
            {
                return m_xmlSettingsFile;
            }
        }

        /// <summary>
        /// Default software update settings path.
        /// </summary>
        public static string SettingsPath
        {
            get
            {
                // FTB-200v2 and FTB-1 keep update settings at a drive root; every other device
                // type, including an undefined one, uses the default folder.
                if (XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB200v2
                    || XMLProductInformation.DeviceType == UpdateManagerConstants.DeviceFTB1)
                {
                    return m_settingsPathFTb200v2;
                }

                return m_settingsPath;
            }
        }

        /// <summary>
        /// Default configuration path.
        /// </summary>
        public static string DefaultConfigurationDirectory
        {
            get
            {
                //get the Configuration directory
               
                string configPath = (string)System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // Joined with a literal backslash, so the path is always under
                // CommonApplicationData, as in IsolatedUMPath.
                configPath += @"\DORLEREX\UpdateManager\Configurations";

                //create one if not there
                if (!Directory.Exists(configPath))
                {
                    // Every read of this property can create the folder, so it needs write access
                    // to CommonApplicationData.
                    Directory.CreateDirectory(configPath);
                }

                return configPath;
            }
        }

        /// <summary>
        /// Any string that Guid accepts counts as valid, including formats without braces or
        /// hyphens, so this can accept strings that GUID_PATTERN rejects. Null also returns false,
        /// because the exception is caught.
        /// </summary>
        public static bool IsGuid(string guidString)
        {
            try
            {
                //create a new guid, if it's invalid an exception will be 
                //thrown in the process of creating it
                //this method is just used as a validator
                Guid guid = new Guid(guidString);
                return true;
            }
            catch
            {
                //return a false value if an exception happens as well
                return false;
            }
        }


        /// <summary>
        /// Update Manager Isolated Path
        /// </summary>
        /// <returns>String</returns>
        public static string IsolatedUMPath
        {
            get
            {
                string IsolatedPath = (string)System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                IsolatedPath += @"\DORLEREX\UpdateManager";

                //create one if not there
                if (!Directory.Exists(IsolatedPath))
                {
                    // Every read creates the folder if it is missing, in the same way as
                    // DefaultConfigurationDirectory.
                    Directory.CreateDirectory(IsolatedPath);
                }

                return IsolatedPath;
            }
         }

        /// <summary>
        /// Configuration file filter.
        /// </summary>
        public static string ConfigFileFilter
        {
            get
            {
                return m_configFileFilter;
            }
        }

        /// <summary>
        /// Compressed file filter.
        /// </summary>
        public static string CompressFileFilter
        {
            get
            {
                return m_compressFileFilter;
            }
        }

        /// <summary>
        /// Configuration file extension.
        /// </summary>
        public static string ConfigFileExtension
        {
            get
            {
                // Drops the leading '*': "*.conf" becomes ".conf".
                return m_configFileFilter.Substring(1);
            }
        }

        /// <summary>
        /// Commandline to silently uninstall the EXE files.
        /// </summary>
        public static string RemoveOptionEXE
        {
            get
            {
                return m_removeOptionEXE;
            }
        }

        /// <summary>
        /// UnInstallation silent option
        /// </summary>
        public static string RemoveOptionMSI
        {
            get
            {
                return m_removeOptionMSI;
            }
        }

        /// <summary>
        /// Device FTB 500.
        /// </summary>
        public static string DeviceFTB500
        {
            get
            {
                return m_deviceFTB500;
            }
        }

        /// <summary>
        /// Device FTB 400.
        /// </summary>
        public static string DeviceFTB400
        {
            get
            {
                return m_deviceFTB400;
            }
        }

        /// <summary>
        /// Device PC.
        /// </summary>
        public static string DevicePC
        {
            get
            {
                return m_devicePC;
            }
        }

        /// <summary>
        /// Device Type IQS-500.
        /// </summary>
        public static string DeviceIQS500
        {
            get
            {
                return m_deviceIQS500;
            }
        }

        /// <summary>
        /// Device Type IQS-600.
        /// </summary>
        public static string DeviceIQS600
        {
            get
            {
                return m_deviceIQS600;
            }
        }

        /// <summary>
        /// Device Type UnDefined.
        /// </summary>
        public static string DeviceUndefined
        {
            get
            {
                return m_deviceUndefined;
            }
        }

        /// <summary>
        /// Platform Detection application.
        /// </summary>
        public static string PlateformDetectionApp
        {
            get
            {
                return m_plateformDetectionApp;
            }
        }

        /// <summary>
        /// Text Files Filter.
        /// </summary>
        public static string TextFileFilter
        {
            get
            {
                return m_textFileFilter;
            }
        }
        
        /// <summary>
        /// Ralsanex Trial Service name.
        /// </summary>  
        public const string RalsanexTrialService = "RalsanexTrialService";

        /// <Summary>
        /// DORLEREX Update Manager Service Name
        /// </Summary>
        public static string DORLEREXUpdateManager = "DORLEREX Update Manager";

        /// <summary>
        /// Variable to store the Services
        /// </summary>
        public static string EXFOF200Service = "F200Services";

       /// <summary>
        /// Variable to store the F200Maintenance Service
       /// </summary> 
        public static string F200Maintenance = "F200Maintenance";

        /// <summary>
        /// DORLEREX Mini Shell Process
        /// </summary>
        public const string DORLEREXMiniShell = "Ralsanex.Kernos.MiniShell";

        /// <summary>
        /// DORLEREX Mini Tool Box process.
        /// </summary>
        public const string DORLEREXMiniToobox = "Ralsanex.MiniToolbox";

        /// <summary>
        /// Default content of the GSL settings file.
        /// </summary>
        public const string GSLXMLFileText = "<?xml version=\"1.0\" encoding=\"utf-8\"?><GSFInformation><GSFIdentification type=\"String\">UpdateManagerGSF</GSFIdentification><GSFIdentificationVersion type=\"String\">1</GSFIdentificationVersion><WindowsServiceComponents type=\"Enum\"> <WindowsServiceComponent><WindowsServiceName type=\"String\">DORLEREX EventService</WindowsServiceName><WindowsServiceStartIndex type=\"String\">20</WindowsServiceStartIndex><WindowsServiceStopIndex type=\"String\">80</WindowsServiceStopIndex><WindowsServiceRestartRequired type=\"String\">yes</WindowsServiceRestartRequired> </WindowsServiceComponent > <WindowsServiceComponent><WindowsServiceName type=\"String\">DORLEREX HanmSrv</WindowsServiceName><WindowsServiceStartIndex type=\"String\">40</WindowsServiceStartIndex><WindowsServiceStopIndex type=\"String\">60</WindowsServiceStopIndex><WindowsServiceRestartRequired type=\"String\">yes</WindowsServiceRestartRequired> </WindowsServiceComponent >\t <WindowsServiceComponent><WindowsServiceName type=\"String\">DORLEREX KernosHost</WindowsServiceName><WindowsServiceStartIndex type=\"String\">60</WindowsServiceStartIndex><WindowsServiceStopIndex type=\"String\">40</WindowsServiceStopIndex><WindowsServiceRestartRequired type=\"String\">yes</WindowsServiceRestartRequired> </WindowsServiceComponent >\t <WindowsServiceComponent><WindowsServiceName type=\"String\">DORLEREX SysDefModel</WindowsServiceName><WindowsServiceStartIndex type=\"String\">80</WindowsServiceStartIndex><WindowsServiceStopIndex type=\"String\">100</WindowsServiceStopIndex><WindowsServiceRestartRequired type=\"String\">yes</WindowsServiceRestartRequired> </WindowsServiceComponent >\t <WindowsServiceComponent><WindowsServiceName type=\"String\">F200Services</WindowsServiceName><WindowsServiceStartIndex type=\"String\">100</WindowsServiceStartIndex><WindowsServiceStopIndex type=\"String\">120</WindowsServiceStopIndex><WindowsServiceRestartRequired type=\"String\">yes</WindowsServiceRestartRequired> </WindowsServiceComponent >\t <WindowsServiceComponent><WindowsServiceName type=\"String\">RalsanexTrialService</WindowsServiceName><WindowsServiceStartIndex type=\"String\">140</WindowsServiceStartIndex><WindowsServiceStopIndex type=\"String\">160</WindowsServiceStopIndex><WindowsServiceRestartRequired type=\"String\">yes</WindowsServiceRestartRequired> </WindowsServiceComponent >\t <WindowsServiceComponent><WindowsServiceName type=\"String\">DORLEREX InstrumentControl</WindowsServiceName><WindowsServiceStartIndex type=\"String\">160</WindowsServiceStartIndex><WindowsServiceStopIndex type=\"String\">20</WindowsServiceStopIndex><WindowsServiceRestartRequired type=\"String\">no</WindowsServiceRestartRequired> </WindowsServiceComponent ></WindowsServiceComponents></GSFInformation>";

        /// <summary>
        /// Gets the message for an installer error code.
        /// </summary>
        /// <param name="errorCode">Installer error code.</param>
        /// <returns>The message, or an empty string for an unknown code.</returns>
        public static string GetErrorMessages(int errorCode)
        {
            // Codes not listed here give an empty string, so callers should check for an empty
            // result rather than null.
            string resultMsg = string.Empty;
            switch (errorCode)
            {
                case 13:
                    resultMsg = Properties.Resources.ErrorCode_13;
                    break;
                case 87:
                    resultMsg = Properties.Resources.ErrorCode_87;
                    break;
                case 120:
                    resultMsg = Properties.Resources.ErrorCode_120;
                    break;
                case 1259:
                    resultMsg = Properties.Resources.ErrorCode_1259;
                    break;
                case 1601:
                    resultMsg = Properties.Resources.ErrorCode_1601;
                    break;
                case 1602:
                    resultMsg = Properties.Resources.ErrorCode_1602;
                    break;
                case 1603:
                    resultMsg = Properties.Resources.ErrorCode_1603;
                    break;
                case 1604:
                    resultMsg = Properties.Resources.ErrorCode_1604;
                    break;
                case 1605:
                    resultMsg = Properties.Resources.ErrorCode_1605;
                    break;
                case 1606:
                    resultMsg = Properties.Resources.ErrorCode_1606;
                    break;
                case 1607:
                    resultMsg = Properties.Resources.ErrorCode_1607;
                    break;
                case 1608:
                    resultMsg = Properties.Resources.ErrorCode_1608;
                    break;
                case 1609:
                    resultMsg = Properties.Resources.ErrorCode_1609;
                    break;
                case 1610:
                    resultMsg = Properties.Resources.ErrorCode_1610;
                    break;
                case 1611:
                    resultMsg = Properties.Resources.ErrorCode_1611;
                    break;
                case 1612:
                    resultMsg = Properties.Resources.ErrorCode_1612;
                    break;
                case 1613:
                    resultMsg = Properties.Resources.ErrorCode_1613;
                    break;
                case 1614:
                    resultMsg = Properties.Resources.ErrorCode_1614;
                    break;
                case 1616:
                    resultMsg = Properties.Resources.ErrorCode_1616;
                    break;
                case 1618:
                    resultMsg = Properties.Resources.ErrorCode_1618;
                    break;
                case 1619:
                    resultMsg = Properties.Resources.ErrorCode_1619;
                    break;
                case 1620:
                    resultMsg = Properties.Resources.ErrorCode_1620;
                    break;
                case 1621:
                    resultMsg = Properties.Resources.ErrorCode_1621;
                    break;
                case 1622:
                    resultMsg = Properties.Resources.ErrorCode_1622;
                    break;
                case 1623:
                    resultMsg = Properties.Resources.ErrorCode_1623;
                    break;
                case 1625:
                    resultMsg = Properties.Resources.ErrorCode_1625;
                    break;
                case 1626:
                    resultMsg = Properties.Resources.ErrorCode_1626;
                    break;
                case 1627:
                    resultMsg = Properties.Resources.ErrorCode_1627;
                    break;
                case 1628:
                    resultMsg = Properties.Resources.ErrorCode_1628;
                    break;
                case 1629:
                    resultMsg = Properties.Resources.ErrorCode_1629;
                    break;
                case 1630:
                    resultMsg = Properties.Resources.ErrorCode_1630;
                    break;
                case 1631:
                    resultMsg = Properties.Resources.ErrorCode_1631;
                    break;
                case 1632:
                    resultMsg = Properties.Resources.ErrorCode_1632;
                    break;
                case 1633:
                    resultMsg = Properties.Resources.ErrorCode_1633;
                    break;
                case 1634:
                    resultMsg = Properties.Resources.ErrorCode_1634;
                    break;
                case 1635:
                    resultMsg = Properties.Resources.ErrorCode_1635;
                    break;
                case 1636:
                    resultMsg = Properties.Resources.ErrorCode_1636;
                    break;
                case 1637:
                    resultMsg = Properties.Resources.ErrorCode_1637;
                    break;
                case 1638:
                    resultMsg = Properties.Resources.ErrorCode_1638;
                    break;
                case 1639:
                    resultMsg = Properties.Resources.ErrorCode_1639;
                    break;
                case 1640:
                    resultMsg = Properties.Resources.ErrorCode_1640;
                    break;
                case 1641:
                    resultMsg = Properties.Resources.ErrorCode_1641;
                    break;
                case 1642:
                    resultMsg = Properties.Resources.ErrorCode_1642;
                    break;
                case 1643:
                    resultMsg = Properties.Resources.ErrorCode_1643;
                    break;
                case 1644:
                    resultMsg = Properties.Resources.ErrorCode_1644;
                    break;
                // 3010 is also passed through here, so callers need to handle it as its own case
                // and not treat a message as proof of failure.
                case 3010:
                    resultMsg = Properties.Resources.ErrorCode_3010;
                    break;

            }
            return resultMsg;
        }

        //---------------------------------------------
        // Below constants are for ManageConfiguration
        //---------------------------------------------

        /// <summary>
        /// Configuration File Extension.
        /// </summary>
        public const string ConfigurationFileExtensionFilter = "Configuration Files (*.conf)|*.conf";

        /// <summary>
        /// MSI Installation Extension.
        /// </summary>
        /// <returns>Returns the MSI string</returns>
        /// <remarks>Defines the MSI file extension for PreSky compabile systems</remarks>.
        public const string MSI_FILE_EXT = ".msi";

        /// <summary>
        /// UMM File Extension.
        /// </summary>
        /// <returns>Returns the UMM file extension</returns>
        public const string UMM_FILE_EXT = ".umm";

        /// <summary>
        /// UMC File Extension.
        /// </summary>
        public const string UMC_FILE_EXT = ".umc";

        /// <summary>
        /// Configuration File Extension.
        /// </summary>
        public const string CONF_FILE_EXT = ".conf";

        /// <summary>
        /// Setup Sring.
        /// </summary>
        /// <returns>Returns the setup string</returns>
        public const string SETUP_STRING = "Setup";

        /// <summary>
        /// Cab File Extension.
        /// </summary>
        /// <returns>Returns the cab file extension</returns>
        /// <remarks>Cab required for PreSky Compliant Devices</remarks>.
        public const string CAB_FILE_EXT = ".cab";

        /// <summary>
        /// Xml File Extension.
        /// </summary>
        public const string XML_FILE_EXT = ".xml";

        /// <summary>
        /// Exe File Extension.
        /// </summary>
        /// <returns>Returns the exe file extension</returns>
        public const string EXE_FILE_EXT = ".exe";

        /// <summary>
        /// Prq File Extension.
        /// </summary>
        public const string PRQ_FILE_EXT = ".prq";

        /// <summary>
        /// Ume File Extension.
        /// </summary>
        /// <returns>Returns the UME file extension</returns>
        public const string UME_FILE_EXT = ".ume";

        /// <summary>
        /// CHM File Extension
        /// </summary>
        public const string CHM_FILE_EXT = ".chm";

        /// <summary>
        /// EXE String
        /// </summary>
        public const string EXE_FILE = "exe";

        /// <summary>
        /// MSI String
        /// </summary>
        public const string MSI_FILE = "msi";

        /// <summary>
        /// CAB String
        /// </summary>
        public const string CAB_FILE = "cab";

        /// <summary>
        /// PRQ String
        /// </summary>
        public const string PRQ_FILE = "prq";

        /// <summary>
        /// UME String
        /// </summary>
        public const string UME_FILE = "ume";

        /// <summary>
        /// UMM String
        /// </summary>
        public const string UMM_FILE = "umm";

        /// <summary>
        /// Update manager manifest string
        /// </summary>
        public const string UPDATEMANGERMANIFEST = "updatemanagermanifest";

        /// <summary>
        /// ToolBox strting
        /// </summary>
        public const string TOOLBOX = "ToolBox";

        /// <summary>
        /// Manage Configuration GUID
        /// </summary>
        public const string ManageConfiguration_GUID = "GUID";

        /// <summary>
        /// Configuration Root node name
        /// </summary>
        public const string ManageConfiguration_ROOT = "Dorlerex.UpdateManager.Configuration";

        /// <summary>
        /// Product Information node name
        /// </summary>
        public const string ManageConfiguration_PInfo = "ProductInformation";

        /// <summary>
        /// Manage Configuration - BaseLine squence
        /// </summary>
        public const string ManageConfiguration_BASELINENAME = "BaselineName";

        /// <summary>
        /// Manage Configuration - Baseline version
        /// </summary>
        public const string ManageConfiguration_BASELINEVER = "BaselineVersion";

        /// <summary>
        /// Dorlerex Registry Root location
        /// </summary>
        public const string DORLEREXRegistryRoot = @"Software\Ralsanex\Installed Products";

        /// <summary>
        /// Manage Configuration SPON
        /// </summary>
        public const string ManageConfiguration_SPON = "SPON";

        /// <summary>
        /// Manage Configuration SPSN
        /// </summary>
        public const string ManageConfiguration_SPSN = "SPSN";

        /// <summary>
        /// Manage Configuration ProductVersion
        /// </summary>
        public const string ManageConfiguration_PRODVERSION = "ProductVersion";

        /// <summary>
        /// Manage Configuration - Package Installation Path
        /// </summary>
        public const string ManageConfiguration_INSTALLPATH = "PackageInstallationPath";

        /// <summary>
        /// Manage Configuration - Package Manifest Path
        /// </summary>
        public const string ManageConfiguration_MANIFESTPATH = "PackageManifestPath";

        /// <summary>
        /// UM Isolated folder
        /// </summary>
        /// <returns>Returns the isolated UM path</returns>
        public const string UMIsolatedPath = @"\DORLEREX\UpdateManager\";

        /// <summary>
        /// UpdateManagerService Name
        /// </summary>
        public const string UPDATEMANAGER_SERVICENAME = "UpdateManagerService";

        /// <summary>
        /// XML Log Header
        /// </summary>
        public const string LOG_HEADER = "version='1.0' encoding='UTF-8'";

        /// <summary>
        /// XML Log Child Node
        /// </summary>
        public const string LOG_CHILDNODE = "LogEntry";

        /// <summary>
        /// XmLog DateTime
        /// </summary>
        public const string LOG_DATETIMEELEMENT = "DateTime";

        /// <summary>
        /// XmLog Operation
        /// </summary>
        public const string LOG_OPERATION = "Operation";

        /// <summary>
        /// XML Header
        /// </summary>
        public const string XML_HEADERELEMENT = "UpdateManager";

        /// <summary>
        /// About Product path in the registry
        /// </summary>
        public const string AboutProduct = @"Software\\Dorlerex\\UpdateManager";

        /// <summary>
        /// Setting default location element
        /// </summary>
        public const string SETTING_DEFAULTLOCATION = "DefaultLocation";

        /// <summary>
        /// Setting network drive element
        /// </summary>
        public const string SETTING_NETWORKDRIVE = "NetworkDrive";

        /// <summary>
        /// Setting user giving location element
        /// </summary>
        public const string SETTING_USERGIVINGLOCATION = "UserLocation";

        /// <summary>
        /// Setting show recent list only element 
        /// </summary>
        public const string SETTING_PRODUCTRECENTVERSION = "ShowOnlyRecentProductVersion";

        /// <summary>
        /// Setting settings element
        /// </summary>
        public const string SETTING_SETTINGS = "Settings";

        /// <summary>
        /// XML NAME "xml"
        /// </summary>
        public const string XML_NAME = "xml";

        //Registry manage constants
        public const string RegRalsanex = @"Software\\Ralsanex";
        
        /// <summary>
        /// Written with doubled backslashes inside a verbatim string, so the key path really
        /// contains "\\"; DORLEREXRegistryRoot and RegKey_AuthorizedDeviceAll use single
        /// backslashes.
        /// </summary>
        public const string RegRalsanex_SystemUpgrade = @"Software\\Ralsanex\\SystemUpgrade";
        
        /// <summary>
        /// Single backslashes here, unlike AboutProduct, which names the same root with doubled
        /// backslashes.
        /// </summary>
        public const string RegKey_AuthorizedDeviceAll = @"SOFTWARE\Dorlerex\UpdateManager\AuthorizedDeviceAll";
       
        public const string REGISTRY_VERSION = "Version";
        
        public const string REGISTRY_SPON = "SPON";
        
        /// <summary>
        /// Registry value names are matched by exact text, so renaming one of these constants does
        /// not change what is stored in the registry.
        /// </summary>
        public const string REFISTRY_INSTALLATIONGUID = "GUID";
        
        public const string REGISTRY_DEPENDENCY = "Dependency";
        
        public const string REGISTRY_PLATFORM = "Platform";
        
        public const string REGISTRY_NS = "NS";
        
        public const string REGISTRY_OTHERSPNS = "Other SPNS";
        
        public const string REGISTRY_SPSN = "SPSN";

        /// <summary>
        /// Accepts a 36-character hyphenated GUID, with an optional opening and closing brace; the
        /// braces are checked separately, so one brace on its own also matches.
        /// </summary>
        public const string GUID_PATTERN = "^(\\{{0,1}([0-9a-fA-F]){8}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){12}\\}{0,1})$";

        /// <summary>
        /// The trailing space lets the package path follow directly: "/i " + "a.msi" + " /qn" gives
        /// "/i a.msi /qn".
        /// </summary>
        public const string MSIINSTALL = "/i ";
        
        public const string MSIREMOVE = "/x ";
        
        public const string MSIEXEC = "msiexec.exe";
        
        public const string MSISILENTOPTIONS = " /qn";

        /// <summary>
        /// Prefixes searched for in product names to find hotfix and NS entries; the bracket is
        /// part of the match.
        /// </summary>
        public const string HOTFIXNAMEHEADER = "(HF-";
       
        public const string NSNAMEHEADER = "(NS-";

        /// <summary>
        /// Compares the versions.
        /// </summary>
        /// <param name="V1">The v1.</param>
        /// <param name="V2">The v2.</param>
        /// <returns></returns>
        public static bool IsProductVersionEqual(IProductVersion V1,IProductVersion V2)
        {
            // Compares only major, minor and service pack, so two versions that differ only in
            // hotfixes or NS count as equal.
            if (V1.MajorVersion == V2.MajorVersion && V1.MinorVersion == V2.MinorVersion && V1.ServicePackVersion == V2.ServicePackVersion)
                return true;
            else
                return false;
        }

#region GetUniqueProductListForProductSelection

        /// <summary>
        /// Keeps the first entry of each duplicate group, in input order. Entries with an HF or NS
        /// identifier need the same SPSN and version and must also match on hotfix and NS. SPSN
        /// must not be null, because ToLower is called on it.
        /// </summary>
        public static List<IProductInformation> GetUniqueProductListForProductSelection(List<IProductInformation> productInformationList)
        {
            List<IProductInformation> unique = new List<IProductInformation>();
            for (int i = 0; i < productInformationList.Count; i++)
            {
                bool Sameproduct = false;
                
                foreach (IProductInformation obj in unique)
                { 
                    // This checks the candidate entry, not the entry already kept, so a plain
                    // entry can still merge with a kept entry that has a hotfix.
                    if(productInformationList[i].HFIdentificationNumber != null || productInformationList[i].NSIdentificationNumber != null )
                    {                    
                    // Both comparers return false when the kept entry has no hotfix or NS list, so
                    // an entry with an HF or NS identifier only merges when both lists match.
                    if (HotFixComparer( obj.ProductVersion,  productInformationList[i].ProductVersion ) == true && NSComparer(obj.ProductVersion, productInformationList[i].ProductVersion) == true)
                        if (obj.SPSN.ToLower() == productInformationList[i].SPSN.ToLower())
                            if(obj.ProductVersion.MajorVersion == productInformationList[i].ProductVersion.MajorVersion)
                                if(obj.ProductVersion.MinorVersion == productInformationList[i].ProductVersion.MinorVersion)
                                    if(obj.ProductVersion.ServicePackVersion == productInformationList[i].ProductVersion.ServicePackVersion)
                                        Sameproduct = true;
                    }

                    else
                        if (obj.SPSN.ToLower() == productInformationList[i].SPSN.ToLower())
                            if (obj.ProductVersion.MajorVersion == productInformationList[i].ProductVersion.MajorVersion)
                                if (obj.ProductVersion.MinorVersion == productInformationList[i].ProductVersion.MinorVersion)
                                    if (obj.ProductVersion.ServicePackVersion == productInformationList[i].ProductVersion.ServicePackVersion)
                                        Sameproduct = true;
                }

                // The loop keeps going after a match is found; this only decides whether to add
                // the entry.
                if (Sameproduct == false)
                {
                    unique.Add(productInformationList[i]);
                }
            }

            return unique;

        }
#endregion

#region GetUniqueProductList
        /// <summary>
        /// Unlike the selection version, entries are the same when SPSN matches, ignoring case, and
        /// GetProductVersion is equal, so the hotfix and NS lists are not checked.
        /// </summary>
        public static List<IProductInformation> GetUniqueProductList(List<IProductInformation> productInformationList)
        {
            List<IProductInformation> unique = new List<IProductInformation>();
            for (int i = 0; i < productInformationList.Count; i++)
            {
                bool Sameproduct = false;

                foreach (IProductInformation obj in unique)
                {   
                    if (obj.SPSN.ToLower() == productInformationList[i].SPSN.ToLower())
                        if (obj.ProductVersion.GetProductVersion().Equals(productInformationList[i].ProductVersion.GetProductVersion()) == true )
                            Sameproduct = true;
                }

                if (Sameproduct == false)
                {
                    unique.Add(productInformationList[i]);
                }
            }

            return unique;
        }
        #endregion
  
        /// <summary>
        /// True as soon as any installed hotfix equals the first available hotfix. An empty or null
        /// available list gives false, and so does an installed list that is null or empty.
        /// </summary>
        private static bool HotFixComparer(IProductVersion install, IProductVersion available)
        {
            if (install.HotFixes != null)
            {
                foreach (string strInstall in install.HotFixes)
                {
                    if (available.HotFixes == null || available.HotFixes.Length < 1)
                    {
                        return false;
                    }
                    // The check is ordinal and case-sensitive, unlike the SPSN check, which
                    // ignores case.
                    if (strInstall.Equals(available.HotFixes[0]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same rule as HotFixComparer, applied to the NS lists.
        /// </summary>
        private static bool NSComparer(IProductVersion install, IProductVersion available)
        {
            if (install.NS != null)
            {
                foreach (string strInstall in install.NS)
                {
                    if (available.NS == null || available.NS.Length < 1)
                    {
                        return false;
                    }
                    if (strInstall.Equals(available.NS[0]))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
