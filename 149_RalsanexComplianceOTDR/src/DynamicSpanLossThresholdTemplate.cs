using System;
using System.Collections.Generic;
using System.Xml;

using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// Class representing OTDR DynamicSpanLossThreshold template used for parsing template and holding templates values required at validation.
    /// </summary>
    public class DynamicSpanLossThresholdTemplate
    {
        /// <summary>
        /// Constructor used for setting default values and parsing input xml template node.
        /// </summary>
        public DynamicSpanLossThresholdTemplate(XmlNode dynamicSpanLossThresholdNode)
        {
            // With a null node nothing is read: ToValidate stays false, LinkSectionAttenuation
            // stays null and all counts and losses stay 0.
            if (dynamicSpanLossThresholdNode != null)
            {
                // Convert.ToBoolean throws FormatException on text other than "True" or "False"
                // (any case), so a malformed Validate value aborts parsing of the whole section.
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(dynamicSpanLossThresholdNode, "Validate", true));

                // Must run whenever a node is present, because it is the only place
                // LinkSectionAttenuation gets created; the threshold calculation indexes it by
                // wavelength.
                ReadLinkSectionAttenuation(dynamicSpanLossThresholdNode);
                ReadWavelengthIndependentItems(dynamicSpanLossThresholdNode);
            }
        }

        /// <summary>
        /// Property representing the template value indicating whether validation is required. Default value is true.
        /// </summary>
        public bool ToValidate { get; }

        /// <summary>
        /// Property representing the template value indicating the link section attenuation. Default values are empty.
        /// </summary>
        public Dictionary<double, double> LinkSectionAttenuation { get; private set; }

        /// <summary>
        /// Property representing the template value indicating the number of connectors. Default value is 0.
        /// </summary>
        public int NoOfConnectors { get; private set; }

        /// <summary>
        /// Property representing the template value indicating the connector loss. Default value is 0.
        /// </summary>
        public double ConnectorLoss { get; private set; }

        /// <summary>
        /// Property representing the template value indicating the number of splices. Default value is 0.
        /// </summary>
        public int NoOfSplices { get; private set; }

        /// <summary>
        /// Property representing the template value indicating the splice loss. Default value is 0.
        /// </summary>
        public double SpliceLoss { get; private set; }

        /// <summary>
        /// Property representing the template value indicating the number of splitters. Default value is 0.
        /// </summary>
        public int NoOfSplitters { get; private set; }

        /// <summary>
        /// Property representing the template value indicating the splitter loss. Default value is 0.
        /// </summary>
        public double SplitterLoss { get; private set; }

        /// <summary>
        /// Each missing item node leaves the matching count and loss at 0, so it adds nothing to
        /// the span loss threshold.
        /// </summary>
        private void ReadWavelengthIndependentItems(XmlNode dynamicSpanLossThresholdNode)
        {
            XmlNode wavelengthIndependentItemsNode = dynamicSpanLossThresholdNode.SelectSingleNode("WavelengthIndependentItems");
            if (wavelengthIndependentItemsNode != null)
            {
                int noOfEvents;
                double failValue;

                // Splice loss
                ReadItem(wavelengthIndependentItemsNode.SelectSingleNode("SpliceLoss"), out noOfEvents, out failValue);
                // ReadItem resets both out values to 0 first, so a missing NoOfEvents or FailValue
                // gives 0 rather than the previous item's value.
                NoOfSplices = noOfEvents;
                SpliceLoss = failValue;

                // Connector loss
                ReadItem(wavelengthIndependentItemsNode.SelectSingleNode("ConnectorLoss"), out noOfEvents, out failValue);
                NoOfConnectors = noOfEvents;
                ConnectorLoss = failValue;

                // Splitter loss
                ReadItem(wavelengthIndependentItemsNode.SelectSingleNode("SplitterLoss"), out noOfEvents, out failValue);
                NoOfSplitters = noOfEvents;
                SplitterLoss = failValue;
            }
        }

        /// <summary>
        /// Reads one loss item as an event count and a per-event loss. Empty or missing text gives
        /// 0, while text that does not parse throws FormatException.
        /// </summary>
        private void ReadItem(XmlNode parentNode, out int noOfEvents, out double failValue)
        {
            noOfEvents = 0;
            failValue = 0;

            string valuenumberOfEvents = XmlOperations.GetValueFromNode(parentNode, "NoOfEvents", true);
            if (!String.IsNullOrEmpty(valuenumberOfEvents))
            {
                noOfEvents = Convert.ToInt32(valuenumberOfEvents);
            }

            string valueFailValue = XmlOperations.GetValueFromNode(parentNode, "FailValue", true);
            if (!String.IsNullOrEmpty(valueFailValue))
            {
                failValue = Convert.ToDouble(valueFailValue);
            }
        }

        /// <summary>
        /// Builds a map from wavelength in nm to attenuation per km. Wavelengths without an
        /// attribute, without the child node or with an empty FailValue are left out.
        /// </summary>
        private void ReadLinkSectionAttenuation(XmlNode dynamicSpanLossThresholdNode)
        {
            LinkSectionAttenuation = new Dictionary<double, double>();

            XmlNode wavelengthDependentItemsNode = dynamicSpanLossThresholdNode.SelectSingleNode("WavelengthDependentItems");
            if (wavelengthDependentItemsNode != null)
            {
                // Read all the wavelenghts
                XmlNodeList wavelengthNodes = wavelengthDependentItemsNode.SelectNodes("Wavelength");
                foreach (XmlNode wavelengthNode in wavelengthNodes)
                {
                    if (wavelengthNode.Attributes != null)
                    {
                        XmlAttribute wavelengthAttribute = wavelengthNode.Attributes.GetNamedItem("Value") as XmlAttribute;
                        if (wavelengthAttribute != null)
                        {
                            // The key is a parsed double, so lookups must use the same numeric
                            // value, for example 1550 and 1550.0 match but 1550.5 does not.
                            double wavelength = Convert.ToDouble(wavelengthAttribute.Value.Trim());

                            XmlNode linkSectionAttenuationNode = wavelengthNode.SelectSingleNode("LinkSectionAttenuation");
                            if (linkSectionAttenuationNode != null)
                            {
                                string linkSectionAttenuation =
                                    XmlOperations.GetValueFromNode(linkSectionAttenuationNode, "FailValue", true);
                                if (!String.IsNullOrEmpty(linkSectionAttenuation))
                                {
                                    // A repeated wavelength overwrites the earlier entry, so the
                                    // last one in document order wins instead of Add throwing on a
                                    // duplicate key.
                                    if (LinkSectionAttenuation.ContainsKey(wavelength))
                                    {
                                        LinkSectionAttenuation[wavelength] = Convert.ToDouble(linkSectionAttenuation);
                                    }
                                    else
                                    {
                                        LinkSectionAttenuation.Add(wavelength, Convert.ToDouble(linkSectionAttenuation));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
