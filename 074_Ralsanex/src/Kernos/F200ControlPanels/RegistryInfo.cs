/*
 * Reads and writes values under HKEY_LOCAL_MACHINE through a lazily created singleton: mainly the
 * Winlogon values DefaultUserName, DefaultPassword and AutoAdminLogon, plus a single integer value
 * at a key the caller names. All methods share one open key in m_regKeyAppRoot. Each method first
 * closes whatever key the previous call left open, then opens its own, which stays open until the
 * next call or Dispose. The reads and the integer write swallow every error and fall back to
 * defaults. The auto-logon write rethrows, and IsWritable turns any failure to open the key for
 * writing into false.
 */
using Microsoft.Win32;

namespace Ralsanex.Kernos.F200ControlPanels
{
    /// <summary>
    /// Class that contains the registry information for the HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon.
    /// </summary>
    public sealed class RegistryInfo
    {
        #region Properties

        //The sub-key
        private RegistryKey m_regKeyAppRoot;
        private static readonly string RegistryKeyName = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon";
        private static readonly string AutoAdminLogon = "AutoAdminLogon";
        private static readonly string DefaultUserName = "DefaultUserName";
        private static readonly string DefaultPassword = "DefaultPassword";

        //The registry information object
        private static volatile RegistryInfo m_registryInfo = null;

        //Syn object
        private static readonly object m_sync = new object();
        #endregion

        #region Disposable code
        /// <summary>
        /// The class does not implement IDisposable; this only closes the shared key. The object
        /// stays usable afterwards, because each method reopens the key itself.
        /// </summary>
        public void Dispose()
        {
            //Close the registry handle.
            if (m_regKeyAppRoot != null)
            {
                m_regKeyAppRoot.Close();
                m_regKeyAppRoot = null;
            }
        }
        #endregion

        #region Ctor

        /// <summary>
        /// A private constructor since we are using the singleton pattern here.
        /// </summary>
        private RegistryInfo()
        {
        }
        #endregion

        #region Singleton instance
        /// <summary>
        /// The singleton Registry info instance.
        /// </summary>
        public static RegistryInfo Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check stops
                // two threads that both saw null from creating two instances, and the volatile
                // field keeps a half-built object from being seen.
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
        #endregion

        /// <summary>
        /// The key is opened read-only. The out value stays 0 on any failure: a missing key, a
        /// missing value (unboxing null throws), or a value that is not stored as an int, such as a
        /// string (the cast throws).
        /// </summary>
        public void GetRegistryValues(string keyName, string name, out int intfDenyTSConnections)
        {
            intfDenyTSConnections = 0;            

            try
            {
                Dispose();
                m_regKeyAppRoot = Registry.LocalMachine.OpenSubKey(keyName, false);

                if (m_regKeyAppRoot != null)
                {
                    intfDenyTSConnections = (int)m_regKeyAppRoot.GetValue(name);
                }
            }
            catch { }
        }

        public void SetRegistryValues(string keyName, string name, int intfDenyTSConnections)
        {
            try
            {
                Dispose();
                // CreateSubKey opens the key for writing and creates it if it is missing, and
                // passing an int makes SetValue store a DWORD. Failures such as missing rights are
                // swallowed, so the caller cannot tell that nothing was written.
                m_regKeyAppRoot = Registry.LocalMachine.CreateSubKey(keyName);

                if (m_regKeyAppRoot != null)
                {
                    m_regKeyAppRoot.SetValue(name, intfDenyTSConnections);
                }
            }
            catch { }
        }

        /// <summary>
        /// Get all auto admin logon values.
        /// </summary>
        public void GetRegistryValues(
            out string strDefaultUserName,
            out string strDefaultPassword,
            out int intAutoAdminLogon)
        {
            string strAutoAdminLogon = string.Empty;
            strDefaultUserName = string.Empty;
            strDefaultPassword = string.Empty;

            try
            {
                Dispose();
                m_regKeyAppRoot = Registry.LocalMachine.OpenSubKey(RegistryKeyName, false);

                if (m_regKeyAppRoot != null)
                {
                    // Each value is read in its own try, so one missing value (GetValue returns
                    // null and ToString throws) leaves only that output empty, not the others.
                    try
                    {
                        strDefaultUserName = m_regKeyAppRoot.GetValue(DefaultUserName).ToString();
                    }
                    catch { }
                    try
                    {
                        strDefaultPassword = m_regKeyAppRoot.GetValue(DefaultPassword).ToString();
                    }
                    catch { }
                    try
                    {
                        strAutoAdminLogon = m_regKeyAppRoot.GetValue(AutoAdminLogon).ToString(); ;
                    }
                    catch { }
                }
            }
            catch { }

            // TryParse turns "1" into 1. An empty or non-numeric value, for example when
            // AutoAdminLogon is absent, yields 0.
            if (!int.TryParse(strAutoAdminLogon, out intAutoAdminLogon))
            {
                intAutoAdminLogon = 0;
            }
        }

        /// <summary>
        /// Set all auto admin logon values.
        /// </summary>
        public void SetRegistryValues(
            string strDefaultUserName, 
            string strDefaultPassword, 
            string strAutoAdminLogon)
        {
            try
            {
                Dispose();
                // All three values are written as strings, AutoAdminLogon included, which matches
                // the string that GetRegistryValues parses back. Unlike the other methods, this
                // one lets exceptions reach the caller. If a later SetValue fails, the values
                // written before it stay written.
                m_regKeyAppRoot = Registry.LocalMachine.CreateSubKey(RegistryKeyName);

                if (m_regKeyAppRoot != null)
                {
                    m_regKeyAppRoot.SetValue(DefaultUserName, strDefaultUserName);
                    m_regKeyAppRoot.SetValue(DefaultPassword, strDefaultPassword);
                    m_regKeyAppRoot.SetValue(AutoAdminLogon, strAutoAdminLogon);
                }
            }
            catch { throw; }
        }

        public bool IsWritable()
        {
            bool bWritable = true;

            try
            {
                Dispose();
                // Writability is tested by opening the Winlogon key for writing. On success the
                // key stays open in m_regKeyAppRoot until the next call or Dispose.
                m_regKeyAppRoot = Registry.LocalMachine.CreateSubKey(RegistryKeyName);                
            }
            catch 
            {
                bWritable = false;
            }

            return bWritable;
        }
    }
}
