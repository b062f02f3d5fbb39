/*
 * Holds the settings of an iOLM job and moves them between three sources: a measured reference
 * file, an XML template node, and built-in defaults. The settings are equipment information,
 * wavelengths, test parameters and settings, link definition, custom elements, thresholds, element
 * information, verdict and macrobend status. LoadFromReferenceFile and LoadFromXml fill every
 * section from one source, the SetDefault methods refill single sections, and SaveXml writes them
 * all under an iOLM root in the layout LoadFromXml reads back. Each SetDefault method picks its
 * source in the same order: the stored TestFile first, then the stored OlmNode, then defaults.
 * Sections depend on each other, so wavelengths come before the settings that take them, and
 * custom elements before element information.
 */
#region using directives
using System;
using System.Xml;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Collections.Generic;

using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.OtdrOlm.Classes;
#endregion

namespace Ralsanex.FastReporter.OLMPlug.Classes.JobValidator
{
    #region temporary public class definitions

    /// <summary>
    /// Carries one wavelength as text, exactly as read from a file, template or default, such as
    /// "1310"; SaveWavelengths writes it back unchanged.
    /// </summary>
    public class Wavelength
    {
        public Wavelength(String wavelength)
        {
            WavelengthValue = wavelength;
        }

        public string WavelengthValue { get; set; }
    }

    #endregion

    /// <summary>
    /// The section objects are created once in the constructor and then updated in place by the
    /// methods here, while WavelengthsList, TestFile and OlmNode are reassigned.
    /// </summary>
    class OlmJobValidator
    {
        /// <summary>
        /// True after LoadFromXml, even when its node is null, and false after
        /// LoadFromReferenceFile; UpdateToDefaultValues leaves it as it was.
        /// </summary>
        internal bool IsTemplateLoaded = false;
        internal TestEquipmentInformation TestEquipmentInformation { get; set; }
        internal List<Wavelength> WavelengthsList { get; set; }
        internal TestParameters TestParameters { get; set; }
        internal TestSettings TestSettings { get; set; }
        internal OlmLinkDefinition OlmLinkDefinition { get; set; }
        internal ElementInformation ElementInformation { get; set; }
        /// <summary>
        /// Set only by LoadFromReferenceFile and cleared by UpdateToDefaultValues. While non-null
        /// it takes precedence over OlmNode in every SetDefault method, and LoadFromReferenceFile
        /// does not clear OlmNode, so both can be set at once.
        /// </summary>
        internal ITestFile TestFile { get; private set; }
        internal Thresholds Thresholds { get; set; }
        internal CustomElementCollection CustomElementCollection { get; set; }
        internal PassFailVerdict PassFailVerdict { get; set; }
        internal MacrobendValidation MacrobendValidation { get; set; }
        /// <summary>
        /// Template root stored by LoadFromXml; its child sections are re-read whenever a
        /// SetDefault method runs without a TestFile.
        /// </summary>
        internal XmlNode OlmNode { get; set; }

        internal OlmJobValidator()
        {
            TestEquipmentInformation = new TestEquipmentInformation();
            // Starts with the single wavelength 1310, the same fallback SetDefaultWavelength and
            // UpdateWavelengthList use; TestSettings is built from this list instance.
            WavelengthsList = new List<Wavelength> { new Wavelength(1310.ToString()) };
            TestParameters = new TestParameters();
            TestSettings = new TestSettings(WavelengthsList);
            OlmLinkDefinition = new OlmLinkDefinition();
            ElementInformation = new ElementInformation();
            Thresholds = new Thresholds();
            CustomElementCollection = new CustomElementCollection();
            PassFailVerdict = new PassFailVerdict();
            MacrobendValidation = new MacrobendValidation();
        }

