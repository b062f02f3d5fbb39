/*
 * Keeps the iOLM test parameters a job is checked against: wavelengths, OptiMode, certification,
 * configuration name, and launch and receive fiber lengths. Each parameter has its own Validate
 * flag beside a class-wide one. The constructor and the parameterless UpdateTestParameters set
 * defaults, the Group overload fills values from measurement fields, and the XmlNode overload
 * reloads them from saved XML. SaveTestParameters writes them back, turning localized OptiMode and
 * certification texts into fixed English names and fiber lengths into metres. Loading applies the
 * reverse mappings, so the stored XML does not depend on language or distance unit.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.iOLM.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using IolmResources = Ralsanex.FastReporter.iOLM.Properties.Resources;

namespace Ralsanex.FastReporter.OLMPlug.Classes.JobValidator
{
    /// <summary>
    /// Contains all the test parameters for iOLM
    /// </summary>
    public class TestParameters
    {
        #region Fields
        /// <summary>
        /// Group most recently passed to the Group overload of UpdateTestParameters.
        /// </summary>
        private Group parameterGroup;
        #endregion

        #region Constructors
        public TestParameters()
        {
            string format = "F4";

            // Must come before the fields are created below, since each JobValidatorField receives
            // this bool by value at construction.
            Validate = true;

            WavelengthData = new JobValidatorField(Validate);
            OptiModeData = new JobValidatorField(Validate);
            ICertData = new JobValidatorField(Validate);
            ConfigurationNameData = new JobValidatorField(Validate);

            ICertData.Values = OlmConstants.FixedICertData;
            // The default certification is the second entry of the fixed list, so that list needs
            // at least two items.
            ICertData.DisplayValue = OlmConstants.FixedICertData[1];

            OptiModeData.Values = GetOptimodeList();
            OptiModeData.DisplayValue = IolmResources.None;

            ConfigurationNameData.DisplayValue = IolmResources.Default_Configuration_Name;

            // Fiber lengths start from zero metres, passed with the configured distance unit to
            // TransformValueByMeters and formatted with four decimals.
            LaunchFiberLength = new FiberLength { Validate = true };

            var fiberLengthInInternalUnits = OlmFileProcessing.TransformValueByMeters(0d, ServiceRepository.ApplicationSetting.DistanceUnit);
            var defaultLaunchFiberLength = fiberLengthInInternalUnits.ToString(format);
            
            LaunchFiberLength.DisplayValue = defaultLaunchFiberLength;
            LaunchFiberLength.Values = new List<string> { defaultLaunchFiberLength };


            // In the constructor the tolerance starts from 5 metres for each fiber, converted and
            // formatted the same way as the length.
            var defaultTolerance = OlmFileProcessing.TransformValueByMeters(5d, ServiceRepository.ApplicationSetting.DistanceUnit);
            var defaultLaunchTolerance = defaultTolerance.ToString(format);

            LaunchFiberLength.Tolerance = defaultLaunchTolerance;

            ReceiveFiberLength = new FiberLength { Validate = true };

            var recFiberLengthInInternalUnits = OlmFileProcessing.TransformValueByMeters(0d, ServiceRepository.ApplicationSetting.DistanceUnit);
            var defaultReceiveFiberLength = recFiberLengthInInternalUnits.ToString(format);

            ReceiveFiberLength.DisplayValue = defaultReceiveFiberLength;
            ReceiveFiberLength.Values = new List<string> { defaultReceiveFiberLength };

            var defaultTolerance2 = OlmFileProcessing.TransformValueByMeters(5d, ServiceRepository.ApplicationSetting.DistanceUnit);
            var defaultRecTolerance = defaultTolerance2.ToString(format);

            ReceiveFiberLength.Tolerance = defaultRecTolerance;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Resets the parameters to defaults but keeps any wavelengths already present. The 1310
        /// default is added only when the list is empty, and tolerances here start from 50 metres.
        /// </summary>
        public void UpdateTestParameters()
        {
            string format = "F4";

            ICertData.Values = OlmConstants.FixedICertData;
            ICertData.DisplayValue = OlmConstants.FixedICertData[1];

            OptiModeData.Values = GetOptimodeList();
            OptiModeData.DisplayValue = IolmResources.None;

            // Cleared before the add so the list holds the default name once rather than beside
            // earlier names.
            ConfigurationNameData.Values.Clear();
            ConfigurationNameData.DisplayValue = IolmResources.Default_Configuration_Name;
            ConfigurationNameData.Values.Add(IolmResources.Default_Configuration_Name);

            if (WavelengthData.Values.Count == 0)
            {
                WavelengthData.Values.Add("1310");
            }

            var fiberLengthInInternalUnits = OlmFileProcessing.TransformValueByMeters(0d, ServiceRepository.ApplicationSetting.DistanceUnit);
            var defaultFiberLength = fiberLengthInInternalUnits.ToString(format);
            
            LaunchFiberLength.DisplayValue = defaultFiberLength;
            LaunchFiberLength.Values = new List<string> { defaultFiberLength };

            var defaultTolerance = OlmFileProcessing.TransformValueByMeters(50d, ServiceRepository.ApplicationSetting.DistanceUnit);
            var defaultLaunchTolerance = defaultTolerance.ToString(format);

            LaunchFiberLength.Tolerance = defaultLaunchTolerance;

            var recFiberLengthInInternalUnits = OlmFileProcessing.TransformValueByMeters(0d, ServiceRepository.ApplicationSetting.DistanceUnit);
            var defaultReceiveFiberLength = recFiberLengthInInternalUnits.ToString(format);

            ReceiveFiberLength.DisplayValue = defaultReceiveFiberLength;
            ReceiveFiberLength.Values = new List<string> { defaultReceiveFiberLength };

            var defaultTolerance2 = OlmFileProcessing.TransformValueByMeters(50d, ServiceRepository.ApplicationSetting.DistanceUnit);
            var defaultRecTolerance = defaultTolerance2.ToString(format);

            ReceiveFiberLength.Tolerance = defaultRecTolerance;
        }

        /// <summary>
        /// Maps each key through the common resource manager and keeps the input order.
        /// </summary>
        private List<string> GetIcertListValues(List<string> fIxedICertData)
        {
            return fIxedICertData.Select(item => ServiceRepository.CommonResourceManager.GetString(item)).ToList();
        }

        /// <summary>
        /// Builds a new list on each call, so fields given this list never share one instance.
        /// </summary>
        private List<string> GetOptimodeList()
        {
            return new List<string>
            {
                IolmResources.None,
                IolmResources.ShortLinkCloseEvent,
                IolmResources.PONLastMile,
                IolmResources.FastShortLink,
                IolmResources.SFP_Safe_Troubleshooting,
                IolmResources.FastMediumRange
            };
        }

        /// <summary>
        /// Fills values from measurement data: wavelengths from the list, OptiMode, certification
        /// and configuration name from parameterGroup, and fiber lengths from additionalGroup. An
        /// empty wavelengthList gets a 1310 entry added, which changes the caller's list as well.
        /// </summary>
        public void UpdateTestParameters(Group parameterGroup, Group additionalGroup, List<Wavelength> wavelengthList, string fileName)
        {
            string format = "F4";

            this.parameterGroup = parameterGroup;

            if (wavelengthList.Count == 0)
            {
                Wavelength defaultWavelength = new Wavelength("1310");
                wavelengthList.Add(defaultWavelength);
            }

            string wavelengthsString = string.Empty;
            // Joins wavelength values with semicolons, so 1310 and 1550 give 1310;1550.
            foreach (Wavelength wavelength in wavelengthList)
            {
                if (string.IsNullOrEmpty(wavelengthsString))
                    wavelengthsString = wavelength.WavelengthValue;
                else
                    wavelengthsString += ";" + wavelength.WavelengthValue;
            }

            // A list entry always exists by now, so this is false only when every wavelength text
            // is empty. In that case the previous display and default values stay.
            if (!string.IsNullOrEmpty(wavelengthsString))
            {
                WavelengthData.DisplayValue = wavelengthsString;
                WavelengthData.DefaultValue = wavelengthsString;
            }

            // Falls back to the Measurementtype field when the group has no OptiMode field.
            if (parameterGroup.Fields["OptiMode"] != null)
                OptiModeData.UpdateField(parameterGroup.Fields["OptiMode"]);
            else
                OptiModeData.UpdateField(parameterGroup.Fields["Measurementtype"]);

            ICertData.UpdateField(parameterGroup.Fields["iCert"]);


            // Takes the configuration name from the group when that field exists, and replaces an
            // empty value there with the localized default name.
            if (parameterGroup.Fields["Configurationname"] != null)
            {
                ConfigurationNameData.Values.Clear();
                ConfigurationNameData.UpdateField(parameterGroup.Fields["Configurationname"]);
                if (string.IsNullOrEmpty(ConfigurationNameData.DisplayValue))
                {
                    ConfigurationNameData.DisplayValue = IolmResources.Default_Configuration_Name;
                    ConfigurationNameData.Values.Add(IolmResources.Default_Configuration_Name);
                }
            }
            else
            {
                // Without that field, the file name minus its extension is used, so C:\jobs\Link
                // A.iolm gives Link A. If GetFileNameWithoutExtension throws, the exception is
                // swallowed and the default name stays.
                string filename = IolmResources.Default_Configuration_Name;
                if (!string.IsNullOrEmpty(fileName))
                {
                    try
                    {
                        filename = Path.GetFileNameWithoutExtension(fileName);
                    }
                    catch
                    {
                    }
                }

                ConfigurationNameData.DisplayValue = filename;
                ConfigurationNameData.Values = new List<string>() { filename };
                ConfigurationNameData.DefaultValue = filename;
            }
            // Last fallback, reached for example when fileName ends in a separator such as
            // C:\jobs\, whose file name part is empty.
            if (string.IsNullOrEmpty(ConfigurationNameData.DisplayValue))
            {
                ConfigurationNameData.DisplayValue = IolmResources.Default_Configuration_Name;
                ConfigurationNameData.Values = new List<string> { IolmResources.Default_Configuration_Name };
                ConfigurationNameData.DefaultValue = IolmResources.Default_Configuration_Name;
            }

            // Both fibers get a tolerance from 50 metres converted to the display unit, while the
            // length itself comes from the additionalGroup field.
            var launchFl = OlmFileProcessing.TransformValueByMeters(50d, ServiceRepository.ApplicationSetting.DistanceUnit).ToString(format);
            LaunchFiberLength.UpdateFiberLength(additionalGroup.Fields["LaunchFiberLength"], launchFl);


            var recFl = OlmFileProcessing.TransformValueByMeters(50d, ServiceRepository.ApplicationSetting.DistanceUnit).ToString(format);
            ReceiveFiberLength.UpdateFiberLength(additionalGroup.Fields["ReceiveFiberLength"], recFl);
        }

        /// <summary>
        /// Turns every validation flag back on, including the class-wide one.
        /// </summary>
        internal void ResetValidates()
        {
            Validate = true;
            WavelengthData.Validate = true;
            ICertData.Validate = true;
            ConfigurationNameData.Validate = true;
            OptiModeData.Validate = true;
            LaunchFiberLength.Validate = true;
            ReceiveFiberLength.Validate = true;
        }
        #endregion

        #region XMLProcessing
        /// <summary>
        /// Reloads values from saved XML. Wavelengths are replaced only when wavelengthNode exists,
        /// and its Validate child must then be present and hold True or False. A missing
        /// testParameterNode leaves every other parameter unchanged.
        /// </summary>
        internal void UpdateTestParameters(XmlNode wavelengthNode, XmlNode testParameterNode)
        {
            if (wavelengthNode != null)
            {
                WavelengthData.Values.Clear();
                foreach (XmlNode wavelengthElement in wavelengthNode.SelectNodes("Wavelength"))
                {
                    WavelengthData.Values.Add(wavelengthElement.InnerText);
                }
                WavelengthData.Validate = Convert.ToBoolean(wavelengthNode.SelectSingleNode("Validate").InnerText);
            }

            if (testParameterNode == null)
                return;

            AssignValidateNode(testParameterNode);

            // Stored English names are swapped for localized resource texts before UpdateField, so
            // DisplayValue matches the strings offered in the OptiMode list. The OptiMode node
            // must exist for this step.
            var optimodeNode = testParameterNode.SelectSingleNode("OptiMode");
            optimodeNode = UpdateOptimodeNodeValue(optimodeNode);
            OptiModeData.UpdateField(optimodeNode);

            var configurationNameNode = testParameterNode.SelectSingleNode("ConfigurationName");
            ConfigurationNameData.Values.Clear();
            ConfigurationNameData.UpdateField(configurationNameNode);

            // Yes and No in the stored node become localized texts, as with OptiMode above, before
            // the field reads them.
            var icertNode = testParameterNode.SelectSingleNode("Certification");
            icertNode = UpdateIcertNodeValue(icertNode);
            ICertData.UpdateField(icertNode);

            // Each FiberLength converts its stored metre values to the display unit itself and
            // ignores a missing node.
            var launchFiberLengthNode = testParameterNode.SelectSingleNode("LaunchFiberLength");
            LaunchFiberLength.UpdateFiberLength(launchFiberLengthNode);

            var rfiberLengthNode = testParameterNode.SelectSingleNode("ReceiveFiberLength");
            ReceiveFiberLength.UpdateFiberLength(rfiberLengthNode);
        }

        /// <summary>
        /// Update the value node in Opitimode node value
        /// to the variable in localization settings
        /// </summary>
        private XmlNode UpdateOptimodeNodeValue(XmlNode optimodeNode)
        {
            // Rewrites the Value children in place, so the document the node belongs to changes
            // too. Every child must be an element, because Cast throws on text or comment nodes.
            var xnode = optimodeNode;
            var valueElements = xnode.ChildNodes.Cast<XmlElement>().Where(element => element.Name.Equals("Value"));
            foreach (var xmlElement in valueElements)
            {
                xmlElement.InnerText = GetOptimodeValue(xmlElement.InnerText);
            }
            return xnode;
        }

        private string GetOptimodeValue(string innerText)
        {
            // Maps stored English names to resource strings; for example, PON Last Mile becomes
            // IolmResources.PONLastMile. Unknown text is returned unchanged.
            switch (innerText)
            {
                case "Fast Short Link": 
                    return IolmResources.FastShortLink;
                case "PON Last Mile": 
                    return IolmResources.PONLastMile;
                case "Short Link Close Events":
                    return IolmResources.ShortLinkCloseEvent;
                case "SFP-Safe Troubleshooting":
                    return IolmResources.SFP_Safe_Troubleshooting;
                case "Fast Medium Range":
                    return IolmResources.FastMediumRange;
                case "None": 
                    return IolmResources.None;
                default:
                    return innerText;
            }
        }

        /// <summary>
        /// Update the value node in Certification node value
        /// to the variable in localization settings
        /// </summary>
        private XmlNode UpdateIcertNodeValue(XmlNode iCertNode)
        {
            var xnode = iCertNode;
            // Same in-place rewrite as for OptiMode, with the same rule that every child must be
            // an element.
            var valueElements = xnode.ChildNodes.Cast<XmlElement>().Where(element => element.Name.Equals("Value"));
            foreach (var xmlElement in valueElements)
            {
                xmlElement.InnerText = GetIcertValue(xmlElement.InnerText);
            }
            return xnode;
        }

        private string GetIcertValue(string innerText)
        {
            // Only Yes and No are translated; any other certification text is kept as it is.
            switch (innerText)
            {
                case "Yes": return IolmResources.Yes;
                case "No": return IolmResources.No;
                default:
                    return innerText;
            }
        }

        /// <summary>
        /// Changes the class-wide flag only when a non-empty Validate child exists. The text is
        /// trimmed and lowercased, so " TRUE " reads as true, but text other than true or false
        /// makes Convert.ToBoolean throw.
        /// </summary>
        private void AssignValidateNode(XmlNode testParameterNode)
        {
            XmlNode node = testParameterNode.SelectSingleNode("Validate");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                Validate = Convert.ToBoolean(node.InnerText.Trim().ToLower());
            }
        }

        /// <summary>
        /// Appends a TestParameters element under olmElement holding the class-wide Validate and
        /// then one child per parameter. Each child carries its own Validate and a Value, and fiber
        /// lengths also carry a Tolerance.
        /// </summary>
        internal void SaveTestParameters(XmlDocument olmDoc, XmlElement olmElement)
        {
            XmlElement testParamElement = olmDoc.CreateElement("TestParameters");
            olmElement.AppendChild(testParamElement);

            XmlNode validateNode = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            validateNode.InnerText = Validate ? "True" : "False";
            testParamElement.AppendChild(validateNode);

            // The Wavelengths element gets only its Validate child here.
            XmlNode wavelengthNode = GetNode(olmDoc, "Wavelengths", WavelengthData.Validate);
            testParamElement.AppendChild(wavelengthNode);

            XmlNode optimodeNode = GetNode(olmDoc, "OptiMode", OptiModeData.Validate);
            // The localized DisplayValue goes back to its English name so the file reads the same
            // under any UI language.
            AppendValueNode(olmDoc, optimodeNode, GetOptimodeValueInEnglish(OptiModeData.DisplayValue));
            testParamElement.AppendChild(optimodeNode);

            XmlNode configNameNode = GetNode(olmDoc, "ConfigurationName", ConfigurationNameData.Validate);
            AppendValueNode(olmDoc, configNameNode, ConfigurationNameData.DisplayValue);
            testParamElement.AppendChild(configNameNode);

            XmlNode icertNode = GetNode(olmDoc, "Certification", ICertData.Validate);
            AppendValueNode(olmDoc, icertNode, GetIcertValueInEnglish(ICertData.DisplayValue));
            testParamElement.AppendChild(icertNode);

            XmlNode fibLengthNode = GetNode(olmDoc, "LaunchFiberLength", LaunchFiberLength.Validate);
            // DisplayValue and Tolerance must parse as numbers in the current culture. They are
            // converted from the display unit to metres and written with the default ToString
            // rather than four decimals.
            AppendValueNode(olmDoc, fibLengthNode, Kernos.Convert.ToUnit(Convert.ToDouble(LaunchFiberLength.DisplayValue), ServiceRepository.GetService<IApplicationSetting>().DistanceUnit, Kernos.Unit.m).ToString());
            AppendToleranceNode(olmDoc, fibLengthNode, Kernos.Convert.ToUnit(Convert.ToDouble(LaunchFiberLength.Tolerance), ServiceRepository.GetService<IApplicationSetting>().DistanceUnit, Kernos.Unit.m).ToString());
            testParamElement.AppendChild(fibLengthNode);

            XmlNode rfibLengthNode = GetNode(olmDoc, "ReceiveFiberLength", ReceiveFiberLength.Validate);
            AppendValueNode(olmDoc, rfibLengthNode, Kernos.Convert.ToUnit(Convert.ToDouble(ReceiveFiberLength.DisplayValue), ServiceRepository.GetService<IApplicationSetting>().DistanceUnit, Kernos.Unit.m).ToString());
            AppendToleranceNode(olmDoc, rfibLengthNode, Kernos.Convert.ToUnit(Convert.ToDouble(ReceiveFiberLength.Tolerance), ServiceRepository.GetService<IApplicationSetting>().DistanceUnit, Kernos.Unit.m).ToString());
            testParamElement.AppendChild(rfibLengthNode);
        }

        /// <summary>
        /// Reverse of GetIcertValue: the localized Yes and No become the English words, and other
        /// text is saved as it is.
        /// </summary>
        private string GetIcertValueInEnglish(string displayValue)
        {
            if (displayValue.Equals(IolmResources.Yes))
            {
                return "Yes";
            }
            else if (displayValue.Equals(IolmResources.No))
            {
                return "No";
            }

            return displayValue;
        }

        /// <summary>
        /// Reverse of GetOptimodeValue. Each comparison calls Equals on the resource string, so a
        /// null displayValue matches none of them and is returned as null.
        /// </summary>
        private string GetOptimodeValueInEnglish(string displayValue)
        {
            if (IolmResources.None.Equals(displayValue))
            {
                return "None";
            }
            else if (IolmResources.FastShortLink.Equals(displayValue))
            {
                return "Fast Short Link";
            }
            else if (IolmResources.ShortLinkCloseEvent.Equals(displayValue))
            {
                return "Short Link Close Events";
            }
            else if (IolmResources.PONLastMile.Equals(displayValue))
            {
                return "PON Last Mile";
            }
            else if (IolmResources.SFP_Safe_Troubleshooting.Equals(displayValue))
            {
                return "SFP-Safe Troubleshooting";
            }
            else if (IolmResources.FastMediumRange.Equals(displayValue))
            {
                return "Fast Medium Range";
            }
            return displayValue;
        }

        private void AppendToleranceNode(XmlDocument otdrDoc, XmlNode fiberLengthNode, string tolerance)
        {
            // Tolerance text is written as given, without the UpdateToGlobalize step that Value
            // text gets.
            XmlNode toleranceNode = otdrDoc.CreateNode(XmlNodeType.Element, "Tolerance", "");
            toleranceNode.InnerText = tolerance;
            fiberLengthNode.AppendChild(toleranceNode);
        }

        private void AppendValueNode(XmlDocument olmDoc, XmlNode parentNode, string value)
        {
            XmlNode valueNode = olmDoc.CreateNode(XmlNodeType.Element, "Value", "");
            // Every Value text passes through UpdateToGlobalize before it is stored.
            valueNode.InnerText = value.UpdateToGlobalize();
            parentNode.AppendChild(valueNode);
        }

        /// <summary>
        /// Creates an element named by type with a Validate child written as True or False, the
        /// form GetValidateValue and AssignValidateNode read back.
        /// </summary>
        private XmlNode GetNode(XmlDocument olmDoc, string type, bool validate)
        {
            XmlNode node = olmDoc.CreateNode(XmlNodeType.Element, type, "");
            XmlNode validateNode = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            validateNode.InnerText = validate ? "True" : "False";
            node.AppendChild(validateNode);
            return node;
        }

        /// <summary>
        /// Reloads only the per-parameter and class-wide Validate flags from saved XML and leaves
        /// values alone. A missing testParameterNode changes nothing.
        /// </summary>
        internal void ResetValidates(XmlNode wavelengthNode, XmlNode testParameterNode)
        {
            if (testParameterNode != null)
            {
                AssignValidateNode(testParameterNode);

                var optimodeNode = testParameterNode.SelectSingleNode("OptiMode");
                OptiModeData.Validate = GetValidateValue(optimodeNode);

                var configurationNameNode = testParameterNode.SelectSingleNode("ConfigurationName");
                ConfigurationNameData.Validate = GetValidateValue(configurationNameNode);

                var icertNode = testParameterNode.SelectSingleNode("Certification");
                ICertData.Validate = GetValidateValue(icertNode);

                var launchFiberLengthNode = testParameterNode.SelectSingleNode("LaunchFiberLength");
                LaunchFiberLength.Validate = GetValidateValue(launchFiberLengthNode);

                var rfiberLengthNode = testParameterNode.SelectSingleNode("ReceiveFiberLength");
                ReceiveFiberLength.Validate = GetValidateValue(rfiberLengthNode);
            }
        }

        /// <summary>
        /// Returns false when the node or its Validate child is missing or the text does not parse.
        /// Boolean.TryParse ignores case and surrounding spaces, so true and " True " both give
        /// true.
        /// </summary>
        private bool GetValidateValue(XmlNode node)
        {
            bool validateValue = false;
            if (node != null)
            {
                var childNode = node.SelectSingleNode("Validate");

                if (childNode != null)
                    Boolean.TryParse(childNode.InnerText, out validateValue);
            }
            return validateValue;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Class-wide flag, written as the first Validate child of the TestParameters element.
        /// </summary>
        internal bool Validate { get; set; }
        /// <summary>
        /// Get-only, so the instance created in the constructor stays and changes only through its
        /// own members, such as Values.
        /// </summary>
        internal JobValidatorField WavelengthData { get; }
        internal JobValidatorField ICertData { get; set; }
        internal JobValidatorField ConfigurationNameData { get; set; }
        internal JobValidatorField OptiModeData { get; set; }
        internal FiberLength LaunchFiberLength { get; set; }
        internal FiberLength ReceiveFiberLength { get; set; }
        #endregion
    }
}
