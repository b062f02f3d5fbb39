/*
 * Reads on/off flags for four trace categories from values under a fixed HKLM registry key the
 * first time any category is queried. Later queries are answered from a cached array. Values
 * missing from the key are created as 0 whenever the key could be opened or created with write
 * access.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Ralsanex.Protocol.Profiling.Instrument
{
    public class TraceCategoryLoader
    {
        /// <summary>
        /// One flag per category, indexed by the enum's integer value, so any category passed in
        /// must map to 0-3.
        /// </summary>
        static bool[] s_categoryStateList = new bool[4];
        static bool s_categoryLoaded = false; 

        private TraceCategoryLoader()
        {
        }

        private static void LoadCategoryStates()
        {
            //try to open Registry Subkey Tool with Write Access (will fail in case of Read only)
            RegistryKey rk = null;            
            bool readOnlyMode = false;
            try
            {
                // Opening for write can throw when the process lacks rights. The exception is
                // swallowed, and the read-only attempt below follows.
                rk = Registry.LocalMachine.OpenSubKey("Software\\Ralsanex\\Diagnostic\\TraceCategory", true);                
            }
            catch{}
            
            if (rk == null)
            {
                //try in safe mode (RO Access) to see if the tool registry exists                
                rk = Registry.LocalMachine.OpenSubKey("Software\\Ralsanex\\Diagnostic\\TraceCategory", false);
                if (rk != null)
                {
                    // In read-only mode, missing values are reported as disabled but are not
                    // created.
                    readOnlyMode = true;
                }
            }
            
            //if cannot opened registry, try to create subkey and open registry
            if (rk == null)
            {
                try
                {
                    // Reached only when the key could not be opened at all. If creation also
                    // fails, rk stays null and every flag keeps its default of false.
                    rk = Registry.LocalMachine.CreateSubKey("Software\\Ralsanex\\Diagnostic\\TraceCategory");                    
                }
                catch
                {
                }
            }

            if (rk != null)
            {
                using( RegistryKey registryKey = rk )
                {
                    string[] keys = rk.GetValueNames();
                    List<string> list = new List<string>(keys);

                    //products added these lines to get the values from the registry  
                    s_categoryStateList[(int)TraceCategory.SimplifiedTestSetup] = GetValueFromRegistry( rk, list, "SimplifiedTestSetup", readOnlyMode);
                    s_categoryStateList[(int)TraceCategory.PageSwitch] = GetValueFromRegistry( rk, list, "PageSwitch", readOnlyMode);
                    s_categoryStateList[(int)TraceCategory.Notification] = GetValueFromRegistry( rk, list, "Notification", readOnlyMode);
                    s_categoryStateList[(int)TraceCategory.NotCategorized] = GetValueFromRegistry( rk, list, "NotCategorized", readOnlyMode);

                }
            }

            // Set even when nothing could be read, so a failed load is never retried and the flags
            // stay as they are for the life of the application domain.
            s_categoryLoaded = true;

        }

        private static bool GetValueFromRegistry(RegistryKey rk, List<string> availableValues, string category, bool openInReadOnly )
        {
            if (!availableValues.Contains(category))
            { 
                
                if (!openInReadOnly)
                {
                    rk.SetValue(category, 0);
                }
                return false;

            }

            // The value must be stored as a 32-bit integer for this cast to succeed; any nonzero
            // number, such as 1, enables the category.
            int val = (int)rk.GetValue(category, 0);
            
            if (val == 0)
            {                
                return false;
            } 

            //Registry is existing & enabled
            return true;
        }

        public static bool IsCategoryEnabled(TraceCategory category)
        {
            //Load From registry only once for performance reason
            if (!s_categoryLoaded)
            {
                LoadCategoryStates();  
            }

            bool isEnabled = s_categoryStateList[(int)category];
            return isEnabled;
        }
    }
}
