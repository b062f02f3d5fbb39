/*
 * Keeps the validation settings for one link definition: a link-level Validate flag plus an iCert
 * parameter object and a splitter parameter object, both created in the constructor. Each
 * operation is passed to those two objects in the same order, iCert first and then splitter. This
 * holds when updating from a report Group, loading from or resetting against an XML LinkDefinition
 * node, or saving. Saving writes a LinkDefinition element with a Validate child, followed by the
 * iCert and splitter sections.
 */
using System;
using System.Xml;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;

namespace Ralsanex.FastReporter.OLMPlug.Classes.JobValidator
{
    public class OlmLinkDefinition
    {
        Group linkDefinitionGroup = null;

        /// <summary>
        /// Both parameter objects are created here, so the other methods call into them without
        /// null checks; Validate starts true.
        /// </summary>
        internal OlmLinkDefinition()
        {
            this.Validate = true;
            this.ICertParameter = new OlmLinkDefinitioniCertParameter();
            this.SplitterParameter = new OlmLinkDefinitionSplitterParameter();
        }

        internal void UpdateOlmLinkDefinition()
        {
            //Update Default Validator iCert parameter value accordingly.
            this.ICertParameter.UpdateOlmLinkDefinitioniCertParameter();
            //Update Default Validator splitter value accordingly.
            this.SplitterParameter.UpdateOlmLinkDefinitionSplitterParameter();
        }

        internal void UpdateLinkDefinition(Group linkDefinitionGroup, bool isTwoByNSplitter)
        {
            this.linkDefinitionGroup = linkDefinitionGroup;
            //Update iCert parameter
            this.ICertParameter.UpdateICertParameter(linkDefinitionGroup);
            //Update Splitter Parameters
            this.SplitterParameter.UpdateSplitterParameters(linkDefinitionGroup, isTwoByNSplitter);
        }

        /// <summary>
        /// The link-level flag is switched on, but both sub-parameter flags are switched off.
        /// </summary>
        internal void ResetValidates()
        {
            this.Validate = true;
            this.ICertParameter.Validate = false;
            this.SplitterParameter.Validate = false;
        }

        /// <summary>
        /// A null node leaves every current value unchanged; Validate is overwritten only when a
        /// non-empty Validate child exists.
        /// </summary>
        internal void UpdateLinkDefintion(XmlNode linkDefinitionNode)
        {
            if (linkDefinitionNode != null)
            {
                AssignValidateNode(linkDefinitionNode);

                XmlNode iCertNode = linkDefinitionNode.SelectSingleNode("iCert");
                this.ICertParameter.UpdateOlmLinkDefinitioniCertParameter(iCertNode);

                XmlNode splitterParamNode = linkDefinitionNode.SelectSingleNode("SplitterParameters");
                //Update Splitter Parameters
                this.SplitterParameter.UpdateOlmLinkDefinitionSplitterParameter(splitterParamNode);
            }
        }

        private void AssignValidateNode(XmlNode linkDefinitionNode)
        {
            XmlNode validateNode = linkDefinitionNode.SelectSingleNode("Validate");
            // Missing or empty text keeps the previous value. Any other text is lower-cased and
            // trimmed, and anything but true or false makes Convert.ToBoolean throw
            // FormatException.
            if (validateNode != null && !string.IsNullOrEmpty(validateNode.InnerText))
            {
                this.Validate = Convert.ToBoolean(validateNode.InnerText.Trim().ToLower());
            }
        }

        internal void SaveLinkDefinition(XmlDocument olmDoc, XmlElement olmElement)
        {
            XmlElement linkDefinitionNode = olmDoc.CreateElement("LinkDefinition");
            olmElement.AppendChild(linkDefinitionNode);

            XmlNode validateNode = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            // Written as "True" or "False", which AssignValidateNode reads back.
            validateNode.InnerText = this.Validate ? "True" : "False";
            linkDefinitionNode.AppendChild(validateNode);

            this.ICertParameter.SaveICertData(olmDoc, linkDefinitionNode);
            SplitterParameter.SaveSplitterData(olmDoc, linkDefinitionNode);
        }

        /// <summary>
        /// Unlike the parameterless overload, the flags here come from XML; a null node throws
        /// NullReferenceException in AssignValidateNode.
        /// </summary>
        internal void ResetValidates(XmlNode node)
        {
            AssignValidateNode(node);

            XmlNode iCertNode = node.SelectSingleNode("iCert");
            this.ICertParameter.ResetValidateNodes(iCertNode);

            XmlNode splitterParamNode = node.SelectSingleNode("SplitterParameters");
            //Reset Splitter Parameters
            this.SplitterParameter.ResetValidates(splitterParamNode);
        }

        internal bool Validate { get; set; }

        internal OlmLinkDefinitioniCertParameter ICertParameter { get; set; }

        internal OlmLinkDefinitionSplitterParameter SplitterParameter { get; set; }
    }
}
