/*
 * Reads the thresholds section of a template: flags choosing which threshold kinds and directions
 * apply, the selected fiber type, a list of standard threshold names and the custom thresholds for
 * that fiber type. With a null node both lists stay null and every flag stays false.
 */
using System.Collections.Generic;
using System.Xml;
using Ralsanex.Compliance.Common;
using System.Linq;

namespace Ralsanex.Compliance.OLM
{
    public class ThresholdsTemplate
    {
        private XmlNode thresholdsNode;

        public ThresholdsTemplate(XmlNode thresholdsNode)
        {
            this.thresholdsNode = thresholdsNode;

            if (thresholdsNode != null)
            {
                StandardNames = new List<string>();
                CustomThresholds = new List<CustomThresholds>();


                ToValidate = System.Convert.ToBoolean(XmlOperations.GetValueFromNode(thresholdsNode, "Validate", isTrim: true));
                // Each flag uses Convert.ToBoolean, so null text reads as false and text other
                // than true or false throws FormatException.
                CustomThreshold = System.Convert.ToBoolean(XmlOperations.GetValueFromNode(thresholdsNode, "CustomThresholds", isTrim: true));
                FixedThreshold = System.Convert.ToBoolean(XmlOperations.GetValueFromNode(thresholdsNode, "FixedThresholds", isTrim: true));
                DynamicThreshold = System.Convert.ToBoolean(XmlOperations.GetValueFromNode(thresholdsNode, "DynamicThresholds", isTrim: true));
                SelectedFiberType = XmlOperations.GetValueFromNode(thresholdsNode, "SelectedFiberType", isTrim: true);
                ElementThresholdsApplied = System.Convert.ToBoolean(XmlOperations.GetValueFromNode(thresholdsNode, "ElementThresdhols", isTrim: true));
                ApplyUnidirBidirThresholds = System.Convert.ToBoolean(XmlOperations.GetValueFromNode(thresholdsNode, "ApplyUnidirBidirThresholds", isTrim: true));
                ApplyUnidirThresholds = System.Convert.ToBoolean(XmlOperations.GetValueFromNode(thresholdsNode, "ApplyUnidirThreshold", isTrim: true));
                IgnoreUnidirElements = System.Convert.ToBoolean(XmlOperations.GetValueFromNode(thresholdsNode, "IgnoreUnidirElements", isTrim: true));
                // ThresholdName holds names separated by '|', so "A|B" gives two entries and text
                // without a separator gives one; empty text gives a single empty entry.
                StandardNames = XmlOperations.GetValueFromNode(thresholdsNode, "ThresholdName", isTrim: true).Split('|').ToList();

                CustomThresholds = new List<CustomThresholds>();

                // SelectSingleNode takes the first direct child named ApplicationThresholds, if
                // there is one.
                XmlNode applicationThresholdsNode = thresholdsNode.SelectSingleNode("ApplicationThresholds");

                if (applicationThresholdsNode != null)
                {
                    foreach (XmlNode childNode in applicationThresholdsNode.ChildNodes)
                    {
                        // Only children whose element name is a known fiber type and equals
                        // SelectedFiberType, compared case-sensitively, become custom thresholds;
                        // each such child adds its own entry, so repeated elements for the
                        // selected type yield several entries.
                        if (OlmConstants.FiberTypeList.Contains(childNode.Name))
                        {
                            if (childNode.Name == SelectedFiberType)
                            {
                                CustomThresholds customThreshold = new CustomThresholds(childNode);
                                CustomThresholds.Add(customThreshold);
                            }
                        }
                       
                    }
                }


            }

           

        }

        public bool ToValidate { get; }
        public bool CustomThreshold { get; }
        public bool FixedThreshold { get; }
        public bool DynamicThreshold { get; }
        public List<string> StandardNames { get; }
        public List<CustomThresholds> CustomThresholds { get; set; }
        public string SelectedFiberType { get; }
        public bool ElementThresholdsApplied { get; }
        public bool ApplyUnidirBidirThresholds { get; }
        public bool ApplyUnidirThresholds { get; }
        public bool IgnoreUnidirElements { get; }
    }
}
