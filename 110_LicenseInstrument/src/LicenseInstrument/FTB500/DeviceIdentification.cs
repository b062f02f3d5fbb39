/*
 * Works out which hardware platform the program runs on. It launches a detection executable from
 * the folder of the executing assembly and maps that process's exit code to one of the device-type
 * strings held in MaintenanceContractManagerConstants. The call blocks until the detector ends,
 * and a failure to launch it leaves the result at the undefined type.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Reflection;


namespace LicenseInstrument.FTB500
{
    /// <summary>
    /// The class declares no fields, so a serialized instance carries no state.
    /// </summary>
    [Serializable]
    public class DeviceIdentification : IDeviceIdentification
    {
        public string GetCurrentDeviceType()
        {
            // This starting value means a caught launch failure, or a null process, still yields
            // the undefined type.
            string DeviceType = MaintenanceContractManagerConstants.DeviceUndefined;
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();

               // With shell execution off, Process.Start runs FileName directly as an executable
               // path rather than through the shell.
               psi.UseShellExecute = false;

               string exePath = Assembly.GetExecutingAssembly().Location;
               System.IO.FileInfo fileInfo = new System.IO.FileInfo(exePath);
               // The path is built from the assembly's own directory, not the working directory,
               // so the detector must sit beside this assembly.
               psi.FileName = fileInfo.DirectoryName +"\\"+ MaintenanceContractManagerConstants.PlateformDetectionApp;

                Process PlatformDetection = Process.Start(psi);
                if (PlatformDetection != null)
                {
                    // The wait has no timeout, so a detector that never exits blocks the caller
                    // indefinitely.
                    PlatformDetection.WaitForExit();
                    // For example, exit code 7 gives the FTB500 string and 9 gives the FTB1
                    // string, while an unlisted code such as 4 falls to the undefined type.
                    switch (PlatformDetection.ExitCode)
                    {
                        case 0:
                            DeviceType = MaintenanceContractManagerConstants.DevicePC;
                            break;
                        case 3:
                            DeviceType = MaintenanceContractManagerConstants.DeviceFTB400;
                            break;
                        case 5:
                            DeviceType = MaintenanceContractManagerConstants.DeviceIQS500;
                            break;
                        case 6:
                            DeviceType = MaintenanceContractManagerConstants.DeviceIQS600;
                            break;
                        case 7:
                            DeviceType = MaintenanceContractManagerConstants.DeviceFTB500;
                            break;
                        case 8:
                            DeviceType = MaintenanceContractManagerConstants.DeviceFTB200v2;
                            break;
                        case 9:
                            DeviceType = MaintenanceContractManagerConstants.DeviceFTB1;
                            break;
                        default:
                            DeviceType = MaintenanceContractManagerConstants.DeviceUndefined;
                            break;
                    }
                    PlatformDetection.Dispose();
                }
            }
            catch (Win32Exception)
            {
                // Only Win32Exception is handled here, as raised when the executable cannot be
                // started; any other exception passes to the caller.
                return DeviceType;
            }
            return DeviceType;
        }
    }
}
