using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// Pairs one link element with its expected loss and reflectance thresholds. Element loss and
    /// reflectance start as empty ThresholdValue objects, while the four connector thresholds stay
    /// null until assigned.
    /// </summary>
    class ElementVerdictDetails
    {
        public ElementVerdictDetails()
        {
            ExpectedElementLoss = new ThresholdValue();
            ExpectedElementRef = new ThresholdValue();
        }

        public ThresholdValue ExpectedElementLoss { get; set; }

        public ThresholdValue ExpectedElementRef { get; set; }

        public BaseLinkElement LinkElement { get; set; }

        public ThresholdValue ExpectedFirstConnectorLoss { get; set; }
        public ThresholdValue ExpectedLastConnectorLoss { get; set; }
        public ThresholdValue ExpectedFirstConnectorRef { get; set; }
        public ThresholdValue ExpectedLastConnectorRef { get; set; }

        /// <summary>
        /// Gets or sets the position of element.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the splitter ratio.
        /// </summary>
        public string SplitterRatio { get; set; }
    }
}
