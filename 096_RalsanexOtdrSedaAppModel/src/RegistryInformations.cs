/*
 * Gathers product and support details at construction: the assembly version, contact values from
 * the Info key, the product name, help path and local path from the application's registry key,
 * and an OEM flag. The constructor runs ReadRegistry once, and every property then returns a
 * stored value, so later registry changes are not seen. RegistryResolver chooses the application
 * key: it picks the subkey of the base key whose InstallPath matches this assembly's folder, and
 * otherwise falls back to the fixed key value. Fields whose key is absent stay null. The static
 * GetAppTitle resolves the key afresh and reads a different value name, AppTitle.
 */
using System;
using Microsoft.Win32;
using System.Globalization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Reflection;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public class RegistryInformations
    {
        /// <summary>
        /// Parent key that RegistryResolver scans for a product subkey; m_szKeyValue, the same path
        /// with a trailing backslash, is the key used when no subkey matches.
        /// </summary>
        private const string m_baseKey = @"SOFTWARE\DORLEREX\Platform\1.0\Installed Products\Products\SEDA";
        private const string m_szKeyValue = @"SOFTWARE\DORLEREX\Platform\1.0\Installed Products\Products\SEDA\";

        private string m_szCopyrigthFrom;
        private string m_szCopyrightTo;
        private string m_szAppTitle;
        private string m_szInstallVersion;
        private string m_szHelpFile;
        private string m_szInstallPath;
        //For OEM OTDR
        private string m_szOem;
        private bool m_bOem;

        private Version assemblyVersion;
        private string m_szShortVersion;
        //Info ralsanex se trouvant dans HKEY_LOCAL_MACHINE\SOFTWARE\Ralsanex\Info
        private string m_szTollFreeNumber;
        private string m_szIntlNumber;
        private string m_szFaxNumber;
        private string m_szEmail;
        private string m_szWebsite;
        
        /// <summary>
        /// Le constructeur de RegistryInformation effectue toutes les opérations nécessaires pour remplir les champs de ce dernier.
        /// </summary>
        public RegistryInformations()
        {
            ReadRegistry();
        }

        /// <summary>
        /// Retourne la valeur du champ AppTitle depuis le registre
        /// </summary>
        /// <returns></returns>
        public static string GetAppTitle()
        {
            // Builds a new resolver on each call, so this static path works without constructing
            // the class; a missing key yields an empty string rather than null.
            RegistryResolver regRes = new RegistryResolver(m_baseKey, m_szKeyValue);
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(regRes.ApplicationRegistryKey))
            {
                if (rk != null)
                {
	                return rk.GetValue("AppTitle", string.Empty).ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Cette méthode lit le registre à partir du chemin défini dans ce projet, puis initialise la classe à l'aide des champs récoltés
        /// </summary>
        private void ReadRegistry()
        {
            // Runs first so that Major, Minor and ShortVersion are set even when none of the
            // registry keys exist.
            GlobalInfomations();

            RegistryResolver regRes = new RegistryResolver(m_baseKey, m_szKeyValue);

            // When this key is absent the five contact fields stay null; a missing value inside an
            // existing key gives an empty string instead.
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Info"))
            {
                if (rk != null)
                {
                    m_szTollFreeNumber = rk.GetValue("PhoneTollFree", string.Empty).ToString();
                    m_szIntlNumber = rk.GetValue("PhoneInternational", string.Empty).ToString();
                    m_szFaxNumber = rk.GetValue("Fax", string.Empty).ToString();
                    m_szEmail = rk.GetValue("Email", string.Empty).ToString();
                    m_szWebsite = rk.GetValue("Website", string.Empty).ToString();
                }
            }

            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(regRes.ApplicationRegistryKey))
            {
                if (rk != null)
                {
                    m_szCopyrigthFrom = "";
                    m_szCopyrightTo = ""; 
                    m_szAppTitle = rk.GetValue("ProductName", string.Empty).ToString();
                    m_szHelpFile = rk.GetValue("HelpPath", string.Empty).ToString();
                    m_szInstallPath = rk.GetValue("LocalPath", string.Empty).ToString();
                }
            }
            //For oem
            m_szOem = "0";

            // Opens the same Info key a second time; registry paths are case-insensitive, so the
            // different capitalisation does not matter.
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Ralsanex\Info"))
            {
                m_bOem = false;
                if (rk != null )
                {
                    // If the Info key exists without OemId, m_szOem stays "0", so m_bOem stays
                    // false.
                    m_szOem = rk.GetValue("OemId", "0").ToString();
                }
            }

            // Any OemId other than 0 marks an OEM build. For example, a stored 12 becomes the
            // string 12 and sets m_bOem, while 0, an absent key or an absent value leaves it
            // false.
            if (string.Compare(m_szOem, "0", true, CultureInfo.InvariantCulture) != 0)
            {
                m_bOem = true;
            }
        }

        /// <summary>
        /// Cette méthode lit l'assembly par défaut puis initialise la classe à l'aide des champs récoltés
        /// </summary>
        private void GlobalInfomations()
        {
            assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            m_szShortVersion = string.Format(@"{0}.{1}", assemblyVersion.Major, assemblyVersion.Minor);
        }

        #region Properties
        public string Website
        { get { return m_szWebsite; } }

        public string Email
        { get { return m_szEmail; } }

        public string FaxNumber
        { get { return m_szFaxNumber; } }

        public string IntlNumber
        { get { return m_szIntlNumber; } }

        public string TollFreeNumber
        { get { return m_szTollFreeNumber; } }

        public bool bOem
        { get { return m_bOem; } }

        public string KeyValue
        { get { return m_szKeyValue; } }

        public string BaseKey
        { get { return m_baseKey; } }

        public string ShortVersion
        { get { return m_szShortVersion; } }

        public int Minor
        { get { return assemblyVersion.Minor; } }

        public int Major
        { get { return assemblyVersion.Major; } }

        public string Oem
        { get { return m_szOem; } }

        public string InstallPath
        { get { return m_szInstallPath; } }

        public string HelpFile
        { get { return m_szHelpFile; } }

        public string InstallVersion
        { get { return m_szInstallVersion; } }

        public string AppTitle
        { get { return m_szAppTitle; } }

        public string CopyrightTo
        { get { return m_szCopyrightTo; } }

        public string CopyrigthFrom
        { get { return m_szCopyrigthFrom; } }

        
        #endregion
    }
}
