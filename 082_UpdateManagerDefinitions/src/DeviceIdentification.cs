/*
 * Identifies the hardware platform by running a detection program from this assembly's folder and
 * mapping its exit code to one of the UpdateManagerConstants device names.
 */
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Reflection;
using System.IO;
using System.ComponentModel;

namespace UpdateManager.Definitions
{
    [Serializable]
    public class DeviceIdentification : IDeviceIdentification
    {
        #region IDeviceIdentification Members

        public String GetCurrentDeviceType()
        {
            // Returned when the program cannot be started or exits with an unknown code.
            String returnValue = UpdateManagerConstants.DeviceUndefined;// default value.
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.UseShellExecute = false; 
                String currentAssemblyLocation = Assembly.GetExecutingAssembly().Location;
                FileInfo fileInfo = new FileInfo(currentAssemblyLocation);

                startInfo.FileName = fileInfo.DirectoryName + "\\" + UpdateManagerConstants.PlateformDetectionApp;

                using (Process plateFormIdentification = Process.Start(startInfo))
                if (plateFormIdentification != null)
                {
                    // Waits without a timeout, since only the exit code carries the result.
                    plateFormIdentification.WaitForExit();

                    // Example: exit code 5 maps to DeviceIQS500, while codes such as 1, 2, 4 or 9
                    // fall through to DeviceUndefined.
                    switch (plateFormIdentification.ExitCode)
                    {
                        case 0: returnValue = UpdateManagerConstants.DevicePC; break;
                        case 3: returnValue = UpdateManagerConstants.DeviceFTB400; break;
                        case 5: returnValue = UpdateManagerConstants.DeviceIQS500; break;
                        case 6: returnValue = UpdateManagerConstants.DeviceIQS600; break;
                        case 7: returnValue = UpdateManagerConstants.DeviceFTB500; break;
                        case 8: returnValue = UpdateManagerConstants.DeviceFTB200v2; break;
                        case 11: returnValue = UpdateManagerConstants.DeviceFTB1; break;
                        default: returnValue = UpdateManagerConstants.DeviceUndefined; break;

                    }
                }
            }
            catch (Win32Exception win32Exception)
            {
                // A program that is missing or cannot start raises Win32Exception, which is logged
                // before returning the default; other exceptions are not caught here.
                LogEntry.LogInstance.WriteLogEntry(UpdateManagerConstants.PlateformDetectionApp + " " + win32Exception.Message);
                return returnValue;
            }
            return returnValue;
        }

        #endregion
    }
}
