/*
 * Builds an XML summary document in memory and hands it out as a named UTF-8 byte array. A derived
 * class first creates the root with GetTestSummaryNode. It then chains the Get...Node helpers to
 * add section elements under whatever parent it passes, and the Add... helpers to add leaf
 * elements with text and optional attributes. Every helper works on the one XmlDocument made in
 * the constructor and appends a new element rather than finding an existing one, so calling a
 * getter twice gives two sibling elements. XmlSummary serializes the document as it stands at the
 * moment it is read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common.Artifacts;

namespace Ralsanex.Mxp.Module.Common.Summary
{
    public class SummaryBase
    {
        protected Random Random;

        protected string SummaryName = null;

        /// <summary>
        /// Every node is created through this document, because AppendChild rejects nodes owned by
        /// a different XmlDocument.
        /// </summary>
        protected XmlDocument Document = null;

        protected SummaryBase(string summaryName)
        {
            Random = new Random();

            SummaryName = summaryName;

            // The declaration is appended before any element so that it leads the serialized
            // output, and its UTF-8 encoding matches the bytes produced by GetSummaryBytes.
            Document = new XmlDocument { PreserveWhitespace = true };
            XmlDeclaration xmlDeclaration = Document.CreateXmlDeclaration("1.0", "UTF-8", null);
            Document.AppendChild(xmlDeclaration);
        }

        /// <summary>
        /// Appends the document element, so call it once after construction: an XmlDocument allows
        /// only one root element and throws on a second.
        /// </summary>
        protected XmlNode GetTestSummaryNode()
        {
            XmlElement testSummaryNode = Document.CreateElement("test-summary");

            Document.AppendChild(testSummaryNode);

            return testSummaryNode;
        }

        protected XmlNode GetTestInfoNode(XmlNode testSummaryNode)
        {
            return GetElementNode(testSummaryNode, "test-info");
        }

        protected XmlNode GetTestInformationNode(XmlNode testInfoNode)
        {
            return GetElementNode(testInfoNode, "test-information");
        }

        protected XmlNode GetTestParametersNode(XmlNode testInfoNode)
        {
            return GetElementNode(testInfoNode, "test-parameters");
        }

        protected XmlNode GetTestResultNode(XmlNode testInfoNode)
        {
            return GetElementNode(testInfoNode, "test-result");
        }

        protected XmlNode GetFixedResultsNode(XmlNode testResultNode)
        {
            return GetElementNode(testResultNode, "fixed-results");
        }

        protected XmlNode GetVariableResultsNode(XmlNode testResultNode)
        {
            return GetElementNode(testResultNode, "variable-results");
        }

        protected XmlNode GetVariableResultsBlobNode(XmlNode testResultNode)
        {
            return GetElementNode(testResultNode, "variable-results-blob");
        }

        /// <summary>
        /// Attributes whose value is null or empty are left off, so passing an empty id gives a
        /// group carrying only a name.
        /// </summary>
        protected XmlNode GetParameterGroupNode(XmlNode parentNode, string nameValue, string idValue)
        {
            var parameterGroupNode = Document.CreateElement("parameter-group");

            parentNode.AppendChild(parameterGroupNode);

            AddNameAttribute(parameterGroupNode, nameValue);

            AddGroupIdAttribute(parameterGroupNode, idValue);

            return parameterGroupNode;
        }

        /// <summary>
        /// The shorter overloads pass string.Empty for the missing ids, which AddAttribute skips,
        /// so those attributes are absent rather than empty.
        /// </summary>
        protected XmlNode GetVariableResultGroupNode(XmlNode parentNode, string nameValue)
        {
            return GetVariableResultGroupNode(parentNode, nameValue, string.Empty, string.Empty, string.Empty);
        }

        protected XmlNode GetVariableResultGroupNode(XmlNode parentNode, string nameValue, string idValue)
        {
            return GetVariableResultGroupNode(parentNode, nameValue, idValue, string.Empty, string.Empty);
        }

        protected XmlNode GetVariableResultGroupNode(XmlNode parentNode, string nameValue, string idValue, string elementIdValue)
        {
            return GetVariableResultGroupNode(parentNode, nameValue, idValue, elementIdValue, string.Empty);
        }

        /// <summary>
        /// Attributes are written in the order name, group-id, elementId, subElementId, each only
        /// when its value is non-empty.
        /// </summary>
        protected XmlNode GetVariableResultGroupNode(XmlNode parentNode, string nameValue, string idValue, string elementIdValue, string subElementIdValue)
        {
            var variableResultGroupNode = Document.CreateElement("variable-result");

            parentNode.AppendChild(variableResultGroupNode);

            AddNameAttribute(variableResultGroupNode, nameValue);

            AddGroupIdAttribute(variableResultGroupNode, idValue);

            AddElementIdAttribute(variableResultGroupNode, elementIdValue);

            AddSubElementIdAttribute(variableResultGroupNode, subElementIdValue);

            return variableResultGroupNode;
        }

        protected void AddTestInfoElement(XmlNode parentNode, string elementName, string elementText)
        {
            AddTestInfoElement(parentNode, elementName, elementText, string.Empty);
        }

        /// <summary>
        /// elementName becomes the tag itself, so it must be a valid XML name or CreateElement
        /// throws; elementText goes into a text node, which escapes characters such as &lt; and
        /// &amp; on output.
        /// </summary>
        protected void AddTestInfoElement(XmlNode parentNode, string elementName, string elementText, string commentValue)
        {
            var testInfoElementNode = Document.CreateElement(elementName);

            parentNode.AppendChild(testInfoElementNode);

            AddCommentAttribute(testInfoElementNode, commentValue);

            testInfoElementNode.AppendChild(Document.CreateTextNode(elementText));
        }

        protected void AddParameterElement(XmlNode parentNode, string elementText, string nameValue)
        {
            AddParameterElement(parentNode, elementText, nameValue, string.Empty, string.Empty);
        }

        protected void AddParameterElement(XmlNode parentNode, string elementText, string nameValue, string unitValue)
        {
            AddParameterElement(parentNode, elementText, nameValue, unitValue, string.Empty);
        }

        protected void AddParameterElement(XmlNode parentNode, string elementText, string nameValue, string unitValue, string commentValue)
        {
            var parameterElementNode = Document.CreateElement("parameter");

            parentNode.AppendChild(parameterElementNode);

            AddNameAttribute(parameterElementNode, nameValue);

            AddUnitAttribute(parameterElementNode, unitValue);

            AddCommentAttribute(parameterElementNode, commentValue);
           
            parameterElementNode.AppendChild(Document.CreateTextNode(elementText));
        }

        protected void AddResultElement(XmlNode parentNode, string elementText, string nameValue)
        {
            AddResultElement(parentNode, elementText, nameValue, string.Empty, string.Empty);
        }

        protected void AddResultElement(XmlNode parentNode, string elementText, string nameValue, string unitValue)
        {
            AddResultElement(parentNode, elementText, nameValue, unitValue, string.Empty);
        }

        /// <summary>
        /// Same shape as a parameter element but tagged result; the value is stored as text, so
        /// numbers must be formatted by the caller.
        /// </summary>
        protected void AddResultElement(XmlNode parentNode, string elementText, string nameValue, string unitValue, string commentValue)
        {
            var resultElementNode = Document.CreateElement("result");

            parentNode.AppendChild(resultElementNode);

            AddNameAttribute(resultElementNode, nameValue);

            AddUnitAttribute(resultElementNode, unitValue);

            AddCommentAttribute(resultElementNode, commentValue);

            resultElementNode.AppendChild(Document.CreateTextNode(elementText));
        }

        /// <summary>
        /// A result-blob holds no attributes, only two child elements, type and blob-file-path,
        /// each with its text; both are written even when their text is empty.
        /// </summary>
        protected void AddResultBlobNode(XmlNode parentNode, string typeText, string filePathText)
        {
            var resultBlobNode = Document.CreateElement("result-blob");

            parentNode.AppendChild(resultBlobNode);

            var blobTypeNode = Document.CreateElement("type");

            resultBlobNode.AppendChild(blobTypeNode);

            blobTypeNode.AppendChild(Document.CreateTextNode(typeText));

            var blobFilePathNode = Document.CreateElement("blob-file-path");

            resultBlobNode.AppendChild(blobFilePathNode);
            
            blobFilePathNode.AppendChild(Document.CreateTextNode(filePathText));
        }

        /// <summary>
        /// Each read serializes the document again, so content appended after an earlier read shows
        /// up in the next one; the key is the name given to the constructor.
        /// </summary>
        public virtual KeyValuePair<string, byte[]> XmlSummary
        {
            get
            {
                var summaryBytes = GetSummaryBytes();
                
                var xmlSummaryArtifact = new KeyValuePair<string, byte[]>(SummaryName, summaryBytes);

                return xmlSummaryArtifact;
            }
        }

        private byte[] GetSummaryBytes()
        {
            // GetBytes on this encoder writes no byte-order mark, so the array starts directly
            // with the XML declaration.
            var utfEncoding = new System.Text.UTF8Encoding();
            var summaryBytes = utfEncoding.GetBytes(Document.OuterXml);
            return summaryBytes;
        }

        private XmlNode GetElementNode(XmlNode parentNode, string elementName)
        {
            var testElementNode = Document.CreateElement(elementName);

            parentNode.AppendChild(testElementNode);

            return testElementNode;
        }

        /// <summary>
        /// Returns the first image in enumeration order whose lower-cased file name ends with
        /// suffix plus ".png", or null when the collection is null or nothing matches. For example,
        /// suffix "_top" matches "Scan_TOP.png" because the name becomes "scan_top.png". The suffix
        /// itself is not lower-cased, so it must already be lower case to match.
        /// </summary>
        protected MeasureImage GetImage(IEnumerable<MeasureImage> measureImages, string suffix)
        {
            if (measureImages == null)
            {
                return null;
            }

            foreach (MeasureImage measureImage in measureImages)
            {
                // The assumption here is that the string 'suffix' will be sufficiently unique that any image with that suffix in the name is the one being sought.

                var png = ".png";

                var name = suffix + png;

                if (measureImage.FileName.ToLower().EndsWith(name))
                {
                    return measureImage;
                }
            }

            return null;
        }

        /// <summary>
        /// Explicit custom IDs win: the configuration list is used only when customIds is null or
        /// empty. Entries with a null or empty name are skipped without consuming a number, so
        /// names "A", "", "B" give elements custom-id-1 and custom-id-2. The element text comes
        /// from TestInfoData.ConcatIdentifier.
        /// </summary>
        protected void BuildIdentifiers(XmlNode parentNode, CustomIDCollection customIds, CustomIDConfigurationCollection customIdConfigs)
        {
            var index = 1;

            if (customIds != null && customIds.Count > 0)
            {
                foreach (CustomID customId in customIds)
                {
                    if (!string.IsNullOrEmpty(customId.Name))
                    {
                        AddTestInfoElement(parentNode, "custom-id-" + index, TestInfoData.ConcatIdentifier(customId.Name, customId.Value));

                        index++;
                    }
                }
            }
            else if (customIdConfigs != null && customIdConfigs.Count > 0)
            {
                foreach (CustomIDConfiguration customIdConfig in customIdConfigs)
                {
                    if (!string.IsNullOrEmpty(customIdConfig.Name))
                    {
                        AddTestInfoElement(parentNode, "custom-id-" + index, TestInfoData.ConcatIdentifier(customIdConfig.Name, customIdConfig.Value));

                        index++;
                    }
                }
            }
        }

        private static bool IsAttributeValid(XmlNode node, string name, string value)
        {
            // Attributes is null for nodes that cannot carry attributes, such as text nodes, so
            // those nodes are rejected along with empty names or values.
            return node != null && node.Attributes != null && !(string.IsNullOrEmpty(name) || string.IsNullOrEmpty(value));
        }

        /// <summary>
        /// Invalid input is ignored rather than reported, which is how every optional attribute in
        /// this class gets dropped. Appending a name that the node already has replaces the earlier
        /// attribute instead of adding a second one.
        /// </summary>
        private void AddAttribute(XmlNode node, string name, string value)
        {
            if (!IsAttributeValid(node, name, value))
            {
                return;
            }

            var attribute = Document.CreateAttribute(name);

            attribute.Value = value;

            node.Attributes.Append(attribute);
        }

        private void AddNameAttribute(XmlNode node, string value)
        {
            AddAttribute(node, "name", value);
        }

        private void AddGroupIdAttribute(XmlNode node, string value)
        {
            AddAttribute(node, "group-id", value);
        }

        private void AddElementIdAttribute(XmlNode node, string value)
        {
            // This one and subElementId are camel-case names, unlike the hyphenated group-id, so
            // readers of the XML must use them exactly as written.
            AddAttribute(node, "elementId", value);
        }

        private void AddSubElementIdAttribute(XmlNode node, string value)
        {
            AddAttribute(node, "subElementId", value);
        }

         private void AddCommentAttribute(XmlNode node, string value)
        {
            AddAttribute(node, "comment", value);
        }

         private void AddUnitAttribute(XmlNode node, string value)
        {
            AddAttribute(node, "unit", value);
        }
    }
}
