/*
 * Keeps the per-wavelength OTDR test settings for a job, a set of validation flags, and one
 * selected wavelength. Values come from one of three sources: a measurement test file, a saved
 * TestSettings XML node, or built-in defaults for each wavelength. The last file or node loaded is
 * remembered in testFile or testSettingNode, and it decides where later defaults and flag resets
 * come from; testFile is checked first. UpdateTestSettings(List<Wavelength>) rebuilds the list
 * when the set of wavelengths changes, keeping existing entries. SaveTestSettings writes the flags
 * and each wavelength under the same element names that AssignValidateNodes reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Otdr;
using static Ralsanex.FastReporter.Otdr.Properties.Resource;
namespace Ralsanex.FastReporter.OtdrPlug.Classes.JobValidator
{
    internal sealed class TestSettings
    {
        /// <summary>
        /// A scratch field reused by the builder loops. It holds the last entry created, not the
        /// selection.
        /// </summary>
        private TestSettingWavelength testSettingWavelength;
        /// <summary>
        /// The node from the last XML load. When set, ResetValidates re-reads the flags from it
        /// instead of setting them to true, and it serves as the template for added wavelengths and
        /// for defaults.
        /// </summary>
        private XmlNode testSettingNode;
        /// <summary>
        /// Set by UpdateTestSettings(ITestFile) and cleared by the XML load. When non-null it takes
        /// precedence over testSettingNode.
        /// </summary>
        private ITestFile testFile = null;
        /// <summary>
        /// Every flag starts true, and each wavelength gets a default entry. For [1310, 1550], 1310
        /// is selected. An empty list leaves the selection null, and a null list throws.
        /// </summary>
        internal TestSettings(List<Wavelength> waveLengthsList)
        {
            Validate = true;
            IorValidate = true;
            HelixFactorValidate = true;
            BackscatterValidate = true;
            SpliceLossDetectionThresholdValidate = true;
            EndFiberDetectionThresholdValidate = true;
            ReflectanceDetectionThresholdValidate = true;
            SplitterDetectionThresholdValidate = true;
            FiberCoreValidate = true;
            Wavelengths = new List<TestSettingWavelength>();
            foreach (Wavelength wvlen in waveLengthsList)
            {
                TestSettingWavelength newWavelength = new TestSettingWavelength(wvlen.WavelengthValue);
                Wavelengths.Add(newWavelength);
                if (Wavelengths.Count > 0)
                {
                    SelectedTestSettingWavelength = Wavelengths[0];
                }
            }
        }

        public void UpdateTestSettings(List<Wavelength> waveLengthsList)
        {
            List<TestSettingWavelength> testSettingWaveLengthList = new List<TestSettingWavelength>();
            foreach (Wavelength wvlen in waveLengthsList)
            {
                TestSettingWavelength newTestSettingWaveLength = null;
                Group settingGroup = null;
                // Each requested wavelength is taken from the first source that has it: the
                // existing entry (with any edits kept), the test file's measurement, the template
                // node, then defaults.
                if (Wavelengths.Exists(x => x.WavelengthValue == wvlen.WavelengthValue))
                {
                    newTestSettingWaveLength = Wavelengths.FirstOrDefault(x => x.WavelengthValue == wvlen.WavelengthValue);
                }
                else if (testFile != null && TestFileContainWavelength(testFile, wvlen.WavelengthValue, out settingGroup))
                {
                    newTestSettingWaveLength = new TestSettingWavelength(settingGroup, wvlen.WavelengthValue);
                }
                else if (testSettingNode != null && TemplateContainWavelength(testSettingNode, wvlen.WavelengthValue))
                {
                    try
                    {
                        // Matching compares the trimmed WavelengthValue text with the requested
                        // string exactly, so "1550" does not match "1550.0". A Wavelength element
                        // without a WavelengthValue child throws here.
                        XmlNode waveLengthNode = testSettingNode.SelectNodes("Wavelength").Cast<XmlNode>().FirstOrDefault(x => x.SelectSingleNode("WavelengthValue").InnerText.Trim() == wvlen.WavelengthValue);
                        if (waveLengthNode != null)
                        {
                            newTestSettingWaveLength = new TestSettingWavelength(waveLengthNode);
                        }
                        // A wavelength whose node is not found is skipped; a found one is added
                        // to the result list below.
                        else
                        {
                            continue;
                        }
                    }
                    catch
                    {
                        // If reading the node fails, the wavelength is dropped rather than given
                        // default values.
                        continue;
                    }
                }
                else
                {
                    newTestSettingWaveLength = new TestSettingWavelength(wvlen.WavelengthValue);
                }

                if (newTestSettingWaveLength != null)
                {
                    testSettingWaveLengthList.Add(newTestSettingWaveLength);
                }
            }

            // If no entry is produced, the old list and selection stay. Sorting compares strings,
            // not numbers, so "1625" sorts before "850". After sorting, the first entry becomes
            // selected and the earlier selection is replaced.
            if (testSettingWaveLengthList.Count > 0)
            {
                Wavelengths = new List<TestSettingWavelength>(testSettingWaveLengthList);
                Wavelengths = Wavelengths.OrderBy(x => x.WavelengthValue).ToList();
                SelectedTestSettingWavelength = Wavelengths[0];
            }
        }

        private bool TestFileContainWavelength(ITestFile testFile, string wavelengthValue, out Group settingGroup)
        {
            bool returnValue = false;
            settingGroup = null;
            try
            {
                IMeasurement measure = null;
                // For a "BDR" file the A-to-B measurement is returned whatever wavelengthValue is,
                // so any wavelength counts as present once that measurement exists.
                if (testFile.FileType == "BDR")
                {
                    measure = testFile.Measurements.Where(a => a.Direction == MeasurementDirection.AB).FirstOrDefault();
                }
                else
                {
                    // A measurement that is not an OtdrMeasurement makes the "as" cast yield null
                    // and the lookup throw. The empty catch below turns that into false.
                    measure = testFile.Measurements.FirstOrDefault(x => (x as OtdrMeasurement).MeasurementWavelength.ToString() == wavelengthValue);
                }
                if (measure != null)
                {
                    returnValue = true;
                    settingGroup = GetSettingGroup(measure);
                }
            }
            catch
            {

            }
            return returnValue;
        }

        /// <summary>
        /// Returns true when at least one Wavelength child's trimmed WavelengthValue equals the
        /// string. Any exception, such as a missing WavelengthValue child, gives false.
        /// </summary>
        private bool TemplateContainWavelength(XmlNode testSettingNode, string wavelengthValue)
        {
            bool returnValue = false;
            try
            {
                int nodeCount = testSettingNode.SelectNodes("Wavelength").Cast<XmlNode>().Count(x => x.SelectSingleNode("WavelengthValue").InnerText.Trim() == wavelengthValue);
                if (nodeCount > 0)
                    return true;
                else
                    return returnValue;
            }
            catch
            {

            }
            return returnValue;
        }

        internal void UpdateToDefaultSettingValues(List<Wavelength> wavelengthsList, string selectedWavelenght)
        {
            // For a specific wavelength, only the current SelectedTestSettingWavelength is reset;
            // the string just picks this branch. An empty string or All resets every entry.
            if (!string.IsNullOrEmpty(selectedWavelenght) && selectedWavelenght != All)
            {
                if (SelectedTestSettingWavelength != null)
                {
                    // The source is chosen in this order: the test file, then the saved node, then
                    // built-in defaults.
                    if (testFile != null)
                    {
                        SelectedTestSettingWavelength.UpdateTestSettingWavelength();
                    }
                    else if (testSettingNode != null)
                    {
                        SelectedTestSettingWavelength.UpdateToDefault(testSettingNode);
                    }
                    else
                    {
                        SelectedTestSettingWavelength.UpdateToDefault();
                    }
                }
            }
            else
            {
                foreach (TestSettingWavelength testSettingWavelength in Wavelengths)
                {
                    if (testFile != null)
                    {
                        testSettingWavelength.UpdateTestSettingWavelength();
                    }
                    else if (testSettingNode != null)
                    {
                        testSettingWavelength.UpdateToDefault(testSettingNode);
                    }
                    else
                    {
                        testSettingWavelength.UpdateToDefault();
                    }
                }
            }

            // Flags are reset after the values. With a saved node they are re-read from it;
            // otherwise they are all set to true.
            ResetValidates();
        }

        private Group GetSettingGroup(IMeasurement measure)
        {
            // Summary and TestSettings are resource strings brought in by the using static
            // directive. The fully qualified name below is needed because this class is also named
            // TestSettings.
            Groups testSettingGroups = measure.MeasurementData[Summary];
            Group settingGroup = new Group(testSettingGroups.GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.TestSettings].Name, testSettingGroups.GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.TestSettings].Fields);
            AddSplitterDetectionGroupInSetting(settingGroup, measure);
            return settingGroup;
        }

        private void AddSplitterDetectionGroupInSetting(Group settingGroup, IMeasurement measure)
        {
            SinglePulseTrace trace = measure.MeasurementReaderObject as SinglePulseTrace;
            double detectionThreshold;
            // Only a trace whose first fiber is single-mode supplies its own threshold. Any other
            // reader, or a multimode fiber, uses 2.5 dB, the same number passed as the field's
            // last argument.
            if (trace != null && trace.FirstPhysicalFiberCharacteristics.IsMonoMode)
            {
                detectionThreshold = trace.EventDetectionThresholds.SplitterDetectionThreshold;
            }
            else
            {
                detectionThreshold = 2.5;
            }

            // The value is formatted with the current culture, so 2.5 becomes "2,5" on a
            // comma-decimal locale. Precision comes from the loss precision setting, and the
            // bounds come from ValueRange.
            RangeField splitterGroup = new RangeField("SplitterDetectionThreshold", "SplitterDetectionThreshold", detectionThreshold.ToString(System.Globalization.CultureInfo.CurrentCulture), "dB", (ushort)OtdrProperties.CreateInstance().LossPrecisionValue, ValueRange.SplitterDetectionThreshold.MinAllowedValue, ValueRange.SplitterDetectionThreshold.MaxAllowedValue, 2.5);
            settingGroup.Fields.Add(splitterGroup);
        }

        /// <summary>
        /// Every wavelength is built from the same settingGroup. The list is replaced, the flags
        /// are untouched, and the first entry is selected.
        /// </summary>
        public void UpdateTestSettings(Group settingGroup, List<Wavelength> wavelengthsList)
        {
            Wavelengths.Clear();
            foreach (Wavelength wvlen in wavelengthsList)
            {
                testSettingWavelength = new TestSettingWavelength(settingGroup, wvlen.WavelengthValue);
                Wavelengths.Add(testSettingWavelength);
            }
            if (Wavelengths.Count > 0)
            {
                SelectedTestSettingWavelength = Wavelengths[0];
            }
        }

        /// <summary>
        /// Resets flags only; wavelength values are left as they are.
        /// </summary>
        internal void ResetValidates()
        {
            if (testSettingNode != null)
            {
                ResetValidates(testSettingNode);
            }
            else
            {
                Validate = true;
                IorValidate = true;
                HelixFactorValidate = true;
                BackscatterValidate = true;
                SpliceLossDetectionThresholdValidate = true;
                EndFiberDetectionThresholdValidate = true;
                ReflectanceDetectionThresholdValidate = true;
                FiberCoreValidate = true;
                SplitterDetectionThresholdValidate = true;
            }
        }
        /// <summary>
        /// A null node changes nothing, not even testFile. Otherwise testFile is cleared so the
        /// node becomes the source for later defaults and resets. With resetValidates false, the
        /// wavelengths are reloaded but the current flags are kept.
        /// </summary>
        internal void UpdateTestSettings(XmlNode testSettingNode, List<Wavelength> wavelengthList, string selectedWavelength = "", bool resetValidates = true)
        {
            if (testSettingNode != null)
            {
                testFile = null;
                this.testSettingNode = testSettingNode;
                if (resetValidates)
                {
                    AssignValidateNodes(testSettingNode);
                }
                // The list is cleared first. If the node has no Wavelength children, the list ends
                // up empty and the selection is not reassigned.
                Wavelengths.Clear();
                XmlNodeList wvlenNodes = testSettingNode.SelectNodes("Wavelength");
                if (wvlenNodes != null && wvlenNodes.Count > 0)
                {
                    foreach (XmlNode wvlen in wvlenNodes)
                    {
                        testSettingWavelength = new TestSettingWavelength(wvlen);
                        if (testSettingWavelength != null)
                        {
                            Wavelengths.Add(testSettingWavelength);
                        }
                    }
                }

                if (Wavelengths.Count > 0)
                {
                    // Example: with entries [1310, 1550], a selectedWavelength of "1550" selects
                    // 1550 and returns. "1625", All or an empty string select 1310.
                    if (!string.IsNullOrEmpty(selectedWavelength))
                    {
                        if (selectedWavelength != All)
                        {
                            if (Wavelengths.Select(x => x.WavelengthValue).Contains(selectedWavelength))
                            {
                                SelectedTestSettingWavelength = Wavelengths.FirstOrDefault(x => x.WavelengthValue == selectedWavelength);
                                return;
                            }
                        }
                        SelectedTestSettingWavelength = Wavelengths[0];
                    }
                    else
                    {
                        SelectedTestSettingWavelength = Wavelengths[0];
                    }
                }
            }
        }
        private void AssignValidateNodes(XmlNode xmlNode)
        {
            Validate = GetBooleanValueFromXmlNode(xmlNode, "Validate");
            IorValidate = GetBooleanValueFromXmlNode(xmlNode, "IORValidate");
            BackscatterValidate = GetBooleanValueFromXmlNode(xmlNode, "BackscatterValidate");
            FiberCoreValidate = GetBooleanValueFromXmlNode(xmlNode, "FiberCoreSizeValidate");
            SpliceLossDetectionThresholdValidate = GetBooleanValueFromXmlNode(xmlNode, "SpliceLossValidate");
            HelixFactorValidate = GetBooleanValueFromXmlNode(xmlNode, "HelixFactorValidate");
            EndFiberDetectionThresholdValidate = GetBooleanValueFromXmlNode(xmlNode, "EndOfFiberValidate");
            ReflectanceDetectionThresholdValidate = GetBooleanValueFromXmlNode(xmlNode, "ReflectanceLossValidate");
            SplitterDetectionThresholdValidate = GetBooleanValueFromXmlNode(xmlNode, "SplitterValidate");
        }
        /// <summary>
        /// A missing child counts as true. A present child goes through Convert.ToBoolean, which
        /// throws FormatException for text other than True or False.
        /// </summary>
        private bool GetBooleanValueFromXmlNode(XmlNode parentNode, string childNode)
        {
            XmlNode xmlNode = parentNode.SelectSingleNode(childNode);
            return xmlNode == null || Convert.ToBoolean(xmlNode.InnerText);
        }
        /// <summary>
        /// Elements are read back by name, so this write order, which differs from
        /// AssignValidateNodes, is harmless. Wavelength entries follow the flags in list order.
        /// </summary>
        internal void SaveTestSettings(XmlDocument otdrDoc, XmlElement testElement)
        {
            XmlElement testSettingElement = otdrDoc.CreateElement("TestSettings");
            testElement.AppendChild(testSettingElement);
            AppendNode(otdrDoc, testSettingElement, "Validate", Validate);
            AppendNode(otdrDoc, testSettingElement, "IORValidate", IorValidate);
            AppendNode(otdrDoc, testSettingElement, "BackscatterValidate", BackscatterValidate);
            AppendNode(otdrDoc, testSettingElement, "FiberCoreSizeValidate", FiberCoreValidate);
            AppendNode(otdrDoc, testSettingElement, "HelixFactorValidate", HelixFactorValidate);
            AppendNode(otdrDoc, testSettingElement, "SpliceLossValidate", SpliceLossDetectionThresholdValidate);
            AppendNode(otdrDoc, testSettingElement, "ReflectanceLossValidate", ReflectanceDetectionThresholdValidate);
            AppendNode(otdrDoc, testSettingElement, "EndOfFiberValidate", EndFiberDetectionThresholdValidate);
            AppendNode(otdrDoc, testSettingElement, "SplitterValidate", SplitterDetectionThresholdValidate);
            foreach (TestSettingWavelength testSettingWaveLength in Wavelengths)
            {
                testSettingWaveLength.SaveTestSettingWavelength(otdrDoc, testSettingElement);
            }
        }
        private void AppendNode(XmlDocument otdrDoc, XmlElement parentNode, string childNode, bool value)
        {
            XmlNode valueNode = otdrDoc.CreateNode(XmlNodeType.Element, childNode, "");
            valueNode.InnerText = value ? "True" : "False";
            parentNode.AppendChild(valueNode);
        }
        /// <summary>
        /// Unlike the parameterless overload, this re-reads the flags from the given node directly
        /// and does not check it for null.
        /// </summary>
        internal void ResetValidates(XmlNode node)
        {
            AssignValidateNodes(node);
        }

        /// <summary>
        /// The file is stored even when it is null or has no measurements, but testSettingNode is
        /// not cleared. A null file or an empty measurement list leaves the wavelength list
        /// untouched.
        /// </summary>
        internal void UpdateTestSettings(ITestFile testFile)
        {
            this.testFile = testFile;
            if (testFile != null)
            {
                if (testFile.Measurements != null && testFile.Measurements.Count > 0)
                {
                    Wavelengths.Clear();
                    Group testSettingsGroup;
                    string wavelength;
                    // A BDR file yields at most one entry, from its A-to-B measurement. Other
                    // files yield one entry per measurement in file order, without merging
                    // duplicate wavelengths.
                    if (testFile.FileType == "BDR")
                    {
                        IMeasurement measure = testFile.Measurements.FirstOrDefault(a => a.Direction == MeasurementDirection.AB);
                        // A BDR file with no A-to-B measurement gives a null measure, and
                        // then no wavelength is added.
                        wavelength = ((OtdrMeasurement)measure)?.MeasurementWavelength.ToString();
                        testSettingsGroup = measure != null ? GetSettingGroup(measure) : null;
                        if (!string.IsNullOrEmpty(wavelength) && testSettingsGroup != null)
                        {
                            testSettingWavelength = new TestSettingWavelength(testSettingsGroup, wavelength);
                            if (testSettingWavelength != null)
                            {
                                Wavelengths.Add(testSettingWavelength);
                            }
                        }
                    }
                    else
                    {
                        foreach (IMeasurement measure in testFile.Measurements)
                        {
                            // GetSettingGroup runs before the OtdrMeasurement check and has no
                            // catch here, so a failure in it ends this method with an exception.
                            testSettingsGroup = GetSettingGroup(measure);
                            wavelength = (measure as OtdrMeasurement)?.MeasurementWavelength.ToString();
                            if (!string.IsNullOrEmpty(wavelength) && testSettingsGroup != null)
                            {
                                testSettingWavelength = new TestSettingWavelength(testSettingsGroup, wavelength);
                                if (testSettingWavelength != null)
                                {
                                    Wavelengths.Add(testSettingWavelength);
                                }
                            }
                        }
                    }
                }

                if (Wavelengths.Count > 0)
                {
                    SelectedTestSettingWavelength = Wavelengths[0];
                }
            }
        }

        /// <summary>
        /// Reloads wavelengths from the node while keeping the current flags.
        /// </summary>
        internal void ResetTestSetting(XmlNode xmlNode, List<Wavelength> wavelengthsList, string selectedWavelength)
        {
            UpdateTestSettings(xmlNode, wavelengthsList, selectedWavelength, false);
        }
        /// <summary>
        /// Rebuilds the list with built-in defaults. testFile, testSettingNode and the flags are
        /// left unchanged, and an empty list leaves the old selection in place.
        /// </summary>
        internal void ResetTestSetting(List<Wavelength> wavelengthsList)
        {
            Wavelengths.Clear();
            foreach (Wavelength wvlen in wavelengthsList)
            {
                testSettingWavelength = new TestSettingWavelength(wvlen.WavelengthValue);
                if (testSettingWavelength != null)
                {
                    Wavelengths.Add(testSettingWavelength);
                }
            }
            if (Wavelengths.Count > 0)
            {
                SelectedTestSettingWavelength = Wavelengths[0];
            }
        }

        internal bool Validate { get; set; }
        internal bool FiberCoreValidate { get; set; }
        internal bool IorValidate { get; set; }
        internal bool BackscatterValidate { get; set; }
        internal bool HelixFactorValidate { get; set; }
        internal bool SpliceLossDetectionThresholdValidate { get; set; }
        internal bool EndFiberDetectionThresholdValidate { get; set; }
        internal bool SplitterDetectionThresholdValidate { get; set; }
        public bool ReflectanceDetectionThresholdValidate { get; set; }
        /// <summary>
        /// The constructor creates this list, and the other members assume it is non-null.
        /// </summary>
        public List<TestSettingWavelength> Wavelengths { get; set; }
        public TestSettingWavelength SelectedTestSettingWavelength { get; set; }
    }
}
