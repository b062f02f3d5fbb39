/*
 * Builds the complete iOLM compliance template from one XML document. The document goes to the
 * ComplianceTemplate base constructor first. Each section is then found with a fixed XPath under
 * JobCompliance/iOLM and handed to its own template class, which reads it once during
 * construction. SelectSingleNode returns null for an absent section, and each section class then
 * falls back to its own defaults; for example, MacrobendTemplate leaves ToValidate false.
 * Validators such as MacrobendValidator read their sections through the get-only properties here.
 */
namespace Ralsanex.Compliance.OLM
{
    using System.Xml;
    using Ralsanex.Compliance.Common;

    public class OlmComplianceTemplate : ComplianceTemplate
    {
        public OlmComplianceTemplate(XmlDocument xmlDocument)
            : base(xmlDocument)
        {
            // The XPaths start at the document root, so the root element must be JobCompliance
            // with an iOLM child. SelectSingleNode takes only the first match, so a repeated
            // section after the first one is ignored.
            var testEquipmentInformationNode = xmlDocument.SelectSingleNode(OlmConstants.XPATH_TEST_EQUIPMENT_INFORMATION);
            var wavelengthsNode = xmlDocument.SelectSingleNode(OlmConstants.XPATH_WAVELENGTHSLIST);
            var testParametersNode = xmlDocument.SelectSingleNode(OlmConstants.XPATH_TESTPARAMETERS);
            var testSettingsNode = xmlDocument.SelectSingleNode(OlmConstants.XPATH_TESTSETTINGS);
            var linkDefinitionNode = xmlDocument.SelectSingleNode(OlmConstants.XPATH_LINKDEFINITION);
            var thresholdsNode = xmlDocument.SelectSingleNode(OlmConstants.XPATH_THRESHOLDS);
            var elementsNode = xmlDocument.SelectSingleNode(OlmConstants.XPATH_ELEMENTS);
            var verdictNode = xmlDocument.SelectSingleNode(OlmConstants.XPATH_VERDICT);
            var macrobendNode = xmlDocument.SelectSingleNode(OlmConstants.XPATH_MACROBEND);

            // Every section object is created even when its node is null, so none of these
            // properties is ever null.
            TestEquipmentTemplate = new TestEquipmentInformationTemplate(testEquipmentInformationNode);
            WavelengthsTemplate = new WavelengthsTemplate(wavelengthsNode);
            TestParametersTemplate = new TestParametersTemplate(testParametersNode);
            TestSettingsTemplate = new TestSettingsTemplate(testSettingsNode);
            LinkDefinitionTemplate = new LinkDefinitionTemplate(linkDefinitionNode);
            ThresholdsTemplate = new ThresholdsTemplate(thresholdsNode);
            ElementTemplate = new ElementTemplate(elementsNode);
            PassFailVerdictTemplate = new PassFailVerdictTemplate(verdictNode);
            MacrobendTemplate = new MacrobendTemplate(macrobendNode);
        }

        public TestEquipmentInformationTemplate TestEquipmentTemplate { get; }

        public WavelengthsTemplate WavelengthsTemplate { get; }

        public TestParametersTemplate TestParametersTemplate { get; }

        public TestSettingsTemplate TestSettingsTemplate { get; }

        public LinkDefinitionTemplate LinkDefinitionTemplate { get; }

        public ThresholdsTemplate ThresholdsTemplate { get; }

        public ElementTemplate ElementTemplate { get; }

        public PassFailVerdictTemplate PassFailVerdictTemplate { get; }

        public MacrobendTemplate MacrobendTemplate { get; }
    }
}
