/*
 * Keeps a single pass/fail validation flag, false by default, and moves it to and from XML.
 * SaveVerdictInformation appends a Verdict element holding a Validate child of True or False. The
 * read methods expect that Verdict node and parse its Validate child.
 */
using System.Xml;

namespace Ralsanex.FastReporter.iOLM.Classes
{
    public class PassFailVerdict
    {
        public PassFailVerdict()
        {
            this.Validate = false;
        }

        public bool Validate { get; set; }

        public void ResetValidates()
        {
            this.Validate = false;
        }

        public void SetVerdictStatus(bool status)
        {
            Validate = status;
        }

        /// <summary>
        /// A null node keeps the current flag, whereas ResetValidates(XmlNode) with null clears it
        /// to false.
        /// </summary>
        public void UpdatePassFailVerdict(XmlNode xmlNode)
        {
            if (xmlNode != null)
            {
                this.AssignvalidateNode(xmlNode);
            }
        }

        private void AssignvalidateNode(XmlNode xmlNode)
        {
            this.Validate = this.GetValidateValue(xmlNode);
        }

        public void SaveVerdictInformation(XmlDocument olmDoc, XmlElement olmElement)
        {
            var verdictNode = olmDoc.CreateElement("Verdict");
            olmElement.AppendChild(verdictNode);
            var xmlNode = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            xmlNode.InnerText = Validate ? "True" : "False";
            verdictNode.AppendChild(xmlNode);
        }

        internal void ResetValidates(XmlNode node)
        {
            AssignvalidateNode(node);
        }

        private bool GetValidateValue(XmlNode parentNode)
        {
            bool validateState = false;
            if (parentNode != null)
            {
                XmlNode validateNode = parentNode.SelectSingleNode("Validate");
                // checks for null or empty
                if (validateNode != null && !string.IsNullOrEmpty(validateNode.InnerText))
                {
                    // bool.TryParse ignores case and surrounding whitespace; text it cannot parse
                    // leaves the flag false.
                    bool.TryParse(validateNode.InnerText, out validateState);
                }
            }
            return validateState;
        }
    }
}
