/*
 * Keeps one pass/fail validation flag, false by default, and moves it to and from XML as a
 * "Validate" child, which is written under a new "Verdict" element.
 */
using System.Xml;

namespace Ralsanex.FastReporter.ProbePlug.Classes.JobValidator
{
    public class PassFailVerdict
    {
        public bool Validate { get; set; }

        public PassFailVerdict()
        {
            this.Validate = false;
        }

        public void ResetValidates()
        {
            this.Validate = false;
        }

        public void SetVerdictStatus(bool status)
        {
            this.Validate = status;
        }

        internal void UpdatePassFailVerdict(XmlNode xmlNode)
        {
            // A null node leaves the current flag unchanged, unlike ResetValidates(XmlNode), which
            // sets it to false for null.
            if (xmlNode != null)
            {
                AssignvalidateNode(xmlNode);
            }
        }

        private void AssignvalidateNode(XmlNode xmlNode)
        {
            this.Validate = GetValidateValue(xmlNode);
        }

        internal void SaveVerdictInformation(XmlDocument probeDoc, XmlElement probeElement)
        {
            XmlElement verdictNode = probeDoc.CreateElement("Verdict");
            probeElement.AppendChild(verdictNode);

            XmlNode validateNode = probeDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            validateNode.InnerText = this.Validate ? "True" : "False";
            verdictNode.AppendChild(validateNode);
        }

        internal void ResetValidates(XmlNode node)
        {
            AssignvalidateNode(node);
        }

        /// <summary>
        /// Reads only the direct "Validate" child, so the node passed must be the Verdict element
        /// itself. bool.TryParse accepts "True" or "true" and leaves false for missing, empty or
        /// unparsable text.
        /// </summary>
        private bool GetValidateValue(XmlNode parentNode)
        {
            bool validate = false;
            if (parentNode != null)
            {
                XmlNode validateNode = parentNode.SelectSingleNode("Validate");
                if (validateNode != null && !string.IsNullOrEmpty(validateNode.InnerText))
                {
                    bool.TryParse(validateNode.InnerText, out validate);
                }
            }
            return validate;
        }
    }
}
