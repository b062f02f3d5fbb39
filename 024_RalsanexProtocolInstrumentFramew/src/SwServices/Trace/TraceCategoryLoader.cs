/*
 * Answers whether a trace category is enabled, loading the flags from a registry key under
 * HKEY_LOCAL_MACHINE on the first query. A missing key is created and a missing value is written
 * as 0, so a category starts disabled until its value is set to a nonzero number. If creating the
 * key throws, tracing is marked unsupported and every category reads as disabled.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;


namespace Ralsanex.Protocol.Instrument.Framework.SwServices.Trace
{
    public class TraceCategoryLoader
    {
        /// <summary>
        /// Indexed by the integer value of TraceCategory; entries that are not loaded stay false.
        /// </summary>
        private static readonly bool[] s_categoryStateList = new bool [4];
        private static bool s_categoryLoaded;
        /// <summary>
        /// Cleared only when creating the key throws; after that, LoadCategoryStates returns
        /// immediately on every query.
        /// </summary>
        private static bool s_traceSupported = true;

        private TraceCategoryLoader()
        {
        }

        private static void LoadCategoryStates()
        {
            if (!s_traceSupported) return;

            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex\Diagnostic\TraceCategory");
            if (rk == null)
            {
                try
                {
                    // Because this section is only made for Intergration/Internal detection:
                    // The ReadWriteSubTree Permissions is used below to make sure new values can be added,
                    // on top of the lower privileges that the OpenSubKey uses.
                    rk = Registry.LocalMachine.CreateSubKey(@"Software\Ralsanex\Diagnostic\TraceCategory", RegistryKeyPermissionCheck.ReadWriteSubTree);
                }
                catch (Exception)
                {
                    s_traceSupported = false;
                }
            }

            if (rk != null)
            {
                using (rk)
                {
                    string[] availableValues = rk.GetValueNames();

                    List<string> availableString = new List<string>(availableValues);

                    s_categoryStateList[(int)TraceCategory.Notification] =
                        GetValueFromRegistry(rk, availableString, "Notification");

                    s_categoryStateList[(int)TraceCategory.Commands] =
                        GetValueFromRegistry(rk, availableString, "Commands");

                    s_categoryStateList[(int)TraceCategory.NotCategorized] =
                        GetValueFromRegistry(rk, availableString, "NotCategorized");

                    s_categoryLoaded = true;
                }
            }
        }

        private static bool GetValueFromRegistry(RegistryKey rk, List<string> availableValues, string category)
        {
            if (!availableValues.Contains(category))
            {
                try
                {
                    // Writes 0 so the value exists in the key; a failed write is ignored, and the
                    // category still reads as disabled.
                    rk.SetValue(category, 0);
                }
                catch (Exception)
                {
                }
                return false;
            }

            // A stored 0 means disabled, and any other integer, for example 1 or -1, means
            // enabled.
            int val = (int)rk.GetValue(category, 0);
            if (val == 0)
            {
                return false;
            }

            return true;
        }

        public static bool IsCategoryEnabled(TraceCategory category)
        {
            if (!s_categoryLoaded)
            {
                LoadCategoryStates();
            }

            return s_categoryStateList[(int)category];
        }
    }
}