        public void LoadFromReferenceFile(ITestFile testFile)
        {
            // Clearing the template flag marks the reference file as the active source; TestFile
            // must be stored before SetDefaultCustomElementCollection below, which reads it.
            this.IsTemplateLoaded = false;
            this.TestFile = testFile;
            // All sections come from the Summary data of the first measurement only; other
            // measurements in the file are not read here.
            Groups groups = testFile.Measurements[0].MeasurementData[Resources.Summary];
            Group testSettingGroup = groups.GroupsList["Test Settings"];
            Group additionalFields = groups.GroupsList["Additional Fields"];
            // The parameter group is picked by position, not by name: the first group for a file
            // of type "iOLM Config" and the second group for any other file type.
            Group testParameterGroup = this.TestFile.FileType == "iOLM Config" ? groups.GroupsList[0] : groups.GroupsList[1];
            Group olmLinkDefintionGroup = groups.GroupsList["Link Defintion"];


            TestEquipmentInformation.UpdateTestEquipmentInformation(testFile);
            WavelengthsList = new List<Wavelength>();
            // Distinct drops repeated wavelength strings, so a measurement reporting 1310 twice
            // yields one entry.
            foreach (var item in OlmFileProcessing.GetWavelength(testFile.Measurements[0]).Distinct())
            {
                Wavelength wavelength = new Wavelength(item);
                WavelengthsList.Add(wavelength);
            }
            // The same new list goes to parameters and settings so both agree on the wavelengths
            // just read.
            TestParameters.UpdateTestParameters(testParameterGroup, testSettingGroup, WavelengthsList, testFile.FileName);
            TestSettings.UpdateTestSettings(testSettingGroup, WavelengthsList);
            // The splitter flag is parsed from its display text by Convert.ToBoolean, which
            // accepts "True" or "False" in any case and throws a FormatException on other text.
            OlmLinkDefinition.UpdateLinkDefinition(olmLinkDefintionGroup, Convert.ToBoolean(groups.GroupsList["AdditionalContent"].Fields["IsTwoByNSplitter"].DisplayValue));

            // Thresholds are rebuilt from the file itself here, not from a template.
            Thresholds.UpdateThresholds(WavelengthsList, testFile, true);
            // Custom elements are refreshed before element information because
            // UpdateElementInformation takes the collection as input.
            SetDefaultCustomElementCollection();
            ElementInformation.UpdateElementInformation(TestFile.Measurements[0], CustomElementCollection);
        }

        public void UpdateToDefaultValues()
        {
            // Dropping TestFile first makes each SetDefault call below fall back to OlmNode, or to
            // built-in defaults when no template is loaded.
            this.TestFile = null;
            SetDefaultTestEquipmentInformation(false);
            // Wavelengths are set before test settings, which take WavelengthsList, and custom
            // elements before element information, which takes the collection.
            SetDefaultWavelength();
            SetDefaultTestParameter(false);
            SetDefaultTestSetting(false);
            SetDefaultOlmLinkDefinition(false);
            SetDefaultCustomElementCollection();
            SetDefaultOlmElementInformation(false);

            // The threshold lists are emptied and the present-standards value nulled before
            // UpdateThresholds rebuilds them from the current wavelengths with no test file.
            Thresholds.ApplicationStandards.Clear();
            Thresholds.MeasurementThresholds.Clear();
            Thresholds.CurrentOlmThresholds.Clear();
            Thresholds.StandardsPresentInMeasurements = null;
            Thresholds.UpdateThresholds(WavelengthsList, (ITestFile)null, true);
        }

        /// <summary>
        /// Index 0 of the collection is always a placeholder named by Resources.NoCustomElement and
        /// real elements start at index 1, which is why SaveCustomElementInformation starts at 1
        /// and treats a count of 1 as empty.
        /// </summary>
        public void SetDefaultCustomElementCollection()
        {
            CustomElementCollection.Clear();
            var noneCustomElement = new CustomElement();
            noneCustomElement.Name = Resources.NoCustomElement;
            CustomElementCollection.Add(noneCustomElement);

            if (TestFile != null && TestFile.Measurements[0] != null)
            {
                // The measurement type decides which reader object the custom elements are taken
                // from; a first measurement of any other type leaves only the placeholder.
                if (TestFile.Measurements[0] is OlmMeasurment)
                {
                    foreach (CustomElement customElement in (TestFile.Measurements[0].MeasurementReaderObject as OlmMeasurement).CustomElements)
                    {
                        CustomElementCollection.Add(customElement);
                    }
                }
                else if (TestFile.Measurements[0] is OlmBdrMeasurement)
                {
                    foreach (CustomElement customElement in (TestFile.Measurements[0].MeasurementReaderObject as OlmBidirectionalMeasurement).CustomElements)
                    {
                        CustomElementCollection.Add(customElement);
                    }
                }
                
            }
            else if (OlmNode != null)
            {
                // Without a file, elements come from the template's LinkDefinition node; with
                // neither source, only the placeholder remains.
                UpdateCustomElementCollection(OlmNode.SelectSingleNode("LinkDefinition"));
            }
        }

