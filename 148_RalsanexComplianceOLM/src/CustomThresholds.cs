/*
 * Turns one XML node into a named custom threshold set. The node's own element name becomes Name,
 * and three child nodes (wavelength-dependent, wavelength-independent and element thresholds) each
 * go to their own threshold class. A null node leaves every property null.
 */
namespace Ralsanex.Compliance.OLM
{
    using System.Xml;
    using Ralsanex.Compliance.Common;

    public class CustomThresholds
    {
        XmlNode node;

        /// <summary>
        /// Leaves every property null so a caller can fill the set through the public setters.
        /// </summary>
        public CustomThresholds()
        {
        }

        public CustomThresholds(XmlNode node)
        {
            this.node = node;

            if (node != null)
            {
                Name = node.Name;

                var wavelengthDependentNode = XmlOperations.GetNode(node, OlmConstants.WAVELENGTHDEPENDENTTHRESDHOLS);
                var wavelengthIndependentNode = XmlOperations.GetNode(node, OlmConstants.WAVELENGTHINDEPENDENTTHRESDHOLS);
                var elementNode = XmlOperations.GetNode(node, OlmConstants.ELEMENTTHRESDHOLS);

                // Each threshold object is built even when its child node was not found; what it
                // does with a null node is left to that class.
                WavelengthDependentThreshold = new WavelengthDependentThreshold(wavelengthDependentNode);
                WavelengthIndependentThreshold = new WavelengthIndependentThreshold(wavelengthIndependentNode);
                WavelengthDependentElementThreshold = new WavelengthDependentElementThreshold(elementNode);
            }
        }

        public string Name { get; set; }

        public WavelengthDependentThreshold WavelengthDependentThreshold { get; set; }
        public WavelengthIndependentThreshold WavelengthIndependentThreshold { get; set; }
        public WavelengthDependentElementThreshold WavelengthDependentElementThreshold { get; set; }
    }
}
