/*
 * Holds the splitter part of a job-validator link definition: three ratio stages, an
 * unbalanced-splitter field, a 2xN flag and a Validate flag. State is filled either from a
 * contract-layer Group or from an XML splitter node, and SaveSplitterData writes it back. After
 * either load path the unbalanced field and stage 1 are never validated together, and stage 1 is
 * the validated one when there is no unbalanced value. A None ratio is stored in XML as the
 * literal word and shown through localized resources.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using static Ralsanex.FastReporter.OLMPlug.ServiceRepository;
using System;
using System.Linq;
using System.Xml;

namespace Ralsanex.FastReporter.OLMPlug.Classes.JobValidator
{
    public class OlmLinkDefinitionSplitterParameter
    {
        #region Public Properties

        public bool Validate { get; set; }

        #endregion

        internal bool Use2NSplitter { get; set; }

        internal JobValidatorField SplitterRatioStage1 { get; set; }

        internal JobValidatorField SplitterRatioStage2 { get; set; }

        internal JobValidatorField SplitterRatioStage3 { get; set; }

        internal JobValidatorField UnbalancedSplitter { get; set; }

        public OlmLinkDefinitionSplitterParameter()
        {
            Validate = false;
            // Only stage 1 starts validated; stages 2 and 3 and the unbalanced field start off.
            // Each stage list is a fresh copy of the known ratios with the localized None
            // appended, and None is the starting choice.
            SplitterRatioStage1 = new JobValidatorField { Validate = true };
            SplitterRatioStage1.Values = OlmConstants.SplitterRatiosWithUnknown.ToList();
            SplitterRatioStage1.Values.Add(Resources.None);
            SplitterRatioStage1.DisplayValue = Resources.None;

            SplitterRatioStage2 = new JobValidatorField { Validate = false };
            SplitterRatioStage2.Values = OlmConstants.SplitterRatiosWithUnknown.ToList();
            SplitterRatioStage2.Values.Add(Resources.None);
            SplitterRatioStage2.DisplayValue = Resources.None;

            SplitterRatioStage3 = new JobValidatorField { Validate = false };
            SplitterRatioStage3.Values = OlmConstants.SplitterRatiosWithUnknown.ToList();
            SplitterRatioStage3.Values.Add(Resources.None);
            SplitterRatioStage3.DisplayValue = Resources.None;

            UnbalancedSplitter = new JobValidatorField { Validate = false };
            UnbalancedSplitter.DisplayValue = string.Empty;

            Use2NSplitter = false;
        }

        /// <summary>
        /// Restores the constructor's choices and also sets each DefaultValue to None. The Validate
        /// flags of the class and of each field keep their current values.
        /// </summary>
        public void UpdateOlmLinkDefinitionSplitterParameter()
        {
            Use2NSplitter = false;
            SplitterRatioStage1.Values.Clear();
            SplitterRatioStage1.Values = OlmConstants.SplitterRatiosWithUnknown.ToList();
            SplitterRatioStage1.Values.Add(Resources.None);
            SplitterRatioStage1.DisplayValue = Resources.None;
            SplitterRatioStage1.DefaultValue = Resources.None;

            SplitterRatioStage2.Values.Clear();
            SplitterRatioStage2.Values = OlmConstants.SplitterRatiosWithUnknown.ToList();
            SplitterRatioStage2.Values.Add(Resources.None);
            SplitterRatioStage2.DisplayValue = Resources.None;
            SplitterRatioStage2.DefaultValue = Resources.None;

            SplitterRatioStage3.Values.Clear();
            SplitterRatioStage3.Values = OlmConstants.SplitterRatiosWithUnknown.ToList();
            SplitterRatioStage3.Values.Add(Resources.None);
            SplitterRatioStage3.DisplayValue = Resources.None;
            SplitterRatioStage3.DefaultValue = Resources.None;

            UnbalancedSplitter.DisplayValue = string.Empty;
            UnbalancedSplitter.DefaultValue = String.Empty;
        }

        /// <summary>
        /// Reads the three stage fields and the unbalanced field from the group by their keys and
        /// applies each one through UpdateField. When the unbalanced lookup yields null, the plain
        /// ratio stages apply: stage 1 is validated and the unbalanced field is not, while stages 2
        /// and 3 keep their flags. Otherwise only the unbalanced field is validated.
        /// </summary>
        public void UpdateSplitterParameters(Group linkDefinitionGroup, bool isTwoByNSplitter)
        {
            Field splitterRatioStage1Field = linkDefinitionGroup.Fields["Splitter ratio stage1"];
            SplitterRatioStage1.UpdateField(splitterRatioStage1Field);

            Field splitterRatioStage2Field = linkDefinitionGroup.Fields["Splitter ratio stage2"];
            SplitterRatioStage2.UpdateField(splitterRatioStage2Field);

            Field splitterRatioStage3Field = linkDefinitionGroup.Fields["Splitter ratio stage3"];
            SplitterRatioStage3.UpdateField(splitterRatioStage3Field);

            Use2NSplitter = isTwoByNSplitter;

            Field unbalancedSplitterField = linkDefinitionGroup.Fields["UnbalancedSplitters"];
            if (unbalancedSplitterField == null)
            {
                UnbalancedSplitter.DisplayValue = string.Empty;
                SplitterRatioStage1.Validate = true;
                UnbalancedSplitter.Validate = false;
                return;
            }
            UnbalancedSplitter.UpdateField(unbalancedSplitterField);
            SplitterRatioStage1.Validate = false;
            SplitterRatioStage2.Validate = false;
            SplitterRatioStage3.Validate = false;
            UnbalancedSplitter.Validate = true;
            Use2NSplitter = isTwoByNSplitter;
        }

        /// <summary>
        /// Loads from a splitter element; a null node leaves the state unchanged. The unbalanced
        /// node is applied first because its resulting DisplayValue decides, at the end, which
        /// fields are validated. Each stage node has a literal None turned into the localized text
        /// before UpdateField reads it.
        /// </summary>
        internal void UpdateOlmLinkDefinitionSplitterParameter(XmlNode splitterNode)
        {
            if (splitterNode == null) return;

            AssignValidateNodes(splitterNode);

            XmlNode unbalancedSplitterNode = splitterNode.SelectSingleNode("UnbalancedSplitters");
            UnbalancedSplitter.UpdateField(unbalancedSplitterNode);

            XmlNode splitterRatioStage1Node = splitterNode.SelectSingleNode("SplitterRatioStage1");
            UpdateSplitterRatioStageNode(splitterRatioStage1Node);
            SplitterRatioStage1.UpdateField(splitterRatioStage1Node);
            XmlNode splitterRatioStage2Node = splitterNode.SelectSingleNode("SplitterRatioStage2");
            UpdateSplitterRatioStageNode(splitterRatioStage2Node);
            SplitterRatioStage2.UpdateField(splitterRatioStage2Node);
            XmlNode splitterRatioStage3Node = splitterNode.SelectSingleNode("SplitterRatioStage3");
            UpdateSplitterRatioStageNode(splitterRatioStage3Node);
            SplitterRatioStage3.UpdateField(splitterRatioStage3Node);
            // Example: an empty UnbalancedSplitters value enables only stage 1; any non-empty
            // value switches all three stages off and the unbalanced field on.
            if (string.IsNullOrEmpty(UnbalancedSplitter.DisplayValue))
            {
                UnbalancedSplitter.DisplayValue = string.Empty;
                SplitterRatioStage1.Validate = true;
                UnbalancedSplitter.Validate = false;
                return;
            }
            SplitterRatioStage1.Validate = false;
            SplitterRatioStage2.Validate = false;
            SplitterRatioStage3.Validate = false;
            UnbalancedSplitter.Validate = true;
        }

        /// <summary>
        /// Only text that equals None exactly, with ordinal and case-sensitive comparison, is
        /// rewritten; any other text, including empty text, is left alone. Setting InnerText on the
        /// element replaces its Value child with a single text node that holds the localized word.
        /// The node must not be null, so each stage element is required in the XML.
        /// </summary>
        private static void UpdateSplitterRatioStageNode(XmlNode stage1Node)
        {
            if (string.IsNullOrEmpty(stage1Node.InnerText) || !stage1Node.InnerText.Equals("None")) return;

            stage1Node.InnerText = CommonResourceManager.GetString("None");
        }

        private void AssignValidateNodes(XmlNode splitterNode)
        {
            XmlNode validateNode = splitterNode.SelectSingleNode("Validate");
            if (validateNode != null)
            {
                // Validate becomes true only when the trimmed, lower-cased text is "true"; any
                // other text gives false, and a missing Validate node keeps the current value.
                Validate = validateNode.InnerText.ToLower().Trim() == Boolean.TrueString.ToLower() ? true : false;
            }
            XmlNode use2NSplitter = splitterNode.SelectSingleNode("Use2NSplitter");
            // Use2NSplitter is required: a missing node makes the InnerText read fail on null, and
            // text other than true or false makes Convert.ToBoolean throw a FormatException.
            Use2NSplitter = Convert.ToBoolean(use2NSplitter.InnerText.Trim().ToLower());
        }
        /// <summary>
        /// Appends a SplitterParameters element under the link definition holding, in order,
        /// Validate, Use2NSplitter, the three stages and the unbalanced value. Flags are written as
        /// True or False, and each value sits in a Value child built by GetNode.
        /// </summary>
        internal void SaveSplitterData(XmlDocument olmDoc, XmlElement linkDefinitionNode)
        {
            XmlElement splitterParameters = olmDoc.CreateElement("SplitterParameters");
            linkDefinitionNode.AppendChild(splitterParameters);
            XmlNode validateNode = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            validateNode.InnerText = Validate ? "True" : "False";
            splitterParameters.AppendChild(validateNode);

            XmlNode use2NSplitter = olmDoc.CreateNode(XmlNodeType.Element, "Use2NSplitter", "");
            use2NSplitter.InnerText = Use2NSplitter ? "True" : "False";
            splitterParameters.AppendChild(use2NSplitter);

            XmlNode stage1Node = GetNode(olmDoc, "SplitterRatioStage1", SplitterRatioStage1.DisplayValue);
            splitterParameters.AppendChild(stage1Node);
            XmlNode stage2Node = GetNode(olmDoc, "SplitterRatioStage2", SplitterRatioStage2.DisplayValue);
            splitterParameters.AppendChild(stage2Node);
            XmlNode stage3Node = GetNode(olmDoc, "SplitterRatioStage3", SplitterRatioStage3.DisplayValue);
            splitterParameters.AppendChild(stage3Node);
            XmlNode unbalancedSplitterNode = GetNode(olmDoc, "UnbalancedSplitters", UnbalancedSplitter.DisplayValue);
            splitterParameters.AppendChild(unbalancedSplitterNode);

        }

        private XmlNode GetNode(XmlDocument olmDoc, string type, string value)
        {
            XmlNode nodeType = olmDoc.CreateNode(XmlNodeType.Element, type, "");
            XmlNode nodeValue = olmDoc.CreateNode(XmlNodeType.Element, "Value", "");
            // The Resources.None text is stored as the literal word None, so the file does not
            // depend on the UI language; on load UpdateSplitterRatioStageNode maps it back.
            // Example: a stage showing the localized None is saved as a Value element holding
            // None.
            nodeValue.InnerText = Resources.None.Equals(value) ? "None" : value;
            nodeType.AppendChild(nodeValue);
            return nodeType;
        }

        /// <summary>
        /// Re-reads only the Validate and Use2NSplitter flags from the node and leaves all field
        /// values untouched; a null node is ignored.
        /// </summary>
        internal void ResetValidates(XmlNode splitterNode)
        {
            if (splitterNode != null) AssignValidateNodes(splitterNode);
        }
    }
}