        /// <summary>
        /// Fills element information from the file's first measurement, the template's Elements
        /// node or defaults, in that order of preference, always with the current custom elements,
        /// so SetDefaultCustomElementCollection should run first when those may have changed.
        /// </summary>
        public void SetDefaultOlmElementInformation(bool resetValidates)
        {
            if (TestFile != null)
            {
                ElementInformation.UpdateElementInformation(TestFile.Measurements[0], CustomElementCollection);
                
            }
            else if (OlmNode != null)
            {
                ElementInformation.UpdateElementInformation(OlmNode.SelectSingleNode("Elements"), CustomElementCollection);
            }
            else
            {
                ElementInformation.UpdateElementInformation(CustomElementCollection);
            }

            // When resetValidates is set, the Validate flags are reset from the template section
            // if a template is loaded, otherwise with no source; the same pattern recurs in the
            // other SetDefault methods.
            if (resetValidates)
            {
                if (OlmNode != null)
                {
                    ElementInformation.ResetValidates(OlmNode.SelectSingleNode("Elements"));
                }
                else
                {
                    ElementInformation.ResetValidates();
                }
            }
        }

        /// <summary>
        /// Rebuilds the link definition; the file branch reads the same Summary groups and splitter
        /// flag as LoadFromReferenceFile.
        /// </summary>
        internal void SetDefaultOlmLinkDefinition(bool resetValidates)
        {
            if (TestFile != null)
            {
                Groups groups = TestFile.Measurements[0].MeasurementData[Resources.Summary];
                Group olmLinkDefintionGroup = groups.GroupsList["Link Defintion"];
                OlmLinkDefinition.UpdateLinkDefinition(olmLinkDefintionGroup, Convert.ToBoolean(groups.GroupsList["AdditionalContent"].Fields["IsTwoByNSplitter"].DisplayValue));
            }
            else if (OlmNode != null)
            {
                OlmLinkDefinition.UpdateLinkDefintion(OlmNode.SelectSingleNode("LinkDefinition"));
            }
            else
            {
                OlmLinkDefinition.UpdateOlmLinkDefinition();
            }


            if (resetValidates)
            {
                if (OlmNode != null)
                {
                    OlmLinkDefinition.ResetValidates(OlmNode.SelectSingleNode("LinkDefinition"));
                }
                else
                {
                    OlmLinkDefinition.ResetValidates();
                }
            }
        }

        /// <summary>
        /// Rebuilds WavelengthsList from the current source. The file branch assigns a new list
        /// and, unlike LoadFromReferenceFile, keeps duplicates; the template branch copies
        /// TestParameters.WavelengthData as last loaded; with no source the list holds only "1310".
        /// </summary>
        internal void SetDefaultWavelength()
        {
            WavelengthsList.Clear();
            if (this.TestFile != null)
            {
                WavelengthsList = new List<Wavelength>();
                foreach (var item in OlmFileProcessing.GetWavelength(TestFile.Measurements[0]))
                {
                    Wavelength wavelength = new Wavelength(item);
                    WavelengthsList.Add(wavelength);
                }
            }
            else if (OlmNode != null)
            {
                UpdateWavelengthList();
            }
            else
            {
                Wavelength wavelength = new Wavelength("1310");
                WavelengthsList.Add(wavelength);
            }
        }

