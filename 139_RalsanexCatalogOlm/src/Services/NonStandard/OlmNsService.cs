/*
 * Lazily caches, for the whole process, whether the first software product's NS numbers contain
 * "1858" or the NS 2134 resource value.
 */
using Context = Ralsanex.Catalog.Context;

namespace Ralsanex.Catalog.Olm.Services.NonStandard
{
    public class OlmNsService
    {
        private static bool? isNS1858Activated;
        private static bool? isNS2134Activated;

        public static bool IsNS1858Activated
        {
            get
            {
                // While NSNumbers is null nothing is cached, so the lookup repeats on each read
                // and the property returns false. Once a value is cached it is never refreshed.
                if (isNS1858Activated == null && Context.Get<ISoftwareProductService>().GetFirstProduct().NSNumbers != null)
                {
                    isNS1858Activated = Context.Get<ISoftwareProductService>().GetFirstProduct().NSNumbers.Contains("1858");
                }
                return isNS1858Activated ?? false;
            }
        }

        public static bool IsNS2134Activated
        {
            get
            {
                if (isNS2134Activated == null && Context.Get<ISoftwareProductService>().GetFirstProduct().NSNumbers != null)
                {
                    isNS2134Activated = Context.Get<ISoftwareProductService>().GetFirstProduct().NSNumbers.Contains(Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_NS_2134);
                }
                return isNS2134Activated ?? false;
            }
        }
    }
}
