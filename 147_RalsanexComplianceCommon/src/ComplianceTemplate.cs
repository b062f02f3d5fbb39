using System.Xml;

namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// This class represents all the Job Compliance
    /// properties that should be validated.
    /// </summary>
    public class ComplianceTemplate
    {
        /// <summary>
        /// Sections missing from the XML leave their node null, and each sub-template receives that
        /// null.
        /// </summary>
        public ComplianceTemplate(XmlDocument xmlDocument)
        {
            XmlNode generalNode = xmlDocument.SelectSingleNode(@"JobCompliance/General/DuplicateMeasurement");
            XmlNode generalIdentificationNode = xmlDocument.SelectSingleNode(@"JobCompliance/Identification/GeneralInformation");
            XmlNode customIdentifierNode = xmlDocument.SelectSingleNode(@"JobCompliance/Identification/CustomIDList");
            XmlNode fileNamingNode = xmlDocument.SelectSingleNode(@"JobCompliance/Identification/FileNaming");

            // A missing or unparsable DuplicateMeasurement value leaves the flag false.
            if (generalNode != null)
            {
                bool toValidate;
                if (bool.TryParse(generalNode.InnerText, out toValidate))
                {
                    ToValidateDuplicateMeasurement = toValidate;
                }
            }

            // Always created, even from a null node, so callers get a non-null object for each
            // section.
            GeneralIdentification = new GeneralIdentificationTemplate(generalIdentificationNode);
            CustomIdentifiers = new CustomIdentifiersTemplate(customIdentifierNode);
            FileNaming = new FileNamingTemplate(fileNamingNode);
        }

        /// <summary>
        /// Specifies if the duplicate measurement checkbox
        /// should be validated.
        /// </summary>
        public bool ToValidateDuplicateMeasurement { get; }

        /// <summary>
        /// This property returns an instance of
        /// GeneralIdentificationTemplate which
        /// contains all the information required
        /// to validate all the compliance properties
        /// under the General Identification section.
        /// </summary>
        public GeneralIdentificationTemplate GeneralIdentification { get; }

        /// <summary>
        /// This property returns an instance of
        /// CustomIdentifiersTemplate which contains
        /// all the information required to validate the
        /// user specified custom identifiers.
        /// </summary>
        public CustomIdentifiersTemplate CustomIdentifiers { get; }

        /// <summary>
        /// This property returns an instance of the FileNaming class 
        /// which contains all the information required to validate the
        /// use specified file name. Name can be generated based on the 
        /// FileNamingOptions.
        /// </summary>
        public FileNamingTemplate FileNaming { get; set; }
    }
}
