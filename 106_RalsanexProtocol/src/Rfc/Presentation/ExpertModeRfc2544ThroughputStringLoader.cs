using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// This class allows to load Expert mode RFC2544 Throughput string
    /// </summary>
    public class ExpertModeRfc2544ThroughputStringLoader : StringLoader , IExpertModeRfc2544ThroughputStringLoader
    {
        /// <summary>
        /// Constructor of a string loader for Expert mode RFC2544 Throughput
        /// </summary>
        /// <param name="globalizationServices">The globalization services</param>
        public ExpertModeRfc2544ThroughputStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        /// <summary>
        /// Gets the string for the Global Threshold
        /// </summary>
        public string GlobalThreshold
        {
            // Reads from the expert-mode language table, unlike the other labels here, which come
            // from the Rfc or Design tables.
            get { return this.GetString(LanguageExpertMode.ID, "ExpertMode.Threshold"); }
        }

        /// <summary>
        /// The verdict threshold
        /// </summary>
        public string VerdictThreshold
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Config.VerdictThreshold"); }
        }

        /// <summary>
        /// The throughput global threshold
        /// </summary>
        public string ThroughputGlobalThreshold
        {
            get { return this.GetString(LanguageRfc.ID, "Rfc.Abbreviated.ThroughputGlobalThreshold"); }
        }

        /// <summary>
        /// Gets the RFC layer item
        /// </summary>
        /// <param name="layerItem">The layer item</param>
        /// <returns>The string for the given RFC layer item</returns>
        public string GetRFCLayerItem(string layerItem)
        {
            // The key is built as "Rfc.ERFC2544Layer." followed by the caller's text, so that text
            // must match a key suffix in the Rfc table exactly.
            return this.GetString(LanguageRfc.ID, string.Format("Rfc.ERFC2544Layer.{0}", layerItem));
        }

        /// <summary>
        /// The string for the layer RFC result title
        /// </summary>
        public string Layer
        {
            get
            {
                return this.GetString(LanguageRfc.ID, "Rfc.Result.Layer");
            }
        }

        /// <summary>
        /// Gets the RFC throughput unit item
        /// </summary>
        /// <param name="unitItem">The unit item</param>
        /// <returns>The string for the given throughput unit item</returns>
        public string GetRFCThroughputUnitItem(string unitItem)
        {
            // Same pattern as the layer lookup, with the "Rfc.ERFC2544ThroughputUnit." prefix; the
            // argument must be a valid key suffix.
            return this.GetString(LanguageRfc.ID, string.Format("Rfc.ERFC2544ThroughputUnit.{0}", unitItem));
        }

        /// <summary>
        /// Gets the Bandwidth Unit Item
        /// </summary>
        /// <param name="bandwidthRateUnit">The bandwidth rate unit</param>
        /// <returns>The string</returns>
        public string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            // Formatting an enum with {0} writes its member name, so each bandwidth unit name must
            // have a matching "Design.Unit." key in the Design table.
            return  this.GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", bandwidthRateUnit));
        }
    }
}
