/*
 * Keeps an OTDR job's test-parameter validation flags and a list of per-wavelength parameter
 * entries in step with three sources: XML job nodes, measurements in a test file, and plain lists
 * of wavelengths. Every flag starts true. Loading a TestParameters XML node stores that node, so
 * ResetValidates can later reread the flags from it. Most rebuild methods keep an existing entry
 * whose value matches, otherwise take the entry from XML or a measurement, otherwise build a
 * default one. After a rebuild that yields entries, the selected entry is normally the first one.
 * SaveTestParameters writes the flags and entries back under the same element names the XML loader
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr.Properties;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{
    public class TestParameters
    {
        /// <summary>
        /// Master flag, read from and saved to the "Validate" child of the TestParameters element.
        /// </summary>
        public bool Validate { get; set; }
        public bool PulseValidate { get; set; }
        public bool DurationValidate { get; set; }
        public bool LaunchFiberLengthValidate { get; set; }
        public bool RangeValidate { get; set; }
        public bool ReceiveFiberLengthValidate { get; set; }
        public bool WavelengthValidate { get; set; }
        /// <summary>
        /// Several overloads assign a new list here instead of clearing this one, so a caller that
        /// kept the earlier list reference keeps seeing the old entries.
        /// </summary>
        public List<TestParameterWavelength> Wavelenghts { get; set; }
        /// <summary>
        /// Usually the first entry after a rebuild; it stays unchanged when a rebuild produces no
        /// entries.
        /// </summary>
        public TestParameterWavelength SelectedTestParameterWavelength { get; set; }

        /// <summary>
        /// Last non-null node given to UpdateTestParameters(XmlNode, ...). ResetValidates rereads
        /// the flags from it, and it stays null until that call.
        /// </summary>
        private XmlNode testParameterNode;

        /// <summary>
        /// Scratch field shared by every loop below to hold the entry being matched or built; after
        /// a call it just holds the last one handled.
        /// </summary>
        private TestParameterWavelength testParameterWavelength;

        /// <summary>
        /// Sets all flags true, builds one default entry per given wavelength and selects the
        /// first; an empty list leaves the selection null.
        /// </summary>
        public TestParameters(List<Wavelength> wavelegthList)
        {
            Validate = true;
            WavelengthValidate = true;
            RangeValidate = true;
            PulseValidate = true;
            DurationValidate = true;
            LaunchFiberLengthValidate = true;
            ReceiveFiberLengthValidate = true;

            Wavelenghts = new List<TestParameterWavelength>();
            foreach (var wavelength in wavelegthList)
            {
                testParameterWavelength = new TestParameterWavelength(wavelength.WavelengthValue);
                if (testParameterWavelength != null)
                {
                    Wavelenghts.Add(testParameterWavelength);
                }
            }

            if (Wavelenghts.Count > 0)
            {
                SelectedTestParameterWavelength = Wavelenghts[0];
            }
        }

        /// <summary>
        /// Returns the flags to the values last loaded from XML, or to all true when no node was
        /// ever loaded; the wavelength entries are not touched.
        /// </summary>
        internal void ResetValidates()
        {
            if (testParameterNode != null)
            {
                // Validate and WavelengthValidate keep their current values when their elements
                // are absent, whereas the five flags read through AssignValidateByNode become
                // false when their elements are missing.
                AssignValidateNode(testParameterNode);
                RangeValidate = AssignValidateByNode(testParameterNode, "RangeValidate");
                PulseValidate = AssignValidateByNode(testParameterNode, "PulseValidate");
                DurationValidate = AssignValidateByNode(testParameterNode, "DurationValidate");
                LaunchFiberLengthValidate = AssignValidateByNode(testParameterNode, "LaunchFiberLengthValidate");
                ReceiveFiberLengthValidate = AssignValidateByNode(testParameterNode, "ReceiveFiberLengthValidate");
                AssignWavelengthValidateNode(testParameterNode);
            }
            else
            {
                Validate = true;
                PulseValidate = true;
                DurationValidate = true;
                LaunchFiberLengthValidate = true;
                RangeValidate = true;
                ReceiveFiberLengthValidate = true;
                WavelengthValidate = true;
            }
        }

        /// <summary>
        /// Loads flags and wavelengths from a TestParameters node. With resetValidates false only
        /// the wavelength list and selection are reloaded, which is what
        /// ResetTestParameter(XmlNode, string) relies on. A null node does nothing and is not
        /// stored.
        /// </summary>
        internal void UpdateTestParameters(XmlNode testParameterNode, string selectedWavelength = "", bool resetValidates = true)
        { 
            if (testParameterNode != null)
            {
                this.testParameterNode = testParameterNode;
                if (resetValidates)
                {
                    AssignValidateNode(testParameterNode);
                    RangeValidate = AssignValidateByNode(testParameterNode, "RangeValidate");
                    PulseValidate = AssignValidateByNode(testParameterNode, "PulseValidate");
                    DurationValidate = AssignValidateByNode(testParameterNode, "DurationValidate");
                    LaunchFiberLengthValidate = AssignValidateByNode(testParameterNode, "LaunchFiberLengthValidate");
                    ReceiveFiberLengthValidate = AssignValidateByNode(testParameterNode, "ReceiveFiberLengthValidate");
                    AssignWavelengthValidateNode(testParameterNode);
                }

                // The relative path matches only direct children named Wavelength.
                var wavelenghtNodes = testParameterNode.SelectNodes("Wavelength");
                // When the node has no Wavelength children, the existing list and selection are
                // kept as they are.
                if (wavelenghtNodes != null && wavelenghtNodes.Count > 0)
                {
                    Wavelenghts.Clear();
                    foreach (XmlNode wvLengthNode in wavelenghtNodes)
                    {
                        string wavelengthValue = string.Empty;
                        var wvLength = wvLengthNode.SelectSingleNode("WavelengthValue");
                        if (wvLength != null)
                        {
                            wavelengthValue = wvLength.InnerText.Trim();
                        }
                        // A child with a missing or blank WavelengthValue is skipped rather than
                        // added with an empty value.
                        if (!string.IsNullOrEmpty(wavelengthValue))
                        {
                            testParameterWavelength = new TestParameterWavelength(wvLengthNode, wavelengthValue);
                            if (testParameterWavelength != null)
                            {
                                Wavelenghts.Add(testParameterWavelength);
                            }
                        }
                    }

                    if (Wavelenghts.Count > 0)
                    {
                        // A non-empty selectedWavelength other than Resource.All that equals an
                        // entry's value selects that entry; an empty value, All or no match falls
                        // back to the first entry. Example: with entries "1310" and "1550", "1550"
                        // selects the second entry and "1625" selects "1310".
                        if (!string.IsNullOrEmpty(selectedWavelength))
                        {
                            if (selectedWavelength != Resource.All)
                            {
                                if (Wavelenghts.Select(x => x.WavelengthValue).Contains(selectedWavelength))
                                {
                                    SelectedTestParameterWavelength = Wavelenghts.FirstOrDefault(x => { return x.WavelengthValue == selectedWavelength; });
                                    // Leaving here skips the fallback assignment below.
                                    return;
                                }
                            }
                            SelectedTestParameterWavelength = Wavelenghts[0];
                        }
                        else
                        {
                            SelectedTestParameterWavelength = Wavelenghts[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a named child as a boolean. A missing child or text that bool.TryParse rejects,
        /// such as "yes", gives false; TryParse ignores case, so "true" and "True" both give true.
        /// </summary>
        private bool AssignValidateByNode(XmlNode testParameterNode, string childNode)
        {
            bool value = false;
            var node = testParameterNode.SelectSingleNode(childNode);
            if (node != null)
            {
                bool.TryParse(node.InnerText.Trim(), out value);
            }
            return value;
        }

        /// <summary>
        /// Reads Wavelengths/Validate; when Wavelengths is absent, WavelengthValidate keeps its
        /// current value.
        /// </summary>
        private void AssignWavelengthValidateNode(XmlNode testParameterNode)
        {
            var wavelengthNode = testParameterNode.SelectSingleNode("Wavelengths");
            if (wavelengthNode != null)
            {
                // Convert.ToBoolean on a string throws FormatException for text other than true or
                // false in any case, unlike the TryParse path in AssignValidateByNode.
                WavelengthValidate = Convert.ToBoolean(wavelengthNode.SelectSingleNode("Validate").InnerText);
            }
        }

        /// <summary>
        /// Follows the same rules as AssignWavelengthValidateNode, applied to the top-level
        /// Validate element.
        /// </summary>
        private void AssignValidateNode(XmlNode testParameterNode)
        {
            var node = testParameterNode.SelectSingleNode("Validate");
            if (node != null)
            {
                Validate = Convert.ToBoolean(node.InnerText);
            }
        }

        /// <summary>
        /// Adds a TestParameters element under testElement: six flag children in the order below,
        /// then a Wavelengths element holding the wavelength flag, then whatever each entry writes.
        /// The flag element names match those read by UpdateTestParameters(XmlNode, ...).
        /// </summary>
        internal void SaveTestParameters(XmlDocument otdrDoc, XmlElement testElement)
        {
            var headerElement = otdrDoc.CreateElement("TestParameters");
            testElement.AppendChild(headerElement);

            AppendValidateNode(otdrDoc, headerElement, "Validate", Validate);
            AppendValidateNode(otdrDoc, headerElement, "RangeValidate", RangeValidate);
            AppendValidateNode(otdrDoc, headerElement, "PulseValidate", PulseValidate);
            AppendValidateNode(otdrDoc, headerElement, "DurationValidate", DurationValidate);
            AppendValidateNode(otdrDoc, headerElement, "LaunchFiberLengthValidate", LaunchFiberLengthValidate);
            AppendValidateNode(otdrDoc, headerElement, "ReceiveFiberLengthValidate", ReceiveFiberLengthValidate);

            var wvLenNode = otdrDoc.CreateNode(XmlNodeType.Element, "Wavelengths", "");
            AppendValidateNode(otdrDoc, wvLenNode, "Validate", WavelengthValidate);
            // Appended after the flag children, so it comes before the per-wavelength output in
            // document order.
            headerElement.AppendChild(wvLenNode);

            foreach (var wvLen in Wavelenghts)
            {
                wvLen.SaveTestParameterWavelength(otdrDoc, headerElement);
            }
        }

        private void AppendValidateNode(XmlDocument otdrDoc, XmlNode parentNode, string child, bool validate)
        {
            var node = otdrDoc.CreateNode(System.Xml.XmlNodeType.Element, child, "");
            // "True" and "False" are accepted both by bool.TryParse and by Convert.ToBoolean when
            // the job is read back.
            node.InnerText = validate ? "True" : "False";
            parentNode.AppendChild(node);
        }

        /// <summary>
        /// Returns false for a null node, a missing or empty Validate child, or text that
        /// bool.TryParse rejects.
        /// </summary>
        private bool GetValidateValue(XmlNode parentNode)
        {
            bool value = false;
            if (parentNode != null)
            {
                var otdrWavelengthNode = parentNode.SelectSingleNode("Validate");
                if (otdrWavelengthNode != null)
                {
                    if (!string.IsNullOrEmpty(otdrWavelengthNode.InnerText))
                    {
                        bool.TryParse(otdrWavelengthNode.InnerText, out value);
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Rebuilds the list from the measurements of a test file; a null file or one with no
        /// measurements keeps the current list and selection.
        /// </summary>
        internal void UpdateTestParameters(ITestFile testFile)
        {
            if (testFile != null)
            {
                if (testFile.Measurements.Count > 0)
                {
                    Wavelenghts.Clear();
                    // A "BDR" file yields a single entry from the first measurement in direction
                    // AB, while any other file type yields one entry per measurement, in
                    // measurement order.
                    if (testFile.FileType == "BDR")
                    {
                        var measurement = testFile.Measurements.Where(a => a.Direction == MeasurementDirection.AB).FirstOrDefault();
                        string wavelenghtValue = (measurement as OtdrMeasurement).MeasurementWavelength.ToString();
                        // Each entry is built from the measurement's Summary data, passing the
                        // group at index 1 and the "Additional Fields" group to the entry
                        // constructor.
                        var groups = measurement.MeasurementData[Resource.Summary];
                        var groupList = groups.GroupsList[Resource.TestSettings];
                        var group = groups.GroupsList["Additional Fields"];
                        var pulseDurationGoup = groups.GroupsList[1];
                        testParameterWavelength = new TestParameterWavelength(wavelenghtValue, pulseDurationGoup, group);
                        if (testParameterWavelength != null)
                        {
                            Wavelenghts.Add(testParameterWavelength);
                        }

                    }
                    else
                    {
                        foreach (var measurement in testFile.Measurements)
                        {
                            string wavelenghtValue = (measurement as OtdrMeasurement).MeasurementWavelength.ToString();
                            var groups = measurement.MeasurementData[Resource.Summary];
                            var groupList = groups.GroupsList[Resource.TestSettings];
                            
                            var group = groups.GroupsList["Additional Fields"];
                            var pulseDurationGoup = groups.GroupsList[1];
                            testParameterWavelength = new TestParameterWavelength(wavelenghtValue, pulseDurationGoup, group);
                            if (testParameterWavelength != null)
                            {
                                Wavelenghts.Add(testParameterWavelength);
                            }
                        }
                        
                        
                    }
                    if (Wavelenghts.Count > 0)
                    {
                        SelectedTestParameterWavelength = Wavelenghts[0];
                    }
                }
            }
        }

        internal void UpdateTestParameters()
        {
            
        }

        /// <summary>
        /// Rebuilds the list to follow the order of wavelengthsList, dropping entries not named in
        /// it. Example: with a current entry "1310", a list "1310","1550","1625", and a node
        /// holding only "1550", the result is the reused "1310", "1550" built from XML, and a
        /// default "1625". An empty list leaves everything unchanged.
        /// </summary>
        internal void UpdateTestParameters(XmlNode xmlNode, List<Wavelength> wavelengthsList)
        {
            List<TestParameterWavelength> testParameterWavelengths = new List<TestParameterWavelength>();
            foreach (var wvLen in wavelengthsList)
            {
                testParameterWavelength = null;
                XmlNode wavelegthNode = null;

                // Reuse needs an exact string match, with no trimming on either side.
                testParameterWavelength = Wavelenghts.FirstOrDefault(x =>  x.WavelengthValue == wvLen.WavelengthValue);
                if (testParameterWavelength != null)
                {
                    testParameterWavelengths.Add(testParameterWavelength);
                    continue;
                }
                else
                if (WaveLenghtPresentInNode(xmlNode, wvLen.WavelengthValue, out wavelegthNode))
                {
                    testParameterWavelength = new TestParameterWavelength(wavelegthNode, wvLen.WavelengthValue);
                    if (testParameterWavelength != null)
                    {
                        testParameterWavelengths.Add(testParameterWavelength);
                    }
                }
                else
                {
                    testParameterWavelength = new TestParameterWavelength(wvLen.WavelengthValue);
                    if (testParameterWavelength != null)
                    {
                        testParameterWavelengths.Add(testParameterWavelength);
                    }
                }
            }

            if (testParameterWavelengths.Count > 0)
            {
                // Copies the working list into a new instance, so the old list object is not
                // modified.
                Wavelenghts = new List<TestParameterWavelength>(testParameterWavelengths);
                SelectedTestParameterWavelength = Wavelenghts[0];
            }
        }

        /// <summary>
        /// Finds the first direct Wavelength child whose trimmed WavelengthValue equals the trimmed
        /// argument. Any exception during the search is caught, so the result is false and
        /// wavelengthNode stays null.
        /// </summary>
        private bool WaveLenghtPresentInNode(XmlNode testParameterNode, string wavelengthValue, out XmlNode wavelengthNode)
        {
            var valuePresent = false;
            wavelengthNode = null;
            if (testParameterNode != null)
            {
                if (testParameterNode != null)
                {
                    var wavelenghtNodes = testParameterNode.SelectNodes("Wavelength");
                    if (wavelenghtNodes != null && wavelenghtNodes.Count > 0)
                    {
                        try
                        {
                            wavelengthNode = wavelenghtNodes.Cast<XmlNode>().FirstOrDefault(x => { return x.SelectSingleNode("WavelengthValue").InnerText.Trim() == wavelengthValue.Trim(); });
                            valuePresent = wavelengthNode != null;
                            
                        }
                        catch { }
                    }
                }
            }
            return valuePresent;
        }

        /// <summary>
        /// Uses the same order as the XmlNode overload: an existing entry with the same value, then
        /// a measurement with that wavelength, then a default entry.
        /// </summary>
        internal void UpdateTestParameters(ITestFile testFile, List<Wavelength> wavelengthsList)
        {
            List<TestParameterWavelength> testParameterWavelengths = new List<TestParameterWavelength>();
            foreach (var wvLen in wavelengthsList)
            {
                IMeasurement measurement = null;
                testParameterWavelength = null;
                testParameterWavelength = Wavelenghts.FirstOrDefault(x => x.WavelengthValue == wvLen.WavelengthValue);
                if (testParameterWavelength != null)
                {
                    testParameterWavelengths.Add(testParameterWavelength);
                    continue;
                }
                else if(WavelengthPresentInTestFile(testFile.Measurements, wvLen.WavelengthValue, out measurement))
                {
                    if(measurement != null)
                    {
                        var groups = measurement.MeasurementData[Resource.Summary];
                        var groupList = groups.GroupsList[Resource.TestSettings];
                        var group = groups.GroupsList["Additional Fields"];
                        var pulseDurationGoup = groups.GroupsList[1];
                        testParameterWavelength = new TestParameterWavelength(wvLen.WavelengthValue, pulseDurationGoup, group);
                        if (testParameterWavelength != null)
                        {
                            testParameterWavelengths.Add(testParameterWavelength);
                        }
                    }
                }
                else
                {
                    testParameterWavelength = new TestParameterWavelength(wvLen.WavelengthValue);
                    if (testParameterWavelength != null)
                    {
                        testParameterWavelengths.Add(testParameterWavelength);
                    }
                }
            }

            if (testParameterWavelengths.Count > 0)
            {
                Wavelenghts = new List<TestParameterWavelength>(testParameterWavelengths);
                if (Wavelenghts.Count > 0)
                {
                    SelectedTestParameterWavelength = Wavelenghts[0];
                }
            }
        }

        /// <summary>
        /// Compares the text form of each measurement's wavelength with the given string, so "1550"
        /// must match that text exactly. Any exception while searching is caught and reported as
        /// not found.
        /// </summary>
        private bool WavelengthPresentInTestFile(List<IMeasurement> measurements, string wavelengthValue, out IMeasurement measurement)
        {
            measurement = null;
            try
            {
                if (measurements.Count > 0)
                {
                    measurement = measurements.FirstOrDefault(x => (x as OtdrMeasurement).MeasurementWavelength.ToString() == wavelengthValue);
                }
            }
            catch { }
           
            return measurement != null;
        }

        /// <summary>
        /// Keeps an existing entry with the same value or builds a default one, without reading XML
        /// or measurements.
        /// </summary>
        internal void UpdateTestParameters(List<Wavelength> wavelengthsList)
        {
            List<TestParameterWavelength> testParameterWavelengths = new List<TestParameterWavelength>();
            foreach (var wvLen in wavelengthsList)
            {
                testParameterWavelength = null;
                testParameterWavelength = Wavelenghts.FirstOrDefault(x => x.WavelengthValue == wvLen.WavelengthValue);
                if (testParameterWavelength == null)
                {
                    testParameterWavelength = new TestParameterWavelength(wvLen.WavelengthValue); 
                }

                if (testParameterWavelength != null)
                {
                    testParameterWavelengths.Add(testParameterWavelength);
                }
            }

            if (testParameterWavelengths.Count > 0)
            {
                Wavelenghts = new List<TestParameterWavelength>(testParameterWavelengths);
                SelectedTestParameterWavelength = Wavelenghts[0];
            }
        }

        /// <summary>
        /// Reloads the wavelengths and selection from the node while keeping the current flags.
        /// </summary>
        internal void ResetTestParameter(XmlNode xmlNode, string selectedWavelength)
        {
            UpdateTestParameters(xmlNode, selectedWavelength, false);
        }

        /// <summary>
        /// Discards all existing entries, so every wavelength gets a fresh default entry even when
        /// it was already present. An empty list empties Wavelenghts but leaves the selection
        /// unchanged.
        /// </summary>
        internal void ResetTestParameter(List<Wavelength> wavelengthsList)
        {
            Wavelenghts.Clear();
            foreach (var wvLen in wavelengthsList)
            {
                testParameterWavelength = new TestParameterWavelength(wvLen.WavelengthValue);
                if (testParameterWavelength != null)
                {
                    Wavelenghts.Add(testParameterWavelength);
                }
            }
            if (Wavelenghts.Count > 0)
            {
                SelectedTestParameterWavelength = Wavelenghts[0];
            }
        }
    }
}
