/*
 * Wraps one optical power meter measurement (a PMMeasure) from an OLM test file, together with
 * that file's OlmMeasurement, and presents it to the reporting host as an IMeasurement with
 * thresholds. The constructor computes a pass/fail status, then BuildMeasurementData builds the
 * identification group, the measurement window info, the threshold items and a one-row result
 * table. After that it registers the filter lists and computes the matching identifiers. Later
 * edits arrive through UpdateMeasurements, which dispatches on the field's caption and then its
 * name, and rebuilds whichever of these structures the edit affects. Build order matters: the
 * window reads the identification group, and the thresholds and result table read the window.
 */
using Ralsanex.FastReporter.Common.Services;
using Ralsanex.FastReporter.Common.UI;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Ralsanex.Olm;
using Ralsanex.Umm;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.FastReporter.PPMPlug;
using Ralsanex.FastReporter.PPMPlug350.Properties;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// The measurement keeps two reader objects, the OLM measurement that holds the custom
    /// identifier configuration and the PM measure that holds power readings and thresholds; most
    /// methods read one or the other, not both.
    /// </summary>
    internal class OpmOlmMeasurement : IMeasurement, IThresholdBuilder
    {
        /// <summary>
        /// Its CustomIDConfigurationList is edited in place by
        /// UpdateCustomIdentifiers(OlmMeasurement), and it is the source passed to
        /// BuildCustomIdentifier when configuration data is applied.
        /// </summary>
        private readonly OlmMeasurement olmMeasurement;

        /// <summary>
        /// Set once in the constructor to the same object first stored in MeasurementReaderObject;
        /// UpdateThresholdsConfig replaces entries in its threshold element list in place.
        /// </summary>
        private readonly PMMeasure opmMeasure;

        /// <summary>
        /// Pm Formatter from kernos modules
        /// </summary>
        private readonly PMFormatter pmFormatter;

        /// <summary>
        /// Each filter list is filled with its base entries by InitFilterString only while it is
        /// empty. BuildFilterString stores these same list objects in FilterInfo, so entries added
        /// to a list later also appear through FilterInfo.
        /// </summary>
        private readonly List<string> locationFilterString = new List<string>();

        private readonly List<string> instrumentsFilterString = new List<string>();

        private readonly List<string> operatorsFilterString = new List<string>();

        private readonly List<string> jobFilterString = new List<string>();

        /// <summary>
        /// Besides its base entries, this list gets one "&lt;n&gt; nm &lt;Power&gt;" caption per
        /// measured wavelength from BuildMeasurementWinOpmOlmField and the TestDateTime caption
        /// from BuildMeasurementWindow.
        /// </summary>
        private readonly List<string> opmOlmFilterString = new List<string>();

        /// <summary>
        ///  Measurement Identification Information
        /// </summary>
        private MeasurementIdentificationInformation identificationInformation;

        #region IMeasurement
        public bool SupportMainMeasurement { get; set; }
        /// <summary>
        /// Two measurements count as equal only when their acquisition times, their LocationA "Unit
        /// Serial Number" texts and their measurement types all match, and neither serial number is
        /// blank.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            // The other measurement may not have been built yet; its BuildMeasurementData is
            // called here so that its identification group can be read, which changes that object
            // as a side effect.
            if ((measurementToCompare.MeasurementData == null) || ((measurementToCompare.MeasurementData != null) &&
                                                                       (measurementToCompare.MeasurementData.Count == 0)))
            {
                measurementToCompare.BuildMeasurementData();
            }

            // If this measurement has no data groups, the result is false without looking at the
            // other side.
            if (this.MeasurementData.Count > 0)
            {
                // Because blank serial numbers are rejected, two measurements with equal times and
                // types but no serial number are reported as different.
                if (this.AcquisitionDateTime == measurementToCompare.AcquisitionDateTime &&
                    this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value.ToString() == measurementToCompare.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value.ToString() &&
                    this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value.ToString().Trim() != string.Empty &&
                    measurementToCompare.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Unit Serial Number"].Value.ToString() != string.Empty &&
                    this.MeasurementType == measurementToCompare.MeasurementType)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Set from the PM measure's DateTime at the end of the constructor and compared in Equals.
        /// </summary>
        public DateTime AcquisitionDateTime { get; set; }

        public MeasurementDirection Direction { get; set; }

        public string DisplayType { get; set; }

        public FieldOfApplication FieldOfApplication { get; set; }

        public Dictionary<string, List<string>> FilterInfo { get; set; }

        public FieldCollection MatchingInfo { get; set; }

        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Holds the PMMeasure that UpdatePowerUnit, UpdateThresholdData and
        /// BuildThresholdInformation read back with an "as" cast, so if any other object is stored
        /// here those methods see null.
        /// </summary>
        public object MeasurementReaderObject { get; set; }

        public string MeasurementType { get; set; }

        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        /// <summary>
        /// Its DataReaderObject is cast to OlmData to reach the file's OLM measures, and the
        /// constructor casts the file itself to OlmFile to read the measurement type.
        /// </summary>
        public ITestFile TestFile { get; set; }
        /// <summary>
        /// Edits fall into two tiers: captions "Value" and "FieldCaption" and fiber id captions go
        /// down the identifier path, and every other caption is switched on first by caption and
        /// then by field name.
        /// </summary>
        public void UpdateMeasurements(Field field)
        {
            // The fiber id test ignores case and accepts either the FiberId resource text or the
            // literal "fiber id".
            if (field.Caption == "Value" || field.Caption == "FieldCaption" || Common.Properties.Resources.FiberId.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "fiber id")
            {
                // Identifier edits always go to the first OLM measure in the file's data reader,
                // not to the olmMeasurement field of this object.
                OlmMeasurementCollection measurementCollection = ((OlmData)TestFile.DataReaderObject).OlmMeasures;
                // A fiber id edit is spread to every measurement in the file that has data. Each
                // one is sent a new field named after its own fiber id identifier field and
                // captioned "Value". Because of that caption, the re-entry takes the else branch
                // below rather than this loop, so the propagation stops after one level.
                if (Common.Properties.Resources.FiberId.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "fiber id")
                {
                    foreach (IMeasurement singleMeasurement in TestFile.Measurements)
                    {
                        if (singleMeasurement.MeasurementData != null)
                        {
                            if (singleMeasurement.MeasurementData.Count > 0)
                            {
                                // Only the first Identifiers field captioned "fiber id" in each
                                // measurement is updated, because the loop breaks once it is
                                // found.
                                foreach (CustomIdentifierField customIdentifierField in singleMeasurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields)
                                {
                                    if (customIdentifierField.Caption.ToLower() == "fiber id")
                                    {
                                        Field fiberId = new Field(customIdentifierField.Name, "Value", field.Value);
                                        singleMeasurement.UpdateMeasurements(fiberId);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The steps run in this order: write the identifier into the OLM measure,
                    // refresh the window and file window Identifiers texts, rebuild the result
                    // table, queue a UI refresh, rebuild the Identifiers group, refresh Locations,
                    // and finally recompute the matching identifiers.
                    UpdateCustomIdentifiers(field);
                    // UpdateMatchingIdentifiers at the end of this branch writes this value again,
                    // after the Identifiers group has been rebuilt.
                    MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this);
                    // The file window is touched only when it already has plug-specific fields;
                    // its Identifiers text is taken from the file's first measurement, or from
                    // this one if the file's list is empty.
                    if (TestFile.FileWindowInfo != null && TestFile.FileWindowInfo.PlugSpecificFields != null && TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                    {
                        if (TestFile.Measurements != null && TestFile.Measurements.Count > 0)
                        {
                            TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(TestFile.Measurements[0]);
                        }
                        else
                        {
                            TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this);
                        }
                    }
                    BuildOpmResultTable(this.opmMeasure);
                    ((IMeasurementSelectionService)ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>()).MeasurementsToRefresh.Add(this);
                    // The second argument is true only for PM configuration files. The measurement
                    // id comes from the file name, or from the window's MeasurementId value when
                    // one exists.
                    MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers] =
                    CustomIdentifiers.BuildCustomIdentifier(measurementCollection[0], MeasurementType == Resource.MeasurementTypePM_Config, 30, Common.Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
                    ((DockWindowInfo)MeasurementWindowInfo).PlugSpecificFields["Locations"].Value = GetLocations();
                    UpdateMatchingIdentifiers();
                }
            }
            else
            {
                switch (field.Caption)
                {
                    // Auto-increment settings only rewrite the identifier and rebuild the
                    // Identifiers group; the window texts, the result table and the matching info
                    // are left as they were.
                    case "Auto Increment":
                    case "Start":
                    case "Stop":
                    case "Step":
                        {
                            OlmMeasurementCollection measurementCollection = ((OlmData)TestFile.DataReaderObject).OlmMeasures;
                            UpdateCustomIdentifiers(field);
                            MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers] =
                                CustomIdentifiers.BuildCustomIdentifier(measurementCollection[0], MeasurementType == Resource.MeasurementTypePM_Config, 30, Common.Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));

                            break;
                        }

                    // The raw value goes into the AdditionalInformation group, while the reader
                    // object receives the display text; the cast assumes MeasurementReaderObject
                    // is a PMMeasure.
                    case "Comments":
                        // Update the additional information group with the new comments
                        MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;

                        // Update the comments value in the opm reader
                        ((PMMeasure)MeasurementReaderObject).Comment = field.DisplayValue;
                        break;

                    default:
                        // Fields that are not matched by caption are dispatched here by their Name
                        // instead.
                        switch (field.Name)
                        {
                            // The field's value is an OlmData configuration. Its custom
                            // identifiers and thresholds are merged into this measurement, and
                            // then status, thresholds, identifiers, window texts, the result table
                            // and the file status are all rebuilt.
                            case "ConfigData":
                                {
                                    // Update the customised idenifier and threshold field

                                    OlmData myOlmData = (OlmData)field.Value;
                                    // Every call to UpdateCustomIdentifiers first blanks all
                                    // existing names, so when the configuration holds several OLM
                                    // measures, only the last one's identifiers remain.
                                    foreach (OlmMeasurement singleMyOlmMeasure in myOlmData.OlmMeasures)
                                    {
                                        this.UpdateCustomIdentifiers(singleMyOlmMeasure);
                                    }

                                    // Thresholds are copied onto opmMeasure by wavelength; when
                                    // several configuration measures carry the same wavelength,
                                    // the later one overwrites the earlier.
                                    foreach (PMMeasure singleMyOpmMeasure in myOlmData.PMMeasures)
                                    {
                                        this.UpdateThresholdsConfig(singleMyOpmMeasure);
                                    }

                                    // BuildThresholdInformation runs before
                                    // MeasurementReaderObject is reset on the next lines, so it
                                    // uses whatever reader object is set at that moment.
                                    this.BuildThresholdInformation();
                                    this.SetStatus(this.opmMeasure);
                                    this.MeasurementReaderObject = this.opmMeasure;
                                    this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers] = CustomIdentifiers.BuildCustomIdentifier(this.olmMeasurement, this.MeasurementType == Resource.MeasurementTypePM_Config, 30, Common.Utilities.GetMeasurementIdByFileName(this.TestFile?.FileName, this.MeasurementWindowInfo?.MeasurementId?.Value));
                                    this.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this);

                                    // Update the Identifiers in file window
                                    if (this.TestFile.FileWindowInfo != null && this.TestFile.FileWindowInfo.PlugSpecificFields != null && this.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                                    {
                                        if (this.TestFile.Measurements != null && this.TestFile.Measurements.Count > 0)
                                        {
                                            this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this.TestFile.Measurements[0]);
                                        }
                                        else
                                        {
                                            this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this);
                                        }
                                    }

                                    // The window status must be set after SetStatus, because it
                                    // reads the Status that SetStatus has just recomputed.
                                    this.MeasurementWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(this.Status);
                                    this.BuildOpmResultTable(this.opmMeasure);

                                    // Get the status of the test file
                                    if (this.TestFile is ITestFileStatus temp)
                                    {
                                        temp.SetFileStatus();
                                    }

                                    if (this.TestFile.FileWindowInfo != null)
                                    {
                                        this.TestFile.FileWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(this.TestFile.Status);
                                    }

                                    break;
                                }

                            // Direction edits are ignored for offline files. Otherwise both the
                            // file and this measurement take the new direction.
                            case "Direction":
                                {
                                    if (this.TestFile.Direction != MeasurementDirection.OffLine)
                                    {
                                        this.TestFile.Direction = (MeasurementDirection)field.Value;
                                        this.Direction = (MeasurementDirection)field.Value;

                                        // Only AB and BA update the display texts; any other
                                        // direction leaves the texts unchanged. This block assumes
                                        // the file window exists.
                                        switch (this.Direction)
                                        {
                                            case MeasurementDirection.AB:
                                                this.MeasurementWindowInfo.Direction.Value = "A->B";
                                                this.TestFile.FileWindowInfo.Direction.Value = "A->B";
                                                break;
                                            case MeasurementDirection.BA:
                                                this.MeasurementWindowInfo.Direction.Value = "B->A";
                                                this.TestFile.FileWindowInfo.Direction.Value = "B->A";
                                                break;
                                        }
                                    }

                                    break;
                                }

                            default:
                                // The names matched here are handled by the inner switch; any
                                // other name falls through and does nothing.
                                switch (field.Name)
                                {
                                    // A threshold edit recomputes the verdicts and rebuilds the
                                    // threshold items and the result table from the reader
                                    // object's current thresholds.
                                    case "Threshold":
                                        // Update threshold data
                                        this.UpdateThresholdData();
                                        break;
                                    // Either time display setting regenerates three things: the
                                    // "Test time" identification field, the window test time and
                                    // the file window date text, all from the current application
                                    // settings.
                                    case "SHOWTIMEDIFFERENCE":
                                    case "TIMEFORMAT":
                                        this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Test time"] = this.identificationInformation.GetGeneralIdentificationTestTime(this.opmMeasure);
                                        this.UpdateMeasurementWindowInfo(this.opmMeasure);
                                        this.UpdateFileWindowInfo();
                                        break;
                                    // The power unit change reformats the window power fields and
                                    // the table from the reader object.
                                    case "Power Unit":
                                        this.UpdatePowerUnit();
                                        break;
                                }


                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Each window power field is found by the name that BuildMeasurementWinOpmOlmField gave
        /// it. For example, if WavelengthToNanoMeters yields 1550, the key is "opm power field 1550
        /// nm". Afterwards the result table is rebuilt with the new formatting.
        /// </summary>
        private void UpdatePowerUnit()
        {
            PMMeasure measure = (this.MeasurementReaderObject as PMMeasure);
            if (measure == null)
            {
                // If the reader object is not a PMMeasure, nothing is changed, including the
                // result table.
                return;
            }

            foreach (PMMeasureData measureData in measure.Measures)
            {
                string resultFieldcaption = "opm power field " + OpmPpmFileProcessing.WavelengthToNanoMeters(measureData.Wavelength) + " nm";

                // Fields whose current value is null are skipped, so only power fields that
                // already show a reading are rewritten.
                if (this.MeasurementWindowInfo.PlugSpecificFields[resultFieldcaption]?.Value != null)
                {
                    this.MeasurementWindowInfo.PlugSpecificFields[resultFieldcaption].Value = OpmPpmFileProcessing.GetPowerWithUnit(measureData, measureData.MeasurementUnit, measure.DetectorType);
                }
            }

            this.BuildOpmResultTable(measure);
        }

        /// <summary>
        /// Merges at most the first five configuration entries of the given OLM measure into this
        /// measurement's list, matching entries by Level. Existing names are blanked first, and any
        /// entry still blank at the end is removed. For example, own levels {1,2,3} merged with
        /// incoming {1:"Cable",3:""} leave only level 1, now named "Cable".
        /// </summary>
        private void UpdateCustomIdentifiers(OlmMeasurement olmMeasure)
        {
            // Clear Existing CustomIDConfigurationList
            foreach (CustomIDConfiguration customIdConfiguration in this.olmMeasurement.CustomIDConfigurationList)
            {
                customIdConfiguration.Name = string.Empty;
            }

            // Incoming entries beyond the fifth are ignored; when fewer than five exist, the Count
            // test skips the missing indices.
            for (int count = 0; count < 5; count++)
            {
                if (olmMeasure.CustomIDConfigurationList.Count > count)
                {
                    this.GetCustomIdentifier(olmMeasure.CustomIDConfigurationList[count]);
                }
            }

            // The list is walked from the end so that removing an entry does not shift entries
            // that have not been checked yet.
            for (int count = this.olmMeasurement.CustomIDConfigurationList.Count; count > 0; count--)
            {
                if (string.IsNullOrEmpty(this.olmMeasurement.CustomIDConfigurationList[count - 1].Name))
                {
                    this.olmMeasurement.CustomIDConfigurationList.Remove(this.olmMeasurement.CustomIDConfigurationList[count - 1]);
                }
            }
        }

        /// <summary>
        /// The first entry on the same Level receives only the incoming Name, so its increment
        /// settings stay as they were. An entry on a new level is appended with all of its settings
        /// copied, but only when its name is not empty.
        /// </summary>
        private void GetCustomIdentifier(CustomIDConfiguration customIdConfiguration)
        {
            bool isIdAlreadyAvaible = false;

            // Update the Custom Identifier on same level
            foreach (CustomIDConfiguration singleConfiguration in this.olmMeasurement.CustomIDConfigurationList)
            {
                if (singleConfiguration.Level == customIdConfiguration.Level)
                {
                    singleConfiguration.Name = customIdConfiguration.Name;
                    isIdAlreadyAvaible = true;
                    break;
                }
            }

            // If Id is not present in current look up add
            if (!isIdAlreadyAvaible && customIdConfiguration.Name != string.Empty)
            {
                CustomIDConfiguration newCustomIdConfiguration = new CustomIDConfiguration()
                {
                    Name = customIdConfiguration.Name,
                    Level = customIdConfiguration.Level,
                    IncrementStart = customIdConfiguration.IncrementStart,
                    IncrementStep = customIdConfiguration.IncrementStep,
                    IncrementStop = customIdConfiguration.IncrementStop,
                    AutoIncrement = customIdConfiguration.AutoIncrement
                };
                this.olmMeasurement.CustomIDConfigurationList.Add(newCustomIdConfiguration);
            }
        }

        /// <summary>
        /// Update Thresholds Configuration on olms
        /// </summary>
        /// <param name="opmMeasureConfig"> OPM measure which has current thresholds</param>
        private void UpdateThresholdsConfig(PMMeasure opmMeasureConfig)
        {
            // For each measured wavelength, the first threshold in opmMeasure at the same
            // wavelength in nm, compared as exact doubles, is replaced by the first configuration
            // threshold whose Wavelength compares equal. Thresholds with no matching measurement
            // are left untouched.
            foreach (PMMeasureData measureData in this.opmMeasure.Measures)
            {
                // get the wavelength in nm
                double measureWavelength = measureData.Wavelength.ToUnit(Unit.m, Unit.nm);

                // iterate all threshold items and get the appropriate thresholds based on wavelength
                for (int thresholdIndex = 0; thresholdIndex < this.opmMeasure.Thresholds.Elements.Count; thresholdIndex++)
                {
                    // Null threshold slots are skipped; non-null ones are cast to PMThreshold to
                    // read their wavelength.
                    if (this.opmMeasure.Thresholds.Elements[thresholdIndex] != null)
                    {
                        double atufmrWavelength = ((PMThreshold)this.opmMeasure.Thresholds.Elements[thresholdIndex]).Wavelength.ToUnit(Unit.m, Unit.nm);
                        if (atufmrWavelength == measureWavelength)
                        {
                            for (int configThresholdIndex = 0; configThresholdIndex < opmMeasureConfig.Thresholds.Elements.Count; configThresholdIndex++)
                            {
                                if (((PMThreshold)this.opmMeasure.Thresholds.Elements[thresholdIndex]).Wavelength == ((PMThreshold)opmMeasureConfig.Thresholds.Elements[configThresholdIndex]).Wavelength)
                                {
                                    // Update the threshold information.
                                    this.opmMeasure.Thresholds.Elements[thresholdIndex] = opmMeasureConfig.Thresholds.Elements[configThresholdIndex];
                                    break;
                                }
                            }

                            // The search stops at the first own threshold that matches the
                            // measured wavelength, whether or not the configuration supplied a
                            // replacement for it.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The identifier index is the field name with every "Identifiers" removed, so a field
        /// named "Identifiers2" gives "2". The change is applied to the file's first OLM measure.
        /// </summary>
        private void UpdateCustomIdentifiers(Field field)
        {
            string customIdentifierIndex = field.Name;
            customIdentifierIndex = customIdentifierIndex.Replace("Identifiers", string.Empty);
            OlmMeasurementCollection measurementCollection = ((OlmData)TestFile.DataReaderObject).OlmMeasures;
            CustomIdentifiers.UpdateIdentifier(field, customIdentifierIndex, measurementCollection[0]);
        }

        /// <summary>
        /// For PM configuration files, the shown time is the file's creation time, because the
        /// measurement time is not used there. Other types use the measure's DateTime. Either value
        /// is formatted with the current time settings, the same rule BuildMeasurementWindow
        /// applies.
        /// </summary>
        private void UpdateMeasurementWindowInfo(PMMeasure pmMeasurement)
        {
            DateTime creationTime;
            if (this.MeasurementType == Resource.MeasurementTypePM_Config)
            {
                FileInfo fileInfo = new FileInfo(this.TestFile.FileName);
                creationTime = fileInfo.CreationTime;
            }
            else
            {
                creationTime = pmMeasurement.DateTime;
            }

            this.MeasurementWindowInfo.TestDateTime.Value = Common.Utilities.GetTime(
                creationTime,
                ServiceRepository.ApplicationSetting.ShowTimeDifference,
                ServiceRepository.ApplicationSetting.TimeFormat);
        }

        /// <summary>
        /// The file window's DateModified field receives the formatted creation time of the test
        /// file, which assumes the file window exists.
        /// </summary>
        private void UpdateFileWindowInfo()
        {
            FileInfo fileInfo = new FileInfo(this.TestFile.FileName);

            string timeFormat = Common.Utilities.GetTime(
                                    fileInfo.CreationTime,
                                    ServiceRepository.ApplicationSetting.ShowTimeDifference,
                                    ServiceRepository.ApplicationSetting.TimeFormat);
            this.TestFile.FileWindowInfo.DateModified.Value = timeFormat;
        }

        /// <summary>
        /// Recomputes the measurement verdict from the reader object and rebuilds the threshold
        /// items only when that object is a PMMeasure. The file status is then reset to
        /// ValidationNotNeededOrPossible before SetFileStatus is asked to compute it again, and
        /// finally the result table is rebuilt.
        /// </summary>
        private void UpdateThresholdData()
        {
            PMMeasure opmMeasurement = (this.MeasurementReaderObject as PMMeasure);

            this.SetStatus(opmMeasurement);
            if (opmMeasurement != null)
            {
                this.BuildThresholdInformation();
            }

            this.MeasurementWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(this.Status);
            this.TestFile.Status = Verdict.ValidationNotNeededOrPossible;

            // Update the test file status
            if (this.TestFile is ITestFileStatus temp)
            {
                temp.SetFileStatus();
            }

            this.TestFile.FileWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(this.TestFile.Status);
            this.BuildOpmResultTable(opmMeasurement);
        }

        public bool CanBeDeleted { get; set; }
        public bool CanBeMerged { get; set; }

        public bool SelectMeasurementWithFileSelection { get; set; } = true;

        /// <summary>
        /// This measurement never supplies identifiers for a main measurement; each call returns a
        /// new empty list.
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            return (new List<string>());
        }
        public JobFileData JobFileDetails { get; set; }
        #endregion //IMeasurement

        #region IThresholdBuilder

        // Summary:
        //     Holds the thresholds applied to the measurement. Where applicable certain result
        //     data table can include this ThresholdItemCollection.
        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();

        #endregion
        /// <summary>
        /// custom action object
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Test status of the measurement
        /// </summary>
        public Verdict Status { get; set; } = Verdict.ValidationNotNeededOrPossible;



        #region Constructor
        /// <summary>
        /// Constructor for olm measurements
        /// </summary>
        public OpmOlmMeasurement(PMMeasure opmOlmMeasure, OlmMeasurement olmMeasurementFromFile, ITestFile testFile)
        {
            // The test file and reader objects are assigned first, because BuildMeasurementData
            // reads them.
            this.TestFile = testFile;
            this.olmMeasurement = olmMeasurementFromFile;
            this.MeasurementReaderObject = opmOlmMeasure;
            // The formatter must be set before BuildMeasurementData, since threshold and table
            // building format wavelengths and powers through it.
            this.pmFormatter = PMFormatter.CurrentFormatter;
            this.opmMeasure = opmOlmMeasure;
            this.FilterInfo = new Dictionary<string, List<string>>();
            // The measurement type comes from the file, which must be an OlmFile, otherwise the
            // cast fails; BuildThresholdInformation and the time rules branch on this value.
            this.MeasurementType = ((OlmFile)testFile).MeasurementType;
            // The status is computed before the window is built so that the window's Status field
            // shows it from the start.
            this.SetStatus(opmOlmMeasure);
            this.FieldOfApplication = FieldOfApplication.Fttx;
            this.Direction = testFile.Direction;
            // MeasurementWindowInfo is still null at this point, so the window's MeasurementID
            // falls back to the file's current measurement count.
            this.BuildMeasurementData();
            // This must follow BuildMeasurementData, because UpdateMatchingIdentifiers reads the
            // Identifiers group and writes into MeasurementWindowInfo.
            this.BuildInitialData();
            this.AcquisitionDateTime = opmOlmMeasure.DateTime;
            this.CanBeDeleted = false;
        }


        /// <summary>
        /// Set status
        /// </summary>
        /// <param name="pmMeasure">pm measure value</param>
        private void SetStatus(PMMeasure pmMeasure)
        {
            // Two verdicts are collected for each measured wavelength, one against the maximum
            // threshold and one against the minimum. The worst one wins in the order Fail,
            // NotEvaluated, Pass, ValidationNotNeededOrPossible. For example, {Pass, Fail} gives
            // Fail and {Pass, NotEvaluated} gives NotEvaluated.
            List<Verdict> verdictList = new List<Verdict>();
            foreach (PMMeasureData measureData in pmMeasure.Measures)
            {
                // Any exception while validating a wavelength is swallowed, so that wavelength
                // adds no verdicts.
                try
                {
                    PMThresholdsValidator pmThresholdsValidator = new PMThresholdsValidator(pmMeasure.Thresholds.Elements, measureData.Wavelength, pmMeasure.DetectorType);
                    Verdict maxVerdict = OpmPpmFileProcessing.GetVerdictFromMeasureState(pmThresholdsValidator.ValidateMaximumPower(measureData.Power));
                    Verdict minVerdict = OpmPpmFileProcessing.GetVerdictFromMeasureState(pmThresholdsValidator.ValidateMinimumPower(measureData.Power));

                    verdictList.Add(maxVerdict);
                    verdictList.Add(minVerdict);
                }
                catch (Exception)
                {
                    // No validation
                }


            }

            // If no verdicts were collected, because there were no measures or every one threw,
            // Status keeps its previous value, which is ValidationNotNeededOrPossible on first
            // construction.
            if (verdictList.Contains(Verdict.Fail))
            {
                this.Status = Verdict.Fail;
            }
            else if (verdictList.Contains(Verdict.NotEvaluated))
            {
                this.Status = Verdict.NotEvaluated;
            }
            else if (verdictList.Contains(Verdict.Pass))
            {
                this.Status = Verdict.Pass;
            }
            else if (verdictList.Contains(Verdict.ValidationNotNeededOrPossible))
            {
                this.Status = Verdict.ValidationNotNeededOrPossible;
            }
        }

        /// <summary>
        /// Called only from the constructor, after BuildMeasurementData has created the window that
        /// UpdateMatchingIdentifiers writes to.
        /// </summary>
        private void BuildInitialData()
        {
            this.BuildFilterString();
            this.UpdateMatchingIdentifiers();
        }

        /// <summary>
        ///  Initialize filter strings
        /// </summary>
        private void InitFilterString()
        {
            // Each base list is filled only while it is empty, so later rebuilds of the window do
            // not repeat the base entries.
            if (this.opmOlmFilterString.Count == 0)
            {
                this.InitOpmOlmFilterString();
            }

            if (this.locationFilterString.Count == 0)
            {
                this.InitLocationFilterString();
            }

            if (this.instrumentsFilterString.Count == 0)
            {
                this.InitInstrumentsFilterString();
            }

            if (this.operatorsFilterString.Count == 0)
            {
                this.InitOperatorsFilterString();
            }

            if (this.jobFilterString.Count == 0)
            {
                this.InitJobFilterString();
            }
        }

        /// <summary>
        /// Build pm threshold information based on measurement type
        /// </summary>
        public void BuildThresholdInformation()
        {
            // Clears the threshold items and rebuilds them according to the measurement type.
            // "OPM" uses the reader object's thresholds, PM configuration files use opmMeasure's
            // thresholds, and any other type leaves the list empty. Every threshold that is used
            // yields one maximum item and one minimum item.
            PMMeasure pmMeasure = (this.MeasurementReaderObject as PMMeasure);

            if (this.MeasurementThresholds.Count > 0)
            {
                this.MeasurementThresholds.Clear();
            }

            // No predefined threshold name is ever set here, so every item is created with an
            // empty one.
            string predefinedThresholdName = string.Empty;
            if (this.MeasurementType == "OPM")
            {
                // MangePmMeasureThreshold is called before the null check, so it receives null
                // when the reader object is not a PMMeasure.
                OpmPpmFileProcessing.MangePmMeasureThreshold(pmMeasure);

                if (pmMeasure == null)
                {
                    return;
                }

                foreach (PMMeasureData pmMeasureData in pmMeasure.Measures)
                {
                    // The shared formatter's power unit is switched to the unit of each measure in
                    // turn, and the threshold power values formatted in the Create methods follow
                    // that unit.
                    this.pmFormatter.PowerUnit = OpmPpmFileProcessing.GetAppropriateUnitForFormatter(pmMeasureData.MeasurementUnit);
                    double wavelength = System.Convert.ToDouble(this.pmFormatter.FormatWavelength(pmMeasureData.Wavelength));
                    BasicPMThreshold threshold = pmMeasure.Thresholds.Elements.FindByWavelength(pmMeasureData.Wavelength);
                    if (threshold != null)
                    {
                        double thresholdWavelength = System.Convert.ToDouble(this.pmFormatter.FormatWavelength(((PMThreshold)threshold).Wavelength));
                        if (thresholdWavelength == wavelength)
                        {
                            this.CreateThresholdFields(predefinedThresholdName, threshold, thresholdWavelength);
                        }
                    }
                }
            }
            else if (this.MeasurementType == Resource.MeasurementTypePM_Config)
            {
                // Configuration files have no power readings, so one pair of items is made for
                // every non-null threshold element, at its wavelength converted from metres to
                // nanometres.
                foreach (BasicPMThreshold thresholdPmMeasureData in this.opmMeasure.Thresholds.Elements)
                {
                    this.pmFormatter.PowerUnit = OpmPpmFileProcessing.GetAppropriateUnitForFormatter(Unit.MeterSquared);
                    if (thresholdPmMeasureData != null)
                    {
                        double wavelengthNm = ((PMThreshold)thresholdPmMeasureData).Wavelength.ToUnit(Unit.m, Unit.nm);
                        this.CreateThresholdFields(predefinedThresholdName, thresholdPmMeasureData, wavelengthNm);
                    }
                }
            }
        }

        /// <summary>
        ///  Create two thresholds for maximum power and minimum power
        /// </summary>
        /// <param name="predefinedThresholdName"> Predefined threshold name loaded from a reader</param>
        /// <param name="threshold">Threshold from a reader</param>
        /// <param name="wavelength"> Wavelength</param>
        private void CreateThresholdFields(string predefinedThresholdName, BasicPMThreshold threshold, double wavelength)
        {
            // Both items share an Identifier built from the window's measurement id text followed
            // directly by the file name, for example "3" and "Run.olm" give "3Run.olm". This needs
            // MeasurementWindowInfo to exist already.
            ThresholdItem maximumPowerThresholdItem = this.CreateMaximumPowerThresholdItem(predefinedThresholdName, threshold, wavelength);
            maximumPowerThresholdItem.Identifier = this.MeasurementWindowInfo.MeasurementId.DisplayValue + this.TestFile.FileName;
            maximumPowerThresholdItem.UnitType = UnitType.PowerUnit;
            this.MeasurementThresholds.Add(maximumPowerThresholdItem);

            ThresholdItem minimumPowerThresholdItem = this.CreateMinimumPowerThresholdItem(predefinedThresholdName, threshold, wavelength);
            minimumPowerThresholdItem.Identifier = this.MeasurementWindowInfo.MeasurementId.DisplayValue + this.TestFile.FileName;
            minimumPowerThresholdItem.UnitType = UnitType.PowerUnit;
            this.MeasurementThresholds.Add(minimumPowerThresholdItem);
        }

        /// <summary>
        /// Create new Maximum power threshold item
        /// </summary>
        /// <param name="predefinedThresholdName">>Threshold name available in the file</param>
        /// <param name="threshold">Threshold values</param>
        /// <param name="wavelength">Wavelength</param>
        /// <returns>ThresholdItem</returns>
        private ThresholdItem CreateMaximumPowerThresholdItem(string predefinedThresholdName, BasicPMThreshold threshold, double wavelength)
        {
            // With a maximum power threshold present, its fail value is formatted, then split into
            // a number and a unit. The default of 15 is converted into that same unit, and the
            // Applicable flag sets the check box. Without a threshold, the value and default are
            // NaN, the unit is empty and the check box is cleared.
            bool check;
            double power = double.NaN;
            string units = string.Empty;
            double defaultpower = double.NaN;
            string thresholdName = Resource.MaximumPower;

            if (threshold.MaximumPower != null)
            {
                power = OpmPpmFileProcessing.GetPowerAndUnit(this.pmFormatter.FormatThresholdPower(threshold.MaximumPower.Fail, true), out units);
                defaultpower = OpmPpmFileProcessing.ConvertedDefaultPowerTo(15d, Ralsanex.Kernos.Convert.UnitParse(units), null);
                check = threshold.MaximumPower.Applicable;
            }
            else
            {
                check = false;
            }

            // The number of significant digits follows the formatter's current power setting.
            ushort significantDigit = OpmPpmFileProcessing.GetSignificantDigit(this.pmFormatter.Power);
            // The editable value is bounded by the PpmMaximumPower range, and the threshold
            // validator from OpmPpmFileProcessing is attached as its value converter.
            RangeField comparandNumeric = new RangeField(
                "OPM Fail Maximum Power",
                power,
                units,
                significantDigit,
                ValueRange.PpmMaximumPower.MinAllowedValue,
                ValueRange.PpmMaximumPower.MaxAllowedValue,
                defaultpower)
            {
                ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
            };
            Field isApply = new Field("Is Apply", check, true);
            // The maximum item uses the GreaterThen comparator and carries its wavelength with the
            // unit "nm".
            return new ThresholdItem(
                thresholdName,
                predefinedThresholdName,
                isApply,
                comparandNumeric,
                null,
                wavelength,
                ThresholdComparator.GreaterThen,
                ThresholdType.Basic,
                false,
                "nm");
        }

        /// <summary>
        /// Create new Minimum power threshold item
        /// </summary>
        /// <param name="predefinedThresholdName">>Threshold name available in the file</param>
        /// <param name="threshold">Threshold values</param>
        /// <param name="wavelength">Wavelength</param>
        /// <returns>ThresholdItem</returns>
        private ThresholdItem CreateMinimumPowerThresholdItem(string predefinedThresholdName, BasicPMThreshold threshold, double wavelength)
        {
            // Mirrors CreateMaximumPowerThresholdItem, except that it uses the minimum threshold,
            // a default of -45 in the parsed unit, the PpmMinimumPower range and the LessThen
            // comparator.
            bool check;
            double defaultPower = double.NaN;
            double power;
            string thresholdName = Resource.MinimumPower;
            string units = string.Empty;
            if (threshold.MinimumPower != null)
            {
                power = OpmPpmFileProcessing.GetPowerAndUnit(this.pmFormatter.FormatThresholdPower(threshold.MinimumPower.Fail, true), out units);
                defaultPower = OpmPpmFileProcessing.ConvertedDefaultPowerTo(-45d, Ralsanex.Kernos.Convert.UnitParse(units), null);
                check = threshold.MinimumPower.Applicable;
            }
            else
            {
                power = double.NaN;
                check = false;
            }

            ushort significantDigit = OpmPpmFileProcessing.GetSignificantDigit(this.pmFormatter.Power);
            RangeField comparandNumeric = new RangeField(
                "OPM Fail Minimum Power",
                power,
                units,
                significantDigit,
                ValueRange.PpmMinimumPower.MinAllowedValue,
                ValueRange.PpmMinimumPower.MaxAllowedValue,
                defaultPower)
            {
                ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
            };
            Field isApply = new Field("Is Apply", check, true);
            return new ThresholdItem(
                thresholdName,
                predefinedThresholdName,
                isApply,
                comparandNumeric,
                null,
                wavelength,
                ThresholdComparator.LessThen,
                ThresholdType.Basic,
                false,
                "nm");
        }

        /// <summary>
        /// Builds the OPM result table.
        /// </summary>
        /// <param name="ppmMeasure">The OPM measure.</param>
        private void BuildOpmResultTable(PMMeasure ppmMeasure)
        {
            // The result data always ends up holding exactly one table, rebuilt from the given
            // measure; any earlier tables are dropped first.
            if (this.MeasurementResultData.Count > 0)
            {
                this.MeasurementResultData.Clear();
            }

            // Create data table
            ResultDataTable opmResultTable = new ResultDataTable("OPMTablePage");

            // Set the options for the datatable
            opmResultTable.Columns.Add(this.BuildPpmTableColumn("Identifiers", typeof(string), (ushort)0, string.Empty));
            // The digit settings come from the formatter's current wavelength and power precision,
            // read when the table is built.
            opmResultTable.Columns.Add(this.BuildPpmTableColumn(Resource.Wavelength, typeof(string), OpmPpmFileProcessing.GetSignificantDigit(this.pmFormatter.Wavelength), string.Empty));
            opmResultTable.Columns.Add(this.BuildPpmTableColumn(Resource.Power, typeof(string), OpmPpmFileProcessing.GetSignificantDigit(this.pmFormatter.Power), string.Empty));
            opmResultTable.Columns.Add(this.BuildPpmTableColumn(Resource.RelativePower, typeof(string), OpmPpmFileProcessing.GetSignificantDigit(this.pmFormatter.Power), string.Empty));
            opmResultTable.Columns.Add(this.BuildPpmTableColumn(Resource.ReferencePower, typeof(string), OpmPpmFileProcessing.GetSignificantDigit(this.pmFormatter.Power), string.Empty));
            // The two status columns are typed as int, while the value columns hold formatted
            // strings.
            opmResultTable.Columns.Add(this.BuildPpmTableColumn("PowerStatus", typeof(int), 0, string.Empty));
            opmResultTable.Columns.Add(this.BuildPpmTableColumn("RelativePowerStatus", typeof(int), 0, string.Empty));

            // Fill the rows
            this.FillOpmTable(ppmMeasure, opmResultTable);

            if (this.MeasurementResultData.Count > 0)
            {
                this.MeasurementResultData.RemoveAt(0);
            }

            this.MeasurementResultData.Add(opmResultTable);
        }

        private ResultDataColumn BuildPpmTableColumn(string columnName, Type dataType, ushort significantDigit, string unit, ThresholdItemCollection thresholdItems = null)
        {
            return new ResultDataColumn(columnName, dataType, significantDigit, unit, thresholdItems);
        }

        /// <summary>
        /// No row is added when the measure is null. Otherwise exactly one row is added, and each
        /// pass over the measures overwrites the same cells, so with readings at 1310 and 1550 the
        /// row shows only the 1550 values.
        /// </summary>
        private void FillOpmTable(PMMeasure pmMeasure, ResultDataTable opmResultTable)
        {
            if (pmMeasure == null)
            {
                return;
            }

            DataRow dataRow = opmResultTable.NewRow();
            // The Identifiers cell copies the window's current Identifiers text, so that field
            // must already be up to date when the table is rebuilt.
            dataRow["Identifiers"] = this.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;

            foreach (PMMeasureData measureData in pmMeasure.Measures)
            {
                // Wavelength formatting here goes through OpmPpmOlmFileProcessing.GetPmFormatter,
                // not through this object's pmFormatter.
                dataRow[Resource.Wavelength] = OpmPpmOlmFileProcessing.GetPmFormatter().FormatWavelength(measureData.Wavelength);
                dataRow[Resource.Power] = OpmPpmFileProcessing.GetPowerWithUnit(measureData, measureData.MeasurementUnit, pmMeasure.DetectorType);
                dataRow["PowerStatus"] = OpmPpmOlmFileProcessing.GetVerdict(pmMeasure, measureData);
                // The relative and reference power cells are always filled with NaN.
                dataRow[Resource.RelativePower] = float.NaN;
                dataRow[Resource.ReferencePower] = float.NaN;
            }

            opmResultTable.Rows.Add(dataRow);
        }
        #endregion

        #region Measurement Information data

        #region Methods to initialize Build measurement data.

        /// <summary>
        ///  Build the measurement data
        /// </summary>
        public void BuildMeasurementData()
        {
            // Build Measurement identification Information
            this.identificationInformation = new MeasurementIdentificationInformation(this.opmMeasure, this.TestFile, this.MeasurementType, this.MeasurementWindowInfo?.MeasurementId?.Value);
            // The window's measurement id is passed when a window exists; on the first build from
            // the constructor it is null.
            Groups identificationGroup = new Groups(Common.Properties.Resources.Identification, this.identificationInformation.GetIdentificationGroups());

            // The identification group is added before the window is built, because the window's
            // fields read Job ID, Customer, Company, model, serial number and operator from it.
            this.MeasurementData.Add(identificationGroup);

            // Build Measurement window information
            this.BuildMeasurementWindow(this.opmMeasure);

            // Build ATUFMR Threshold Information
            this.BuildThresholdInformation();

            // Build OPM result table.
            this.BuildOpmResultTable(this.opmMeasure);
        }

        /// <summary>
        /// Build measurement window
        /// </summary>
        /// <param name="pmMeasurement">pm measurement</param>
        private void BuildMeasurementWindow(PMMeasure pmMeasurement)
        {
            // The filter lists are initialized first, so that BuildMeasurementWinOpmOlmField
            // appends its power captions after the base entries.
            this.InitFilterString();

            // Update status field
            Field status = new Field("Status", Common.Properties.Resources.Status, OpmPpmFileProcessing.GetStatus(this.Status));

            // Update type field
            Field type = new Field("Type", Common.Properties.Resources.Type, this.MeasurementType);

            // Update direction field
            Field direction = new Field("Direction", Common.Properties.Resources.Direction, Common.Utilities.GetDirectionString(this.Direction));

            // Update url field
            Field fileFullPath = new Field("FullFileName", "FullFileName", this.TestFile.FileName);

            // Update MeasurementId
            Field measurementId = new Field("MeasurementID", "MeasurementID", this.MeasurementWindowInfo != null ? this.MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count);

            // Update TestDateTime field
            DateTime creationTime;
            // This is the same time rule as UpdateMeasurementWindowInfo: the file creation time
            // for PM configuration files, and the measurement time otherwise.
            if (this.MeasurementType == Resource.MeasurementTypePM_Config)
            {
                FileInfo fileInfo = new FileInfo(this.TestFile.FileName);
                creationTime = fileInfo.CreationTime;
            }
            else
            {
                creationTime = pmMeasurement.DateTime;
            }

            Field testDateTime = new Field(
                "TestDateTime",
                ServiceRepository.CommonResourceManager.GetString("TestDateTime"),
                Common.Utilities.GetTime(
                    creationTime,
                    ServiceRepository.ApplicationSetting.ShowTimeDifference,
                    ServiceRepository.ApplicationSetting.TimeFormat));

            // Update Measurement Id module spedific fields
            FieldCollection measurementIdFields = this.BuildMeasurementWindowMeasurementIdFields();

            FieldCollection opmFields = this.BuildMeasurementWinOpmOlmField(this.opmMeasure);

            // A new window info object replaces the old one, so anything still holding the
            // previous instance does not see later updates.
            this.MeasurementWindowInfo = new MeasurementWindowInfo(
                status,
                type,
                direction,
                fileFullPath,
                opmFields,
                measurementId,
                testDateTime,
                measurementIdFields);

            // TestDateTime is appended after the power captions, so it comes last in the OPM power
            // filter list.
            if (!this.opmOlmFilterString.Contains("TestDateTime"))
            {
                this.opmOlmFilterString.Add(Common.Properties.Resources.TestDateTime);
            }
        }

        /// <summary>
        ///  Initialize Location filter string
        /// </summary>
        private void InitLocationFilterString()
        {
            // Location filter: status, identifiers, type, locations and test time.
            this.locationFilterString.Add(Common.Properties.Resources.Status);
            this.locationFilterString.Add(Common.Properties.Resources.Identifiers);
            this.locationFilterString.Add(Common.Properties.Resources.Type);
            this.locationFilterString.Add(Common.Properties.Resources.Locations);
            this.locationFilterString.Add(Common.Properties.Resources.TestDateTime);
        }

        /// <summary>
        ///  Initialize Instrument filter string
        /// </summary>
        private void InitInstrumentsFilterString()
        {
            this.instrumentsFilterString.Add(Common.Properties.Resources.Status);
            this.instrumentsFilterString.Add(Common.Properties.Resources.Identifiers);
            this.instrumentsFilterString.Add(Common.Properties.Resources.Type);
            this.instrumentsFilterString.Add(Common.Properties.Resources.A_B_MODEL);
            // The serial number caption comes from the resource manager, while the other entries
            // use resource properties.
            this.instrumentsFilterString.Add(ServiceRepository.CommonResourceManager.GetString("A_B_SERIAL_NUMBER"));
            this.instrumentsFilterString.Add(Common.Properties.Resources.TestDateTime);
        }


        /// <summary>
        ///  Initialize operator filter string
        /// </summary>
        private void InitOperatorsFilterString()
        {
            this.operatorsFilterString.Add(Common.Properties.Resources.Status);
            this.operatorsFilterString.Add(Common.Properties.Resources.Identifiers);
            this.operatorsFilterString.Add(Common.Properties.Resources.Type);
            this.operatorsFilterString.Add(Common.Properties.Resources.Operators);
            this.operatorsFilterString.Add(Common.Properties.Resources.TestDateTime);
        }

        /// <summary>
        ///  Initialize job filter string
        /// </summary>
        private void InitJobFilterString()
        {
            // Unlike the other lists, the job filter has no Identifiers entry and instead lists
            // JobID, Customer and Company.
            this.jobFilterString.Add(Common.Properties.Resources.Status);
            this.jobFilterString.Add(Common.Properties.Resources.JobID);
            this.jobFilterString.Add(Common.Properties.Resources.Customer);
            this.jobFilterString.Add(Common.Properties.Resources.Company);
            this.jobFilterString.Add(Common.Properties.Resources.Type);
            this.jobFilterString.Add(Common.Properties.Resources.TestDateTime);
        }

        /// <summary>
        ///  Initialize OpmOlm filter string
        /// </summary>
        private void InitOpmOlmFilterString()
        {
            // Only the base columns are set here; per-wavelength power captions and TestDateTime
            // are added while the window is built.
            this.opmOlmFilterString.Add(Common.Properties.Resources.Status);
            this.opmOlmFilterString.Add(Common.Properties.Resources.Identifiers);
            this.opmOlmFilterString.Add(Common.Properties.Resources.Type);
            this.opmOlmFilterString.Add(Common.Properties.Resources.Direction);
        }

        /// <summary>
        /// Build filter string
        /// </summary>
        private void BuildFilterString()
        {
            // Dictionary.Add throws if a key is already present, so this must run only once; it is
            // called only from BuildInitialData in the constructor.
            this.FilterInfo.Add(Resource.Opm_Power_filter, this.opmOlmFilterString);
            this.FilterInfo.Add(Resource.Location, this.locationFilterString);
            this.FilterInfo.Add(Resource.Instruments, this.instrumentsFilterString);
            this.FilterInfo.Add(Resource.Job, this.jobFilterString);
            this.FilterInfo.Add(Resource.Operators, this.operatorsFilterString);
        }


        /// <summary>
        /// Build Measurement Window Measurement Id fields
        /// </summary>
        /// <returns>Olm Measurment Id Fields</returns>
        private FieldCollection BuildMeasurementWindowMeasurementIdFields()
        {
            // Builds the Identifiers text plus the Job ID, Customer and Company fields, copied
            // from the GeneralIdentification group, which must already be in MeasurementData.
            FieldCollection measurementIdFields = new FieldCollection();

            // Update the identifier fields
            Field identifiersField = new Field("Identifiers", Common.Properties.Resources.Identifiers, Common.Utilities.GetIdentifiers(this));
            measurementIdFields.Add(identifiersField);

            // Update JobID field
            measurementIdFields.Add(
                new Field(
                    "Job ID",
                    Common.Properties.Resources.JobID,
                    this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Job ID"].Value));

            // Update Customer field
            measurementIdFields.Add(
                new Field(
                    "Customer",
                    ServiceRepository.CommonResourceManager.GetString("Customer"),
                    this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Customer"].Value));

            // Update Company field
            measurementIdFields.Add(
                new Field(
                    "Company",
                    Common.Properties.Resources.Company,
                    this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.GeneralIdentification].Fields["Company"].Value));

            return measurementIdFields;
        }


        /// <summary>
        /// Build Measurement Window olm Fields
        /// </summary>
        /// <param name="opmMeasurement">pm measure</param>
        /// <returns></returns>
        private FieldCollection BuildMeasurementWinOpmOlmField(PMMeasure opmMeasurement)
        {
            // The fixed fields are model, serial number, locations and first operator, all read
            // from the identification group.
            FieldCollection olmFields = new FieldCollection
            {
                new Field(
                "A_B_MODEL",
                Common.Properties.Resources.A_B_MODEL,
                this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.LocationA].Fields["Unit model"].Value),
                new Field("A_B_SERIAL_NUMBER", Common.Properties.Resources.A_B_SERIAL_NUMBER, this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[ServiceRepository.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value),
                new Field("Locations", Common.Properties.Resources.Locations, this.GetLocations()),
                new Field("Operators", Common.Properties.Resources.Operators, this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Operator A"].Value)
            };

            // Each reading gets a field named "opm power field <n> nm", the key UpdatePowerUnit
            // looks up, and a caption "<n> nm <Power>" that is also added as a filter entry. For
            // example, 1310 gives the name "opm power field 1310 nm".
            foreach (PMMeasureData measureData in opmMeasurement.Measures)
            {
                string resultFieldcaption = OpmPpmFileProcessing.WavelengthToNanoMeters(measureData.Wavelength) + " nm " + Resource.Power;

                var powerField = new Field("opm power field " + OpmPpmFileProcessing.WavelengthToNanoMeters(measureData.Wavelength) + " nm", resultFieldcaption)
                {
                    Value = OpmPpmFileProcessing.GetPowerWithUnit(measureData, measureData.MeasurementUnit, opmMeasurement.DetectorType)
                };
                olmFields.Add(powerField);
                this.opmOlmFilterString.Add(resultFieldcaption);
            }

            return olmFields;
        }

        /// <summary>
        ///  get locations
        /// </summary>
        /// <returns>locations </returns>
        private string GetLocations()
        {
            // If several identifier fields carry the Location caption, the last one wins; if none
            // does, the result is an empty string.
            string locations = string.Empty;
            foreach (Field meaureIdField in this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers].Fields)
            {
                if (meaureIdField.Caption == Common.Properties.Resources.Location)
                {
                    locations = meaureIdField.DisplayValue;
                }
            }

            return locations;
        }
        #endregion

        #region Update Matching Identifiers
        /// <summary>
        /// update matching identifiers
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            // Update measurement matching identifier

            if (this.MatchingInfo != null)
            {
                // The existing collection is cleared but is then replaced by the collection the
                // matching service returns.
                this.MatchingInfo.Clear();
            }
            else
            {
                this.MatchingInfo = new FieldCollection();
            }

            Group group = this.MeasurementData[Common.Properties.Resources.Identification].GroupsList[Common.Properties.Resources.Identifiers];
            // The matching identifiers are derived only from the fields in the Identifiers group.
            FieldCollection matchingInfo = ServiceRepository.MatchingService.GetMeasurementMatchingIdentifiers(group.Fields, true);
            this.MatchingInfo = matchingInfo;

            // Requires MeasurementWindowInfo, which is why this runs only after the window has
            // been built.
            this.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this);

            // The file window Identifiers text follows the same rule as in UpdateMeasurements: the
            // file's first measurement if there is one, otherwise this measurement.
            if (this.TestFile.FileWindowInfo != null && this.TestFile.FileWindowInfo.PlugSpecificFields != null && this.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
            {
                if (this.TestFile.Measurements != null && this.TestFile.Measurements.Count > 0)
                {
                    this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this.TestFile.Measurements[0]);
                }
                else
                {
                    this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(this);
                }
            }
        }
        #endregion
        #endregion

        #region IMeasurement implementation
        /// <summary>
        /// Diagnostics are not provided for this measurement type; the method does nothing.
        /// </summary>
        public void ShowDiagnostics()
        {

        }
        #endregion
    }
}
