using System.Collections.Generic;
using System.Xml;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// The thresholds of a custom threshold set given per wavelength (WavelengthDependentThresdhols: one Wavelength
    /// element per wavelength). A null node leaves the list null.
    /// </summary>
    public class WavelengthDependentThreshold
    {
        public WavelengthDependentThreshold(XmlNode wavelengthDependentNode)
        {
            if (wavelengthDependentNode != null)
            {
                Wavelengths = new List<WavelengthDependentThresholdProperties>();
                foreach (XmlNode wavelengthNode in wavelengthDependentNode.SelectNodes("Wavelength"))
                {
                    Wavelengths.Add(new WavelengthDependentThresholdProperties(wavelengthNode));
                }
            }
        }

        public List<WavelengthDependentThresholdProperties> Wavelengths { get; set; }
    }
}
