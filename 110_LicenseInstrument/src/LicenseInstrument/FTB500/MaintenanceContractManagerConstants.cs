/*
 * Holds device-type names, registry value names and support details, plus the device type detected
 * for the running machine. The static constructor runs detection once through DeviceIdentification
 * before any static member is first used, and caches the result in deviceType. The DeviceType
 * setter can later replace that value. A separate static GetCurrentDeviceType repeats detection on
 * every call, using its own exit-code table and a detector name from UpdateManagerConstants.
 * Instance lazily creates one shared object under a lock.
 */
using System;

namespace LicenseInstrument.FTB500
{
    /// <remarks>00.08.001</remarks>
    /// <summary>
    /// Class containing all the constants that are used by the Update manager
    /// </summary>
    public class MaintenanceContractManagerConstants
    {
        #region Variables
        /// <summary>
        /// Instance creates this lazily; the class declares no instance members.
        /// </summary>
        private static MaintenanceContractManagerConstants instance;
        /// <summary>
        /// The static constructor fills this once, and later reads see that value unless the
        /// DeviceType setter replaces it.
        /// </summary>
        private static string deviceType;
        /// <summary>
        /// This is the lock target for Instance. The static field initializer creates it before the
        /// static constructor body runs.
        /// </summary>
        private static object syncObject = new object();

        /// <summary>
        /// Each of these strings is exposed through a read-only property below, and detection
        /// returns it for the matching exit code.
        /// </summary>
        private const string m_deviceFTB1 = "FTB-1";
        private const string m_deviceFTB200v2 = "FTB-200v2";
        private const string m_deviceFTB500 = "FTB-500";
        private const string m_devicePC = "PC";
        private const string m_deviceFTB400 = "FTB-400";
        private const string m_deviceIQS500 = "IQS-500";
        private const string m_deviceIQS600 = "IQS-600";
        private const string m_deviceUndefined = "UnDefined";
        /// <summary>
        /// DeviceIdentification joins this file name to the directory of the executing assembly.
        /// </summary>
        private const string m_plateformDetectionApp = "DetectPlatform.exe";
        #endregion

        #region CopyRightsInformation
        /// <summary>
        /// LicensingWrapper.SetLicensewithKey uses this as the event-log source name.
        /// </summary>
        public static string DORLEREXUpdateManager = "DORLEREX MCM";
        public static string NorrazoSupportWebSite = @"http://www.partner.example";
        public static string NorrazoSupportMailId = @"Mailto:support@partner.example";

        /// <summary>
        /// LicensingWrapper.UpdateAboutWindow reads these value names under its registry key.
        /// </summary>
        public static string Registry_CopyrightFrom = "CopyrightFrom";
        public static string Registry_CopyrightTo = "CopyrightTo";
        public static string Registry_ProductName = "ProductName";
        public static string Registry_Version = "Version";
        #endregion

        #region Constructor
        /// <summary>
        /// This runs once, on first use of any static member such as the DeviceUndefined property,
        /// and blocks that first caller until the detector process exits.
        /// </summary>
        static MaintenanceContractManagerConstants()
        {
            DeviceIdentification DevID = new DeviceIdentification();
            deviceType = DevID.GetCurrentDeviceType();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the shared instance of this class.
        /// </summary>
        public static MaintenanceContractManagerConstants Instance
        {
            get
            {
                // The null check happens outside the lock and is repeated inside it, so only one
                // thread creates an instance.
                if (instance == null)
                { 
                    lock (syncObject)
                    {
                        if (instance == null)
                            instance = new MaintenanceContractManagerConstants();
                    }
                }
                return instance;

            }
        }
        public static string DeviceType
        {
            get { return MaintenanceContractManagerConstants.deviceType; }
            // Setting this replaces the detected value for the whole process, with no locking
            // around it.
            set { MaintenanceContractManagerConstants.deviceType = value; }
        }

        //The following properties are used to define all the Branded devices
        //Whenever a new device is branded then they have to make changes in Configure.h and 
        //add a new device here.
        public static string DeviceFTB200v2
        {
            get { return m_deviceFTB200v2; }
        }
        public static string DeviceFTB1
        {
            get { return m_deviceFTB1; }
        }
        public static string DeviceFTB500
        {
            get { return m_deviceFTB500; }
        }
        public static string DeviceFTB400
        {
            get { return m_deviceFTB400; }
        }
        public static string DevicePC
        {
            get { return m_devicePC; }
        }
        public static string DeviceIQS500
        {
            get { return m_deviceIQS500; }
        }
        public static string DeviceIQS600
        {
            get { return m_deviceIQS600; }
        }
        public static string DeviceUndefined
        {
            get { return m_deviceUndefined; }
        }

        public static string PlateformDetectionApp
        {
            get { return m_plateformDetectionApp; }
        }
        #endregion

        /// <summary>
        /// Unlike the cached value, this runs the detector on every call, and it catches every
        /// exception rather than only Win32Exception.
        /// </summary>
        public static string GetCurrentDeviceType()
        {
            string DeviceType = m_deviceUndefined;
            try
            {
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();

                psi.UseShellExecute = false;

                string exePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(exePath);
                // The detector name comes from UpdateManagerConstants, not from this class's
                // PlateformDetectionApp.
                psi.FileName = fileInfo.DirectoryName + "\\" + UpdateManager.Definitions.UpdateManagerConstants.PlateformDetectionApp;

                System.Diagnostics.Process PlatformDetection = System.Diagnostics.Process.Start(psi);
                if (PlatformDetection != null)
                {
                    PlatformDetection.WaitForExit();
                    // The mapping is the same as in DeviceIdentification except that exit code 11
                    // gives FTB1 here, while 9 falls to the undefined type.
                    switch (PlatformDetection.ExitCode)
                    {
                        case 0:
                            DeviceType = m_devicePC;
                            break;
                        case 3:
                            DeviceType = m_deviceFTB400;
                            break;
                        case 5:
                            DeviceType = m_deviceIQS500;
                            break;
                        case 6:
                            DeviceType = m_deviceIQS600;
                            break;
                        case 7:
                            DeviceType = m_deviceFTB500;
                            break;
                        case 8:
                            DeviceType = m_deviceFTB200v2;
                            break;
                        case 11:
                            DeviceType = m_deviceFTB1;
                            break;
                        default:
                            DeviceType = m_deviceUndefined;
                            break;
                    }
                    PlatformDetection.Dispose();
                }
            }
            catch (Exception)
            {
                // Any failure, including a missing executable, returns the undefined type.
                return DeviceType;
            }
            return DeviceType;
        }
    }
}
