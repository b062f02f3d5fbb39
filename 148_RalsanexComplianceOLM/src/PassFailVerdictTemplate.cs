using Ralsanex.Compliance.Common;
using System;
using System.Xml;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// This template describes whether or not a PassFail verdict has to be done (<see cref="ToValidate"/>).
    /// </summary>
    public class PassFailVerdictTemplate
    {
        private XmlNode elementsNode;

        /// <summary>
        /// Creates an new <see cref="PassFailVerdictTemplate"/> document using the specified values of
        /// the <see cref="XmlNode"/> definition.
        /// </summary>
        /// <param name="elementsNode">The <see cref="XmlNode"/> element referencing the root element</param>
        public PassFailVerdictTemplate(XmlNode elementsNode)
        {
            // The node is kept as given, including null; only the Validate value is read from it
            // during construction.
            this.elementsNode = elementsNode;

            // With a null node no setting is read and ToValidate stays false, the default for
            // bool, so no verdict is required.
            if (elementsNode != null)
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(elementsNode, "Validate", true));
        }

        /// <summary>
        /// Returns whether or not a PassFail verdict has to be done based on the validation template definition.
        /// </summary>
        public bool ToValidate { get; }
    }
}
