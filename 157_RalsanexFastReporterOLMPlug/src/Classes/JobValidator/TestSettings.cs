/*
 * Builds and persists fiber-core test settings for a job validator: a list of FiberCoreSize
 * entries, each with IOR and backscatter range fields, plus a selected entry and four validate
 * flags. The list depends on the wavelengths supplied. Any wavelength whose value is exactly "850"
 * or "1300" yields the 50 µm and 62.5 µm cores; otherwise the list holds a single 9 µm core. IOR
 * and backscatter values come from FiberCoreSize defaults, from a report Group's 850 or 1550
 * fields, or from a TestSettings XML node written by SaveTestSettings. Text is globalized on save
 * and localized on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;
using System.Xml;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OLMPlug.Classes.JobValidator
{
    public class TestSettings
    {
        /// <summary>
        /// All four validate flags start true, and the list is built from the wavelengths, so
        /// FiberCoreSizeList is non-null after construction.
        /// </summary>
        public TestSettings(List<Wavelength> waveLengthsList)
        {
            this.Validate = true;
            this.FiberCoreSizeValidate = true;
            this.IorValidate = true;
            this.BackscatterValidate = true;

            // Counts the wavelengths whose value is exactly "850" or "1300". For example,
            // ["850","1550"] gives 1, so the multimode cores are built.
            int wavelengthCountBasedOnModuleSlot =
                   "850,1300".Split(',').Sum(item => waveLengthsList.Where(o => o.WavelengthValue == item).Count());
            UpdateFiberCoreList(wavelengthCountBasedOnModuleSlot);
        }

        /// <summary>
        /// A null list is created, but an existing list is kept and merged into; the public callers
        /// null it first to get a fresh list.
        /// </summary>
        private void UpdateFiberCoreList(int count)
        {
            FiberCoreSize fiberCoreSize = null;
            if (this.FiberCoreSizeList == null)
            {
                this.FiberCoreSizeList = new List<FiberCoreSize>();
            }

            if (count > 0)
            {
                fiberCoreSize = new FiberCoreSize("50 µm");
                UpdateFiberCoreSize(fiberCoreSize);
                fiberCoreSize = null;
                fiberCoreSize = new FiberCoreSize("62.5 µm");
                UpdateFiberCoreSize(fiberCoreSize);
            }
            else
            {
                fiberCoreSize = new FiberCoreSize("9 µm");
                UpdateFiberCoreSize(fiberCoreSize);
            }
        }

        /// <summary>
        /// Entries are matched by core-size text. An existing entry takes the new object's Ior and
        /// Backscatter references instead of a second entry being added, so this method never adds
        /// a duplicate size.
        /// </summary>
        private void UpdateFiberCoreSize(FiberCoreSize fiberCoreSize)
        {
            if (fiberCoreSize == null)
            {
                return;
            }

            FiberCoreSize matchingFiber = this.FiberCoreSizeList.FirstOrDefault(x => x.FiberCoreSizeValue == fiberCoreSize.FiberCoreSizeValue);
            if (matchingFiber != null)
            {
                matchingFiber.Ior = fiberCoreSize.Ior;
                matchingFiber.Backscatter = fiberCoreSize.Backscatter;
            }
            else
            {
                this.FiberCoreSizeList.Add(fiberCoreSize);
            }
        }
    
        /// <summary>
        /// Rebuilds the list the same way as the Group overload, but reads no fields. The selection
        /// is cleared and stays null until set elsewhere; Aggregate here gives the same count as
        /// Sum.
        /// </summary>
        public void UpdateTestSettings(List<Wavelength> waveLengthsList)
        {
            int wavelengthCountBasedOnModuleSlot =
                   "850,1300".Split(',').Aggregate(0, (current, item) => current + waveLengthsList.Where(o => o.WavelengthValue == item).Count());

            this.FiberCoreSizeList = null;
            this.SelectedFiberCoreSize = null;

            UpdateFiberCoreList(wavelengthCountBasedOnModuleSlot);
        }

        Group setingGroup;

        /// <summary>
        /// Rebuilds the list, then copies the group's IOR and backscatter into the entry named by
        /// the group's FiberSize field.
        /// </summary>
        public void UpdateTestSettings(Group setingGroup, List<Wavelength> wavelengthsList)
        {
            this.setingGroup = setingGroup;
            int wavelengthCountBasedOnModuleSlot =
                   "850,1300".Split(',').Sum(item => wavelengthsList.Where(o => o.WavelengthValue == item).Count());

            this.FiberCoreSizeList = null;
            this.SelectedFiberCoreSize = null;

            UpdateFiberCoreList(wavelengthCountBasedOnModuleSlot);
            // Returns with no selection when there is no group or its FiberSize field indexer
            // yields null.
            if (this.FiberCoreSizeList == null || this.FiberCoreSizeList.Count <= 0 || this.setingGroup == null || this.setingGroup.Fields["FiberSize"] == null)
            {
                return;
            }

            // The field names follow the list just built: a count above zero means multimode cores
            // and therefore the 850 fields, and otherwise the 1550 fields.
            var IORField = wavelengthCountBasedOnModuleSlot > 0 ? "IOR850" : "IOR1550";
            var BSField = wavelengthCountBasedOnModuleSlot > 0 ? "Backscatter850" : "Backscatter1550";

            BuildFields(IORField, BSField);
        }

        private void BuildFields(string iorField, string bsField)
        {
            // FiberSize display text must equal a core-size text exactly, e.g. "62.5 µm". No match
            // leaves the selection null and the ranges at their defaults.
            this.SelectedFiberCoreSize = this.FiberCoreSizeList.FirstOrDefault(x => x.FiberCoreSizeValue == this.setingGroup.Fields["FiberSize"].DisplayValue);
            if (this.SelectedFiberCoreSize == null)
            {
                return;
            }

            Field field = this.setingGroup.Fields[iorField];
            if (field != null)
            {
                this.SelectedFiberCoreSize.Ior.UpdateField(field);
            }

            field = this.setingGroup.Fields[bsField];
            if (field != null)
            {
                this.SelectedFiberCoreSize.Backscatter.UpdateField(field);
            }
        }

        /// <summary>
        /// Unlike OlmLinkDefinition.ResetValidates, every flag here is set to true.
        /// </summary>
        internal void ResetValidates()
        {
            this.Validate = true;
            this.FiberCoreSizeValidate = true;
            this.IorValidate = true;
            this.BackscatterValidate = true;
        }

        /// <summary>
        /// Loads from a TestSettings node; a null node changes nothing. Clear relies on
        /// FiberCoreSizeList being non-null, which the constructor ensures.
        /// </summary>
        internal void UpdateTestSettings(XmlNode xmlNode, List<Wavelength> wavelengthList)
        {
            if (xmlNode != null)
            {
                AssignValidateNodes(xmlNode);

                // The list is replaced by the XML entries. They are added directly, not through
                // UpdateFiberCoreSize, so repeated sizes in the XML remain repeated.
                this.FiberCoreSizeList.Clear();
                FiberCoreSize fiberCoreSize = null;
                XmlNodeList fiberCoreSizeListNode = xmlNode.SelectNodes("FiberCoreSize");
                if (fiberCoreSizeListNode != null && fiberCoreSizeListNode.Count > 0)
                {
                    foreach (XmlNode fiberCoreSizeNode in fiberCoreSizeListNode)
                    {
                        XmlNode valueNode = fiberCoreSizeNode.SelectSingleNode("Value");
                        if (valueNode != null && !string.IsNullOrEmpty(valueNode.InnerText))
                        {
                            fiberCoreSize = new FiberCoreSize(valueNode.InnerText);
                        }

                        if (fiberCoreSize != null)
                        {
                            // The stored text is localized on a clone, so the loaded document is
                            // not modified. The default entry the constructor put in Values is
                            // cleared before the stored value is applied.
                            XmlNode iorNode = GetLocalizeNode(fiberCoreSizeNode.SelectSingleNode("IOR"));
                            if (iorNode != null)
                            {
                                fiberCoreSize.Ior.Values.Clear();
                                fiberCoreSize.Ior.UpdateField(iorNode);
                            }

                            XmlNode backscatterNode = GetLocalizeNode(fiberCoreSizeNode.SelectSingleNode("Backscatter"));
                            if (backscatterNode != null)
                            {
                                fiberCoreSize.Backscatter.Values.Clear();
                                fiberCoreSize.Backscatter.UpdateField(backscatterNode);
                            }

                            this.FiberCoreSizeList.Add(fiberCoreSize);
                        }
                    }
                }

                // The entry named by SelectedFiberCore is selected, and the first entry is used
                // otherwise. A name with no match makes First throw InvalidOperationException,
                // which is caught to fall back to index 0.
                if (this.FiberCoreSizeList.Count > 0)
                {
                    string selectedFiberCore = GetSelectedFiberCoreFromXml(xmlNode);
                    if (!string.IsNullOrEmpty(selectedFiberCore))
                    {
                        try
                        {
                            this.SelectedFiberCoreSize = this.FiberCoreSizeList.First(x => x.FiberCoreSizeValue == selectedFiberCore);
                        }
                        catch
                        {
                            this.SelectedFiberCoreSize = this.FiberCoreSizeList[0];
                        }
                    }
                    else
                    {
                        this.SelectedFiberCoreSize = this.FiberCoreSizeList[0];
                    }
                }
            }
        }

        /// <summary>
        /// Returns a deep copy whose text is localized, or null for null input.
        /// </summary>
        private XmlNode GetLocalizeNode(XmlNode xmlNode)
        {
            if (xmlNode == null)
            {
                return null;
            }

            XmlNode clonedNode = xmlNode.CloneNode(true);
            clonedNode.InnerText = Ralsanex.FastReporter.Common.UI.Controls.Extensions.UpdateToLocalize(clonedNode.InnerText);
            return clonedNode;
        }

        /// <summary>
        /// A missing SelectedFiberCore node makes InnerText throw NullReferenceException, which is
        /// swallowed. The empty result makes the caller select the first entry.
        /// </summary>
        private string GetSelectedFiberCoreFromXml(XmlNode xmlNode)
        {
            string selectedFiberCore = string.Empty;
            if (xmlNode != null)
            {
                try
                {
                    selectedFiberCore = xmlNode.SelectSingleNode("SelectedFiberCore").InnerText;
                }
                catch { }
            }

            return selectedFiberCore;
        }

        /// <summary>
        /// Each flag changes only when its node exists. Convert.ToBoolean accepts "True" or "False"
        /// in any case, with surrounding spaces; empty or other text throws FormatException, unlike
        /// OlmLinkDefinition, which skips empty text.
        /// </summary>
        private void AssignValidateNodes(XmlNode xmlNode)
        {
            XmlNode validateNode = xmlNode.SelectSingleNode("Validate");
            if (validateNode != null)
            {
                this.Validate = System.Convert.ToBoolean(validateNode.InnerText);
            }

            XmlNode fiberCoreSizeValidateNode = xmlNode.SelectSingleNode("FiberCoreSizeValidate");
            if (fiberCoreSizeValidateNode != null)
            {
                this.FiberCoreSizeValidate = System.Convert.ToBoolean(fiberCoreSizeValidateNode.InnerText);
            }

            XmlNode iorValidateNode = xmlNode.SelectSingleNode("IORValidate");
            if (iorValidateNode != null)
            {
                this.IorValidate = System.Convert.ToBoolean(iorValidateNode.InnerText);
            }

            XmlNode backscatterValidateNode = xmlNode.SelectSingleNode("BackscatterValidate");
            if (backscatterValidateNode != null)
            {
                this.BackscatterValidate = System.Convert.ToBoolean(backscatterValidateNode.InnerText);
            }
        }

        /// <summary>
        /// Writes the four flags, then SelectedFiberCore, then one FiberCoreSize element per entry
        /// with Value, IOR and Backscatter children. These are the names
        /// UpdateTestSettings(XmlNode, ...) reads. SelectedFiberCoreSize must be non-null here or a
        /// NullReferenceException is thrown.
        /// </summary>
        internal void SaveTestSettings(XmlDocument olmDoc, XmlElement olmElement)
        {
            XmlElement testSettingNode = olmDoc.CreateElement("TestSettings");
            olmElement.AppendChild(testSettingNode);

            AppendBooleanNode(olmDoc, testSettingNode, "Validate", this.Validate);
            AppendBooleanNode(olmDoc, testSettingNode, "FiberCoreSizeValidate", this.FiberCoreSizeValidate);
            AppendBooleanNode(olmDoc, testSettingNode, "IORValidate", this.IorValidate);
            AppendBooleanNode(olmDoc, testSettingNode, "BackscatterValidate", this.BackscatterValidate);

            AppendSelectedFiberCoresSizeNode(olmDoc, testSettingNode, "SelectedFiberCore", this.SelectedFiberCoreSize.FiberCoreSizeValue);

            foreach (FiberCoreSize fiberCoreSize in FiberCoreSizeList)
            {
                XmlNode xmlNode = olmDoc.CreateNode(XmlNodeType.Element, "FiberCoreSize", "");
                AppendValueNode(olmDoc, xmlNode, "Value", fiberCoreSize.FiberCoreSizeValue);
                // Display values are globalized before writing, the reverse of GetLocalizeNode on
                // load.
                AppendValueNode(olmDoc, xmlNode, "IOR", fiberCoreSize.Ior.DisplayValue.UpdateToGlobalize());
                AppendValueNode(olmDoc, xmlNode, "Backscatter", fiberCoreSize.Backscatter.DisplayValue.UpdateToGlobalize());
                testSettingNode.AppendChild(xmlNode);
            }
        }

        private void AppendSelectedFiberCoresSizeNode(XmlDocument olmDoc, XmlElement testSettingNode, string nodeString, string fiberCoreSizeValue)
        {
            XmlNode pulseWidthNode = olmDoc.CreateNode(XmlNodeType.Element, nodeString, "");
            pulseWidthNode.InnerText = fiberCoreSizeValue;
            testSettingNode.AppendChild(pulseWidthNode);
        }

        /// <summary>
        /// Parses the text before the first space with the current culture, e.g. "62.5 µm" gives
        /// 62.5, then converts that from Micro to None with ToUnit.
        /// </summary>
        private double GetFiberCoreSizeValue(string fiberCoreSizeValue)
        {
            return Ralsanex.Kernos.Convert.ToUnit(System.Convert.ToDouble(fiberCoreSizeValue.Split(' ').ToList().FirstOrDefault()), Unit.Micro, Unit.None);
        }

        private void AppendBooleanNode(XmlDocument olmDoc, XmlElement testSettingNode, string node, bool value)
        {
            XmlNode backscatterValidateNode = olmDoc.CreateNode(XmlNodeType.Element, node, "");
            backscatterValidateNode.InnerText = value ? "True" : "False";
            testSettingNode.AppendChild(backscatterValidateNode);
        }

        private void AppendValueNode(XmlDocument olmDoc, XmlNode fiberNode, string node, string value)
        {
            XmlNode valueNode = olmDoc.CreateNode(XmlNodeType.Element, node, "");
            valueNode.InnerText = value;
            fiberNode.AppendChild(valueNode);
        }

        /// <summary>
        /// Creates an element holding the given text, but does not attach it to any parent.
        /// </summary>
        private XmlNode GetNode(XmlDocument olmDoc, string type, string value)
        {
            XmlNode node = olmDoc.CreateNode(XmlNodeType.Element, type, "");
            node.InnerText = value;
            return node;
        }

        /// <summary>
        /// Re-reads only the four flags; the list and selection stay as they are. A null node
        /// throws NullReferenceException.
        /// </summary>
        internal void ResetValidates(XmlNode xmlNode)
        {
            AssignValidateNodes(xmlNode);
        }

        public bool Validate
        {
            get;
            set;
        }

        public bool FiberCoreSizeValidate
        {
            get;
            set;
        }

        public bool IorValidate
        {
            get;
            set;
        }

        public bool BackscatterValidate
        {
            get;
            set;
        }

        public List<FiberCoreSize> FiberCoreSizeList
        {
            get;
            set;
        }

        public FiberCoreSize SelectedFiberCoreSize
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Holds one core size's IOR and backscatter range fields. Their ranges, captions and default
    /// values are chosen by exact match on the core-size text.
    /// </summary>
    public class FiberCoreSize
    {
        public FiberCoreSize(string fiberCoreSizeValue)
        {
            // Null or whitespace text leaves FiberCoreSizeValue, Ior and Backscatter all null.
            if (!string.IsNullOrWhiteSpace(fiberCoreSizeValue))
            {
                // Only "9 µm" uses 1550 for the captions; every other text, including unknown
                // ones, uses 850.
                int wavelength = fiberCoreSizeValue == "9 µm" ? 1550 : 850;

                this.FiberCoreSizeValue = fiberCoreSizeValue;
                // Both properties are null in a new object, so these blocks always run. The IOR
                // range is 1.0 to 2.0 for every size.
                if (this.Ior == null)
                {
                    this.Ior = new Ralsanex.FastReporter.ContractLayer.Classes.JobValidatorRangeFields();
                    this.Ior.MinValue = 1.0.ToString();
                    this.Ior.MaxValue = 2.0.ToString();
                }

                if (this.Backscatter == null)
                {
                    this.Backscatter = new Ralsanex.FastReporter.ContractLayer.Classes.JobValidatorRangeFields();
                    // Each backscatter range spans 10 below to 10 above that size's default value.
                    // For example, 50 µm defaults to -66.3 with a range of -76.3 to -56.3. Unknown
                    // sizes get the 9 µm range.
                    switch (fiberCoreSizeValue)
                    {
                        case "9 µm":
                            this.Backscatter.MinValue = (-91.87).ToString();
                            this.Backscatter.MaxValue = (-71.87).ToString();
                            break;
                        case "50 µm":
                            this.Backscatter.MinValue = (-76.3).ToString();
                            this.Backscatter.MaxValue = (-56.3).ToString();
                            break;
                        case "62.5 µm":
                            this.Backscatter.MinValue = (-73.1).ToString();
                            this.Backscatter.MaxValue = (-53.1).ToString();
                            break;
                        default:
                            this.Backscatter.MinValue = (-91.87).ToString();
                            this.Backscatter.MaxValue = (-71.87).ToString();
                            break;
                    }
                }

                // The wavelength is converted from Nano to None, then formatted by the current
                // OTDR formatter and followed by the wavelength unit.
                this.Ior.Caption = Ralsanex.FastReporter.iOLM.Properties.Resources.IOR_Caption + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Ralsanex.Kernos.Convert.ToUnit(wavelength, Unit.Nano, Unit.None)) + " " + OtdrOlmConstants.WavelengthUnit + ")";
                this.Backscatter.Caption = Ralsanex.FastReporter.iOLM.Properties.Resources.Backscatter_Caption + " (" + OtdrFormatter.CurrentFormatter.FormatWavelength(Ralsanex.Kernos.Convert.ToUnit(wavelength, Unit.Nano, Unit.None)) + " " + OtdrOlmConstants.WavelengthUnit + ")";

                // With no test file, the defaults from UpdateIorBackscatterValue are applied.
                UpdateIorBackscatterValue(fiberCoreSizeValue, null);
            }
        }

        /// <summary>
        /// Runs the default constructor first, then replaces the defaults with the test file's
        /// values where they apply.
        /// </summary>
        public FiberCoreSize(string fiberCoreSizeValue, Ralsanex.FastReporter.ContractLayer.ITestFile testFile) : this(fiberCoreSizeValue)
        {
            if (!string.IsNullOrWhiteSpace(fiberCoreSizeValue))
            {
                UpdateIorBackscatterValue(fiberCoreSizeValue, testFile);
            }
        }

        internal void UpdateFiberCoreSize()
        {
        }

        /// <summary>
        /// Reads FiberSize and the matching IOR and backscatter fields from the first measurement's
        /// Summary "Test Settings" group, but only for OLM measurements. These values are used only
        /// when the file's FiberSize equals v. For example, v "50 µm" with a "9 µm" file ignores
        /// the file and uses 1.482000 and -66.30. Any other v leaves Ior and Backscatter unchanged.
        /// A test file must have at least one measurement.
        /// </summary>
        internal void UpdateIorBackscatterValue(string v, Ralsanex.FastReporter.ContractLayer.ITestFile testFile)
        {
            string fiberSizeValue = string.Empty;
            string iorValue = string.Empty;
            string backscatterValue = string.Empty;

            if (testFile != null)
            {
                if (testFile.Measurements[0] is OlmMeasurment || testFile.Measurements[0] is OlmBdrMeasurement)
                {
                    Ralsanex.FastReporter.ContractLayer.Field iorField = null, bsField = null;
                    fiberSizeValue = testFile.Measurements[0].MeasurementData["Summary"].GroupsList["Test Settings"].Fields["FiberSize"].DisplayValue;
                    if (fiberSizeValue == "50 µm" || fiberSizeValue == "62.5 µm")
                    {
                        iorField = testFile.Measurements[0].MeasurementData["Summary"].GroupsList["Test Settings"].Fields["IOR850"];
                        bsField = testFile.Measurements[0].MeasurementData["Summary"].GroupsList["Test Settings"].Fields["Backscatter850"];
                    }
                    else if (fiberSizeValue == "9 µm")
                    {
                        iorField = testFile.Measurements[0].MeasurementData["Summary"].GroupsList["Test Settings"].Fields["IOR1550"];
                        bsField = testFile.Measurements[0].MeasurementData["Summary"].GroupsList["Test Settings"].Fields["Backscatter1550"];
                    }

                    if (iorField != null)
                    {
                        iorValue = iorField.DisplayValue;
                    }

                    if (bsField != null)
                    {
                        backscatterValue = bsField.DisplayValue;
                    }
                }
            }

            if (!string.IsNullOrEmpty(v))
            {
                switch (v)
                {
                    case "9 µm":
                        this.Ior.Values.Clear();
                        // Each case clears Values and adds the single DisplayValue. Defaults use
                        // the current culture, with F6 for IOR (1.468325 gives "1.468325") and F2
                        // for backscatter (-81.87 gives "-81.87").
                        this.Ior.DisplayValue = !string.IsNullOrEmpty(iorValue) && v == fiberSizeValue ? iorValue : (1.468325.ToString("F6"));
                        this.Ior.Values.Add(this.Ior.DisplayValue);
                        this.Backscatter.Values.Clear();
                        this.Backscatter.DisplayValue = !string.IsNullOrEmpty(backscatterValue) && v == fiberSizeValue ? backscatterValue : ((-81.87).ToString("F2"));
                        this.Backscatter.Values.Add(this.Backscatter.DisplayValue);
                        break;
                    case "50 µm":
                        this.Ior.Values.Clear();
                        this.Ior.DisplayValue = !string.IsNullOrEmpty(iorValue) && v == fiberSizeValue ? iorValue : (1.482.ToString("F6"));
                        this.Ior.Values.Add(this.Ior.DisplayValue);
                        this.Backscatter.Values.Clear();
                        this.Backscatter.DisplayValue = !string.IsNullOrEmpty(backscatterValue) && v == fiberSizeValue ? backscatterValue : ((-66.3).ToString("F2"));
                        this.Backscatter.Values.Add(this.Backscatter.DisplayValue);
                        break;
                    case "62.5 µm":
                        this.Ior.Values.Clear();
                        this.Ior.DisplayValue = !string.IsNullOrEmpty(iorValue) && v == fiberSizeValue ? iorValue : (1.496.ToString("F6"));
                        this.Ior.Values.Add(this.Ior.DisplayValue);
                        this.Backscatter.Values.Clear();
                        this.Backscatter.DisplayValue = !string.IsNullOrEmpty(backscatterValue) && v == fiberSizeValue ? backscatterValue : ((-63.1).ToString("F2"));
                        this.Backscatter.Values.Add(this.Backscatter.DisplayValue);
                        break;
                }
            }
        }

        public string FiberCoreSizeValue
        {
            get;
            set;
        }

        public Ralsanex.FastReporter.ContractLayer.Classes.JobValidatorRangeFields Ior
        {
            get;
            set;
        }

        public Ralsanex.FastReporter.ContractLayer.Classes.JobValidatorRangeFields Backscatter
        {
            get;
            set;
        }
    }
}
