/*
 * Logs on the account named in the stored settings and makes the calling thread impersonate it,
 * using the Win32 LogonUser call and WindowsIdentity. AuthorizeUser demands full trust and hands
 * over to authorizeUser, which reads the user, domain and password from SettingsManager, closes
 * the token kept from the previous call and requests an interactive logon. The token handle and
 * the credentials are held in static fields shared by all calls. Errors raised after the settings
 * are read, including a refused logon, are logged through EventLogger and not passed to the
 * caller.
 */
using System;
using Microsoft.Win32;
using System.Timers;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.Permissions;
namespace UpdateManager.Definitions
{
    public class Authorization
    {

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool LogonUser(String lpszUsername, String lpszDomain, String lpszPassword,
        int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern bool CloseHandle(IntPtr handle);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool DuplicateToken(IntPtr ExistingTokenHandle, int SECURITY_IMPERSONATION_LEVEL, ref IntPtr DuplicateTokenHandle);


        private Authorization() { }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static void AuthorizeUser() {
            authorizeUser();
        }


        private static void authorizeUser()
        {
            ISettingsInfo settingInfo = SettingsManager.Instance.ReadSettingEntry();

            try {
                // The token from the previous call is released before a new one is requested into
                // the same field.
                CloseHandle(tokenHandle);
                tokenHandle = IntPtr.Zero;
                String machineName = System.Environment.MachineName;
                userName = settingInfo.UserName;
                domain = settingInfo.DomainName;
                password = settingInfo.Password;

                // If any credential is null or empty, no logon is attempted and the thread keeps
                // its current identity.
                if (!String.IsNullOrEmpty(userName) && !String.IsNullOrEmpty(domain) && !String.IsNullOrEmpty(password))
                {
                    const int LOGON32_PROVIDER_DEFAULT = 0;
                    const int LOGON32_LOGON_INTERACTIVE = 2;
                    bool returnValue = LogonUser(userName, domain, password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, ref tokenHandle);

                    if (!returnValue)
                    {
                        // LogonUser is declared with SetLastError, so this reads its failure code
                        // for the Win32Exception that the catch below logs.
                        int ret = Marshal.GetLastWin32Error();

                        throw new System.ComponentModel.Win32Exception(ret);
                    }
                    WindowsIdentity newId = new WindowsIdentity(tokenHandle);
                    WindowsImpersonationContext impersonatedUser = newId.Impersonate();

                }
            }   catch (Exception ex) {
                EventLogger.Error(ex, "AuthorizeUser");
            
            }
        }

        private static IntPtr tokenHandle = new IntPtr(0);
        private static String userName = string.Empty;
        private static String password = string.Empty;
        private static String domain = string.Empty;
    }
}