        /// <summary>
        /// Refreshes equipment information from the file, the template's TestEquipmentInformation
        /// section or defaults; the reset passes null when no template is loaded.
        /// </summary>
        internal void SetDefaultTestEquipmentInformation(bool resetValidates)
        {
            if (TestFile != null)
            {
                this.TestEquipmentInformation.UpdateTestEquipmentInformation(TestFile);
            }
            else if (OlmNode != null)
            {
                this.TestEquipmentInformation.UpdateTestEquipmentInformation(OlmNode.SelectSingleNode("TestEquipmentInformation"));
            }
            else
            {
                this.TestEquipmentInformation.UpdateTestEquipmentInformation();
            }
                

            if (resetValidates)
            {
                if (OlmNode != null)
                {
                    this.TestEquipmentInformation.ResetValidates(OlmNode.SelectSingleNode("TestEquipmentInformation"));
                }
                else
                {
                    this.TestEquipmentInformation.ResetValidates(null);
                }
            }
        }

        /// <summary>
        /// The file branch looks up the parameter group by the name "Test Parameters", while
        /// LoadFromReferenceFile picks it by position; the template branch reads both the
        /// WavelengthsList and TestParameters sections.
        /// </summary>
        internal void SetDefaultTestParameter(bool resetValidates)
        {
            if (TestFile != null)
            {
                Groups groups = TestFile.Measurements[0].MeasurementData[Resources.Summary];
                Group testSettingGroup = groups.GroupsList["Test Settings"];
                Group additionalFields = groups.GroupsList["AdditionalContent"];
                Group testParameterGroup = groups.GroupsList["Test Parameters"];
                this.TestParameters.UpdateTestParameters(testParameterGroup, testSettingGroup, WavelengthsList, TestFile.FileName);
            }
            else if (OlmNode != null)
            {
                this.TestParameters.UpdateTestParameters(OlmNode.SelectSingleNode("WavelengthsList"), OlmNode.SelectSingleNode("TestParameters"));
            }
            else
            {
                this.TestParameters.UpdateTestParameters();
            }


            if (resetValidates)
            {
                if (OlmNode != null)
                {
                    TestParameters.ResetValidates(OlmNode.SelectSingleNode("WavelengthsList"), OlmNode.SelectSingleNode("TestParameters"));
                }
                else
                {
                    TestParameters.ResetValidates();
                }
            }
        }

        /// <summary>
        /// Builds the document in a fixed order; SaveCustomElementInformation appends under
        /// LinkDefinition/iCert, so it has to follow SaveLinkDefinition. Any exception from any
        /// step is swallowed and null is returned, so callers must test for null rather than catch.
        /// </summary>
        internal XmlDocument SaveXml()
        {
            XmlDocument olmDoc = null;
            try
            {
                olmDoc = new XmlDocument();
                olmDoc.LoadXml("<iOLM></iOLM>");

                TestEquipmentInformation.SaveTestEquipmentInformation(olmDoc, olmDoc.DocumentElement);
                SaveWavelengths(olmDoc, olmDoc.DocumentElement);
                TestParameters.SaveTestParameters(olmDoc, olmDoc.DocumentElement);
                TestSettings.SaveTestSettings(olmDoc, olmDoc.DocumentElement);
                OlmLinkDefinition.SaveLinkDefinition(olmDoc, olmDoc.DocumentElement);
                SaveCustomElementInformation(olmDoc, olmDoc.DocumentElement);
                Thresholds.SaveThresholds(olmDoc, olmDoc.DocumentElement);
                ElementInformation.SaveElementInformation(olmDoc, olmDoc.DocumentElement);
                PassFailVerdict.SaveVerdictInformation(olmDoc, olmDoc.DocumentElement);
                MacrobendValidation.SaveValidationStatus(olmDoc, olmDoc.DocumentElement);
            }
            catch 
            {
                olmDoc = null;
            }

            return olmDoc;
        }

