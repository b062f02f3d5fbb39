/*
 * Reads only the Validate flag of the macrobend section; a missing node leaves ToValidate false,
 * and MacrobendValidator then reports nothing.
 */
namespace Ralsanex.Compliance.OLM
{
    using System;
    using System.Xml;
    using Ralsanex.Compliance.Common;

    public class MacrobendTemplate
    {
        private XmlNode elementsNode;

        public MacrobendTemplate(XmlNode macrobendNode)
        {
            elementsNode = macrobendNode;

            if (macrobendNode != null)
            {
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(macrobendNode, OlmConstants.VALIDATE, true));
            }
        }

        public bool ToValidate { get; }
    }
}
