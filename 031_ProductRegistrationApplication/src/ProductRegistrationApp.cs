/*
 * Detects the connected device type once and exposes it, and keeps per-user registry settings for
 * the registration window. The first use of any member runs the static constructor. It starts a
 * detector executable from this assembly's folder, waits for it to exit and maps its exit code to
 * a DeviceType that is kept for the life of the process. The ShowWindow and RemindMeLater values
 * live under one key in HKEY_CURRENT_USER. The setters open that key for writing, or create it if
 * it is absent. The getters turn a stored 1 into true and anything else, including any failure,
 * into false. AddAutorun writes a value under the current user's Run key, and RemoveAutorun
 * deletes the same value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using System.IO;

using Microsoft.Win32;

using Ralsanex.Kernos.UI.Framework.Controls;

namespace ProductRegistrationApplication
{
    /// <summary>
    /// Application static class, acting as a gateway for the application
    /// </summary>
    internal static class ProductRegistrationApp
    {
        /// <summary>
        /// This is only the file name. GetCurrentDeviceType joins it to this assembly's directory,
        /// so the detector must sit beside this assembly.
        /// </summary>
        internal const string PlatformDetectionApp = "DetectPlatform.exe";

        /// <summary>
        /// This is written only during static construction, so every later read of DeviceType
        /// returns the same result.
        /// </summary>
        private static DeviceType _deviceType;

        /// <summary>
        /// This holds whatever status callers store through ApplicationExit, and starts at the
        /// enum's default value.
        /// </summary>
        private static NavigationStatus _applicationExit;

        public static bool IsAutorun = false;

        /// <summary>
        /// Static constructor
        /// </summary>
        static ProductRegistrationApp()
        {            
            // Setting this first gives DeviceUnknown as the result if the detector cannot be
            // started, because GetCurrentDeviceType then returns the field unchanged.
            _deviceType = DeviceType.DeviceUnknown;            
            // Get device type
            _deviceType = GetCurrentDeviceType();    
        }

        /// <summary>
        /// Get the device type property
        /// </summary>
        public static DeviceType DeviceType
        {
            get
            {
                return _deviceType;
            }
        }

        /// <summary>
        /// Gets the flag that determines if the registration form is shown at startup
        /// </summary>
        public static bool IsShowWindow
        {
            get
            {
                // Convert.ToInt32 turns a missing value (null) into 0, so an absent key or value
                // reads as false. A non-numeric string throws FormatException, which the catch
                // also maps to false.
                bool showWindow = false;

                try
                {
                    using (RegistryKey parent = Registry.CurrentUser.OpenSubKey("Software\\Ralsanex\\ProductRegistration",
                                                                                true))
                    {
                        if(parent != null)
                        {
                            int showWindowValue = Convert.ToInt32(parent.GetValue("ShowWindow"));
                            showWindow = showWindowValue == 1;
                        }
                    }               
                }
                catch (Exception)
                {
                    showWindow = false;
                }

                return showWindow;
            }
        }

        /// <summary>
        /// Stores the flag as the integer 1 or 0, which IsShowWindow compares against 1. Failures
        /// are ignored, so the caller gets no sign that nothing was written.
        /// </summary>
        public static void SetShowWindow(bool showWindow)
        {
            try
            {
                using (RegistryKey parent = Registry.CurrentUser.OpenSubKey("Software\\Ralsanex\\ProductRegistration",
                                                                            true))
                {
                    if(parent != null)
                    {
                        // An int passed to SetValue without a kind is stored as a DWORD.
                        parent.SetValue("ShowWindow", showWindow ? 1 : 0);
                    }
                    else
                    {
                        // The key did not exist, so it is created with write access to the whole
                        // subtree; the created key is disposed by its own using block.
                        using (RegistryKey creationKey = Registry.CurrentUser.CreateSubKey("Software\\Ralsanex\\ProductRegistration",
                                                                                    RegistryKeyPermissionCheck.ReadWriteSubTree))
                        if(creationKey != null)
                        {
                            creationKey.SetValue("ShowWindow", showWindow ? 1 : 0);
                        }   
                    }                
                }
            }
            catch (Exception)
            {
                // Registry is not accessible.
            }
        }

        /// <summary>
        /// This works like SetShowWindow but writes the RemindMeLater value, which
        /// IsShowRegistrationWindow reads back.
        /// </summary>
        public static void SetRemindMe(bool setRemindMe)
        {
            try
            {
                using (RegistryKey parent = Registry.CurrentUser.OpenSubKey("Software\\Ralsanex\\ProductRegistration",
                                                                            true))
                {
                    if(parent != null)
                    {
                        parent.SetValue("RemindMeLater", setRemindMe ? 1 : 0);
                    }
                    else
                    {
                        using (RegistryKey creationKey = Registry.CurrentUser.CreateSubKey("Software\\Ralsanex\\ProductRegistration",
                                                                                    RegistryKeyPermissionCheck.ReadWriteSubTree))
                        if(creationKey != null)
                        {
                            creationKey.SetValue("RemindMeLater", setRemindMe ? 1 : 0);
                        }   
                    }                
                }
            }
            catch (Exception)
            {
                // Registry is not accessible.
            }
        }
        /// <summary>
        /// Gets the flag that determines if the registration form will popup after the three hours delay
        /// </summary>
        public static bool IsShowRegistrationWindow
        {
            get
            {
                // Only a stored 1 gives true. For example, 2 gives false, and a missing value
                // becomes 0 through Convert.ToInt32 and also gives false.
                bool showWindow = false;
                try
                {
                    using (RegistryKey parent = Registry.CurrentUser.OpenSubKey("Software\\Ralsanex\\ProductRegistration",
                                                                                    true))
                    {
                        if(parent != null)
                        {
                            int showWindowOnExpired = Convert.ToInt32(parent.GetValue("RemindMeLater"));
                            showWindow = showWindowOnExpired == 1;
                        }
                    }
                }
                catch (Exception)
                {
                    showWindow = false;
                }

                return showWindow;
            }
        }        

        /// <summary>
        /// Application exit status
        /// </summary>
        public static NavigationStatus ApplicationExit
        {
            get
            {
                // This is a plain holder with no validation. The value is shared by the whole
                // process because the class is static.
                return _applicationExit;
            }
            set
            {
                _applicationExit = value;
            }
        }

        /// <summary>
        /// Get the event source name to be used for Microsoft eventlog
        /// </summary>
        public static string UMEventSourcename
        {
            get
            {
                // A new literal is returned on each call. It is not cached or read from
                // configuration.
                return "DORLEREX ProductRegistrationApp";
            }
        }

        // Remove the product registration from autorun
        public static void RemoveAutorun()
        {
            try
            {
                using (RegistryKey parent = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true))
                {
                    if (parent != null)
                    {
                        // DeleteValue throws when the value does not exist. The empty catch
                        // absorbs that, so calling this when autorun was never added does nothing.
                        parent.DeleteValue("ProductRegistration");
                    }
                }
            }
            catch (Exception)
            {}
        }

        // Adds the product registration to autorun     
        public static void AddAutorun()
        {
            try
            {
                // The Run key is only opened, never created. If it cannot be opened, nothing is
                // registered.
                using (RegistryKey parent = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true))
                {
                    // The opening quote is placed before the Program Files folder and the closing
                    // quote after the exe name, so the /autorun switch stays outside the quoted
                    // path, e.g. "C:\Program
                    // Files\DORLEREX\UpdateManager\ProductRegistrationApplication.exe" /autorun.
                    string filePath = string.Format("\"{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                                                    "DORLEREX\\UpdateManager\\ProductRegistrationApplication.exe\" /autorun");

                    if (parent != null)
                    {
                        // The value name matches the one RemoveAutorun deletes. Calling this again
                        // overwrites the earlier entry instead of adding a second one.
                        parent.SetValue("ProductRegistration", filePath, RegistryValueKind.String); 
                    }
                }
            }
            catch (Exception)
            {}
        }
        /// <summary>
        /// Method to get the current connected device type.
        /// </summary>
        /// <returns>The current connected device type.</returns>
        private static DeviceType GetCurrentDeviceType()
        {
            try
            {
                ProcessStartInfo procStartInfo = new ProcessStartInfo();
                // With shell execution off, FileName is started directly as an executable, and the
                // child's ExitCode can be read below.
                procStartInfo.UseShellExecute = false;

                string assemblyPath = Assembly.GetExecutingAssembly().Location;
                FileInfo exeFile = new FileInfo(assemblyPath);
                // For example, an assembly at D:\App\Reg.exe gives D:\App\DetectPlatform.exe.
                procStartInfo.FileName = exeFile.DirectoryName + "\\" + ProductRegistrationApp.PlatformDetectionApp;

                using (Process procDetect = Process.Start(procStartInfo))
                if (procDetect != null)
                {
                    // This waits with no timeout. Because it runs inside the static constructor,
                    // the first access to any member blocks until the detector exits.
                    procDetect.WaitForExit();
                    // Exit code 6, for example, gives DeviceIqs600. Codes with no case, such as 1,
                    // 4 or 9, fall to DeviceUnknown.
                    switch (procDetect.ExitCode)
                    {
                        case 0:
                            _deviceType = DeviceType.DevicePc;
                            break;
                        case 3:
                            _deviceType = DeviceType.DeviceFtb400;
                            break;

                        case 5:
                            _deviceType = DeviceType.DeviceIqs500;
                            break;

                        case 6:
                            _deviceType = DeviceType.DeviceIqs600;
                            break;
                        case 7:
                            _deviceType = DeviceType.DeviceFtb500;
                            break;

                        case 8:
                            _deviceType = DeviceType.DeviceFtb200V2;
                            break;
                        case 11:
                            _deviceType = DeviceType.DeviceFtb1;
                            break;

                        default:
                            _deviceType = DeviceType.DeviceUnknown;
                            break;
                    }
                }
            }
            catch (Win32Exception )
            {
            }           

            // This returns the field itself, which the static constructor then assigns back to the
            // field. A Win32Exception from Process.Start therefore leaves DeviceUnknown.
            return _deviceType;
        }
    }
}
