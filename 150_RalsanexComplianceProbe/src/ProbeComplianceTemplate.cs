/*
 * Builds the probe compliance template from an XML document. After the base ComplianceTemplate has
 * read the document, the constructor picks the TestEquipmentInformation, TestParameters,
 * AnalysisSetup and Verdict sections under JobCompliance/FIP. It hands each section to its own
 * template object, exposed through read-only properties.
 */
using System.Xml;

using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.Probe
{
    public class ProbeComplianceTemplate : ComplianceTemplate
    {
        #region Constructors

        internal ProbeComplianceTemplate(XmlDocument xmlDocument) : base(xmlDocument)
        {
            // SelectSingleNode returns null for a missing section, and that null is passed
            // unchanged to the section's template constructor.
            XmlNode testEquipmentInformationNode = xmlDocument.SelectSingleNode("JobCompliance/FIP/TestEquipmentInformation");
            XmlNode testParametersNode = xmlDocument.SelectSingleNode("JobCompliance/FIP/TestParameters");
            XmlNode analysisSetupNode = xmlDocument.SelectSingleNode("JobCompliance/FIP/AnalysisSetup");
            XmlNode verdictNode = xmlDocument.SelectSingleNode("JobCompliance/FIP/Verdict");

            TestEquipmentInformationTemplate = new TestEquipmentInformationTemplate(testEquipmentInformationNode);
            TestParametersTemplate = new TestParametersTemplate(testParametersNode);
            ThresholdsTemplate = new ThresholdsTemplate(analysisSetupNode);
            PassFailVerdictTemplate = new PassFailVerdictTemplate(verdictNode);
        }
        #endregion
        public TestEquipmentInformationTemplate TestEquipmentInformationTemplate { get; }
        public TestParametersTemplate TestParametersTemplate { get; }
        public ThresholdsTemplate ThresholdsTemplate { get; }
        public PassFailVerdictTemplate PassFailVerdictTemplate { get; }
    }
}
