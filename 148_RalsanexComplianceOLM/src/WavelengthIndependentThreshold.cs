using System.Xml;

using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// The link thresholds of a custom threshold set that hold for every wavelength (WavelengthIndependentThresdhols:
    /// MaximumLinkLength, MinimumLinkLength, MaximumLinkOrl, each with Applicable, Fail and Warning attributes). A
    /// threshold the template leaves out is null.
    /// </summary>
    public class WavelengthIndependentThreshold
    {
        public WavelengthIndependentThreshold(XmlNode wavelengthIndependentNode)
        {
            MaximumLinkLength = Read(wavelengthIndependentNode, OlmConstants.MAXIMUMLINKLENGTH);
            MinimumLinkLength = Read(wavelengthIndependentNode, OlmConstants.MINIMUMLINKLENGTH);
            MaximumLinkOrl = Read(wavelengthIndependentNode, OlmConstants.MAXIMUMLINKORL);
        }

        public ThresholdCommonProperties MaximumLinkLength { get; set; }

        public ThresholdCommonProperties MinimumLinkLength { get; set; }

        public ThresholdCommonProperties MaximumLinkOrl { get; set; }

        internal static ThresholdCommonProperties Read(XmlNode parentNode, string name)
        {
            XmlNode node = XmlOperations.GetNode(parentNode, name);
            return node != null ? new ThresholdCommonProperties(node) : null;
        }
    }
}