        /// <summary>
        /// Writes custom elements from index 1 on, skipping the placeholder. Each gets a Caption, a
        /// Type holding the enum name, and Data entries whose Icon holds the raw bytes as Base64;
        /// UpdateCustomElementCollection reads this same layout back.
        /// </summary>
        private void SaveCustomElementInformation(XmlDocument olmDoc, XmlElement documentElement)
        {
            XmlNode customElementListElement = olmDoc.CreateNode(XmlNodeType.Element, "CustomElementList", "");

            if (CustomElementCollection.Count > 1)
            {
                for (var i = 1; i < CustomElementCollection.Count; i++)
                {
                    XmlNode customElementNode = olmDoc.CreateNode(XmlNodeType.Element, "CustomElement", "");
                    XmlNode customElementName = olmDoc.CreateNode(XmlNodeType.Element, "Caption", "");
                    customElementName.InnerText = CustomElementCollection[i].Name;
                    customElementNode.AppendChild(customElementName);
                    XmlNode customElementType = olmDoc.CreateNode(XmlNodeType.Element, "Type", "");
                    customElementType.InnerText = CustomElementCollection[i].Type.ToString();
                    customElementNode.AppendChild(customElementType);

                    XmlNode customElementDataList = olmDoc.CreateNode(XmlNodeType.Element, "CustomElementDatas", string.Empty);
                    customElementNode.AppendChild(customElementDataList);
                    foreach (var item in CustomElementCollection[i].Datas)
                    {
                        XmlNode customElementData = olmDoc.CreateNode(XmlNodeType.Element, "Data", string.Empty);
                        
                        XmlNode customElementDataName = olmDoc.CreateNode(XmlNodeType.Element, "Name", string.Empty);
                        customElementDataName.InnerText = item.Name;
                        customElementData.AppendChild(customElementDataName);
                        XmlNode customElementIcon = olmDoc.CreateNode(XmlNodeType.Element, "Icon", string.Empty);
                        customElementIcon.InnerText = Convert.ToBase64String(item.Data);
                        customElementData.AppendChild(customElementIcon);

                        customElementDataList.AppendChild(customElementData);
                    }

                    customElementListElement.AppendChild(customElementNode);
                }
            }

            // With only the placeholder, SelectedCustomElement stays empty and Value is "0";
            // otherwise both come from the link definition's iCert custom element parameter.
            XmlNode selectedCustomElement = olmDoc.CreateNode(XmlNodeType.Element, "SelectedCustomElement", "");
            if (CustomElementCollection.Count > 1)
            {
                selectedCustomElement.InnerText = OlmLinkDefinition.ICertParameter.CustomElements.Caption;
            }

            customElementListElement.AppendChild(selectedCustomElement);
            XmlNode selectedCustomElementValue = olmDoc.CreateNode(XmlNodeType.Element, "Value", "");
            selectedCustomElementValue.InnerText = CustomElementCollection.Count > 1 ? OlmLinkDefinition.ICertParameter.CustomElements.DisplayValue : '0'.ToString();
            customElementListElement.AppendChild(selectedCustomElementValue);

            // If LinkDefinition or its iCert child is absent, SelectSingleNode returns null and
            // this call throws, which SaveXml turns into a null document.
            documentElement.SelectSingleNode("LinkDefinition").SelectSingleNode("iCert").AppendChild(customElementListElement);
        }

        /// <summary>
        /// Writes the wavelength Validate flag as "True" or "False" and then one Wavelength element
        /// per entry, in list order; SetDefaultTestSetting later reads these Wavelength children
        /// from the template.
        /// </summary>
        private void SaveWavelengths(XmlDocument olmDoc, XmlElement olmElement)
        {
            XmlElement wavelengths = olmDoc.CreateElement("WavelengthsList");
            olmElement.AppendChild(wavelengths);

            XmlNode validates = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            validates.InnerText = TestParameters.WavelengthData.Validate ? "True" : "False";
            wavelengths.AppendChild(validates);
            XmlNode wavelength = null;
            foreach (var item in WavelengthsList)
            {
                wavelength = olmDoc.CreateNode(XmlNodeType.Element, "Wavelength", "");
                wavelength.InnerText = item.WavelengthValue;
                wavelengths.AppendChild(wavelength);
            }
        }

