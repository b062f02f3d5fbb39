using System;
using System.Resources;

using Ralsanex.Fip.Resources.Properties.Fip;

namespace Ralsanex.Fip.Resources.Properties.Base
{
    /// <summary>
    /// Class to abstract the resource manager for the FIP component
    /// </summary>
    public class BaseResources
    {
        /// <summary>
        /// Cached after the first call and shared by every lookup; the field is not guarded, so two
        /// threads may each create a manager on first use.
        /// </summary>
        private static ResourceManager _manager;

        /// <summary>
        /// Get the ResourceManager for the FIP component.
        /// </summary>
        /// <returns>FIP component ResourceManager</returns>
        private static ResourceManager Manager()
        {
            return _manager ?? (_manager = FipResources.CreateResourceManager("Ralsanex.Fip.Resources.Properties.Base.Resources", typeof(BaseResources).Assembly));
        }

        /// <summary>
        /// Get the localized text
        /// </summary>
        /// <param name="key">The resource key</param>
        /// <returns>The localized text</returns>
        public static string Get(string key)
        {
            // Any exception from the lookup is swallowed so callers always get a string back.
            try
            {
                return FipResources.Get(key, Manager());
            }
            catch (Exception)
            {
                // The key itself is shown as the text, so a missing resource stays visible rather
                // than blank.
                return key;
            }
        }
    }
}
