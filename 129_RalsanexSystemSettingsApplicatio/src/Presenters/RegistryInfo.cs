/*
 * Provides one lazily created shared object for registry access under HKEY_LOCAL_MACHINE. It reads
 * and writes the auto-logon values named in AutoLogonConstants, reads a path value from the key in
 * DisplayAndSoundConstants, and reads or writes an integer value at any key path. Every public
 * method first calls Dispose to close the key left by the previous call, then opens or creates a
 * key into the one field and leaves it open until the next call or Dispose. The read methods
 * swallow errors and return defaults, while the write methods let exceptions reach the caller.
 */
using System;
using Microsoft.Win32;

namespace Ralsanex.SystemSettingsApplication.Presenters
{
    /// <summary>
    /// Each method closes the key the one shared field holds before it opens another into it, since
    /// Mono shares one handler among the open keys of a path; Dispose closes whichever key the field
    /// holds at that moment.
    /// </summary>
    public sealed class RegistryInfo
    {
        /// <summary>
        /// Holds the key most recently opened by any method; it stays open after that method
        /// returns.
        /// </summary>
        private RegistryKey m_regKeyAppRoot = null;

        /// <summary>
        /// Lock object and volatile instance field used for the double-checked creation in
        /// Instance.
        /// </summary>
        static readonly object m_sync = new object();
        static volatile RegistryInfo m_registryInfo = null;

        
        /// <summary>
        /// Private so the only instance comes from Instance.
        /// </summary>
        private RegistryInfo()
        {
        }

        /// <summary>
        /// Also called at the start of every read and write method; a second call does nothing
        /// because the field is set to null.
        /// </summary>
        public void Dispose()
        {
            if (m_regKeyAppRoot != null)
            {
                m_regKeyAppRoot.Close();
                m_regKeyAppRoot = null;
            }
        }

        private RegistryKey DorlerexRegistryKey
        {
            get
            {
                return m_regKeyAppRoot;
            }
            set
            {
                m_regKeyAppRoot = value;
            }
        }

        /// <summary>
        /// Single object that represent this class
        /// </summary>
        public static RegistryInfo Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists; the inner check stops
                // two threads that both saw null from creating two instances.
                if (m_registryInfo == null)
                {
                    lock (m_sync)
                    {
                        if (m_registryInfo == null)
                        {
                            m_registryInfo = new RegistryInfo();
                        }
                    }
                }
                return m_registryInfo;
            }
        }


        /// <summary>
        /// Get the AutoLogon Registry values
        /// </summary>
        /// <param name="strDefaultUserName"></param>
        /// <param name="strDefaultPassword"></param>
        /// <param name="intAutoAdminLogon"></param>
        public void GetRegistryValues(out string strDefaultUserName, out string strDefaultPassword, out int intAutoAdminLogon)
        {
            // Starts empty so that when the key or value is missing, Convert.ToInt32 throws
            // FormatException and the output becomes 0.
            string strAutoAdminLogon = string.Empty;
            strDefaultUserName = string.Empty;
            strDefaultPassword = string.Empty;
            try
            {
                Dispose();
                DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(AutoLogonConstants.RegistryKeyName, false);
                if (DorlerexRegistryKey != null)
                {
                    try
                    {
                        // Each value has its own try, so a missing value, where GetValue returns
                        // null and ToString throws, leaves only that output empty while the others
                        // are still read.
                        strDefaultUserName = DorlerexRegistryKey.GetValue(AutoLogonConstants.DefaultUserName).ToString();
                    }
                    catch { }

                    try
                    {
                        strDefaultPassword = DorlerexRegistryKey.GetValue(AutoLogonConstants.DefaultPassword).ToString();
                    }
                    catch { }

                    try
                    {
                        strAutoAdminLogon = DorlerexRegistryKey.GetValue(AutoLogonConstants.AutoAdminLogon).ToString();
                    }
                    catch {}
                }
            }
            catch { }
            try
            {
                // For example, "1" gives 1 and "yes" gives 0 through the FormatException handler;
                // a number too large for int raises OverflowException, which is not caught here.
                intAutoAdminLogon = Convert.ToInt32(strAutoAdminLogon);
            }
            catch (FormatException)
            {
                intAutoAdminLogon = 0;
            }
        }

        /// <summary>
        /// Modify the AutoLogon Registry values to be saved
        /// </summary>
        /// <param name="strDefaultUserName"></param>
        /// <param name="strDefaultPassword"></param>
        /// <param name="strAutoAdminLogon"></param>
        public void SetRegistryValues(string strDefaultUserName, string strDefaultPassword, string strAutoAdminLogon)
        {
            try
            {
                Dispose();
                // CreateSubKey opens the key writable and creates it if absent; all three values
                // are stored as strings.
                DorlerexRegistryKey = Registry.LocalMachine.CreateSubKey(AutoLogonConstants.RegistryKeyName);
                if (DorlerexRegistryKey != null)
                {
                    DorlerexRegistryKey.SetValue(AutoLogonConstants.DefaultUserName, strDefaultUserName);
                    DorlerexRegistryKey.SetValue(AutoLogonConstants.DefaultPassword, strDefaultPassword);
                    DorlerexRegistryKey.SetValue(AutoLogonConstants.AutoAdminLogon, strAutoAdminLogon);
                }
            }
            catch { throw; }
        }
        /// <summary>
        /// Get VK_Setup Path
        /// </summary>
        /// <param name="strVKSetupAppPath"></param>
        public void GetRegistryValues(out string strVKSetupAppPath)
        {
            strVKSetupAppPath = string.Empty;
            try
            {
                Dispose();
                // Opened read-only; a missing key leaves the output as the empty string.
                DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(DisplayAndSoundConstants.RegistryKeyName, false);
                if (DorlerexRegistryKey != null)
                {
                    try
                    {
                        strVKSetupAppPath = DorlerexRegistryKey.GetValue(DisplayAndSoundConstants.strVKSetupAppPath).ToString();
                    }
                    catch { }
                }
            }
            catch { }            
        }

        /// <summary>
        /// Get an integer Registry value
        /// </summary>
        public void GetRegistryValues(string keyName, string name, out int intfDenyTSConnections)
        {
            // Stays 0 when the key or value is missing, because unboxing a null value throws and
            // the catch keeps the default; the same happens when the stored value is not an int.
            intfDenyTSConnections = 0;
            try
            {
                Dispose();
                DorlerexRegistryKey = Registry.LocalMachine.OpenSubKey(keyName, false);
                if (DorlerexRegistryKey != null)
                {
                    intfDenyTSConnections = (int)DorlerexRegistryKey.GetValue(name);

                }
            }
            catch { }
        }

        /// <summary>
        /// Modify an integer Registry value to be set
        /// </summary>
        public void SetRegistryValues(string keyName, string name, int intfDenyTSConnections)
        {

            try
            {
                Dispose();
                // Creates the key if needed; passing an int to SetValue stores it as a DWORD, and
                // any failure is rethrown to the caller.
                DorlerexRegistryKey = Registry.LocalMachine.CreateSubKey(keyName);
                if (DorlerexRegistryKey != null)
                {
                    DorlerexRegistryKey.SetValue(name, intfDenyTSConnections);
                }
            }
            catch { throw; }
        }
    }
}
