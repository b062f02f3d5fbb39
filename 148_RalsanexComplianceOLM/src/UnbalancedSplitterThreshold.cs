/*
 * Parses unbalanced splitter thresholds from XML into one list: every UnbalancedSplitterThreshold
 * child of the UnbalancedSplitterTypes element becomes an UnbalancedSplitterThresholdValues, in
 * document order. A null node leaves the list null; a node without that child element gives an
 * empty list.
 */
using Ralsanex.Compliance.Common;
using System.Collections.Generic;
using System.Xml;

namespace Ralsanex.Compliance.OLM
{
    internal class UnbalancedSplitterThreshold
    {
        internal UnbalancedSplitterThreshold(XmlNode unbalancedSplitterThresholdNode)
        {
            if (unbalancedSplitterThresholdNode != null)
            {
                UnbalancedSplitterTypes = new List<UnbalancedSplitterThresholdValues>();

                var splitterTypeNode = XmlOperations.GetNode(unbalancedSplitterThresholdNode, "UnbalancedSplitterTypes");

                if (splitterTypeNode != null)
                {
                    AddSplitterTypes(splitterTypeNode, UnbalancedSplitterTypes);
                }
            }
        }


        private void AddSplitterTypes(XmlNode splitterTypeNode, List<UnbalancedSplitterThresholdValues> list)
        {
            // Only direct children with this exact name are picked up; other child elements are
            // ignored.
            XmlNodeList xmlNodeList = splitterTypeNode.SelectNodes("UnbalancedSplitterThreshold");
            if (xmlNodeList != null && xmlNodeList.Count > 0)
            {
                foreach (XmlNode childNode in xmlNodeList)
                {
                    UnbalancedSplitterThresholdValues splitterThresholdVal = new UnbalancedSplitterThresholdValues(childNode);
                    list.Add(splitterThresholdVal);
                }
            }
        }

        public List<UnbalancedSplitterThresholdValues> UnbalancedSplitterTypes { get; set; }
    }
}