        /// <summary>
        /// Passing isWavelengthsChange as true skips both file and template and rebuilds settings
        /// from the current wavelengths alone.
        /// </summary>
        internal void SetDefaultTestSetting(bool resetValidates, bool isWavelengthsChange = false)
        {
            if (TestFile != null && !isWavelengthsChange)
            {
                Groups groups = TestFile.Measurements[0].MeasurementData[Resources.Summary];
                Group testSettingGroup = groups.GroupsList["Test Settings"];
                Group additionalFields = groups.GroupsList["Additional Fields"];
                Group testParameterGroup = groups.GroupsList["Test Parameters"];
                this.TestSettings.UpdateTestSettings(testSettingGroup, WavelengthsList);
            }
            else if (OlmNode != null && !isWavelengthsChange)
            {
                XmlNodeList wavelengths = OlmNode.SelectSingleNode("WavelengthsList").SelectNodes("Wavelength");
                List<Wavelength> currentWavelength = new List<Wavelength>();
                foreach (XmlNode wavelength in wavelengths)
                {
                    currentWavelength.Add(new Wavelength(wavelength.InnerText));
                }
                // Counts how many of the template's saved wavelengths equal 850 or 1300; the next
                // loop counts the same for the current list.
                int defaultWavelengthCount = 0; ;

                foreach (var item in "850,1300".Split(','))
                {
                    defaultWavelengthCount += currentWavelength.Where(o => o.WavelengthValue == item).Count();
                }
                int presentWavelengthCount = 0;
                foreach (var item in "850,1300".Split(','))
                {
                    presentWavelengthCount += WavelengthsList.Where(o => o.WavelengthValue == item).Count();
                }

                // Saved settings are reused only when both lists contain one of these values or
                // neither does. Saved 850 and 1300 give 2 and current 1310 and 1550 give 0, so
                // defaults are used. Saved 1310 and current 1310, 1550 both give 0, so the
                // template's TestSettings are kept.
                if ((defaultWavelengthCount == 0 && presentWavelengthCount == 0) || (defaultWavelengthCount > 0 && presentWavelengthCount > 0))
                {
                    this.TestSettings.UpdateTestSettings(OlmNode.SelectSingleNode("TestSettings"), WavelengthsList);
                }
                else
                {
                    this.TestSettings.UpdateTestSettings(WavelengthsList);
                }
            }
            else
            {
                this.TestSettings.UpdateTestSettings(WavelengthsList);
            }


            if (resetValidates)
            {
                if (OlmNode != null)
                {
                    TestSettings.ResetValidates(OlmNode.SelectSingleNode("TestSettings"));
                }
                else
                {
                    TestSettings.ResetValidates();
                }
            }
        }

        /// <summary>
        /// IsTemplateLoaded is set even for a null node, which leaves every section and OlmNode
        /// unchanged.
        /// </summary>
        public void LoadFromXml(XmlNode olmNode)
        {
            this.IsTemplateLoaded = true;
            if (olmNode != null)
            {
                OlmNode = olmNode;
                // Test parameters go first because UpdateWavelengthList reads
                // TestParameters.WavelengthData, and the resulting list then feeds TestSettings.
                this.TestParameters.UpdateTestParameters(olmNode.SelectSingleNode("WavelengthsList"), olmNode.SelectSingleNode("TestParameters"));
                this.TestEquipmentInformation.UpdateTestEquipmentInformation(olmNode.SelectSingleNode("TestEquipmentInformation"));
                UpdateWavelengthList();
                TestSettings.UpdateTestSettings(olmNode.SelectSingleNode("TestSettings"), WavelengthsList);
                OlmLinkDefinition.UpdateLinkDefintion(olmNode.SelectSingleNode("LinkDefinition"));

                List<double> olmToBeDeleteVisibleValues; 
                // The list returned through the out parameter is not used here.
                Thresholds.UpdateThresholds(olmNode.SelectSingleNode("Thresholds"), out olmToBeDeleteVisibleValues);
                // Custom elements are loaded before element information, which takes the
                // collection.
                UpdateCustomElementCollection(olmNode.SelectSingleNode("LinkDefinition"));
                ElementInformation.UpdateElementInformation(olmNode.SelectSingleNode("Elements"), CustomElementCollection);
                PassFailVerdict.UpdatePassFailVerdict(olmNode.SelectSingleNode("Verdict"));
                MacrobendValidation.UpdateMacrobendValidationStatus(olmNode.SelectSingleNode("Macrobend"));
            }
        }

