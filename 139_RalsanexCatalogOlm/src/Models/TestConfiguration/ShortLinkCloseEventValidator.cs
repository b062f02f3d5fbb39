/*
 * Accepts a configuration's splitters when it has no splitter ratios, or when it is not marked 2×N
 * and every ratio equals SPLITTER_RATIO_ALLOWED.
 */
namespace Ralsanex.Catalog.Olm.Models.TestConfiguration
{
    using System;
    using System.Linq;

    [Serializable]
    public class ShortLinkCloseEventValidator
    {
        private const int SPLITTER_RATIO_ALLOWED = 2;

        public bool AreSplittersCompatible(OlmTestConfigurationMetadata metadata)
        {
            if (metadata.MetadataSplitterRatioList == null || metadata.MetadataSplitterRatioList.Count() == 0)
            {
                return true;
            }

            // For example, [2, 2] passes but [2, 8] fails, and any 2×N configuration that has
            // ratios fails.
            if (!metadata.MetadataIsTwoByNSplitter)
            {
                if (metadata.MetadataSplitterRatioList.All(srl => srl == SPLITTER_RATIO_ALLOWED))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
