/*
 * Keeps the six test parameters a probe job is validated on, each a JobValidatorField with allowed
 * values, a shown value and a validate flag, plus one group-level flag. Values come from built-in
 * resource lists, from a reference file's parameter group, or from the TestParameters element of a
 * FIP XML node. Saving turns resource texts into fixed English strings, and XML loading turns
 * those strings back through UpdateXmlNode, so both sides must use identical strings.
 * UpdateValidateStates reloads the flags without touching the values.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ProbePlug.Properties;
using Ralsanex.Kernos;
using System.Collections.Generic;
using System.Xml;

namespace Ralsanex.FastReporter.ProbePlug.Classes.JobValidator
{
    public class TestParameters
    {
        #region Propeties

        /// <summary>
        /// Group-level flag, written as the first Validate child on save and read back by
        /// AssignValidate.
        /// </summary>
        public bool Validate { get; set; }
        public JobValidatorField ConfigurationName { get; set; }
        public JobValidatorField ConnectorType { get; set; }
        public JobValidatorField FiberType { get; set; }
        public JobValidatorField PolishingType { get; set; }
        public JobValidatorField CladdingDiameter { get; set; }
        public JobValidatorField AnalysisMode { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Validate is set before the reset because the new fields take their initial flag from it.
        /// </summary>
        public TestParameters()
        {
            this.Validate = true;
            UpdateTestParameters(true);
        }

        #endregion

        #region public methods

        /// <summary>
        /// With resetValues true, every field is rebuilt, with AnalysisMode made by the
        /// parameterless constructor rather than from Validate. With false, the existing objects
        /// and their flags survive. Either way each list is refilled and its first entry selected,
        /// so ConnectorType shows connectorTypeSFText and FiberType shows fiberTypeSMText.
        /// </summary>
        public void UpdateTestParameters(bool resetValues = true)
        {
            if (resetValues)
            {
                ConfigurationName = new JobValidatorField(this.Validate);
                ConnectorType = new JobValidatorField(this.Validate);
                FiberType = new JobValidatorField(this.Validate);
                PolishingType = new JobValidatorField(this.Validate);
                CladdingDiameter = new JobValidatorField(this.Validate);
                AnalysisMode = new JobValidatorField();
            }

            // ConfigurationName ends up with a one-entry list holding the default name.
            ConfigurationName.Values.Clear();
            ConfigurationName.DisplayValue = Properties.Resources.Default_Configuration_Name;
            ConfigurationName.Values.Add(Properties.Resources.Default_Configuration_Name);

            ConnectorType.Values = GetConnectorTypes();
            ConnectorType.DisplayValue = ConnectorType.Values[0];

            FiberType.Values = GetFiberTypes();
            FiberType.DisplayValue = FiberType.Values[0];

            PolishingType.Values = GetPolishingTypes();
            PolishingType.DisplayValue = PolishingType.Values[0];

            CladdingDiameter.Values = GetcladdingDiameter();
            CladdingDiameter.DisplayValue = CladdingDiameter.Values[0];

            AnalysisMode.Values = GetAnalysisModes();
            AnalysisMode.DisplayValue = AnalysisMode.Values[0];
        }

        /// <summary>
        /// List order matters: the reset branches select the first entry as the default.
        /// </summary>
        private List<string> GetAnalysisModes()
        {
            return new List<string>()
            {
                Properties.Resources.OutsidePlant,
                Properties.Resources.Production,
                Properties.Resources.Manufacturing
            };
        }

        /// <summary>
        /// The plug setting is converted from Unit.m to Unit.um and cast to int, which drops any
        /// fraction; a result of 125.7 gives the single entry "125", with no unit suffix.
        /// </summary>
        private List<string> GetcladdingDiameter()
        {
            int diameter = (int)Convert.ToUnit(
              ProbeFileProcessing.ProbePlugSetting.CladdingDiameter, Unit.m, Unit.um);
            return new List<string>() { diameter.ToString() };
        }

        private List<string> GetPolishingTypes()
        {
            return new List<string>()
            {
                Resources.polishingTypeAPCText, Resources.polishingTypePCText, Resources.polishingTypeUPCText
            };
        }
        private List<string> GetFiberTypes()
        {
            return new List<string>()
            {
                Resources.fiberTypeSMText , Resources.fiberTypeMMText
            };
        }

        private List<string> GetConnectorTypes()
        {
            return new List<string>()
            {
                Resources.connectorTypeSFText, Resources.connectorTypeMFText
            };
        }

        /// <summary>
        /// Takes values from a reference file's parameter group, and a missing key leaves that
        /// field untouched. An empty display value restores the built-in list, selects its first
        /// entry and clears the field's validate flag. A non-empty one only replaces DisplayValue
        /// and keeps the current list.
        /// </summary>
        internal void UpdateTestParameters(Group parameterGroup)
        {
            if (parameterGroup.Fields["CONFIGURATIONNAME"] != null)
            {
                this.ConfigurationName.Values.Clear();
                this.ConfigurationName.UpdateField(parameterGroup.Fields["CONFIGURATIONNAME"]);
                // Falls back to the default name when the file supplies none, so the shown name is
                // not left empty.
                if (string.IsNullOrEmpty(this.ConfigurationName.DisplayValue))
                {
                    this.ConfigurationName.DisplayValue = Properties.Resources.Default_Configuration_Name;
                    this.ConfigurationName.Values.Add(Properties.Resources.Default_Configuration_Name);
                }
            }

            if (parameterGroup.Fields["CONNECTORTYPE"] != null)
            {
                if (parameterGroup.Fields["CONNECTORTYPE"].DisplayValue == string.Empty)
                {
                    this.ConnectorType.Values = GetConnectorTypes();
                    ConnectorType.DisplayValue = ConnectorType.Values[0];
                    this.ConnectorType.Validate = false;
                }
                else this.ConnectorType.DisplayValue = parameterGroup.Fields["CONNECTORTYPE"].DisplayValue;
            }

            if (parameterGroup.Fields["FIBERTYPE"] != null)
            {
                if (parameterGroup.Fields["FIBERTYPE"].DisplayValue == string.Empty)
                {
                    this.FiberType.Values = GetFiberTypes();
                    FiberType.DisplayValue = FiberType.Values[0];
                    this.FiberType.Validate = false;
                }
                else this.FiberType.DisplayValue = parameterGroup.Fields["FIBERTYPE"].DisplayValue;
            }

            // This key uses a space and mixed case, unlike the upper-case keys around it.
            if (parameterGroup.Fields["Analysis mode"] != null)
            {
                if (parameterGroup.Fields["Analysis mode"].DisplayValue == string.Empty)
                {
                    this.AnalysisMode.Values = GetAnalysisModes();
                    AnalysisMode.DisplayValue = AnalysisMode.Values[0];
                    this.AnalysisMode.Validate = false;
                }
                else this.AnalysisMode.DisplayValue = parameterGroup.Fields["Analysis mode"].DisplayValue;
            }

            if (parameterGroup.Fields["POLISHINGTYPE"] != null)
            {
                if (parameterGroup.Fields["POLISHINGTYPE"].DisplayValue == string.Empty)
                {
                    this.PolishingType.Values = GetPolishingTypes();
                    PolishingType.DisplayValue = PolishingType.Values[0];
                    this.PolishingType.Validate = false;
                }
                else this.PolishingType.DisplayValue = parameterGroup.Fields["POLISHINGTYPE"].DisplayValue;
            }

            // The cladding diameter is read from the CLADDINGTYPE field.
            if (parameterGroup.Fields["CLADDINGTYPE"] != null)
            {
                if (parameterGroup.Fields["CLADDINGTYPE"].DisplayValue == string.Empty)
                {
                    this.CladdingDiameter.Values = GetcladdingDiameter();
                    CladdingDiameter.DisplayValue = CladdingDiameter.Values[0];
                    this.CladdingDiameter.Validate = false;
                }
                else
                {
                    // Old entries are removed before UpdateField loads the rebuilt field.
                    this.CladdingDiameter.Values.Clear();
                    // Strips the unit so "125 µm" becomes "125", matching the unit-less entries
                    // GetcladdingDiameter builds; the new Field keeps the original name and unit.
                    string value = parameterGroup.Fields["CLADDINGTYPE"].DisplayValue.Replace("µm", string.Empty).Trim();
                    Field clad = new Field(parameterGroup.Fields["CLADDINGTYPE"].Name, value, value,
                        parameterGroup.Fields["CLADDINGTYPE"].Unit);
                    this.CladdingDiameter.UpdateField(clad);
                }
            }

            // If every field ended up unchecked, ConfigurationName is re-checked so that at least
            // one parameter stays validated.
            if (!this.ConfigurationName.Validate && !this.ConnectorType.Validate && !this.FiberType.Validate &&
                !this.AnalysisMode.Validate && !this.PolishingType.Validate && !this.CladdingDiameter.Validate)
            {
                this.ConfigurationName.Validate = true;
            }
        }

        /// <summary>
        /// Reads the group flag first. ConfigurationName and CladdingDiameter clear their lists and
        /// load the stored values as they are. The four choice fields first have their stored
        /// English Value text translated into resource text. That translation edits the caller's
        /// XML in place, so FipNode holds resource texts afterwards.
        /// </summary>
        internal void UpdateTestParameters(XmlNode testParameterNode)
        {
            if (testParameterNode != null)
            {
                AssignValidate(testParameterNode);
                XmlNode nameNode = testParameterNode.SelectSingleNode("ConfigurationName");
                this.ConfigurationName.Values.Clear();
                this.ConfigurationName.UpdateField(nameNode);
                XmlNode connectorTypeNode = testParameterNode.SelectSingleNode("ConnectorType");
                UpdateXmlNode(connectorTypeNode);
                this.ConnectorType.UpdateField(connectorTypeNode);
                XmlNode fiberTypeNode = testParameterNode.SelectSingleNode("FiberType");
                UpdateXmlNode(fiberTypeNode);
                this.FiberType.UpdateField(fiberTypeNode);
                XmlNode polishingTypeNode = testParameterNode.SelectSingleNode("PolishingType");
                UpdateXmlNode(polishingTypeNode);
                this.PolishingType.UpdateField(polishingTypeNode);
                XmlNode claddingDiameterNode = testParameterNode.SelectSingleNode("CladdingDiameter");
                this.CladdingDiameter.Values.Clear();
                this.CladdingDiameter.UpdateField(claddingDiameterNode);
                XmlNode analysisModeNode = testParameterNode.SelectSingleNode("AnalysisMode");
                UpdateXmlNode(analysisModeNode);
                this.AnalysisMode.UpdateField(analysisModeNode);
            }
        }

        /// <summary>
        /// Inverse of the GetXInEnglish methods, so each case string must match what they write. A
        /// missing Value child, empty text or an unknown text leaves the node unchanged.
        /// </summary>
        private void UpdateXmlNode(XmlNode probeParameterNode)
        {
            if (probeParameterNode != null)
            {
                XmlNode valueNode = probeParameterNode.SelectSingleNode("Value");
                if (valueNode != null && !string.IsNullOrEmpty(valueNode.InnerText))
                {
                    switch (valueNode.InnerText)
                    {
                        case "(APC) Angle-polished physical contact":
                            valueNode.InnerText = Properties.Resources.polishingTypeAPCText; break;
                        case "(PC) Physical Contact":
                            valueNode.InnerText = Properties.Resources.polishingTypePCText; break;
                        case "(UPC) Ultra-Polished physical contact":
                            valueNode.InnerText = Properties.Resources.polishingTypeUPCText; break;
                        case "(MF) Multiple-Fiber connector":
                            valueNode.InnerText = Properties.Resources.connectorTypeMFText; break;
                        case "(SF) Single-Fiber connector":
                            valueNode.InnerText = Properties.Resources.connectorTypeSFText; break;
                        case "(MM) Multiple-Mode fiber":
                            valueNode.InnerText = Properties.Resources.fiberTypeMMText; break;
                        case "(SM) Single-Mode fiber":
                            valueNode.InnerText = Properties.Resources.fiberTypeSMText; break;
                        case "Manufacturing":
                            valueNode.InnerText = Properties.Resources.Manufacturing; break;
                        case "Outside Plant":
                            valueNode.InnerText = Properties.Resources.OutsidePlant; break;
                        case "Production":
                            valueNode.InnerText = Properties.Resources.Production; break;
                    }
                }
            }
        }

        /// <summary>
        /// A missing or empty Validate child keeps the current flag; any other text must read true
        /// or false after trimming, or Convert.ToBoolean throws a FormatException.
        /// </summary>
        private void AssignValidate(XmlNode testParameterNode)
        {
            XmlNode validateNode = testParameterNode.SelectSingleNode("Validate");
            if (validateNode != null && !string.IsNullOrEmpty(validateNode.InnerText))
            {
                this.Validate = System.Convert.ToBoolean(validateNode.InnerText.Trim().ToLower());
            }
        }

        /// <summary>
        /// Writes the group flag, then one element per field holding its own Validate and then a
        /// Value. Choice values are written as fixed English strings and the cladding value without
        /// its µm suffix, which is the form UpdateTestParameters(XmlNode) reads back.
        /// </summary>
        internal void SaveTestParameters(XmlDocument fipDoc, XmlElement fipElement)
        {
            XmlElement testParameterElement = fipDoc.CreateElement("TestParameters");
            fipElement.AppendChild(testParameterElement);
            XmlNode validateNode = fipDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            // "True"/"False" is accepted by both AssignValidate and GetValidateValue.
            validateNode.InnerText = this.Validate ? "True" : "False";
            testParameterElement.AppendChild(validateNode);

            var configurationNameNode = this.GetNode(fipDoc, "ConfigurationName", this.ConfigurationName.Validate);
            AppendValueNode(fipDoc, configurationNameNode, this.ConfigurationName.DisplayValue);
            testParameterElement.AppendChild(configurationNameNode);

            var connectorTypeNode = this.GetNode(fipDoc, "ConnectorType", this.ConnectorType.Validate);
            AppendValueNode(fipDoc, connectorTypeNode, GetConnectorTypeInEnglish(ConnectorType.DisplayValue));
            testParameterElement.AppendChild(connectorTypeNode);

            var fiberTypeNode = this.GetNode(fipDoc, "FiberType", this.FiberType.Validate);
            AppendValueNode(fipDoc, fiberTypeNode, GetFiberTypeInEnglish(FiberType.DisplayValue));
            testParameterElement.AppendChild(fiberTypeNode);

            var polishingNode = this.GetNode(fipDoc, "PolishingType", this.PolishingType.Validate);
            AppendValueNode(fipDoc, polishingNode, GetPolishingTypeInEnglish(PolishingType.DisplayValue));
            testParameterElement.AppendChild(polishingNode);

            var claddingNode = this.GetNode(fipDoc, "CladdingDiameter", this.CladdingDiameter.Validate);
            // Removes a leftover µm suffix, so a shown "125 µm" is saved as "125".
            string value = this.CladdingDiameter.DisplayValue;
            value = value.Replace("µm", string.Empty);
            AppendValueNode(fipDoc, claddingNode, value.Trim());
            testParameterElement.AppendChild(claddingNode);

            var analysisModeNode = this.GetNode(fipDoc, "AnalysisMode", this.AnalysisMode.Validate);
            AppendValueNode(fipDoc, analysisModeNode, GetAnalysisModeInEnglish(AnalysisMode.DisplayValue));
            testParameterElement.AppendChild(analysisModeNode);
        }

        /// <summary>
        /// Maps a resource text to its stored English name; any other text, such as a value copied
        /// from a reference file, passes through unchanged.
        /// </summary>
        private string GetAnalysisModeInEnglish(string displayValue)
        {
            string value = string.Empty;
            if (displayValue == Properties.Resources.OutsidePlant)
            {
                value = "Outside Plant";
            }
            else if (displayValue == Properties.Resources.Production)
            {
                value = "Production";
            }
            else if (displayValue == Properties.Resources.Manufacturing)
            {
                value = "Manufacturing";
            }
            else
                value = displayValue;

            return value;
        }

        private string GetPolishingTypeInEnglish(string displayValue)
        {
            string value = string.Empty;
            if (displayValue == Resources.polishingTypeAPCText)
            {
                value = "(APC) Angle-polished physical contact";
            }
            else if (displayValue == Resources.polishingTypePCText)
            {
                value = "(PC) Physical Contact";
            }
            else if (displayValue == Resources.polishingTypeUPCText)
            {
                value = "(UPC) Ultra-Polished physical contact";
            }
            else value = displayValue;
            return value;
        }

        private string GetFiberTypeInEnglish(string displayValue)
        {
            string value = string.Empty;
            if (displayValue == Resources.fiberTypeSMText)
            {
                value = "(SM) Single-Mode fiber";
            }
            else if (displayValue == Resources.fiberTypeMMText)
            {
                value = "(MM) Multiple-Mode fiber";
            }
            else
                value = displayValue;
            return value;
        }

        private string GetConnectorTypeInEnglish(string displayValue)
        {
            string value = string.Empty;
            if (displayValue == Resources.connectorTypeSFText)
            {
                value = "(SF) Single-Fiber connector";
            }
            else if (displayValue == Resources.connectorTypeMFText)
            {
                value = "(MF) Multiple-Fiber connector";
            }
            else value = displayValue;
            return value;
        }

        /// <summary>
        /// Adds a Value child with the given text; an empty string still produces the element.
        /// </summary>
        private void AppendValueNode(XmlDocument olmDoc, XmlNode parentNode, string value)
        {
            XmlNode valueNode = olmDoc.CreateNode(XmlNodeType.Element, "Value", "");
            valueNode.InnerText = value;
            parentNode.AppendChild(valueNode);
        }

        /// <summary>
        /// Puts the Validate child in first, so the Value the caller appends afterwards follows it.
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
        /// Each field's flag is read from its element's Validate child, and the group flag through
        /// AssignValidate.
        /// </summary>
        internal void UpdateValidateStates(XmlNode testParameterNode)
        {
            if (testParameterNode != null)
            {
                AssignValidate(testParameterNode);

                XmlNode nameNode = testParameterNode.SelectSingleNode("ConfigurationName");
                this.ConfigurationName.Validate = GetValidateValue(nameNode);
                XmlNode connectorTypeNode = testParameterNode.SelectSingleNode("ConnectorType");
                this.ConnectorType.Validate = GetValidateValue(connectorTypeNode);
                XmlNode fiberTypeNode = testParameterNode.SelectSingleNode("FiberType");
                this.FiberType.Validate = GetValidateValue(fiberTypeNode);
                XmlNode polishingTypeNode = testParameterNode.SelectSingleNode("PolishingType");
                this.PolishingType.Validate = GetValidateValue(polishingTypeNode);
                XmlNode claddingDiameterNode = testParameterNode.SelectSingleNode("CladdingDiameter");
                this.CladdingDiameter.Validate = GetValidateValue(claddingDiameterNode);
                XmlNode analysisModeNode = testParameterNode.SelectSingleNode("AnalysisMode");
                this.AnalysisMode.Validate = GetValidateValue(analysisModeNode);

            }
        }
        /// <summary>
        /// bool.TryParse ignores case, so "True" and "true" both give true; other text or a missing
        /// element or Validate child leaves false.
        /// </summary>
        private bool GetValidateValue(XmlNode node)
        {
            bool value = false;
            if (node != null)
            {
                XmlNode validateValue = node.SelectSingleNode("Validate");
                if (validateValue != null)
                {
                    bool.TryParse(validateValue.InnerText, out value);
                }
            }
            return value;
        }

        #endregion
    }
}
