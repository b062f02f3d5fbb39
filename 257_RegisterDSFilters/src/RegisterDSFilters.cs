/*
 * Installs or removes a native filter DLL by calling its own COM registration exports. The /u
 * argument unregisters and deletes it. Otherwise a staged temp copy, if present, replaces the DLL
 * and is registered, then two Init registry values and the temp file are removed. All exceptions
 * are swallowed.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Runtime.InteropServices;

namespace RegisterDSFilters
{
    static class RegisterDSFilters
    {
        [MTAThread]
        static void Main(string[] arguments)
        {
            try
            {
                if (arguments.Length > 0)
                {
                    foreach (string argument in arguments)
                    {
                        // Matching "/u" anywhere among the arguments unregisters and returns
                        // early, leaving the registry values and the temp file untouched.
                        if (argument.Equals("/u", StringComparison.OrdinalIgnoreCase))
                        {
                            NativeMethods.DllUnregisterServer();
                            File.Delete(@"\Windows\RalsanexDSFilters.dll");
                            return;
                        }
                    }
                }

                if (File.Exists(@"\Windows\RalsanexDSFilters_Tmp.dll"))
                {
                    // Overwriting lets a newer staged copy replace an existing DLL before
                    // registration loads it by name.
                    File.Copy(@"\Windows\RalsanexDSFilters_Tmp.dll", @"\Windows\RalsanexDSFilters.dll", true);

                    // A negative HRESULT stops here, leaving the temp file and the registry values
                    // in place.
                    if (NativeMethods.DllRegisterServer() < 0)
                    {
                        return;
                    }
                }

                var initRegistryKey = Registry.LocalMachine.OpenSubKey("Init", true);
                try
                {
                    // DeleteValue throws if a value is absent, and the empty catch then skips the
                    // temp-file deletion.
                    initRegistryKey.DeleteValue("Launch89");
                    initRegistryKey.DeleteValue("Depend89");
                }
                finally
                {
                    initRegistryKey?.Dispose();
                }

                File.Delete(@"\Windows\RalsanexDSFilters_Tmp.dll");
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// The P/Invoke signatures bind to the DLL copied into place above, and each returns a COM
    /// HRESULT.
    /// </summary>
    static class NativeMethods
    {
        [DllImport("RalsanexDSFilters.dll", EntryPoint = "DllRegisterServer")]
        public static extern int DllRegisterServer();

        [DllImport("RalsanexDSFilters.dll", EntryPoint = "DllUnregisterServer")]
        public static extern int DllUnregisterServer();
    }
}