        /// <summary>
        /// Resets the collection to the placeholder and then adds each CustomElement under
        /// iCert/CustomElementList that has a non-empty Caption. A missing Type keeps the element's
        /// default type, and a Data entry lacking Name or Icon is skipped.
        /// </summary>
        private void UpdateCustomElementCollection(XmlNode xmlNode)
        {
            CustomElementCollection.Clear();
            var noCustomElement = new CustomElement();
            noCustomElement.Name = Resources.NoCustomElement;
            CustomElementCollection.Add(noCustomElement);

            if (xmlNode == null)
            {
                return;
            }

            // Any exception, such as a missing iCert or CustomElementList node or invalid Base64,
            // ends the loading silently. The placeholder and the elements added before the failure
            // remain.
            try
            { 
                 XmlNodeList customElementsNode = xmlNode.SelectSingleNode("iCert").SelectSingleNode("CustomElementList").SelectNodes("CustomElement");
                if (customElementsNode != null && customElementsNode.Count > 0)
                {
                    foreach (XmlNode customElement in customElementsNode)
                    {
                        XmlNode element = customElement.SelectSingleNode("Caption");

                        if (element != null && !string.IsNullOrEmpty(element.InnerText))
                        {
                            CustomElement elem = new CustomElement();
                            elem.Name = element.InnerText;

                            XmlNode type = customElement.SelectSingleNode("Type");
                            if (type != null)
                            {
                                elem.Type = GetLinkElementType(type.InnerText);
                            }

                            XmlNode customElementDataList = customElement.SelectSingleNode("CustomElementDatas");
                            if (customElementDataList != null)
                            {
                                foreach (XmlNode customElementData in customElementDataList.SelectNodes("Data"))
                                {
                                    XmlNode name = customElementData.SelectSingleNode("Name");
                                    XmlNode icon = customElementData.SelectSingleNode("Icon");
                                    if (name != null && icon != null)
                                    {
                                        // The Base64 text is decoded twice, giving Data and
                                        // ImageFromData separate arrays with the same bytes.
                                        elem.Datas.Add(new CustomElementData()
                                        {
                                            Data = Convert.FromBase64String(icon.InnerText),
                                            ImageFromData = Convert.FromBase64String(icon.InnerText),
                                            Name = name.InnerText,
                                        });
                                    }
                                }
                            }

                            CustomElementCollection.Add(elem);
                        }
                    }
                }
            }
            catch 
            { 
            }
        }
        /// <summary>
        /// Enum.Parse is case-sensitive and accepts the member names SaveCustomElementInformation
        /// writes, as well as numeric strings; any text it rejects maps to LaunchPatchcord.
        /// </summary>
        private LinkElementType GetLinkElementType(string innerText)
        {
            try
            {
                return (LinkElementType)Enum.Parse(typeof(LinkElementType), innerText);
            }
            catch 
            {
                return LinkElementType.LaunchPatchcord;
            }
        }

        /// <summary>
        /// Clears the current list in place and refills it from the TestParameters.WavelengthData
        /// values; when that data is null or empty the list holds only "1310".
        /// </summary>
        private void UpdateWavelengthList()
        {

            WavelengthsList.Clear();
            if (this.TestParameters.WavelengthData!= null && this.TestParameters.WavelengthData.Values.Count > 0)
            {
                foreach (var item in this.TestParameters.WavelengthData.Values)
                {
                    WavelengthsList.Add(new Wavelength(item));
                }
            }
            else
            {
                WavelengthsList.Add(new Wavelength("1310"));
            }
        }
    }
}
