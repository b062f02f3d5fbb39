using System.Reflection;
using Microsoft.Win32;
using System.IO;
using System.Globalization;


namespace Ralsanex.Otdr.Seda.AppModel
{
    /// <summary>
    /// Finds the HKLM subkey under a base key whose InstallPath value names the same folder as the
    /// calling assembly, and falls back to a given key when none does.
    /// </summary>
    public class RegistryResolver
    {
        string regKey="";
        string appPath="";
        
        /// <summary>
        /// Le regKey prend la valeur du paramètre defaultValue. Ce paramètre est le chemin de la clé de registre général pour l'application.
        /// Et le appPath prend automatiquement le chemin du dossier de l'exécutable en cours.
        /// </summary>
        /// <param name="baseKey">Le chemin d'accès à la clé de registre.</param>
        /// <param name="defaultValue">Le chemin de la clé de registre par défaut.</param>
        public RegistryResolver(string baseKey, string defaultValue)
        {
            // This fallback stays the result when the base key is missing or no subkey matches.
            regKey = defaultValue;
            // GetCallingAssembly gives the assembly of the code that called this constructor, so
            // the folder matched is that caller's.
            string curAppPath = new System.Uri(Assembly.GetCallingAssembly().GetName().CodeBase).LocalPath;
            appPath = Path.GetDirectoryName(curAppPath);
            ResolveAppKey(baseKey);
        }
        
        /// <summary>
        /// Retour le appPath.
        /// </summary>
        public string ApplicationPath
        {
            get
            {
                return appPath;              
            }
        }

        /// <summary>
        /// Retourne le regKey
        /// </summary>
        public string ApplicationRegistryKey
        {
            get
            {
                return regKey;
            } 
        }

        /// <summary>
        /// Cette méthode recherche dans les sous-clefs du chemin passé dans le paramètre une clé qui possède dans 
        /// sa propriété "InstallPath" la valeur egale au appPath. Cette méthode remplit la clé regKey du nom de la sous-clé
        /// </summary>
        /// <param name="baseRegKey"></param>
        private void ResolveAppKey(string baseRegKey)
        {
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(baseRegKey, false))
            {
                if (rk == null)
                {
                    return;
                }

				string[] subKeyNames = rk.GetSubKeyNames();

                if (subKeyNames != null)
                {
                    foreach (string subKey in subKeyNames)
                    {
                        using (RegistryKey subRk = rk.OpenSubKey(subKey, false))
                        {
                            // A subkey without InstallPath yields an empty string and is skipped.
                            string installPath = subRk.GetValue("InstallPath", string.Empty).ToString();

                            if (!string.IsNullOrEmpty(installPath))
                            {
                                // Both sides go through GetFullPath so relative segments and
                                // separators are normalised before comparing.
                                string full = Path.GetFullPath(installPath);
                                string fullAppPath = Path.GetFullPath(appPath);

                                // The comparison ignores case, as Windows paths do.
                                if (string.Compare(full, fullAppPath, true, CultureInfo.InvariantCulture) == 0)
                                {
                                    // The first matching subkey wins. For example, base
                                    // "SOFTWARE\X" and subkey "A" give "SOFTWARE\X\A".
                                    regKey = baseRegKey + @"\" + subKey;
                                    break;
                                }
                            } 
                        }
                    }
                }
            }
        }
    }

}
