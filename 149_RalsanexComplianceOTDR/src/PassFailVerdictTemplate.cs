/*
 * Reads the Validate flag of a pass/fail verdict section from XML; without a node the flag keeps
 * its default of false.
 */
using System;
using System.Xml;
using static Ralsanex.Compliance.Common.XmlOperations;

namespace Ralsanex.Compliance.OTDR
{
    public class PassFailVerdictTemplate
    {
        internal PassFailVerdictTemplate(XmlNode elementsNode)
        {
            if (elementsNode != null)
            {
                ToValidate = Convert.ToBoolean(GetValueFromNode(elementsNode, "Validate", true));
            }
        }
        public bool ToValidate { get; }
    }
}
