/*
 * Holds the sections of an OTDR job (test equipment, parameters, settings, thresholds, events and
 * verdict) and fills them from one of three sources: a loaded reference test file, a saved job XML
 * node, or built-in defaults built around a single 1310 wavelength. The SetDefault and reset
 * helpers check the sources in a fixed order: TestFile first, then OtdrNode, then the defaults.
 * SaveXml writes every section under an OTDR root, and LoadFromXml reads the same layout back. The
 * wavelength list and the selected wavelength are worked out before the sections that take them as
 * arguments. OtdrCommon models one editable field with its value, default, range and preset
 * choices, and Object adds XmlSerializer string round-trips.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Common.UI.Controls;
using System.Xml;
using System.ComponentModel;
using System.Globalization;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{
    /// <summary>
    /// Shared state for one OTDR job. WavelengthsList and SelectedWavelength are recomputed on
    /// every load or reset and then passed to the section objects that depend on them.
    /// </summary>
    internal sealed class OtdrJobValidator
    {
        /// <summary>
        /// Holds either one wavelength string or the localized Resource.All text. It is stored as
        /// the English "All" in XML and mapped back to Resource.All on load.
        /// </summary>
        internal string SelectedWavelength { get; set; }
        internal List<Wavelength> WavelengthsList { get; set; }
        internal TestEquipmentInformation TestEquipmentInformation { get; set; }
        internal TestParameters TestParameters { get; set; }
        internal TestSettings TestSettings { get; set; }
        internal Thresholds Thresholds { get; set; }
        internal EventsInformation EventsInformation { get; set; }
        internal PassFailVerdict PassFailVerdict { get; set; }
        /// <summary>
        /// Only LoadFromReferenceFile sets this to a file. The reset and update methods set it back
        /// to null so that the defaults come from OtdrNode or the built-in values.
        /// </summary>
        internal ITestFile TestFile { get; private set; }
        /// <summary>
        /// Set by LoadFromXml and never cleared in this class, so later resets keep rebuilding from
        /// the last saved job node.
        /// </summary>
        internal XmlNode OtdrNode { get; set; }

        /// <summary>
        /// Starts with a single 1310 list, which is handed to TestParameters and TestSettings.
        /// SelectedWavelength stays null until a load or reset runs.
        /// </summary>
        internal OtdrJobValidator()
        {
            WavelengthsList = new List<Wavelength> { new Wavelength("1310") };
            TestEquipmentInformation = new TestEquipmentInformation();
            TestParameters = new TestParameters(WavelengthsList);
            TestSettings = new TestSettings(WavelengthsList);
            Thresholds = new Thresholds();
            EventsInformation = new EventsInformation();
            PassFailVerdict = new PassFailVerdict();
        }

        internal void LoadFromReferenceFile(ITestFile testFile)
        {
            // TestFile must be assigned before GetDefaultWavelength, because that method reads it
            // to collect the file's wavelengths and also sets SelectedWavelength.
            TestFile = testFile;
            WavelengthsList = GetDefaultWavelength();
            TestEquipmentInformation.UpdateTestEquipmentInformation(testFile);
            TestSettings.UpdateTestSettings(testFile);
            TestParameters.UpdateTestParameters(testFile);
            Thresholds.UpdateThresholds(WavelengthsList, testFile, null, true);
            IMeasurement measurement = null;

            // A plain OTDR file takes its first measurement. Other file types take the first
            // bidirectional measurement; when there is none, Find yields null and the events are
            // built without a measurement.
            if (testFile.FileType == "OTDR")
            {
                measurement = TestFile.Measurements[0];
            }
            else
            {
                measurement = TestFile.Measurements.Find(measure => measure.Direction == MeasurementDirection.Bidir);
            }
            EventsInformation.UpdateEventInformation(false, measurement);
        }

        /// <summary>
        /// Clears TestFile first so that every helper below falls through to OtdrNode or the
        /// built-in defaults. Unlike UpdateToDefaultValues, it uses the Reset methods and also
        /// clears the verdict's validation flags.
        /// </summary>
        internal void ResetToDefaultValues()
        {
            TestFile = null;
            WavelengthsList = GetDefaultWavelength();
            SetDefaultTestEquipmentInformation(false);
            ResetTestParameter();
            ResetTestSetting();
            TestFile = null;
            Thresholds.UpdateThresholds(WavelengthsList, null, null, true);
            SetDefaultEventInformation(false);
            
            PassFailVerdict.ResetValidates();
        }

        private void ResetTestSetting()
        {
            // With a saved job node, the settings are rebuilt from its TestSettings child and the
            // current selection; without one, they are rebuilt from the wavelength list alone.
            if(OtdrNode != null)
            {
                TestSettings.ResetTestSetting(OtdrNode.SelectSingleNode("TestSettings"), WavelengthsList, SelectedWavelength);
            }
            else
            {
                TestSettings.ResetTestSetting(WavelengthsList);
            }
        }

        private void ResetTestParameter()
        {
            // Same source choice as ResetTestSetting, but applied to the TestParameters child.
            if (OtdrNode != null)
            {
                TestParameters.ResetTestParameter(OtdrNode.SelectSingleNode("TestParameters"), SelectedWavelength);
            }
            else
            {
                TestParameters.ResetTestParameter(WavelengthsList);
            }
                
        }

        /// <summary>
        /// Rebuilds the values like ResetToDefaultValues but passes false for every resetValidate
        /// flag and leaves PassFailVerdict untouched. Equipment information is refreshed before the
        /// wavelength list is recomputed; with TestFile null, both come from OtdrNode or the
        /// defaults.
        /// </summary>
        public void UpdateToDefaultValues()
        {
            TestFile = null;
            SetDefaultTestEquipmentInformation(false);
            WavelengthsList = GetDefaultWavelength();
            SetDefaultTestParameter(false);
            SetDefaultTestSetting(false);
            TestFile = null;
            
            Thresholds.UpdateThresholds(WavelengthsList, null, null,true);
            SetDefaultEventInformation(false);
        }

        /// <summary>
        /// Uses the same source priority as the other SetDefault methods. The file branch always
        /// uses the first measurement, whatever the file type, unlike LoadFromReferenceFile.
        /// Validation flags are reset only when resetValidate is true.
        /// </summary>
        internal void SetDefaultEventInformation(bool resetValidate)
        {
            if (TestFile != null)
            {
                EventsInformation.UpdateEventInformation(resetValidate,TestFile.Measurements[0]);
            }
            else if (OtdrNode != null)
            {
                EventsInformation.UpdateEventInformation(OtdrNode.SelectSingleNode("Events"));
            }
            else
            {
                EventsInformation.UpdateEventInformation(resetValidate, null);
            }

            if (resetValidate == false) return;

            if (OtdrNode != null)
            {
                EventsInformation.ResetValidates( OtdrNode.SelectSingleNode("Events"));
            }
            else
            {
                EventsInformation.ResetValidates();
            }
        }

        /// <summary>
        /// When wavelengthChange is true, the file and node are skipped and the settings are
        /// rebuilt from WavelengthsList only, so that they follow a new wavelength selection.
        /// </summary>
        internal void SetDefaultTestSetting(bool resetValidate,bool wavelengthChange = false)
        {
            if (TestFile != null && wavelengthChange == false)
            {
                TestSettings.UpdateTestSettings(TestFile);
            }
            else if (OtdrNode != null && wavelengthChange == false)
            {
                TestSettings.UpdateTestSettings(OtdrNode.SelectSingleNode("TestSettings"), WavelengthsList, SelectedWavelength,true);
            }
            else
            {
                TestSettings.UpdateTestSettings(WavelengthsList);
            }

            if (resetValidate == true)
            {
                if (OtdrNode != null)
                {
                    TestSettings.ResetValidates(OtdrNode.SelectSingleNode("TestSettings"));
                }
                else
                {
                    TestSettings.ResetValidates();
                }
            }
        }

        /// <summary>
        /// Builds the wavelength list and sets SelectedWavelength as a side effect. From a file, it
        /// collects the distinct wavelengths of OTDR measurements in ascending numeric order; for
        /// example, measurements at 1550, 1310 and 1550 give 1310 and 1550 with SelectedWavelength
        /// set to Resource.All. A single wavelength becomes the selection, and a file with no OTDR
        /// measurements yields an empty list and Resource.All.
        /// </summary>
        internal List<Wavelength> GetDefaultWavelength()
        {
            List<Wavelength> wavelengthsList = new List<Wavelength>();
            if (TestFile != null)
            {
                // The double key removes duplicate wavelengths and keeps them sorted, while the
                // value keeps the text exactly as it was formatted.
                var sb = new SortedDictionary<double, string>();
                foreach (IMeasurement measure in TestFile.Measurements)
                {
                    if(measure is OtdrMeasurement)
                    {
                        string width = ((OtdrMeasurement)measure).MeasurementWavelength.ToString();
                        double wd = double.NaN;
                        // Both ToString and TryParse use the current culture, so the round trip
                        // stays consistent. Text that does not parse is skipped.
                        if (double.TryParse(width, out wd) && sb.ContainsKey(wd) == false)
                        {
                            sb.Add(wd, width);
                        }
                    }
                }

                foreach (KeyValuePair<double, string> width in sb)
                {
                    wavelengthsList.Add(new Wavelength(width.Value));
                }
              
                if (wavelengthsList.Count == 1)
                {
                    SelectedWavelength = wavelengthsList[0].WavelengthValue;
                }
                else
                {
                   SelectedWavelength = Resource.All;
                }
            }
            else if (OtdrNode != null)
            {
                // With no file, the list and the selection come from the saved WavelengthsList
                // element written by SaveWavelengths.
                wavelengthsList = GetWavelengthList(OtdrNode);
                SelectedWavelength = GetSelectedWavelength(OtdrNode);
            }
            else
            {
                // With no source at all, the fallback is one 1310 wavelength, which is also
                // selected.
                var item = new Wavelength("1310");
                wavelengthsList.Add(item);
                SelectedWavelength = item.WavelengthValue;
            }
            return wavelengthsList;
        }

        /// <summary>
        /// Uses the same source priority as the other SetDefault methods. When validation is reset,
        /// the TestEquipmentInformation child of the node is passed, or null if there is no node.
        /// </summary>
        internal void SetDefaultTestEquipmentInformation(bool resetValidates)
        {
            if(TestFile != null)
            {
                TestEquipmentInformation.UpdateTestEquipmentInformation(TestFile);
            }
            else if (OtdrNode != null)
            {
                TestEquipmentInformation.UpdateTestEquipmentInformation(OtdrNode.SelectSingleNode("TestEquipmentInformation"));
            }
            else
            {
                TestEquipmentInformation.UpdateTestEquipmentInformation();
            }


            if (resetValidates == true)
            {
                if (OtdrNode != null)
                {
                    TestEquipmentInformation.ResetValidates(OtdrNode.SelectSingleNode("TestEquipmentInformation"));
                }
                else
                {
                    TestEquipmentInformation.ResetValidates(null);
                }
            }
        }

        /// <summary>
        /// Unlike the other SetDefault methods, the validation reset here does not take the saved
        /// node.
        /// </summary>
        internal void SetDefaultTestParameter(bool resetValidates)
        {
            if (TestFile != null)
            {
                TestParameters.UpdateTestParameters(TestFile, WavelengthsList);
            }
            else if (OtdrNode != null)
            {
                TestParameters.UpdateTestParameters(OtdrNode.SelectSingleNode("TestParameters"), WavelengthsList);
            }
            else
            {
                TestParameters.UpdateTestParameters(WavelengthsList);
            }

            if (resetValidates == true)
            {
                TestParameters.ResetValidates();                
            }
        }

        /// <summary>
        /// A null node is ignored and leaves all state unchanged. The node is kept for later
        /// resets. The wavelength list and selection are read before the parameters, settings and
        /// thresholds, which consume them. TestFile is not touched, so a file loaded earlier still
        /// takes priority in the SetDefault methods.
        /// </summary>
        public void LoadFromXml(XmlNode xmlNode)
        {
            if (xmlNode != null)
            {
                OtdrNode = xmlNode;
                TestEquipmentInformation.UpdateTestEquipmentInformation(xmlNode.SelectSingleNode("TestEquipmentInformation"));
                WavelengthsList = GetWavelengthList(xmlNode);
                SelectedWavelength = GetSelectedWavelength(xmlNode);
                TestParameters.UpdateTestParameters(xmlNode.SelectSingleNode("TestParameters"), SelectedWavelength, true);
                TestSettings.UpdateTestSettings(xmlNode.SelectSingleNode("TestSettings"), WavelengthsList, SelectedWavelength, true);
                Thresholds.LoadThresholdFromXmlFile(xmlNode, WavelengthsList);
                EventsInformation.UpdateEventInformation(xmlNode.SelectSingleNode("Events"));
                PassFailVerdict.UpdatePassFailVerdict(xmlNode.SelectSingleNode("Verdict"));
            }
        }

        /// <summary>
        /// Returns an empty string when the node, its WavelengthsList child or the
        /// SelectedWavelength child is missing.
        /// </summary>
        private string GetSelectedWavelength(XmlNode xmlNode)
        {
            string sltWavelength = string.Empty;
            if (xmlNode != null)
            {
                XmlNode wavelengnthsNode = xmlNode.SelectSingleNode("WavelengthsList");
                XmlNode selectedWavelenghtNode = wavelengnthsNode?.SelectSingleNode("SelectedWavelength");
                if (selectedWavelenghtNode != null)
                {
                    sltWavelength = GetSelectedWavelength(selectedWavelenghtNode.InnerText);
                }
            }
            return sltWavelength;
        }

        private string GetSelectedWavelength(string innerText)
        {
            // The exact, case-sensitive English "All" becomes the localized Resource.All. Any
            // other text is returned unchanged. This reverses GetSelectedWavelengthInEnglish.
            if (innerText.Equals("All"))
            {
                return Resource.All;
            }
            return innerText;
        }

        /// <summary>
        /// Reads only the Wavelength children, so the sibling Validate and SelectedWavelength
        /// elements are skipped. Each trimmed value is parsed and re-formatted in the current
        /// culture: " 1550.0 " becomes "1550", and text that does not parse is dropped.
        /// </summary>
        private List<Wavelength> GetWavelengthList(XmlNode otdrNode)
        {
            List<Wavelength> wavelengthsList = new List<Wavelength>();
            var wavelenghtsListNode = otdrNode.SelectSingleNode("WavelengthsList");

            if (wavelenghtsListNode != null)
            {
                foreach (XmlNode node in wavelenghtsListNode.ChildNodes)
                {
                    if (node.Name == "Wavelength")
                    {
                        double value;
                        if(double.TryParse(node.InnerText.Trim(), out value)) wavelengthsList.Add(new Wavelength(value.ToString(CultureInfo.CurrentCulture)));
                    }
                }
            }
            return wavelengthsList;
        }

        /// <summary>
        /// Appends the sections under an OTDR root in a fixed order. Any exception from any section
        /// makes the method return null instead of a partly written document.
        /// </summary>
        public XmlDocument SaveXml()
        {
            XmlDocument xmlDocument =null;
            try
            {
                xmlDocument = new XmlDocument();
                xmlDocument.LoadXml("<OTDR></OTDR>");
                TestEquipmentInformation.SaveTestEquipmentInformation(xmlDocument, xmlDocument.DocumentElement);
                SaveWavelengths(xmlDocument, xmlDocument.DocumentElement);
                TestParameters.SaveTestParameters(xmlDocument, xmlDocument.DocumentElement);
                TestSettings.SaveTestSettings(xmlDocument, xmlDocument.DocumentElement);
                Thresholds.SaveThresholds(xmlDocument, xmlDocument.DocumentElement);
                EventsInformation.SaveEventInformation(xmlDocument, xmlDocument.DocumentElement);
                PassFailVerdict.SaveVerdictInformation(xmlDocument, xmlDocument.DocumentElement);
            }
            catch
            {
                xmlDocument = null;
            }
           
            return xmlDocument;
        }

        /// <summary>
        /// Writes Validate (taken from TestParameters.WavelengthValidate), then SelectedWavelength,
        /// then one Wavelength element per list entry. This is the layout that GetWavelengthList
        /// and GetSelectedWavelength read back.
        /// </summary>
        private void SaveWavelengths(XmlDocument otdrDoc, XmlElement otdrElement)
        {
            var otdrWavelengths = otdrDoc.CreateElement("WavelengthsList");
            otdrElement.AppendChild(otdrWavelengths);
            XmlNode xmlWavelenghtAdded;

            var xmlNode = otdrDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            xmlNode.InnerText = TestParameters.WavelengthValidate ? "True" : "False";
            otdrWavelengths.AppendChild(xmlNode);

            var xmlNode1 = otdrDoc.CreateNode(XmlNodeType.Element, "SelectedWavelength", "");
            xmlNode1.InnerText = GetSelectedWavelengthInEnglish(SelectedWavelength);
            otdrWavelengths.AppendChild(xmlNode1);

            foreach (Wavelength wavelength in WavelengthsList)
            {
                xmlWavelenghtAdded = otdrDoc.CreateNode(XmlNodeType.Element, "Wavelength", "");
                xmlWavelenghtAdded.InnerText = wavelength.WavelengthValue;
                otdrWavelengths.AppendChild(xmlWavelenghtAdded);
            }
        }

        /// <summary>
        /// Maps the localized Resource.All back to "All", so the saved XML does not depend on the
        /// UI language.
        /// </summary>
        private string GetSelectedWavelengthInEnglish(string selectedWavelenght)
        {
            if (selectedWavelenght == Resource.All)
            {
                return "All";
            }
            return selectedWavelenght;
        }
    }

    /// <summary>
    /// Extension helpers that round-trip objects through XmlSerializer as strings.
    /// </summary>
    public static class Object
    {
        public static string Serialize(this object dataToSerialize)
        {
            // Null input gives null. The serializer is built for the runtime type, not the static
            // type.
            if (dataToSerialize == null) return null;

            using (var stringwriter = new System.IO.StringWriter())
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(dataToSerialize.GetType());
                serializer.Serialize(stringwriter, dataToSerialize);
                return stringwriter.ToString();
            }
        }

        public static T Deserialize<T>(string xmlText)
        {
            // Null or empty text gives default(T) without invoking the serializer.
            if (String.IsNullOrEmpty(xmlText)) return default(T);

            using (var stringReader = new System.IO.StringReader(xmlText))
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(stringReader);
            }
        }
    }

    /// <summary>
    /// One editable job field: Value is the current text, DefaultValue is the value to fall back
    /// to, MinValue and MaxValue bound range fields, PreDefineList holds the choices to offer, and
    /// Validate is a flag that is persisted.
    /// </summary>
    public class OtdrCommon
    {
        public OtdrCommon()
        {

        }
        public OtdrCommon(string type,string textValue)
        {

            // GetPredifineList may rewrite textValue, for example by stripping the seconds suffix
            // of a Duration, before it is stored. This constructor leaves DefaultValue unset and
            // Validate false.
            PreDefineList = GetPredifineList(type,ref textValue);
            Value = textValue;
        }

        public OtdrCommon(string textValue)
        {
            // With the empty type, the preset list contains only the value itself. This
            // constructor also sets the default and marks the field as validated.
            PreDefineList = GetPredifineList(string.Empty, ref textValue);
            Value = textValue;
            DefaultValue = textValue;
            Validate = true;
        }

        public void UpdateOtdrField(string textValue)
        {
            PreDefineList = GetPredifineList(string.Empty, ref textValue);
            Value = textValue;
            DefaultValue = textValue;
        }

        public void UpdateOnlyValueField(string textValue)
        {
            Value = textValue;
        }

        /// <summary>
        /// The value is the physical event count of the measurement's SinglePulseTrace. It falls
        /// back to 5 when there is no measurement, when the measurement is not an OTDR one, or when
        /// PhysicalEvents is null. DefaultValue is stored as an int here, whereas the other
        /// overloads store a string.
        /// </summary>
        internal void UpdateOtdrField( IMeasurement measurement=null)
        {
            int eventCount = 5;
            if(measurement != null && measurement is OtdrMeasurement)
            {
                eventCount = ((SinglePulseTrace)measurement.MeasurementReaderObject).PhysicalEvents?.Count ?? eventCount; 
            }
            DefaultValue = eventCount;
            Value = eventCount.ToString();
            PreDefineList = new List<string> { eventCount.ToString() };
        }

        public void UpdateOtdrField(string type,string textValue)
        {
            PreDefineList = GetPredifineList(type, ref textValue);
            Value = textValue;
            DefaultValue = textValue;
        }

        /// <summary>
        /// The displayed value is chosen in this order: displayVal if it is given; otherwise the
        /// field's DisplayValue, with "---" replaced by zero at SignificantDigit decimals
        /// (SignificantDigit 2 gives "0.00" in a culture that uses '.'). Range fields supply their
        /// minimum, maximum and default. Other fields take the field default only when no
        /// displayVal is given. The preset list is then chosen by the field's Name.
        /// </summary>
        public void UpdateOtdrField(Field field, string displayVal = "")
        {
            var val = string.IsNullOrEmpty(displayVal) ? (field.DisplayValue == "---" ? $"{0.ToString("F" + field.SignificantDigit)}" : $"{field.DisplayValue}") : displayVal;         
            var rangeField = field as RangeField;
           
            if (rangeField != null)
            {
                MinValue = rangeField.MinValue;
                MaxValue = rangeField.MaxValue;
                DefaultValue = rangeField.DefaultValue;
            }
            else
            {
                if(string.IsNullOrEmpty(displayVal))
                    DefaultValue = field.DefaultValue;
                else
                    val = displayVal;
            }

            PreDefineList = GetPredifineList(field.Name, ref val);
            Value = val;       
        }

        public bool Validate { get; set; }

        public string Value { get; set; }

        public List<string> PreDefineList { get; set; }

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public object DefaultValue { get; set; }

        /// <summary>
        /// Builds the choices for a field type and may normalize displayValue through ref. For
        /// Range, the fixed metre distances are converted to the current distance unit and shown
        /// with four decimals. For Pulse, the fixed labels are localized. The current value is
        /// appended when it is not already present. Any other type yields a list that holds only
        /// the value.
        /// </summary>
        private List<string> GetPredifineList(string type,ref string displayValue)
        {

            List<string> preDefineList = new List<string>();
            switch (type)
            {
                case "Range":
                    var rangeFormat = "F4";
                    foreach (var tmpValue in "1250, 2500, 5000, 10000, 20000, 40000, 80000, 160000".Split(',').ToList())
                    {
                        var i = OtdrBaseFileProcessing.TransformValueByMeters(Convert.ToDouble(tmpValue.Trim()), ServiceRepository.ApplicationSetting.DistanceUnit);
                        var tmp = i.ToString(rangeFormat);
                        preDefineList.Add(Convert.ToString(tmp).Trim());
                    }

                    // Parses the incoming value as a decimal in the current culture and formats it
                    // with the same F4 pattern as the presets, so "2500" becomes "2500.0000" and
                    // matches an existing entry written the same way.
                    var v = Convert.ToDecimal(displayValue);
                    var predefine = v.ToString(rangeFormat);
                    if (preDefineList.Contains(predefine.Trim()) == false) preDefineList.Add(predefine.Trim());

                    break;
                case "Pulse":

                    foreach (var tmpValue in "3 ns, 5 ns, 10 ns, 20 ns, 30 ns, 50 ns, 100 ns, 275 ns, 500 ns, 1.0 µs, 2.5 µs, 4.0 µs, 5.0 µs, 10.0 µs, 20.0 µs".Split(',').ToList())
                    {
                        var tVal = OtdrFileProcessing.GetLocalizedString(tmpValue);
                        preDefineList.Add(tVal.Trim());
                    }
                    if (preDefineList.Contains(displayValue.Trim()) == false) preDefineList.Add(displayValue.Trim());
                    
                    break;

                case "Duration":
                    // The leading " 5" is trimmed to "5". A value such as "30s" is matched as "30"
                    // and written back through ref as "30", so the caller stores it without the
                    // suffix.
                    foreach (var tmpValue in " 5, 10,15, 30, 45, 60, 90, 120, 180".Split(',').ToList())
                    {
                        preDefineList.Add(tmpValue.Trim('s').Trim());
                    }
                   
                    if (preDefineList.Contains(displayValue.Trim('s').Trim()) == false) preDefineList.Add(displayValue.Trim('s').Trim());
                    displayValue = displayValue.Trim('s').Trim();
                    break;

                default:
                    preDefineList = new List<string>();
                    preDefineList.Add(displayValue);
                    break;
            }
            return preDefineList;
        }

        /// <summary>
        /// Loads a field from a saved node, which must contain a Value child; a null node changes
        /// nothing. The existing PreDefineList is reused, so it must already be set.
        /// </summary>
        internal void UpdateOtdrField(XmlNode node, string type)
        {
            string displayValue = string.Empty;
            string format = "F";
            if (node != null)
            {
                displayValue = node.SelectSingleNode("Value").InnerText;
                switch (type)
                {
                    case "Range":
                        displayValue = displayValue.UpdateToLocalize();
                        // The saved text is in metres. It is converted to the current distance
                        // unit and shown with four decimals, while the existing presets are kept.
                        var value =  Convert.ToDecimal(Ralsanex.Kernos.Convert.ToUnit( Convert.ToDouble(displayValue), Ralsanex.Kernos.Unit.m, ServiceRepository.GetService<IApplicationSetting>().DistanceUnit));
                        displayValue = value.ToString(format+4);
                        break;
                    case "LaunchFiberLength":
                        // Fiber lengths drop their presets and use the application's distance
                        // precision, so the list ends up holding only the loaded value.
                        this.PreDefineList.Clear();
                        displayValue = displayValue.UpdateToLocalize();
                        value =  Convert.ToDecimal(Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(displayValue), Ralsanex.Kernos.Unit.m, ServiceRepository.GetService<IApplicationSetting>().DistanceUnit));

                        displayValue = value.ToString(format + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue);
                        
                        break;
                    case "ReceiveFiberLength":
                        this.PreDefineList.Clear();
                        displayValue = displayValue.UpdateToLocalize();
                        value = Convert.ToDecimal(Ralsanex.Kernos.Convert.ToUnit(Convert.ToDouble(displayValue), Ralsanex.Kernos.Unit.m, ServiceRepository.GetService<IApplicationSetting>().DistanceUnit));

                        displayValue = value.ToString(format + OtdrProperties.CreateInstance().DistanceAndLengthPrecisionValue);
                        break;
                    // Pulse and Duration keep the saved text as it is and keep their existing
                    // presets, adding the value if it is missing.
                    case "Pulse" :
                    case "Duration" :
                        break;
                    default:
                        // Only fields of the default kind read a persisted Validate flag. An empty
                        // or missing flag leaves the current Validate value unchanged.
                        var vlNode = node.SelectSingleNode("Validate");
                        if (vlNode != null && !String.IsNullOrEmpty(vlNode.InnerText))
                        {
                            this.Validate = Convert.ToBoolean(vlNode.InnerText);
                        }

                        this.PreDefineList.Clear();
                        break;
                }

                // The loaded text becomes both the value and the default, and it always ends up in
                // the preset list.
                DefaultValue = displayValue;
                Value = displayValue;
                if(PreDefineList.Contains(displayValue) == false)
                {
                    PreDefineList.Add(displayValue);
                }
            }
        }
    }

    /// <summary>
    /// Text holder for one wavelength. The value is kept as a string, exactly as it came from the
    /// file, the XML or the defaults.
    /// </summary>
    public class Wavelength
    {
        public Wavelength(string wavelength)
        {
            WavelengthValue = wavelength;
        }
        public string WavelengthValue { get; set; }
    }
}
