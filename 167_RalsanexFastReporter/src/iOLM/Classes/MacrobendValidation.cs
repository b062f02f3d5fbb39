/*
 * Keeps one Validate flag, true by default, and saves or loads it as a Validate child under a
 * Macrobend node.
 */
using System.Xml;

namespace Ralsanex.FastReporter.iOLM.Classes
{
    public class MacrobendValidation
    {
        public MacrobendValidation()
        {
            Validate = true;
        }
        /// <summary>
        /// Gets or sets a value indicating whether [validate].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [validate]; otherwise, <c>false</c>.
        /// </value>
        public bool Validate { get; set; }

        /// <summary>
        /// Resets the validates.
        /// </summary>
        public void ResetValidates()
        {
            Validate = true;
        }

        public void SetVerdictStatus(bool status)
        {
            Validate = status;
        }

        /// <summary>
        /// A null node leaves the flag as it is. ResetValidates passes any node through, so a null
        /// node there turns the flag back on.
        /// </summary>
        public void UpdateMacrobendValidationStatus(XmlNode xmlNode)
        {
            if (xmlNode != null)
            {
                AssignvalidateNode(xmlNode);
            }
        }

        private void AssignvalidateNode(XmlNode xmlNode)
        {
            Validate = GetValidateValue(xmlNode);
        }

        /// <summary>
        /// Writes True or False, the forms GetValidateValue reads back.
        /// </summary>
        public void SaveValidationStatus(XmlDocument olmDoc, XmlElement olmElement)
        {
            XmlElement macrobendXmlElement = olmDoc.CreateElement("Macrobend");

            olmElement.AppendChild(macrobendXmlElement);
            XmlNode validateNode = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            validateNode.InnerText = Validate ? "True" : "False";
            macrobendXmlElement.AppendChild(validateNode);
        }

        public void ResetValidates(XmlNode node)
        {
            AssignvalidateNode(node);
        }

        /// <summary>
        /// Missing nodes and empty text give true. Text that bool.TryParse cannot read gives false,
        /// since TryParse sets its output to false on failure.
        /// </summary>
        private bool GetValidateValue(XmlNode parentNode)
        {
            bool value = true;
            if (parentNode != null)
            {
                XmlNode childNode = parentNode.SelectSingleNode("Validate");
                if (childNode != null && !string.IsNullOrEmpty(childNode.InnerText))
                {
                    bool.TryParse(childNode.InnerText, out value);
                }
            }
            return value;
        }
    }
}
