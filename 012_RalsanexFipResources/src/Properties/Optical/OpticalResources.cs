/*
 * Looks up strings in the Optical resource table, using the culture that FipResources chose.
 */
using System.Resources;
using Ralsanex.Fip.Resources.Properties.Fip;

namespace Ralsanex.Fip.Resources.Properties.Optical
{
    public class OpticalResources
    {
        private static ResourceManager _manager;

        private static ResourceManager Manager()
        {
            // The first call builds the manager through FipResources, which also applies the
            // shared culture, and later calls reuse it.
            return _manager ?? (_manager = FipResources.CreateResourceManager("Ralsanex.Fip.Resources.Properties.Optical.Resources",
                                                                              typeof(OpticalResources).Assembly));
        }

        public static string Get(string key)
        {
            return FipResources.Get(key, Manager());
        }
    }
}
