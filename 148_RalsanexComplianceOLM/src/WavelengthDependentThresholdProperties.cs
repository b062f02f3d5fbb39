using System.Xml;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// The link thresholds of one wavelength of a custom threshold set: the Wavelength element's text is the wavelength
    /// in nm (current culture), its children MaximumLinkLoss, MinimumLinkLoss, MaximumAttenuation and
    /// FiberSectionAttenuation carry Applicable, Fail and Warning attributes. A threshold the template leaves out is null.
    /// </summary>
    public class WavelengthDependentThresholdProperties
    {
        public WavelengthDependentThresholdProperties(XmlNode wavelengthNode)
        {
            double wavelength = double.NaN;
            if (wavelengthNode.FirstChild != null && wavelengthNode.FirstChild.NodeType == XmlNodeType.Text)
            {
                double.TryParse(wavelengthNode.FirstChild.InnerText.Trim(), out wavelength);
            }

            Wavelength = wavelength;
            MaximumLinkLoss = WavelengthIndependentThreshold.Read(wavelengthNode, "MaximumLinkLoss");
            MinimumLinkLoss = WavelengthIndependentThreshold.Read(wavelengthNode, "MinimumLinkLoss");
            MaximumAttenuation = WavelengthIndependentThreshold.Read(wavelengthNode, "MaximumAttenuation");
            FiberSectionAttenuation = WavelengthIndependentThreshold.Read(wavelengthNode, "FiberSectionAttenuation");
        }

        public double Wavelength { get; set; }

        public ThresholdCommonProperties MaximumLinkLoss { get; set; }

        public ThresholdCommonProperties MinimumLinkLoss { get; set; }

        public ThresholdCommonProperties MaximumAttenuation { get; set; }

        public ThresholdCommonProperties FiberSectionAttenuation { get; set; }
    }
}
