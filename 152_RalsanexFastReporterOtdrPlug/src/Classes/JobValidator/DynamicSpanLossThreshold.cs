/*
 * Builds and saves OTDR loss thresholds: link-section attenuation limits tied to individual
 * wavelengths, plus splice, connector and splitter limits that have no wavelength.
 * UpdateDynamicSpanLossThreshold assembles a fresh collection by copying items from the current
 * DynamicSpanLossThresholdCollection or creating defaults, and can lay values from a remembered
 * XML node over it. It then sets read-only flags and publishes the result both as a deduplicated
 * flat collection and as lists grouped by wavelength. LoadDynamicSpanLossThresholdFromXmlFile
 * stores the node and starts that rebuild with defaults, and SaveDynamicSpanLossThreshold writes
 * the same XML layout that the Read methods parse. The first rebuild must use defaults, because a
 * non-default rebuild reads the existing collection.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{
    /// <summary>
    /// Apart from the public properties, its only state is the remembered XML node. The empty
    /// constructor leaves every collection null until the first rebuild.
    /// </summary>
    public class DynamicSpanLossThreshold
    {
        /// <summary>
        /// XML node last passed to the loader. It is kept across rebuilds, so each rebuild with
        /// setDefault lays its values over fresh defaults again. A null argument to the loader
        /// leaves the earlier node in place.
        /// </summary>
        private XmlNode dynamicSpanLossThresholdNode;

        #region Properties

        /// <summary>
        /// Read from the Validate element, and forced to false when a default rebuild has no stored
        /// XML node to read.
        /// </summary>
        public bool Validate { get; set; }

        /// <summary>
        /// Items that have a wavelength, grouped by it; for example, key 1310 holds that
        /// wavelength's LinkSectionAttenuation item. UpdateThresholdList rebuilds it.
        /// </summary>
        public Dictionary<double, ThresholdItemCollection> WavelengthDependentItemList { get; set; }

        /// <summary>
        /// Items with a null wavelength, which are the splice, connector and splitter items.
        /// </summary>
        public ThresholdItemCollection WavelengthIndependentItemList { get; set; }

        /// <summary>
        /// Flat working collection holding at most one item per wavelength and name pair.
        /// Non-default rebuilds copy their items from it, and saving regroups it before writing.
        /// </summary>
        public ThresholdItemCollection DynamicSpanLossThresholdCollection { get; set; }

        #endregion

        #region Constants

        /// <summary>
        /// Default link-section attenuation limits in dB/km. Each is used as both the starting
        /// value and the range default of the item's limit field.
        /// </summary>
        private const double DefaultMaximum1310_01Value = 0.36;

        private const double DefaultMaximum1383_01Value = 0.35;

        private const double DefaultMaximum1550_01Value = 0.21;

        private const double DefaultMaximum1625_01Value = 0.25;

        #endregion

        #region Internal methods

        /// <summary>
        /// With setDefault, selected wavelengths get fresh default link items and unselected ones
        /// keep clones of their current items. Without setDefault, existing items are kept, and a
        /// wavelength with no items gets a default only if it is selected. A null selection selects
        /// every wavelength.
        /// </summary>
        internal void UpdateDynamicSpanLossThreshold(List<Wavelength> wavelengthsList, List<double> selectedWavelength, bool setDefault = false)
        {
            ThresholdItemCollection dynamicSpanLossThresholdCollection = new ThresholdItemCollection();
            // Only wavelengths in wavelengthsList are visited, so items for any other wavelength
            // are left out of the rebuilt collection.
            UpdateWavelengthDependentItems(wavelengthsList, selectedWavelength, setDefault, dynamicSpanLossThresholdCollection);
            UpdateWavelengthIndependentItems(setDefault, dynamicSpanLossThresholdCollection);

            // The XML overlay runs after both item sets exist, because the readers only update
            // items already in the collection and never add new ones.
            if (setDefault)
            {
                if (this.dynamicSpanLossThresholdNode != null)
                {
                    this.ReadDynamicSpanLossThreshold(this.dynamicSpanLossThresholdNode, dynamicSpanLossThresholdCollection);
                }
                else
                {
                    // Without a stored node the defaults stand and validation is switched off.
                    Validate = false;
                }
            }

            // UpdateThresholdList groups this local collection, not the deduplicated copy that
            // UpdateThresholdCollection stores in the property.
            UpdateReadOnly(dynamicSpanLossThresholdCollection);
            UpdateThresholdCollection(dynamicSpanLossThresholdCollection);
            UpdateThresholdList(dynamicSpanLossThresholdCollection);
        }

        /// <summary>
        /// Applies the read-only rule again to the live collection, for example after an event
        /// count was edited.
        /// </summary>
        internal void UpdateReadOnly()
        {
            UpdateReadOnly(DynamicSpanLossThresholdCollection);
        }

        internal void SaveDynamicSpanLossThreshold(XmlDocument otdrDoc, XmlElement threshold)
        {
            // Regroups from DynamicSpanLossThresholdCollection first, so the written lists follow
            // that collection rather than whatever the last rebuild grouped.
            UpdateThresholdList(DynamicSpanLossThresholdCollection);

            XmlElement dynamicSpanLossThresholdsElement = otdrDoc.CreateElement("DynamicSpanLossThreshold");
            threshold.AppendChild(dynamicSpanLossThresholdsElement);

            XmlElement validateElement = otdrDoc.CreateElement("Validate");
            // bool.ToString writes True or False, which Convert.ToBoolean reads back when loading.
            validateElement.InnerText = Validate.ToString();
            dynamicSpanLossThresholdsElement.AppendChild(validateElement);

            XmlElement wavelengthDependentItemsElement = otdrDoc.CreateElement("WavelengthDependentItems");
            dynamicSpanLossThresholdsElement.AppendChild(wavelengthDependentItemsElement);

            foreach (double wavelengthItem in this.WavelengthDependentItemList.Keys)
            {
                XmlElement wavelengthElement = otdrDoc.CreateElement("Wavelength");

                XmlAttribute valueAttribute = otdrDoc.CreateAttribute("Value");
                valueAttribute.Value = wavelengthItem.ToString();
                wavelengthElement.SetAttributeNode(valueAttribute);

                this.SaveThresholdItems(wavelengthElement, otdrDoc, this.WavelengthDependentItemList[wavelengthItem]);
                wavelengthDependentItemsElement.AppendChild(wavelengthElement);
            }

            XmlElement wavelengthIndependentItemsElement = otdrDoc.CreateElement("WavelengthIndependentItems");
            dynamicSpanLossThresholdsElement.AppendChild(wavelengthIndependentItemsElement);

            this.SaveThresholdItems(wavelengthIndependentItemsElement, otdrDoc, WavelengthIndependentItemList);
        }

        /// <summary>
        /// A null node keeps the previously stored one. The rebuild passes a null selection, so
        /// every listed wavelength gets a fresh default link item before the XML overlay.
        /// </summary>
        internal void LoadDynamicSpanLossThresholdFromXmlFile(XmlNode dynamicSpanLossThresholdNode, List<Wavelength> wavelengthsList)
        {
            if (dynamicSpanLossThresholdNode != null)
            {
                this.dynamicSpanLossThresholdNode = dynamicSpanLossThresholdNode;
            }

            UpdateDynamicSpanLossThreshold(wavelengthsList, null, true);
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Unlisted wavelengths fall back to the 1550 value; for example, "1490" gets 0.21.
        /// </summary>
        private double GetDefaultLinkSectionAttenuation(string wavelength)
        {
            switch (wavelength)
            {
                case "1310":
                    return DefaultMaximum1310_01Value;
                case "1383":
                    return DefaultMaximum1383_01Value;
                case "1550":
                    return DefaultMaximum1550_01Value;
                case "1625":
                    return DefaultMaximum1625_01Value;
                default:
                    return DefaultMaximum1550_01Value;
            }
        }

        private void UpdateWavelengthIndependentItems(bool setDefault, ThresholdItemCollection dynamicSpanLossThresholdCollection)
        {
            // A non-default rebuild keeps clones of the current independent items and returns
            // early. If there are none, it falls through and creates the three defaults, as a
            // default rebuild always does.
            if (!setDefault)
            {
                if (this.DynamicSpanLossThresholdCollection.Any(a => a.WaveLength == null))
                {
                    foreach (ThresholdItem thresholdItem in DynamicSpanLossThresholdCollection.Where(a => a.WaveLength == null))
                    {
                        ThresholdItem newItem = thresholdItem.Clone();
                        dynamicSpanLossThresholdCollection.Add(newItem);
                    }

                    return;
                }
            }

            dynamicSpanLossThresholdCollection.Add(CreateDefaultSpliceLossItem());
            dynamicSpanLossThresholdCollection.Add(CreateDefaultConnectorLossItem());
            dynamicSpanLossThresholdCollection.Add(CreateDefaultSplitterLossItem());
        }

        /// <summary>
        /// FailValue holds the event count, as the save and read mapping shows. A count of 0 locks
        /// the loss limit, so the splice default (0 events) gets a read-only WarningValue, while
        /// the connector default (2 events) stays editable. The link item's count field is
        /// read-only and empty, so it is skipped before reaching Convert.ToInt32.
        /// </summary>
        private void UpdateReadOnly(ThresholdItemCollection dynamicSpanLossThresholdCollection)
        {
            foreach (ThresholdItem element in dynamicSpanLossThresholdCollection)
            {
                if (!element.FailValue.IsReadOnly)
                {
                    if (Convert.ToInt32(element.FailValue.Value) == 0)
                    {
                        element.WarningValue.IsReadOnly = true;
                    }
                    else
                    {
                        element.WarningValue.IsReadOnly = false;
                    }
                }
            }
        }

        private void UpdateWavelengthDependentItems(List<Wavelength> wavelengthsList, List<double> selectedWavelength, bool setDefault, ThresholdItemCollection dynamicSpanLossThresholdCollection)
        {
            foreach (Wavelength wavelength in wavelengthsList)
            {
                // A null selection counts every wavelength as matching.
                bool wavelengthMatches = selectedWavelength == null;
                if (selectedWavelength != null)
                {
                    if (selectedWavelength.Contains(Convert.ToDouble(wavelength.WavelengthValue)))
                    {
                        wavelengthMatches = true;
                    }
                }

                // && binds tighter than ||. Existing items are copied on a non-default rebuild
                // when the wavelength has items, or whenever the wavelength is unselected;
                // otherwise a fresh default is added. The stored wavelength is truncated to int,
                // so 1310.0 compares as "1310". An unselected wavelength with no items adds
                // nothing.
                if (!setDefault && this.DynamicSpanLossThresholdCollection.Any(a => a.WaveLength != null && ((int)a.WaveLength).ToString() == wavelength.WavelengthValue) || !wavelengthMatches)
                {
                    foreach (ThresholdItem thresholdItem in this.DynamicSpanLossThresholdCollection.Where(a => a.WaveLength != null && ((int)a.WaveLength).ToString() == wavelength.WavelengthValue))
                    {
                        ThresholdItem newItem = thresholdItem.Clone();
                        dynamicSpanLossThresholdCollection.Add(newItem);
                    }
                }
                else
                {
                    ThresholdItem lowestLinkSectionAttenuationItem = CreateDefaultLinkSectionAttenuationItem(wavelength.WavelengthValue);
                    dynamicSpanLossThresholdCollection.Add(lowestLinkSectionAttenuationItem);
                }
            }
        }

        /// <summary>
        /// A null wavelength marks the item as wavelength-independent, which decides its group in
        /// UpdateThresholdList and in the saved XML.
        /// </summary>
        private ThresholdItem CreatethresholdItem(string name, string displayName, RangeField noOfEventsValue, RangeField failValue, double? wavelength)
        {
            // Every item fails an absolute value above its limit, so a measurement passes
            // when it does not exceed the limit.
            return new ThresholdItem(name, string.Empty, new Field(string.Empty, true), noOfEventsValue, failValue, wavelength, ThresholdComparator.GreaterThen, ThresholdType.Basic, true, string.Empty, displayName);
        }

        /// <summary>
        /// Replaces the property with clones, keeping only the first item for each wavelength and
        /// name. A later duplicate, such as one from a wavelength listed twice, is dropped.
        /// </summary>
        private void UpdateThresholdCollection(ThresholdItemCollection thresholdItems)
        {
            this.DynamicSpanLossThresholdCollection = new ThresholdItemCollection();
            foreach (ThresholdItem item in thresholdItems)
            {
                if (!this.DynamicSpanLossThresholdCollection.Where(a => a.WaveLength == item.WaveLength && a.Name == item.Name).Any())
                {
                    this.DynamicSpanLossThresholdCollection.Add(item.Clone());
                }
            }
        }

        /// <summary>
        /// Puts the given item objects themselves into the dictionary or the independent list,
        /// replacing both collections on each call.
        /// </summary>
        private void UpdateThresholdList(ThresholdItemCollection dynamicSpanLossThresholdItemList)
        {
            this.WavelengthDependentItemList = new Dictionary<double, ThresholdItemCollection>();
            this.WavelengthIndependentItemList = new ThresholdItemCollection();
            foreach (ThresholdItem thresholdItem in dynamicSpanLossThresholdItemList)
            {
                if (thresholdItem.WaveLength != null)
                {
                    if (!this.WavelengthDependentItemList.ContainsKey((double)thresholdItem.WaveLength))
                    {
                        ThresholdItemCollection item = new ThresholdItemCollection();
                        item.Add(thresholdItem);
                        this.WavelengthDependentItemList.Add((double)thresholdItem.WaveLength, item);
                    }
                    else
                    {
                        this.WavelengthDependentItemList[(double)thresholdItem.WaveLength].Add(thresholdItem);
                    }
                }
                else
                {
                    this.WavelengthIndependentItemList.Add(thresholdItem);
                }
            }
        }

        /// <summary>
        /// Connector defaults: 2 events allowed (range 0 to 99) and a loss limit of 1.0 dB within
        /// 0.015 to 5.0 dB.
        /// </summary>
        private ThresholdItem CreateDefaultConnectorLossItem()
        {
            RangeField noOfEventsValue = GetRangeField(2, string.Empty, 0, 0, 99, 2);
            RangeField failValue = GetRangeField(1.0, "dB", 3, 0.015, 5.0, 1.0);
            return CreatethresholdItem("ConnectorLoss", FastReporter.Otdr.Properties.Resource.ConnectorLoss, noOfEventsValue, failValue, null);
        }

        /// <summary>
        /// Same loss range as the connector, but its default count of 0 makes its loss limit
        /// read-only once UpdateReadOnly runs.
        /// </summary>
        private ThresholdItem CreateDefaultSpliceLossItem()
        {
            RangeField noOfEventsValue = GetRangeField(0, string.Empty, 0, 0, 99, 0);
            RangeField failValue = GetRangeField(1.0, "dB", 3, 0.015, 5.0, 1.0);
            return CreatethresholdItem("SpliceLoss", FastReporter.Otdr.Properties.Resource.SpliceLoss, noOfEventsValue, failValue, null);
        }

        /// <summary>
        /// Splitter defaults: a count of 0 and a loss limit of 4.5 dB within 0.5 to 26.0 dB.
        /// </summary>
        private ThresholdItem CreateDefaultSplitterLossItem()
        {
            RangeField noOfEventsValue = GetRangeField(0, string.Empty, 0, 0, 99, 0);
            RangeField failValue = GetRangeField(4.5, "dB", 3, 0.5, 26.0, 4.5);
            return CreatethresholdItem("SplitterLoss", FastReporter.Otdr.Properties.Resource.SplitterLoss, noOfEventsValue, failValue, null);
        }

        /// <summary>
        /// The count field is read-only and empty. The limit is in dB/km, with a range of 0 to 5.0.
        /// The item's wavelength is the parsed string, so "1310" becomes 1310.0.
        /// </summary>
        private ThresholdItem CreateDefaultLinkSectionAttenuationItem(string wavelength)
        {
            double defaultLinkSectionAttenuation = this.GetDefaultLinkSectionAttenuation(wavelength);
            RangeField noOfEventsValue = GetRangeField(string.Empty, string.Empty, 0, 0, 0, 0, true);
            RangeField failValue = GetRangeField(defaultLinkSectionAttenuation, "dB/km", 3, 0, 5.0, defaultLinkSectionAttenuation);
            return CreatethresholdItem("LinkSectionAttenuation", FastReporter.Otdr.Properties.Resource.LinkSectionAttenuation, noOfEventsValue, failValue, Convert.ToDouble(wavelength));
        }

        /// <summary>
        /// isReadOnly defaults to false; only the link item's count field passes true.
        /// </summary>
        private RangeField GetRangeField(object value, string unit, ushort significantDigits, double minValue, double maxValue, double defaultValue, bool isReadOnly = false)
        {
            return new RangeField(string.Empty, value, unit, significantDigits, minValue, maxValue, defaultValue)
            {
                IsReadOnly = isReadOnly
            };
        }

        /// <summary>
        /// Each item becomes an element named after item.Name. Its NoOfEvents child holds FailValue
        /// and its FailValue child holds WarningValue, the mapping that ReadThresholdItem reverses.
        /// </summary>
        private void SaveThresholdItems(XmlNode parentNode, XmlDocument otdrDoc, ThresholdItemCollection thresholdItems)
        {
            foreach (ThresholdItem item in thresholdItems)
            {
                XmlElement eventElement = otdrDoc.CreateElement(item.Name);
                parentNode.AppendChild(eventElement);

                XmlElement noOfEvents = otdrDoc.CreateElement("NoOfEvents");
                noOfEvents.InnerText = item.FailValue.Value.ToString();
                eventElement.AppendChild(noOfEvents);

                XmlElement failValue = otdrDoc.CreateElement("FailValue");
                failValue.InnerText = item.WarningValue.Value.ToString();
                eventElement.AppendChild(failValue);
            }
        }

        /// <summary>
        /// Each section is optional. A missing Validate element leaves the current flag, and a
        /// missing section leaves its items at their defaults.
        /// </summary>
        private void ReadDynamicSpanLossThreshold(XmlNode dynamicSpanLossNode, ThresholdItemCollection thresholdItems)
        {
            XmlNode validateNode = dynamicSpanLossNode.SelectSingleNode("Validate");
            if (validateNode != null)
            {
                this.Validate = Convert.ToBoolean(validateNode.InnerText.Trim());
            }

            XmlNode wavelengthDependentNode = dynamicSpanLossNode.SelectSingleNode("WavelengthDependentItems");
            if (wavelengthDependentNode != null)
            {
                ReadWavelengthDependentThresholds(wavelengthDependentNode, thresholdItems);
            }

            XmlNode wavelengthIndependentNode = dynamicSpanLossNode.SelectSingleNode("WavelengthIndependentItems");
            if (wavelengthIndependentNode != null)
            {
                ReadWavelengthIndependentThresholds(wavelengthIndependentNode, thresholdItems);
            }
        }

        private void ReadWavelengthIndependentThresholds(XmlNode wavelengthIndependentNode, ThresholdItemCollection thresholdItems)
        {
            foreach (XmlNode childNode in wavelengthIndependentNode.ChildNodes)
            {
                // The item name is compared with its spaces removed; elements that match no item
                // are ignored.
                ThresholdItem thresholdItem = thresholdItems.FirstOrDefault(ti => ti.WaveLength == null && ti.Name.Replace(" ", string.Empty) == childNode.Name);
                if (thresholdItem != null)
                {
                    ReadThresholdItem(childNode, thresholdItem);
                }
            }
        }

        private void ReadWavelengthDependentThresholds(XmlNode wavelengthDependentNode, ThresholdItemCollection thresholdItems)
        {
            foreach (XmlNode node in wavelengthDependentNode.SelectNodes("Wavelength"))
            {
                // Wavelength elements without a Value attribute are skipped.
                XmlAttribute valueAttribute = node.Attributes.GetNamedItem("Value") as XmlAttribute;
                if (valueAttribute != null)
                {
                    double wavelength = Convert.ToDouble(valueAttribute.Value.Trim());
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        ThresholdItem thresholdItem = thresholdItems.FirstOrDefault(ti =>
                        {
                            if (ti.WaveLength != null)
                            {
                                // This is an exact double comparison, so the attribute must parse
                                // to the value the item carries, for example 1310 against 1310.0.
                                if ((double)ti.WaveLength == wavelength)
                                {
                                    return ti.Name.Replace(" ", string.Empty) == childNode.Name;
                                }
                            }

                            return false;
                        });

                        if (thresholdItem != null)
                        {
                            ReadThresholdItem(childNode, thresholdItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A present but blank element stores an empty string instead of a number, while an absent
        /// element leaves the value unchanged.
        /// </summary>
        private void ReadThresholdItem(XmlNode node, ThresholdItem item)
        {
            XmlNode noOfEvents = node.SelectSingleNode("NoOfEvents");
            if (noOfEvents != null)
            {
                if (!string.IsNullOrEmpty(noOfEvents.InnerText.Trim()))
                {
                    item.FailValue.Value = Convert.ToInt32(noOfEvents.InnerText.Trim());
                }
                else
                {
                    item.FailValue.Value = string.Empty;
                }
            }

            XmlNode failValue = node.SelectSingleNode("FailValue");
            if (failValue != null)
            {
                if (!string.IsNullOrEmpty(failValue.InnerText.Trim()))
                {
                    item.WarningValue.Value = Convert.ToDouble(failValue.InnerText.Trim());
                }
                else
                {
                    item.WarningValue.Value = string.Empty;
                }
            }
        }

        #endregion

        /// <summary>
        /// Every property starts null, so a loader call or a default rebuild must come before a
        /// non-default rebuild, UpdateReadOnly or saving.
        /// </summary>
        public DynamicSpanLossThreshold()
        {
        }
    }
}
