/*
 * Loads the test parameters section of a template. It reads six boolean flags that choose which
 * checks run, and builds one TestParameterWavelengthTemplate per Wavelength child. Each of those
 * holds that wavelength's expected range, pulse, duration and launch and receive fiber lengths.
 * Each sub-value is built only when its XML element exists, so a missing element leaves its
 * property null and consumers must check for it. When the whole section is absent, every flag
 * stays false and TestParameterWavelenghts stays null rather than empty.
 */
namespace Ralsanex.Compliance.OTDR
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Xml;

    using Ralsanex.Compliance.Common;
    using Ralsanex.Compliance.Common.Properties;
        
    using static Common.XmlOperations;
    public class TestParametersTemplate
    {
        public TestParametersTemplate(XmlNode testParametersNode)
        {
            if (testParametersNode != null)
            {
                // A null flag text gives false. Text other than true or false, in any letter case,
                // makes Convert.ToBoolean throw and stops the load.
                ToValidate = Convert.ToBoolean(GetValueFromNode(testParametersNode, "Validate", true));
                ToRangeValidate = Convert.ToBoolean(GetValueFromNode(testParametersNode, "RangeValidate", true));
                ToPulseValidate = Convert.ToBoolean(GetValueFromNode(testParametersNode, "PulseValidate", true));
                ToDurationValidate = Convert.ToBoolean(GetValueFromNode(testParametersNode, "DurationValidate", true));
                ToLaunchFiberLengthValidate = Convert.ToBoolean(GetValueFromNode(testParametersNode, "LaunchFiberLengthValidate", true));
                ToReceiveFiberLengthValidate = Convert.ToBoolean(GetValueFromNode(testParametersNode, "ReceiveFiberLengthValidate", true));

                XmlNodeList wavelengthNodeList = GetNodeList(testParametersNode, "Wavelength");
                // The list is created here, inside the null check, so it exists, possibly empty,
                // whenever the section node does.
                TestParameterWavelenghts = new List<TestParameterWavelengthTemplate>();
                if (wavelengthNodeList != null && wavelengthNodeList.Count > 0)
                {
                    foreach (XmlNode testParameterWavelengthNode in wavelengthNodeList)
                    {
                        TestParameterWavelengthTemplate testParameter = new TestParameterWavelengthTemplate(testParameterWavelengthNode);

                        if (testParameter != null)
                        {
                            TestParameterWavelenghts.Add(testParameter);
                        }
                    }
                }
            }
        }

        public bool ToValidate { get; }

        public bool ToRangeValidate { get; }

        public bool ToPulseValidate { get; }

        public bool ToDurationValidate { get; }

        public bool ToLaunchFiberLengthValidate { get; }

        public bool ToReceiveFiberLengthValidate { get; }

        public List<TestParameterWavelengthTemplate> TestParameterWavelenghts { get; set; }
    }

    public class TestParameterWavelengthTemplate
    {
        internal TestParameterWavelengthTemplate(XmlNode testParameterWavelengthNode)
        {
            // A null node leaves all six properties null.
            if (testParameterWavelengthNode == null)
            {
                return;
            }

            XmlNode wavelengthValue = GetNode(testParameterWavelengthNode, "WavelengthValue");
            XmlNode range = GetNode(testParameterWavelengthNode, "Range");
            XmlNode pulse = GetNode(testParameterWavelengthNode, "Pulse");
            XmlNode duration = GetNode(testParameterWavelengthNode, "Duration");
            XmlNode launchFiberLength = GetNode(testParameterWavelengthNode, "LaunchFiberLength");
            XmlNode receiveFiberLength = GetNode(testParameterWavelengthNode, "ReceiveFiberLength");

            if (wavelengthValue != null)
            {
                WavelengthValue = wavelengthValue.InnerText;
            }

            if (range != null)
            {
                // Range is parsed with the invariant culture, so "2.5" reads as 2.5 whatever the
                // machine's culture; a null Value text converts to 0.
                Range = new ComplianceInfo<double>()
                {
                    ExpectedValue = Convert.ToDouble(GetValueFromNode(range, "Value", true), CultureInfo.InvariantCulture)
                };
            }

            if (pulse != null)
            {
                // Pulse is kept as the raw text, with no parsing.
                Pulse = new ComplianceInfo<string>()
                {
                    ExpectedValue = GetValueFromNode(pulse, "Value", true)
                };
            }

            if (duration != null)
            {
                // Duration is parsed as a whole number with the current culture; a null text gives
                // 0 and a decimal text throws.
                Duration = new ComplianceInfo<int>()
                {
                    ExpectedValue = Convert.ToInt32(GetValueFromNode(duration, "Value", true))
                };
            }
            
            if (launchFiberLength != null)
            {
                LaunchFiberLength = new OtdrFiberLengthComplianceInfo()
                {
                    ExpectedValue = Convert.ToDouble(HelperClasses.UpdateToLocalize(GetValueFromNode(launchFiberLength, "Value", true))),
                    Tolerance = Convert.ToDouble(HelperClasses.UpdateToLocalize(GetValueFromNode(launchFiberLength, "Tolerance", true)))
                };
            }

            if (receiveFiberLength != null)
            {
                ReceiveFiberLength = new OtdrFiberLengthComplianceInfo()
                {
                    ExpectedValue = Convert.ToDouble(HelperClasses.UpdateToLocalize(GetValueFromNode(receiveFiberLength, "Value", true))),
                    Tolerance = Convert.ToDouble(HelperClasses.UpdateToLocalize(GetValueFromNode(receiveFiberLength, "Tolerance", true)))
                };
            }


        }

        public string WavelengthValue { get; }

        public ComplianceInfo<double> Range { get; }

        public ComplianceInfo<string> Pulse { get; }

        public ComplianceInfo<int> Duration { get; }

        public OtdrFiberLengthComplianceInfo LaunchFiberLength { get; }

        public OtdrFiberLengthComplianceInfo ReceiveFiberLength { get; }
    }
}
