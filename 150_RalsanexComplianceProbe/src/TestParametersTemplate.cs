using System;
using System.Xml;
using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.Probe
{
    /// <summary>
    /// The FIP test parameters a job validation template expects (JobCompliance/FIP/TestParameters, as the FIP plug-in's
    /// job validator tab saves it): each parameter is an element with a Validate flag and a Value. A missing section or
    /// parameter is not validated.
    /// </summary>
    public class TestParametersTemplate
    {
        public TestParametersTemplate(XmlNode testParametersNode)
        {
            ToValidate = ReadValidate(testParametersNode);
            ConfigurationName = Read(testParametersNode, "ConfigurationName");
            ConnectorType = Read(testParametersNode, "ConnectorType");
            FiberType = Read(testParametersNode, "FiberType");
            PolishingType = Read(testParametersNode, "PolishingType");
            AnalysisMode = Read(testParametersNode, "AnalysisMode");

            ComplianceInfo<string> cladding = Read(testParametersNode, "CladdingDiameter");
            int.TryParse(cladding.ExpectedValue?.Replace("µm", string.Empty).Trim(), out int claddingDiameter);
            CladdingDiameter = new ComplianceInfo<int> { ToValidate = cladding.ToValidate, ExpectedValue = claddingDiameter };
        }

        public bool ToValidate { get; }

        public ComplianceInfo<string> ConfigurationName { get; }

        public ComplianceInfo<string> ConnectorType { get; }

        public ComplianceInfo<string> FiberType { get; }

        public ComplianceInfo<string> PolishingType { get; }

        /// <summary>
        /// In micrometres; 0 when the template gives none.
        /// </summary>
        public ComplianceInfo<int> CladdingDiameter { get; }

        public ComplianceInfo<string> AnalysisMode { get; }

        private static ComplianceInfo<string> Read(XmlNode testParametersNode, string name)
        {
            XmlNode node = XmlOperations.GetNode(testParametersNode, name);
            return new ComplianceInfo<string>
            {
                ToValidate = ReadValidate(node),
                ExpectedValue = XmlOperations.GetValueFromNode(node, "Value") ?? string.Empty,
            };
        }

        private static bool ReadValidate(XmlNode node)
        {
            string validate = XmlOperations.GetValueFromNode(node, "Validate");
            return !string.IsNullOrEmpty(validate) && Convert.ToBoolean(validate);
        }
    }
}
