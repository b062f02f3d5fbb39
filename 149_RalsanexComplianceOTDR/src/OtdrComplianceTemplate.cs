using System.Xml;
using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// Extended Compliance template class used for parsing OTDR verification template xml file.
    /// </summary>
    public class OtdrComplianceTemplate : ComplianceTemplate
    {
        /// <summary>
        /// The base class parses the shared sections first. Every path below is absolute from the
        /// document root, so the root element must be JobCompliance.
        /// </summary>
        internal OtdrComplianceTemplate(XmlDocument xmlDocument) : base(xmlDocument)
        {
            XmlNode testEquipmentNode = xmlDocument.SelectSingleNode("JobCompliance/OTDR/TestEquipmentInformation");
            XmlNode wavelengthsNode = xmlDocument.SelectSingleNode("JobCompliance/OTDR/WavelengthsList");
            XmlNode testParametersNode = xmlDocument.SelectSingleNode("JobCompliance/OTDR/TestParameters");
            XmlNode testSettingsNode = xmlDocument.SelectSingleNode("JobCompliance/OTDR/TestSettings");
            XmlNode thresholdsNode = xmlDocument.SelectSingleNode("JobCompliance/OTDR/Thresholds");
            XmlNode eventsNode = xmlDocument.SelectSingleNode("JobCompliance/OTDR/Events");
            XmlNode verdictNode = xmlDocument.SelectSingleNode("JobCompliance/OTDR/Verdict");

            // Each section gets a template object even when its node is absent, so these
            // properties are never null; a missing node is passed on as null for that constructor
            // to deal with.
            TestEquipmentTemplate = new TestEquipmentInformationTemplate(testEquipmentNode);
            WavelengthsTemplate = new WavelengthsTemplate(wavelengthsNode);
            TestParametersTemplate = new TestParametersTemplate(testParametersNode);
            TestSettingsTemplate = new TestSettingsTemplate(testSettingsNode);
            ThresholdsTemplate = new ThresholdsTemplate(thresholdsNode);
            EventTemplate = new EventTemplate(eventsNode);
            PfVerdictTemplate = new PassFailVerdictTemplate(verdictNode);
        }

        /// <summary>
        /// Property representing the OTDR compliance verification Test Equipment Information template.
        /// </summary>
        public TestEquipmentInformationTemplate TestEquipmentTemplate { get; }

        /// <summary>
        /// Property representing the OTDR compliance verification Wavelengths template.
        /// </summary>
        public WavelengthsTemplate WavelengthsTemplate { get; }

        /// <summary>
        /// Property representing the OTDR compliance verification Test Parameters template.
        /// </summary>
        public TestParametersTemplate TestParametersTemplate { get; }

        /// <summary>
        /// Property representing the OTDR compliance verification Test Settings template.
        /// </summary>
        public TestSettingsTemplate TestSettingsTemplate { get; }

        /// <summary>
        /// Property representing the OTDR compliance verification Thresholds template.
        /// </summary>
        public ThresholdsTemplate ThresholdsTemplate { get; }

        /// <summary>
        /// Property representing the OTDR compliance verification Event template.
        /// </summary>
        public EventTemplate EventTemplate { get; }

        /// <summary>
        /// Property representing the OTDR compliance verification PassFail Verdict template.
        /// </summary>
        public PassFailVerdictTemplate PfVerdictTemplate { get; }
    }
}
