using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Ralsanex.SystemSettingsApplication
{
    /// <summary>
    /// Registers a Windows service through the Service Control Manager API.
    /// </summary>
    class ServiceInstaller
    {
        #region Import Functions

        [DllImport("advapi32.dll")]
        public static extern IntPtr OpenSCManager(string lpMachineName, string lpSCDB, int scParameter);

        [DllImport("Advapi32.dll")]
        public static extern IntPtr CreateService(IntPtr SC_HANDLE, string lpSvcName, string lpDisplayName,
            int dwDesiredAccess, int dwServiceType, int dwStartType, int dwErrorControl, string lpPathName,
            string lpLoadOrderGroup, int lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword);

        [DllImport("advapi32.dll")]
        public static extern void CloseServiceHandle(IntPtr SCHANDLE);

        #endregion

        #region Functions

        /// <summary>
        /// startType is passed straight to CreateService, so it must be a valid service start type
        /// value. Returns false when the manager cannot be opened or the service cannot be created,
        /// for example when the caller lacks rights or the name is already taken.
        /// </summary>
        public bool InstallService(string svcPath, string svcName, string svcDispName, int startType)
        {
            #region Constants declaration.

            int SC_MANAGER_CREATE_SERVICE = 0x0002;
            int SERVICE_WIN32_OWN_PROCESS = 0x00000010;
            int SERVICE_INTERACTIVE_PROCESS = 0x00000100;
            int SERVICE_ERROR_NORMAL = 0x00000001;

            int STANDARD_RIGHTS_REQUIRED = 0xF0000;
            int SERVICE_QUERY_CONFIG = 0x0001;
            int SERVICE_CHANGE_CONFIG = 0x0002;
            int SERVICE_QUERY_STATUS = 0x0004;
            int SERVICE_ENUMERATE_DEPENDENTS = 0x0008;
            int SERVICE_START = 0x0010;
            int SERVICE_STOP = 0x0020;
            int SERVICE_PAUSE_CONTINUE = 0x0040;
            int SERVICE_INTERROGATE = 0x0080;
            int SERVICE_USER_DEFINED_CONTROL = 0x0100;

            // Combines STANDARD_RIGHTS_REQUIRED with every service specific right, giving 0xF01FF.
            int SERVICE_ALL_ACCESS = (STANDARD_RIGHTS_REQUIRED | SERVICE_QUERY_CONFIG | SERVICE_CHANGE_CONFIG | SERVICE_QUERY_STATUS | SERVICE_ENUMERATE_DEPENDENTS | SERVICE_START | SERVICE_STOP | SERVICE_PAUSE_CONTINUE | SERVICE_INTERROGATE | SERVICE_USER_DEFINED_CONTROL);

            #endregion

            try
            {
                // Null names select the local machine and its default services database. Creating
                // a service needs only the create right.
                IntPtr sc_handle = OpenSCManager(null, null, SC_MANAGER_CREATE_SERVICE);

                // A zero handle means failure. ToInt32 overflows on a 64-bit process if the handle
                // does not fit in 32 bits.
                if (sc_handle.ToInt32() != 0)
                {
                    // The service runs in its own process and may interact with the desktop. Null
                    // start name and password make it run as LocalSystem, and null dependencies
                    // mean it has none.
                    IntPtr sv_handle = CreateService(sc_handle, svcName, svcDispName, SERVICE_ALL_ACCESS,
                        SERVICE_INTERACTIVE_PROCESS | SERVICE_WIN32_OWN_PROCESS, startType, SERVICE_ERROR_NORMAL, svcPath, null, 0, null,
                        null, null);

                    if (sv_handle.ToInt32() == 0)
                    {
                        CloseServiceHandle(sc_handle);
                        return false;
                    }
                    else
                    {
                        // Both handles are closed on success. On failure only the manager handle
                        // exists, so only that one is closed.
                        CloseServiceHandle(sc_handle);
                        CloseServiceHandle(sv_handle);
                        return true;
                    }
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                // Rethrowing the caught variable resets the exception's stack trace to this line.
                throw e;
            }
        }
        #endregion
    }
}
