/*
 * Ordered list of module-to-application pairs, with a deep copy and a lookup by module address.
 */
using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.Platform.ApplicationLauncher
{
    /// <summary>
    /// A serializeble collection of ModuleApplication
    /// </summary>
    [Serializable]
    public class ModuleApplicationCollection : Collection<ModuleApplication>, ICloneable
    {
        public ModuleApplicationCollection()
        {
        }

        /// <summary>
        /// Return a *deep* copy of this collection
        /// </summary>
        public virtual object Clone()
        {
            ModuleApplicationCollection retval = new ModuleApplicationCollection();
            foreach (ModuleApplication item in this.Items)
            {
                // ModuleApplication implements ICloneable, so every non-null item is cloned. A
                // null item reaches the else branch and is added as null.
                ICloneable cloneableMember = item as ICloneable;
                if (cloneableMember != null)
                {
                    retval.Add((ModuleApplication)(cloneableMember.Clone()));
                }
                else
                {
                    retval.Add(item);
                }

            }
            return retval;
        }

        /// <summary>
        /// Returns the first entry whose stored address Equals the argument, or null when nothing
        /// matches. Entries with a null address are skipped.
        /// </summary>
        public ModuleApplication FindByModuleAddress(object moduleAddress)
        {
            foreach (ModuleApplication modApp in this.Items)
            {
                if (modApp.ModuleAddress != null && modApp.ModuleAddress.Equals(moduleAddress))
                {
                    return modApp;
                }
            }
            return null;
        }

    }
}
