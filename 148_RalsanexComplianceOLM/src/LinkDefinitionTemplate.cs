/*
 * Parses the link definition section of a compliance template. LinkDefinitionTemplate reads its
 * own Validate flag, then builds ICertParameter from the iCert child and SplitterParameter from
 * the SplitterParameters child, but only when each child exists. ICertParameter reads its own
 * Validate flag in the same way, plus the expected fiber type, connection count, splice count and
 * a custom element list. Any missing child leaves its property null. A null root node leaves
 * ToValidate false.
 */
namespace Ralsanex.Compliance.OLM
{
    using System;
    using System.Xml;
    using Ralsanex.Compliance.Common;

    internal class ICertParameter
    {
        internal ICertParameter(XmlNode iCertNode)
        {
            if (iCertNode != null)
            {
                // Convert.ToBoolean accepts "True" or "False" in any letter case, returns false
                // for a null string, and throws FormatException for other text.
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(iCertNode, OlmConstants.VALIDATE, true));

                var fibreType = XmlOperations.GetNode(iCertNode, OlmConstants.FIBERTYPE);
                var connections = XmlOperations.GetNode(iCertNode, OlmConstants.CONNECTIONS);
                var splices = XmlOperations.GetNode(iCertNode, OlmConstants.SPLICES);
                var customElementList = XmlOperations.GetNode(iCertNode, OlmConstants.CUSTOMELEMENTLIST);

                if (fibreType != null)
                {
                    FiberType ??= new ComplianceInfo<string>();

                    FiberType.ExpectedValue = XmlOperations.GetValueFromNode(fibreType, OlmConstants.VALUE, true);
                }

                if (connections != null)
                {
                    Connections ??= new ComplianceInfo<int>();

                    // Convert.ToInt32 throws FormatException on text that is not a whole number,
                    // such as "2.5", so the template must hold an integer here.
                    Connections.ExpectedValue = Convert.ToInt32(XmlOperations.GetValueFromNode(connections, OlmConstants.VALUE, true));
                }

                if (splices != null)
                {
                    Splices ??= new ComplianceInfo<int>();

                    Splices.ExpectedValue = Convert.ToInt32(XmlOperations.GetValueFromNode(splices, OlmConstants.VALUE, true));
                }

                if (customElementList != null)
                {
                    // Unlike the other children, this one is not wrapped in ComplianceInfo; the
                    // whole list node goes to CustomElement.
                    CustomElement = new CustomElement(customElementList);
                }
            }
        }

        internal bool ToValidate { get; }

        public ComplianceInfo<string> FiberType { get; }

        internal ComplianceInfo<int> Connections { get; }

        internal ComplianceInfo<int> Splices { get; }

        /// <summary>
        /// Null when the iCert node has no custom element list.
        /// </summary>
        internal CustomElement CustomElement { get; }
    }

    public class LinkDefinitionTemplate
    {
        internal LinkDefinitionTemplate(XmlNode linkDefinitionNode)
        {
            if (linkDefinitionNode != null)
            {
                // Read before the children, so the flag is set even when neither iCert nor
                // SplitterParameters is present.
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(linkDefinitionNode, OlmConstants.VALIDATE, true));

                var iCertCompliance = XmlOperations.GetNode(linkDefinitionNode, OlmConstants.ICERT);
                var splitterParameters = XmlOperations.GetNode(linkDefinitionNode, OlmConstants.SPLITTERPARAMETERS);

                if (iCertCompliance != null)
                {
                    ICertParameter = new ICertParameter(iCertCompliance);
                }

                if (splitterParameters != null)
                {
                    SplitterParameter = new SplitterParameter(splitterParameters);
                }
            }
        }

        internal bool ToValidate { get; }

        /// <summary>
        /// Null when the link definition has no iCert child, so callers must check it before
        /// reading FiberType, Connections or Splices.
        /// </summary>
        internal ICertParameter ICertParameter { get; }

        internal SplitterParameter SplitterParameter { get; }
    }
}
