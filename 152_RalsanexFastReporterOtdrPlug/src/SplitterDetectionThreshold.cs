/*
 * Keeps one threshold item per splitter ratio, each holding an apply flag and a lower and an upper
 * loss value in dB, and keeps the bands of neighbouring ratios from overlapping. The collection is
 * filled either from six built-in default bands or from SplitterDetectionThresholdItem elements of
 * a configuration node. When loading from that node, each item's allowed range is clipped by its
 * neighbours in document order, leaving a 0.1 dB gap. Edits from another collection are merged by
 * ratio name and also tighten the bounds of the adjacent ratios. Saving writes the same element
 * and attribute names the loader reads, so the collection round-trips in its current order.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

using System;
using System.Linq;
using System.Xml;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Rule Book to Validate event list.
    /// </summary>
    public sealed class SplitterDetectionThreshold
    {
        /// <summary>
        /// One item per ratio, named by the ratio text; FailValue carries the lower loss bound and
        /// WarningValue the upper one, as the save and load attribute mapping shows.
        /// </summary>
        internal ThresholdItemCollection ThresholdItems { get; } = new ThresholdItemCollection();

        internal void UpdateSplitterDetectionThreshold(bool setDefault)
        {
            // Update with default values if the method parameter "setDefault" is true
            // or the ThresholdItems are not already updated with the configured values from conf file.
            if (setDefault || ThresholdItems.Count == 0)
            {
                // The default fill clears the collection first, so with setDefault true any
                // configured items are replaced by the six default bands.
                AddDefaultSplitterDetectionThresholds();
            }
        }

        /// <summary>
        /// Replaces the collection with the items read from the node's children; a null node leaves
        /// it untouched.
        /// </summary>
        internal void UpdateSplitterDetectionThreshold(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return;
            }

            if (xmlNode.SelectNodes("SplitterDetectionThresholdItem") == null)
            {
                return;
            }

            // Parsing finishes here, before the collection is cleared, so a conversion error
            // leaves the previous items in place.
            var thresholdNodes = xmlNode.SelectNodes("SplitterDetectionThresholdItem")
                ?.Cast<XmlNode>()
                .Select(n => new
                {
                    SplitterRatio = n.Attributes?["SplitterDetectionSplitterRatio"].Value,
                    isApply = Convert.ToBoolean(n.Attributes?["SplitterDetectionIsApply"].Value),
                    ValueMin = Convert.ToDouble(n.Attributes?["SplitterDetectionThresholdMinValue"].Value),
                    ValueMax = Convert.ToDouble(n.Attributes?["SplitterDetectionThresholdMaxValue"].Value)
                })
                .ToList();

            if (thresholdNodes == null)
            {
                return;
            }

            // A node with no matching children gives an empty list, so the collection ends up
            // empty; a later call with setDefault false then refills the defaults.
            ThresholdItems.Clear();
            // Fetch the values from conf file and update with valid values.
            for (int i = 0; i < thresholdNodes.Count; i++)
            {
                // An unknown ratio text falls back to the 1:2 defaults.
                GetDefaultMinMaxThresholdValueForSplitterRatio(
                    thresholdNodes[i].SplitterRatio, out double defaultValueMin, out double defaultValueMax, out double maxValue);

                double minimum;
                if (i > 0)
                {
                    // The lower bound follows the previous item's upper value, e.g. a previous max
                    // of 4.5 gives a minimum of 4.6, so adjacent bands cannot overlap. This relies
                    // on the items being stored in ascending loss order.
                    minimum = thresholdNodes[i - 1].ValueMax + 0.1;
                }
                else
                {
                    minimum = defaultValueMin;
                }

                // Only the last item keeps the ratio's own ceiling; every other item is capped 0.1
                // dB below the next item's lower value, e.g. a next min of 8.6 gives 8.5.
                double maximum = maxValue;
                if (i < thresholdNodes.Count - 1)
                {
                    maximum = thresholdNodes[i + 1].ValueMin - 0.1;
                }

                var thresholdItem = CreateSplitterDetectionThreshold(
                        thresholdNodes[i].SplitterRatio, thresholdNodes[i].ValueMin, thresholdNodes[i].ValueMax,
                        defaultValueMin, defaultValueMax, minimum, maximum, thresholdNodes[i].isApply);
                ThresholdItems.Add(thresholdItem);
            }
        }

        /// <summary>
        /// Merges edited items into the existing ones by ratio name and does nothing while the
        /// collection is empty.
        /// </summary>
        internal void ModifySplitterDetectionThresholds(ThresholdItemCollection modifiedThresholdsCollection)
        {
            if (ThresholdItems.Count <= 0)
            {
                return;
            }

            foreach (ThresholdItem modifiedItem in modifiedThresholdsCollection)
            {
                // Looks up the neighbouring ratios whose bounds depend on this item; end ratios
                // get an empty name for the missing side.
                GetMinMaxThresholdsToUpdate(modifiedItem.Name, out string minthresholdName, out string maxthresholdName);
                foreach (ThresholdItem refItem in ThresholdItems)
                {
                    if (modifiedItem.Name.Equals(refItem.Name))
                    {
                        refItem.IsApply = modifiedItem.IsApply;
                        // The existing lower limit of the range is kept, so a bound set earlier by
                        // a neighbour's edit survives. The upper limit is pinned 1 dB below the
                        // new warning value, e.g. a warning of 8.5 allows a fail value of up to
                        // 7.5.
                        refItem.FailValue = new RangeField(string.Empty, (double)modifiedItem.FailValue.Value, "dB", (ushort)OtdrProperties.CreateInstance().LossPrecisionValue,
                            refItem.FailValue.MinValue, (double)modifiedItem.WarningValue.Value - 1, refItem.FailValue.DefaultValue);
                        // Mirrors the fail field: the new minimum is the fail value plus 1 dB, and
                        // the existing maximum is kept.
                        refItem.WarningValue = new RangeField(string.Empty,
                            (double)modifiedItem.WarningValue.Value, "dB", (ushort)OtdrProperties.CreateInstance().LossPrecisionValue,
                            (double)modifiedItem.FailValue.Value + 1, refItem.WarningValue.MaxValue, refItem.WarningValue.DefaultValue);
                    }
                    else if (refItem.Name.Equals(minthresholdName))
                    {
                        // The next higher-loss ratio, e.g. 1:8 when 1:4 is edited, must start 0.1
                        // dB above the edited upper value, e.g. 8.6 after a warning of 8.5. Its
                        // own value is left unchanged.
                        refItem.FailValue = new RangeField(string.Empty, (double)refItem.FailValue.Value, "dB", (ushort)OtdrProperties.CreateInstance().LossPrecisionValue,
                            (double)modifiedItem.WarningValue.Value + 0.1, refItem.FailValue.MaxValue, refItem.FailValue.DefaultValue);
                    }
                    else if (refItem.Name.Equals(maxthresholdName))
                    {
                        // The next lower-loss ratio, e.g. 1:2 when 1:4 is edited, must end 0.1 dB
                        // below the edited lower value, e.g. 4.5 after a fail value of 4.6.
                        refItem.WarningValue = new RangeField(string.Empty, (double)refItem.WarningValue.Value, "dB", (ushort)OtdrProperties.CreateInstance().LossPrecisionValue,
                            refItem.WarningValue.MinValue, (double)modifiedItem.FailValue.Value - 0.1, refItem.WarningValue.DefaultValue);
                    }
                }
            }
        }

        /// <summary>
        /// Appends one SplitterDetectionThreshold element under eventInfo, with a child per item in
        /// collection order. That order becomes the neighbour order when the file is loaded again.
        /// </summary>
        internal void SaveSplitterDetectionThreshold(XmlDocument otdrDoc, XmlElement eventInfo)
        {
            var SplitterDetectionThreshold = otdrDoc.CreateElement("SplitterDetectionThreshold");
            eventInfo.AppendChild(SplitterDetectionThreshold);

            foreach (var item in ThresholdItems)
            {
                var splitterDetectionThresholdItem = otdrDoc.CreateElement("SplitterDetectionThresholdItem");

                XmlAttribute attrIsApply = otdrDoc.CreateAttribute("SplitterDetectionIsApply");
                // Written as text and read back with Convert.ToBoolean by the loader.
                attrIsApply.Value = item.IsApply.Value.ToString();
                splitterDetectionThresholdItem.Attributes.Append(attrIsApply);

                XmlAttribute attrSplitterRatio = otdrDoc.CreateAttribute("SplitterDetectionSplitterRatio");
                attrSplitterRatio.Value = item.Name;
                splitterDetectionThresholdItem.Attributes.Append(attrSplitterRatio);

                XmlAttribute attrMinThresholdValue = otdrDoc.CreateAttribute("SplitterDetectionThresholdMinValue");
                // The fail value goes to the Min attribute and the warning value to the Max
                // attribute, matching how the loader fills ValueMin and ValueMax.
                attrMinThresholdValue.Value = item.FailValue.Value.ToString();
                splitterDetectionThresholdItem.Attributes.Append(attrMinThresholdValue);

                XmlAttribute attrMaxThresholdValue = otdrDoc.CreateAttribute("SplitterDetectionThresholdMaxValue");
                attrMaxThresholdValue.Value = item.WarningValue.Value.ToString();
                splitterDetectionThresholdItem.Attributes.Append(attrMaxThresholdValue);

                SplitterDetectionThreshold.AppendChild(splitterDetectionThresholdItem);
            }
        }

        /// <summary>
        /// maxSplitterRatio receives the adjacent lower-loss ratio and minSplitterRatio the
        /// adjacent higher-loss one, e.g. 1:8 gives 1:4 and 1:16. Unknown text is treated like 1:2.
        /// </summary>
        private static void GetMinMaxThresholdsToUpdate(string splitterRatio, out string minSplitterRatio, out string maxSplitterRatio)
        {
            switch (splitterRatio)
            {
                case "1:2":
                    maxSplitterRatio = string.Empty;
                    minSplitterRatio = "1:4";
                    break;
                case "1:4":
                    maxSplitterRatio = "1:2";
                    minSplitterRatio = "1:8";
                    break;
                case "1:8":
                    maxSplitterRatio = "1:4";
                    minSplitterRatio = "1:16";
                    break;
                case "1:16":
                    maxSplitterRatio = "1:8";
                    minSplitterRatio = "1:32";
                    break;
                case "1:32":
                    maxSplitterRatio = "1:16";
                    minSplitterRatio = "1:64";
                    break;
                case "1:64":
                    maxSplitterRatio = "1:32";
                    minSplitterRatio = string.Empty;
                    break;
                default:
                    maxSplitterRatio = string.Empty;
                    minSplitterRatio = "1:4";
                    break;
            }
        }

        /// <summary>
        /// Adds the ratios from lowest to highest loss, the order the neighbour logic in loading
        /// and saving expects.
        /// </summary>
        private void AddDefaultSplitterDetectionThresholds()
        {
            ThresholdItems.Clear();
            ThresholdItems.Add(CreateDefaultSplitterDetectionThresholds("1:2"));
            ThresholdItems.Add(CreateDefaultSplitterDetectionThresholds("1:4"));
            ThresholdItems.Add(CreateDefaultSplitterDetectionThresholds("1:8"));
            ThresholdItems.Add(CreateDefaultSplitterDetectionThresholds("1:16"));
            ThresholdItems.Add(CreateDefaultSplitterDetectionThresholds("1:32"));
            ThresholdItems.Add(CreateDefaultSplitterDetectionThresholds("1:64"));
        }

        private static ThresholdItem CreateDefaultSplitterDetectionThresholds(string splitterRatio)
        {
            // Validation with other couplers range is required, so ThresholdValueMinField is applicable
            GetDefaultMinMaxThresholdValueForSplitterRatio(splitterRatio, out double defaultValueMin, out double defaultValueMax, out double maxValue);
            return CreateSplitterDetectionThreshold(splitterRatio, defaultValueMin, defaultValueMax, defaultValueMin, defaultValueMax, defaultValueMin, maxValue, false);
        }

        /// <summary>
        /// Pins the lower value's range to [minimum, maxValue - 1] and the upper value's range to
        /// [minValue + 1, maximum], keeping at least 1 dB between them. With the 1:2 defaults this
        /// gives 2.5 within [2.5, 3.5] and 4.5 within [3.5, 4.5].
        /// </summary>
        private static ThresholdItem CreateSplitterDetectionThreshold(string splitterRatio, double minValue, double maxValue, double defaultValueMin, double defaultValueMax, double minimum, double maximum, bool isApply)
        {
            RangeField thresholdValueMinField = new RangeField(string.Empty, minValue, "dB", (ushort)OtdrProperties.CreateInstance().LossPrecisionValue,
                minimum, maxValue - 1, defaultValueMin);
            RangeField thresholdValueMaxField = new RangeField(string.Empty, maxValue, "dB", (ushort)OtdrProperties.CreateInstance().LossPrecisionValue,
                minValue + 1, maximum, defaultValueMax);

            return CreateThresholdItem(splitterRatio, isApply, thresholdValueMinField, thresholdValueMaxField);
        }

        private static ThresholdItem CreateThresholdItem(string name, bool isApply, RangeField thresholdValueMinField, RangeField thresholdValueMaxField)
        {
            return new ThresholdItem(name, string.Empty, new Field(string.Empty, isApply), thresholdValueMinField, thresholdValueMaxField);
        }

        /// <summary>
        /// The default bands step by 0.1 dB from one ratio to the next, e.g. 4.5 then 4.6. maxValue
        /// equals defaultValueMax except for 1:64, whose ceiling of 26.0 applies because no higher
        /// ratio bounds it.
        /// </summary>
        private static void GetDefaultMinMaxThresholdValueForSplitterRatio(string splitterRatio, out double defaultValueMin, out double defaultValueMax, out double maxValue)
        {
            switch (splitterRatio)
            {
                case "1:2":
                    defaultValueMin = 2.5;
                    defaultValueMax = 4.5;
                    maxValue = 4.5;
                    break;
                case "1:4":
                    defaultValueMin = 4.6;
                    defaultValueMax = 8.5;
                    maxValue = 8.5;
                    break;
                case "1:8":
                    defaultValueMin = 8.6;
                    defaultValueMax = 12.0;
                    maxValue = 12.0;
                    break;
                case "1:16":
                    defaultValueMin = 12.1;
                    defaultValueMax = 15.0;
                    maxValue = 15.0;
                    break;
                case "1:32":
                    defaultValueMin = 15.1;
                    defaultValueMax = 18.5;
                    maxValue = 18.5;
                    break;
                case "1:64":
                    defaultValueMin = 18.6;
                    defaultValueMax = 22.0;
                    maxValue = 26.0;
                    break;
                default:
                    defaultValueMin = 2.5;
                    defaultValueMax = 4.5;
                    maxValue = 4.5;
                    break;
            }
        }
    }
}
