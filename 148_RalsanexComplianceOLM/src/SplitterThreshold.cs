/*
 * Parses splitter loss thresholds from XML into two lists, one from the SplitterTypes element and
 * one from the TwoByNSplitterTypes element. AddSplitterTypes turns each Ratio child of either
 * element into a SplitterThresholdValues, which holds an integer ratio and optional Loss
 * thresholds read by ThresholdCommonProperties. With a null node both lists stay null; with a node
 * but a missing section element, that list stays empty.
 */
using Ralsanex.Compliance.Common;
using System.Collections.Generic;
using System.Xml;

namespace Ralsanex.Compliance.OLM
{
    public class SplitterThreshold
    {
        private XmlNode splitterThresholdNode;

        public SplitterThreshold(XmlNode splitterThresholdNode)
        {
            this.splitterThresholdNode = splitterThresholdNode;

            if (splitterThresholdNode != null)
            {
                SplitterTypes = new List<SplitterThresholdValues>();
                TwoByNSplitterTypes = new List<SplitterThresholdValues>();

                var splitterTypeNode = XmlOperations.GetNode(splitterThresholdNode, "SplitterTypes");
                var modeNode = XmlOperations.GetNode(splitterThresholdNode, "TwoByNSplitterTypes");

                if (splitterTypeNode != null)
                {
                    AddSplitterTypes(splitterTypeNode, SplitterTypes);
                }

                if (modeNode != null)
                {
                    AddSplitterTypes(modeNode, TwoByNSplitterTypes);
                }
            }

           

        }

        private void AddSplitterTypes(XmlNode splitterTypeNode, List<SplitterThresholdValues> list)
        {
            // SelectNodes("Ratio") matches only direct children named Ratio, in document order, so
            // list entries follow the XML order.
            XmlNodeList xmlNodeList = splitterTypeNode.SelectNodes("Ratio");
            if (xmlNodeList != null && xmlNodeList.Count > 0)
            {
                foreach (XmlNode childNode in xmlNodeList)
                {
                    SplitterThresholdValues splitterThresholdVal = new SplitterThresholdValues(childNode);
                    if (splitterThresholdVal != null)
                    {
                        list.Add(splitterThresholdVal);
                    }
                }
            }
        }

        public List<SplitterThresholdValues> SplitterTypes { get; set; }
        public List<SplitterThresholdValues> TwoByNSplitterTypes { get; set; }
    }

    public class SplitterThresholdValues
    {
        private XmlNode node;

        public SplitterThresholdValues(XmlNode node)
        {
            this.node = node;
            if (node != null)
            {
                // Ratio comes from the trimmed text of the element's first child node, so a first
                // child with text " 8 " gives 8; the element needs at least one child, and text
                // that is not an integer makes Convert.ToInt32 throw FormatException.
                Ratio = System.Convert.ToInt32(node.ChildNodes[0].InnerText.Trim());
                var splitterLossNode = XmlOperations.GetNode(node, "Loss");
                if (splitterLossNode != null)
                {
                    this.Loss = new ThresholdCommonProperties(splitterLossNode);
                }
            }
        }

        public int Ratio { get; set; }
        public ThresholdCommonProperties Loss { get; set; }

    }

}
