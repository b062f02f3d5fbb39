/*
 * Holds one flag saying whether the pass/fail verdict is validated, and stores it as a "Verdict"
 * element with a "Validate" child. Both loading and resetting go through GetValidateValue, which
 * yields false when the child is missing or empty or its text is not a boolean.
 */
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{
    /// <summary>
    /// PassFailVerdict
    /// </summary>
    public class PassFailVerdict
    {
        /// <summary>
        /// Gets or sets the value that indicates whether the verdict is to be validated.
        /// </summary>
        public bool Validate { get; set; }

        /// <summary>
        /// PassFailVerdict's default constructor
        /// </summary>
        public PassFailVerdict()
        {
            Validate = false;
        }

        /// <summary>
        /// Reset validates
        /// </summary>
        public void ResetValidates()
        {
            Validate = false;
        }

        /// <summary>
        /// Set Varification status
        /// </summary>
        public void SetVerdictStatus(bool status)
        {
            Validate = status;
        }

        #region Load JobSetting.xml

        /// <summary>
        /// A null node keeps the current flag. A non-null node without a usable Validate child sets
        /// the flag to false.
        /// </summary>
        internal void UpdatePassFailVerdict(XmlNode xmlNode)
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
        #endregion

        #region Save JobSetting.xml

        /// <summary>
        /// Produces &lt;Verdict&gt;&lt;Validate&gt;True|False&lt;/Validate&gt;&lt;/Verdict&gt;
        /// under otdrElement, which UpdatePassFailVerdict reads back when given the Verdict node.
        /// </summary>
        internal void SaveVerdictInformation(XmlDocument otdrDoc,XmlElement otdrElement)
        {
            XmlElement eventElement = otdrDoc.CreateElement("Verdict");
            otdrElement.AppendChild(eventElement);
            XmlNode node = otdrDoc.CreateNode(XmlNodeType.Element,"Validate","");
            node.InnerText = Validate ? "True" : "False";
            eventElement.AppendChild(node);
        }

        /// <summary>
        /// This has no null check, unlike the load path, so a null node sets Validate to false.
        /// </summary>
        internal void ResetValidates(XmlNode node)
        {
            AssignvalidateNode(node);
        }

        private bool GetValidateValue(XmlNode parentNode)
        {
            bool returnValue = false;
            if (parentNode != null)
            {
                XmlNode validateNode = parentNode.SelectSingleNode("Validate");
                if (validateNode != null && !string.IsNullOrEmpty(validateNode.InnerText))
                {
                    bool.TryParse(validateNode.InnerText, out returnValue);
                }
            }
            return returnValue;
        }

        #endregion
    }
}
