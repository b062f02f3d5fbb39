/*
 * Reads the test parameters section of a template: a section-wide validate flag, three string
 * expectations (OptiMode, ConfigurationName, Certification) and two fiber-length expectations that
 * also carry a tolerance. Each expectation is created only when its element exists and reads that
 * element's Validate and Value children, so an absent element leaves its property null and callers
 * need to check for it. All properties are get-only and set once in the constructor.
 */
using System;
using System.Xml;
using Ralsanex.Compliance.Common;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Compliance.OLM
{
    public class TestParametersTemplate
    {
        private readonly XmlNode testParametersNode;

        public TestParametersTemplate(XmlNode testParametersNode)
        {
            this.testParametersNode = testParametersNode;

            if (this.testParametersNode != null)
            {
                // Read from the section's own Validate child, separate from the per-expectation
                // flags; Convert.ToBoolean returns false for null text and throws FormatException
                // for text other than true or false.
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(testParametersNode, "Validate", isTrim: true));

                var optiModeNode = XmlOperations.GetNode(testParametersNode, "OptiMode");
                var configNameNode = XmlOperations.GetNode(testParametersNode, "ConfigurationName");
                var certificationNode = XmlOperations.GetNode(testParametersNode, "Certification");
                var launchingFiberNode = XmlOperations.GetNode(testParametersNode, "LaunchFiberLength");
                var recieveFiberNode = XmlOperations.GetNode(testParametersNode, "ReceiveFiberLength");

                if (optiModeNode != null)
                {
                    // No holder exists before this point, so the check creates a new one; the same
                    // pattern repeats for each element below.
                    if (OptiMode == null)
                    {
                        OptiMode = new ComplianceInfo<string>();
                    }
                    // Each string expectation keeps the element's trimmed Value text as it is,
                    // without parsing.
                    OptiMode.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(optiModeNode, "Validate", isTrim: true));
                    OptiMode.ExpectedValue = XmlOperations.GetValueFromNode(optiModeNode, "Value", isTrim: true);
                }

                if (configNameNode != null)
                {
                    if (ConfigurationName == null)
                    {
                        ConfigurationName = new ComplianceInfo<string>();
                    }
                    ConfigurationName.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(configNameNode, "Validate", isTrim: true));
                    ConfigurationName.ExpectedValue = XmlOperations.GetValueFromNode(configNameNode, "Value", isTrim: true);
                }

                if (certificationNode != null)
                {
                    if (Certification == null)
                    {
                        Certification = new ComplianceInfo<string>();
                    }
                    Certification.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(certificationNode, "Validate", isTrim: true));
                    Certification.ExpectedValue = XmlOperations.GetValueFromNode(certificationNode, "Value", isTrim: true);
                }

                if (launchingFiberNode != null)
                {
                    if (LaunchFiberLength == null)
                    {
                        LaunchFiberLength = new OlmFiberLengthComplianceInfo();
                    }

                    LaunchFiberLength.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(launchingFiberNode, "Validate", isTrim: true));
                    LaunchFiberLength.ExpectedValue = Convert.ToDouble(HelperClasses.UpdateToLocalize(XmlOperations.GetValueFromNode(launchingFiberNode, "Value", isTrim: true)));
                    LaunchFiberLength.Tolerance = Convert.ToDouble(HelperClasses.UpdateToLocalize(XmlOperations.GetValueFromNode(launchingFiberNode, "Tolerance", isTrim: true)));
                }

                if (recieveFiberNode != null)
                {
                    if (ReceiveFiberLength == null)
                    {
                        ReceiveFiberLength = new OlmFiberLengthComplianceInfo();
                    }

                    // The receive fiber length is read the same way as the launch fiber length,
                    // from its own Validate, Value and Tolerance children.
                    ReceiveFiberLength.ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(recieveFiberNode, "Validate", isTrim: true));
                    ReceiveFiberLength.ExpectedValue = Convert.ToDouble(HelperClasses.UpdateToLocalize(XmlOperations.GetValueFromNode(recieveFiberNode, "Value", isTrim: true)));
                    ReceiveFiberLength.Tolerance = Convert.ToDouble(HelperClasses.UpdateToLocalize(XmlOperations.GetValueFromNode(recieveFiberNode, "Tolerance", isTrim: true)));
                }
            }
        }

        public bool ToValidate { get; }

        public ComplianceInfo<string> OptiMode { get; }

        public ComplianceInfo<string> ConfigurationName { get; }

        public ComplianceInfo<string> Certification { get; }

        public OlmFiberLengthComplianceInfo LaunchFiberLength { get; }

        public OlmFiberLengthComplianceInfo ReceiveFiberLength { get; }
    }
}
