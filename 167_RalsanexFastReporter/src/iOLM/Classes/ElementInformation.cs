/*
 * Keeps the element settings used for validation: overall and per-part validate flags, the allowed
 * number of elements that may differ from a reference, and a list of chosen custom elements with
 * positions. Defaults come from the constructor. The settings can be reseeded from a measurement
 * by counting its visible elements inside the link span. They also round-trip through XML:
 * SaveElementInformation writes an Elements node, whose children are read back by the XmlNode
 * overload of UpdateElementInformation and by ResetValidates. Positions are stored in XML as
 * English keywords and shown as localized resource text, with GetPosition and GetPositionInEnglish
 * converting between the two.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OtdrOlm.Classes;
using Ralsanex.Olm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Ralsanex.FastReporter.Common;

namespace Ralsanex.FastReporter.iOLM.Classes
{
    public class ElementInformation
    {
        /// <summary>
        /// Gets or sets a value indicating whether [validate].
        /// </summary>
        /// <value>
        /// <c>true</c> if [validate]; otherwise, <c>false</c>.
        /// </value>
        public bool Validate { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the elements were modified by the user.
        /// </summary>
        /// <value>
        /// <c>true</c> if the elements were modified by the user; otherwise, <c>false</c>.
        /// </value>
        public bool ElementModified { get; set; }

        /// <summary>
        /// Gets or sets the element number information settings.
        /// </summary>
        /// <value>
        /// The element number information.
        /// </value>
        public JobValidatorRangeFields ElementNumberInformation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [validate custom element].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [validate custom element]; otherwise, <c>false</c>.
        /// </value>
        public bool CustomElementInfoValidate { get; set; }

        /// <summary>
        /// Gets or sets the element information.
        /// </summary>
        /// <value>
        /// The element information setting.
        /// </value>
        public List<CustomElementInfo> CustomElementInformation { get; set; }

        /// <summary>
        /// Defaults: five differing elements allowed within a range of 2 to 1000, the user-modified
        /// flag set, no custom elements and custom element checking off. Validate stays false.
        /// </summary>
        public ElementInformation()
        {
            ElementModified = true;
            ElementNumberInformation = new JobValidatorRangeFields();
            ElementNumberInformation.DisplayValue = "5";
            ElementNumberInformation.MaxValue = "1000";
            ElementNumberInformation.MinValue = "2";
            ElementNumberInformation.Values.Add("5");
            CustomElementInfoValidate = false;
            CustomElementInformation = new List<CustomElementInfo>();
        }

        /// <summary>
        /// Seeds the element count from a measurement and resets the custom element list. A null
        /// measurement, or one of the configuration type, keeps the default of five. Otherwise the
        /// count comes from GetElementCountFromMeasurement.
        /// </summary>
        public void UpdateElementInformation(IMeasurement measurement, CustomElementCollection customElementCollection)
        {
            int elementCount = 5;
            if (measurement != null && measurement.MeasurementType != Resources.MeasurementTypeIOLM_Config)
            {
                elementCount = GetElementCountFromMeasurement(measurement, elementCount);
            }

            // Values is cleared before adding, so it holds exactly the one count and matches
            // DisplayValue.
            ElementNumberInformation.Values.Clear();
            ElementNumberInformation.Values.Add(elementCount.ToString());
            ElementNumberInformation.DisplayValue = elementCount.ToString();

            CustomElementInformation.Clear();
            // Only a collection with at least two entries gives a default. The entry at index 1 is
            // taken, enabled and set to any position. A collection of zero or one entry leaves the
            // list empty.
            if (customElementCollection != null && customElementCollection.Count > 1)
            {
                CustomElementInfo customElementInfo = new CustomElementInfo();
                customElementInfo.ElementName = customElementCollection[1].Name;
                customElementInfo.IsApply = true;
                customElementInfo.Position = Resources.Any;
                CustomElementInformation.Add(customElementInfo);
            }
        }

        /// <summary>
        /// Updates the element information.
        /// </summary>
        /// <param name="customElementCollection">The custom element collection.</param>
        public void UpdateElementInformation(CustomElementCollection customElementCollection)
        {
            // Same reset as the measurement overload, but the count is always five.
            ElementNumberInformation.Values.Clear();
            ElementNumberInformation.Values.Add(5.ToString());
            ElementNumberInformation.DisplayValue = 5.ToString();

            CustomElementInformation.Clear();
            if (customElementCollection != null && customElementCollection.Count > 1)
            {
                CustomElementInfo customElementInfo = new CustomElementInfo();
                customElementInfo.ElementName = customElementCollection[1].Name;
                customElementInfo.IsApply = true;
                customElementInfo.Position = Resources.Any;
                CustomElementInformation.Add(customElementInfo);
            }
        }

        /// <summary>
        /// Counts visible elements inside the link span across the whole element list. An element
        /// with sub-elements is counted through its sub-elements instead of itself. A measurement
        /// that is neither OlmMeasurment nor OlmBdrMeasurement returns the passed default
        /// unchanged, while an empty element list returns 0. No check against the 2 to 1000 range
        /// is made here.
        /// </summary>
        private static int GetElementCountFromMeasurement(IMeasurement measurement, int elementCount)
        {
            LinkElementCollection linkElements = null;
            if (measurement is OlmMeasurment)
            {
                linkElements = (measurement.MeasurementReaderObject as OlmMeasurement).LinkElements;
            }
            else if (measurement is OlmBdrMeasurement)
            {
                linkElements = (measurement.MeasurementReaderObject as OlmBidirectionalMeasurement).LinkElements;
            }

            // Both values are shared by ref across every element and sub-element, so a span opened
            // among one element's sub-elements stays open into the next element.
            bool betweenSpan = false;
            int count = 0;

            if (linkElements != null)
            {
                foreach (LinkElement linkElement in linkElements)
                {
                    if (linkElement.SubLinkElements != null
                        && linkElement.SubLinkElements.Count > 0)
                    {
                        foreach (SubLinkElement subLinkElement in linkElement.SubLinkElements)
                        {
                            IncrementCounter(ref betweenSpan, ref count, subLinkElement);
                        }
                    }
                    else
                    {
                        IncrementCounter(ref betweenSpan, ref count, linkElement);
                    }
                }
                elementCount = count;
            }

            return elementCount;
        }

        /// <summary>
        /// The start flag is tested before counting and the end flag after, so both boundary
        /// elements count. Example: A (LinkStart), B (hidden), C, D (LinkEnd), E gives 3, for A, C
        /// and D. E falls after the span, and anything before A is never counted. An element
        /// flagged as both start and end counts once and closes the span.
        /// </summary>
        private static void IncrementCounter(ref bool betweenSpan,
                                            ref int count,
                                            BaseLinkElement baseLinkElement)
        {
            // Status is a flag set, so the mask test finds LinkStart even when other flags are
            // also present.
            if ((baseLinkElement.Status & LinkElementStatus.LinkStart) == LinkElementStatus.LinkStart)
            {
                betweenSpan = true;
            }

            if (betweenSpan)
            {
                if (!baseLinkElement.Hidden)
                {
                    count++;
                }
            }

            if ((baseLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd ||
                (baseLinkElement.Status & LinkElementStatus.LinkEnd) == LinkElementStatus.LinkEnd)
            {
                betweenSpan = false;
            }
        }

        /// <summary>
        /// Resets the validates.
        /// </summary>
        public void ResetValidates()
        {
            Validate = false;
            ElementModified = true;
            ElementNumberInformation.Validate = true;
            CustomElementInfoValidate = false;
        }

        /// <summary>
        /// Loads the settings from a saved Elements node. Each child is optional, and a missing
        /// node leaves the current value. Convert.ToBoolean throws FormatException for text that is
        /// not true or false, so malformed Validate, ElementsModifiedByUser or Selected text stops
        /// the load.
        /// </summary>
        public void UpdateElementInformation(XmlNode elementNode, CustomElementCollection customElementCollection)
        {
            if (elementNode != null)
            {
                AssignValidateNode(elementNode);
                AssignElementModifiedNode(elementNode);
                XmlNode elementNumberInformationNode = elementNode.SelectSingleNode("NoOfDifferentElementsFromReference");
                if (elementNumberInformationNode != null)
                {
                    ElementNumberInformation.UpdateField(elementNumberInformationNode);
                }
                XmlNode customElementInformationNode = elementNode.SelectSingleNode("CustomElementInformation");
                // The current custom list is replaced only when the node has children; an absent
                // or empty node keeps what was there.
                if (customElementInformationNode != null && customElementInformationNode.ChildNodes.Count > 0)
                {
                    CustomElementInformation.Clear();
                    foreach (XmlNode node in customElementInformationNode.ChildNodes)
                    {
                        if (node.Name == "CustomElement")
                        {
                            XmlNode selectedNode = node.SelectSingleNode("Selected");
                            XmlNode typeNode = node.SelectSingleNode("Type");
                            XmlNode positionNode = node.SelectSingleNode("Position");
                            // Unselected entries are dropped. A selected entry is kept only when
                            // its trimmed type names an element in the given collection.
                            if (selectedNode != null && Convert.ToBoolean(selectedNode.InnerText))
                            {
                                CustomElementInfo customElementInfo = new CustomElementInfo();
                                string elementName = typeNode?.InnerText.Trim();
                                if (!string.IsNullOrEmpty(elementName)
                                    && customElementCollection.FirstOrDefault(x => x.Name == elementName) != null)
                                {
                                    if (typeNode != null && !string.IsNullOrEmpty(typeNode.InnerText))
                                    {
                                        customElementInfo.ElementName = typeNode.InnerText;
                                    }
                                    if (positionNode != null && !string.IsNullOrEmpty(positionNode.InnerText))
                                    {
                                        customElementInfo.Position = GetPosition(positionNode.InnerText);
                                    }
                                    customElementInfo.IsApply = true;
                                    CustomElementInformation.Add(customElementInfo);
                                }
                            }
                        }
                        else if (node.Name == "Validate")
                        {
                            bool tempvalue = false;
                            // When the text is not a boolean, CustomElementInfoValidate keeps its
                            // previous value.
                            if (bool.TryParse(node.InnerText.Trim(), out tempvalue))
                            {
                                CustomElementInfoValidate = tempvalue;
                            }
                        }
                    }
                }
            }

            // If no node was read, or no saved entry passed the filter, the empty list is refilled
            // with the default index-1 element at any position, as in the other overloads.
            if (CustomElementInformation != null && CustomElementInformation.Count == 0
                && customElementCollection != null && customElementCollection.Count > 1)
            {
                CustomElementInformation.Add(new CustomElementInfo()
                {
                    IsApply = true,
                    ElementName = customElementCollection[1].Name,
                    Position = Resources.Any
                });
            }
        }

        /// <summary>
        /// Turns the English keyword stored in XML into the localized text used in the list; other
        /// text is returned unchanged. GetPositionInEnglish is its inverse, so saved files hold the
        /// same keywords whatever text the resources give.
        /// </summary>
        private string GetPosition(string innerText)
        {
            switch (innerText)
            {
                case "Any":
                    return Resources.Any;
                case "Link End":
                    return Resources.SetLinkEndAction;
                case "Link Start":
                    return Resources.SetLinkStartAction;
                default:
                    return innerText;
            }
        }

        /// <summary>
        /// Text is trimmed and lower-cased first, so values such as " True " are accepted. A
        /// missing node leaves ElementModified as it was.
        /// </summary>
        private void AssignElementModifiedNode(XmlNode elementNode)
        {
            XmlNode elementModifiedNode = elementNode.SelectSingleNode("ElementsModifiedByUser");
            if (elementModifiedNode != null)
            {
                ElementModified = Convert.ToBoolean(elementModifiedNode.InnerText.Trim().ToLower()); ;
            }
        }

        private void AssignValidateNode(System.Xml.XmlNode elementNode)
        {
            // A missing Validate node leaves Validate as it was.
            XmlNode mainNode = elementNode.SelectSingleNode("Validate");
            if (mainNode != null)
            {
                Validate = Convert.ToBoolean(mainNode.InnerText.Trim().ToLower()); ;
            }
        }

        /// <summary>
        /// Saves the element information.
        /// </summary>
        public void SaveElementInformation(XmlDocument olmDoc, XmlElement olmElement)
        {
            XmlElement elementNode = olmDoc.CreateElement("Elements");

            olmElement.AppendChild(elementNode);
            XmlNode validateNode = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            validateNode.InnerText = Validate ? "True" : "False";
            elementNode.AppendChild(validateNode);

            XmlNode elementModifiedNode = olmDoc.CreateNode(XmlNodeType.Element, "ElementsModifiedByUser", "");
            elementModifiedNode.InnerText = ElementModified ? "True" : "False";
            elementNode.AppendChild(elementModifiedNode);

            XmlNode elementNumberInformationNode = olmDoc.CreateNode(XmlNodeType.Element, "NoOfDifferentElementsFromReference", "");
            // validateNode is reused for a new node here; the first one is already attached to
            // elementNode.
            validateNode = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            validateNode.InnerText = ElementNumberInformation.Validate ? "True" : "False";
            elementNumberInformationNode.AppendChild(validateNode);
            XmlNode valueNode = olmDoc.CreateNode(XmlNodeType.Element, "Value", "");
            valueNode.InnerText = ElementNumberInformation.DisplayValue;
            elementNumberInformationNode.AppendChild(valueNode);
            elementNode.AppendChild(elementNumberInformationNode);

            XmlNode customElementInformationNode = GetCustomElementInformationNode(olmDoc, "CustomElementInformation");
            elementNode.AppendChild(customElementInformationNode);
        }

        /// <summary>
        /// Validate is written first, then one CustomElement child per list entry, in list order.
        /// </summary>
        private XmlNode GetCustomElementInformationNode(XmlDocument olmDoc, string node)
        {
            XmlNode mainNode = olmDoc.CreateNode(XmlNodeType.Element, node, "");
            XmlNode validateNode = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            validateNode.InnerText = CustomElementInfoValidate ? "True" : "False";
            mainNode.AppendChild(validateNode);
            if (CustomElementInformation != null && CustomElementInformation.Count > 0)
            {
                foreach (CustomElementInfo customInfo in CustomElementInformation)
                {
                    AppendChildNode(olmDoc, mainNode, customInfo.ElementName);
                }
            }
            return mainNode;
        }

        /// <summary>
        /// The lookup searches by name in the same list the caller iterates, so it always finds an
        /// entry and Selected is written as True. With duplicate names, every copy takes the
        /// position of the first one.
        /// </summary>
        private void AppendChildNode(XmlDocument olmDoc, XmlNode parentNode, string node)
        {
            CustomElementInfo customElementInfo = CustomElementInformation.FirstOrDefault(x => x.ElementName == node);
            string position = customElementInfo != null ? GetPositionInEnglish(customElementInfo.Position) : OlmConstants.LinkElementPosition[0];
            bool applyValue = customElementInfo != null ? true : false;
            XmlNode mainNode = olmDoc.CreateNode(XmlNodeType.Element, "CustomElement", "");
            AppendNode(olmDoc, mainNode, "Type", node);
            AppendNode(olmDoc, mainNode, "Position", position);
            AppendNode(olmDoc, mainNode, "Selected", applyValue ? "True" : "False");
            parentNode.AppendChild(mainNode);
        }

        /// <summary>
        /// Compares against the localized texts and returns the English keyword; text matching none
        /// of them is stored as it is.
        /// </summary>
        private string GetPositionInEnglish(string position)
        {
            if (position.Equals(Resources.Any))
                return "Any";
            else if (position.Equals(Resources.SetLinkEndAction))
                return "Link End";
            else if (position.Equals(Resources.SetLinkStartAction))
                return "Link Start";
            else
                return position;
        }

        private void AppendNode(XmlDocument olmDoc, XmlNode parentNode, string node, string value)
        {
            XmlNode mainNode = olmDoc.CreateNode(XmlNodeType.Element, node, "");
            mainNode.InnerText = value;
            parentNode.AppendChild(mainNode);
        }

        /// <summary>
        /// Resets the validates.
        /// </summary>
        public void ResetValidates(XmlNode node)
        {
            AssignValidateNode(node);
            AssignElementModifiedNode(node);
            XmlNode numberNode = node.SelectSingleNode("NoOfDifferentElementsFromReference");
            ElementNumberInformation.Validate = GetValidateValue(numberNode);
        }

        /// <summary>
        /// Defaults to false, and bool.TryParse also yields false for text it cannot parse.
        /// </summary>
        private bool GetValidateValue(XmlNode node)
        {
            bool value = false;
            if (node != null)
            {
                XmlNode valueNode = node.SelectSingleNode("Validate");
                if (valueNode != null)
                {
                    bool.TryParse(valueNode.InnerText, out value);
                }
            }
            return value;
        }
    }
}
