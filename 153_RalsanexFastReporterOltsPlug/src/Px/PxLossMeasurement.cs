namespace Ralsanex.FastReporter.OltsPlug.Px
{
    using System;
    using System.Collections.Generic;

    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.Common.Classes;
    using Ralsanex.FastReporter.Common.Properties;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.Olts;
    using Ralsanex.FastReporter.Olts.OPM;
    using Ralsanex.FastReporter.OltsPlug.Classes;
    using Ralsanex.FastReporter.OltsPlug.Properties;
    using Ralsanex.FastReporter.OltsPlug.Px1;
    using Ralsanex.Optical.PX1OpmConverter.PX1;
    using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;

    using MIdentification = Ralsanex.FastReporter.Common.Classes.MeasurementWindowIdentificationInformation;
    using Enums = Ralsanex.FastReporter.ContractLayer.Enums;
    using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

    /// <summary>
    /// Class that extracts required measurements from px files
    /// </summary>
    internal class PxLossMeasurement : IMeasurement
    {
        /// <summary>
        /// Initializes a new instance of the PxLossMeasurement class
        /// </summary>
        /// <param name="testFile">ITestFile object that represents px test file</param>
        public PxLossMeasurement(ITestFile testFile)
        {
            // A null here leaves AcquisitionDateTime at its default, but the build steps below
            // cast the same reader object and would then fail, so this class expects an OpmData
            // reader.
            var opmData = testFile.DataReaderObject as OpmData;

            this.TestFile = testFile;
            this.MeasurementReaderObject = opmData;
            this.MeasurementType = Resource.Loss;
            if (opmData != null)
            {
                this.AcquisitionDateTime = opmData.DateTime;
            }

            // This must be assigned before BuildMeasurementData, because the threshold and result
            // builders receive this instance and can read it.
            this.MeasurementReferenceUnit = OltsMeasurementunit.dBm;
            this.Direction = MeasurementDirection.Bidir;
            // The filter lists must exist before BuildMeasurementData, because building the loss
            // and modulation fields inserts captions into the loss filter list.
            this.BuildFilterString();

            this.BuildMeasurementData();
        }

        /// <summary>
        /// Gets or sets measurement Data
        /// </summary>
        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        /// <summary>
        /// Gets or sets type of the measurement. Example: Loss
        /// </summary>
        public string MeasurementType { get; set; }

        /// <summary>
        /// Gets or sets the Application Name
        /// </summary>
        public Enums.FieldOfApplication FieldOfApplication { get; set; } = Enums.FieldOfApplication.Certification;

        /// <summary>
        /// Gets or sets type for display in the measurement window. Example : Bidirectional loss
        /// </summary>
        public string DisplayType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether measurement can be deleted or not.
        /// </summary>
        public bool CanBeDeleted { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether measurement can be merged or not
        /// </summary>
        public bool CanBeMerged { get; set; }

        /// <summary>
        /// Gets or sets FilterInfo for filter control.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; }

        /// <summary> Gets or sets contains information to display in measurement window. </summary>
        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        /// <summary>
        /// Gets or sets matching Units
        /// </summary>
        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();

        /// <summary>
        /// Gets or sets threshold info for the measurement.
        /// </summary>
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Gets or sets custom thresholds for the measurement
        /// </summary>
        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Gets or sets result information for export.
        /// </summary>
        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        /// <summary>
        /// Gets or sets the measurement reader object.
        /// </summary>
        public object MeasurementReaderObject { get; set; }

        /// <summary>
        /// Gets or sets the file to which the measurement belongs.
        /// </summary>
        public ITestFile TestFile { get; set; }

        /// <summary>
        /// Gets or sets direction of the measurement
        /// </summary>
        public MeasurementDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets the acquisionTime of the Test Measurement
        /// </summary>
        public DateTime AcquisitionDateTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the measurement is to be selected with file selection.
        /// </summary>
        public bool SelectMeasurementWithFileSelection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the plug supports Main measurment or not
        /// </summary>
        public bool SupportMainMeasurement { get; set; }

        /// <summary>
        /// Gets or sets the status of the file
        /// </summary>
        public Enums.Verdict Status { get; set; } = Enums.Verdict.Unknown;

        /// <summary>
        /// Gets or sets the job file details pertaining to this measurement
        /// </summary>
        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// Gets the information about custom fields.
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        /// <summary>
        /// Gets the measurement reference unit.
        /// </summary>
        internal OltsMeasurementunit MeasurementReferenceUnit { get; }

        /// <summary>
        /// Extracts measurement fields from reader object and builds the data structure of <see cref="MeasurementData"/>
        /// </summary>
        public void BuildMeasurementData()
        {
            IApplicationSetting appSetting = ServiceRepository.ApplicationSetting;
            var opmData = this.TestFile.DataReaderObject as OpmData;
            PxIdentificationInformation pxIdentification = new PxIdentificationInformation();
            // On the first build MeasurementWindowInfo is still null, so a null measurement id is
            // passed; later rebuilds pass the existing id.
            Groups idGroups = new Groups(Resources.Identification, pxIdentification.GetPxIdentificationGroupInformation(opmData, this.TestFile.FileName, appSetting, this.MeasurementWindowInfo?.MeasurementId?.Value));
            this.MeasurementData.Add(idGroups);
            // The window info has to be built before matching and result building, because the
            // result rows read the Identifiers field from
            // MeasurementWindowInfo.MeasurementsIdFields.
            this.BuildMeasurementWindow();
            this.UpdateMatchingIdentifiers();
            this.BuildResultInformation();
            this.MeasurementThresholds = PxLossThresholdInformation.BuildThresholdInformation(this);
        }

        /// <summary>
        /// Builds the information to be displayed in the measurement window
        /// </summary>
        private void BuildMeasurementWindow()
        {
            var opmData = this.TestFile.DataReaderObject as OpmData;
            Field measurementType = new Field("Type", Resources.Type, this.MeasurementType);
            Field direction = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(this.Direction));
            Field fileName = new Field("FullFileName", "FullFileName", this.TestFile.FileName);
            // On the first build the id is the number of measurements the file already holds, so
            // the first measurement of a file gets 0, because it is not yet added to the
            // collection.
            Field measurementId = new Field("MeasurementID", "MeasurementID", this.MeasurementWindowInfo != null ? this.MeasurementWindowInfo.MeasurementId.Value : this.TestFile.Measurements.Count);
            // This reads opmData without a null check, so a file whose reader object is not
            // OpmData fails here.
            Field acquisitionDateTime = new Field("TestDateTime", Resources.TestDateTime, Utilities.GetTime(opmData.DateTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat));
            FieldCollection measurementIdFields = PxGeneralIdentification.BuildMeasurementWindowMeasurementIdFields(this);
            FieldCollection lossFields = this.BuildMeasurementWindowLossFields();
            // Building the status also resets and recomputes this.Status as a side effect.
            Field status = this.BuildMeasurementWindowStatus();
            this.MeasurementWindowInfo = new MeasurementWindowInfo(status, measurementType, direction, fileName, lossFields, measurementId, acquisitionDateTime, measurementIdFields);
        }

        /// <summary>
        /// Builds the fields to be displayed in the measurement window
        /// </summary>
        /// <returns>Fields for the measrment window</returns>
        private FieldCollection BuildMeasurementWindowLossFields()
        {
            OpmData opmData = (OpmData)this.MeasurementReaderObject;
            var lossFields = new FieldCollection();

            foreach (OpmMeasurement measurement in opmData.Measurements)
            {
                foreach (OpmReading reading in measurement.Readings)
                {
                    // Only the Reference reading of each wavelength gives a loss field;
                    // uncertainty readings are ignored here.
                    if (reading.Kind == ReadingKind.Live)
                    {
                        string lossCaption = OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(measurement.Wavelength.Formatted.Length) + " " + Resource.Loss;
                        // The field name uses the raw formatted wavelength, while the caption uses
                        // the culture-adjusted one. For example, a "1310 nm" wavelength gets the
                        // name "1310 nmLoss".
                        var lossField = new Field(measurement.Wavelength.Formatted.Length + "Loss", lossCaption, OpmFileProcessing.ReplaceCultureSpecificDecimalPoint(reading.Formatted.Log));
                        lossField.SetVerdict(PxFileProcessing.GetVerdict(reading.Status));
                        lossField.ShowVerditInMeasurementWindow = true;

                        // The filter list is shared by the measurement, so each caption is
                        // inserted only once even when several readings or rebuilds produce it.
                        if (!this.FilterInfo[Resource.Opm_Loss_Filter].Contains(lossCaption))
                        {
                            // New loss captions go before Modulation if it is present, or else
                            // before TestDateTime. This keeps loss entries grouped ahead of
                            // modulation and time in the filter order.
                            if (this.FilterInfo[Resource.Opm_Loss_Filter].Contains(Resource.Modulation))
                            {
                                this.FilterInfo[Resource.Opm_Loss_Filter].Insert(this.FilterInfo[Resource.Opm_Loss_Filter].IndexOf(Resource.Modulation), lossCaption);
                            }
                            else
                            {
                                // IndexOf relies on TestDateTime being in the list from
                                // BuildOltsFilterString; if it were missing, IndexOf would return
                                // -1 and Insert would throw.
                                this.FilterInfo[Resource.Opm_Loss_Filter].Insert(this.FilterInfo[Resource.Opm_Loss_Filter].IndexOf(Resources.TestDateTime), lossCaption);
                            }
                        }

                        lossFields.Add(lossField);
                    }
                }
            }

            // This has to run after the loss loop, so Modulation is inserted after all loss
            // captions and the loss captions that follow are placed before it.
            this.BuildModulationField(opmData, lossFields);

            PxIdentificationInformation.AddIdentificationInfoToMeasurementWindow(lossFields, this);

            return lossFields;
        }

        private void BuildModulationField(OpmData opmData, FieldCollection fields)
        {
            string modulation = PxFileProcessing.GetModulationValue(opmData);
            // A Modulation field and filter entry are added only when the file gives a non-empty
            // modulation value.
            if (!string.IsNullOrEmpty(modulation))
            {
                Field modulationField = new Field(Resource.Modulation, Resource.Modulation, modulation);
                if (!this.FilterInfo[Resource.Opm_Loss_Filter].Contains(Resource.Modulation))
                {
                    this.FilterInfo[Resource.Opm_Loss_Filter].Insert(this.FilterInfo[Resource.Opm_Loss_Filter].IndexOf(Resources.TestDateTime), Resource.Modulation);
                }

                fields.Add(modulationField);
            }
        }

        /// <summary>
        /// Gets the status information for the measurement window.
        /// </summary>
        /// <returns><see cref="Field"/></returns>
        private Field BuildMeasurementWindowStatus()
        {
            OpmData opmData = (OpmData)this.MeasurementReaderObject;
            // The status is reset before aggregating, so a rebuild after a threshold change does
            // not keep an old Fail or Warning.
            this.Status = Enums.Verdict.Unknown;
            foreach (OpmMeasurement measurement in opmData.Measurements)
            {
                foreach (OpmReading reading in measurement.Readings)
                {
                    // Every reading counts toward the file status, including uncertainty readings,
                    // and not only the Reference readings shown as loss fields.
                    this.SetFileStatus(PxFileProcessing.GetVerdict(reading.Status));
                }
            }

            return new Field("Status", Resources.Status, OpmFileProcessing.GetStatus(this.Status));
        }

        /// <summary>
        /// This folds verdicts with precedence Fail over Warning over Unknown. For example, the
        /// sequence Pass, Warning, Unknown, Fail gives Fail, and Warning followed by Unknown stays
        /// Warning. A Pass verdict never changes the status, so a file with only Pass readings
        /// keeps Unknown.
        /// </summary>
        private void SetFileStatus(Enums.Verdict currentState)
        {
            if (currentState == Enums.Verdict.Fail)
            {
                this.Status = currentState;
            }
            else if (this.Status != Enums.Verdict.Fail && currentState == Enums.Verdict.Warning)
            {
                this.Status = currentState;
            }
            else if (currentState == Enums.Verdict.Unknown && this.Status != Enums.Verdict.Fail && this.Status != Enums.Verdict.Warning)
            {
                this.Status = currentState;
            }
        }

        /// <summary>
        /// Compares a measurement with another measurement of similar type
        /// </summary>
        /// <param name="measurementToCompare">measurement to compare with</param>
        /// <returns>true if the measurements are alike, false if they are not</returns>
        public bool Equals(IMeasurement measurementToCompare)
        {
            // A measurement with no data never equals another, even an identical one.
            if (this.MeasurementData.Count > 0)
            {
                Group identification = this.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA];
                Group otherIdentification = measurementToCompare.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA];
                // Two measurements are alike when they share the acquisition time and the trimmed
                // unit serial number and unit model of location A. Both sides must contain those
                // identification fields or the indexers fail.
                if (this.AcquisitionDateTime == measurementToCompare.AcquisitionDateTime &&
                    identification.Fields["Unit Serial Number"].DisplayValue.Trim() == otherIdentification.Fields["Unit Serial Number"].DisplayValue.Trim() &&
                    identification.Fields["Unit model"].DisplayValue.Trim() == otherIdentification.Fields["Unit model"].DisplayValue.Trim())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the identifiers to be used for main measurment feature
        /// </summary>
        /// <returns>List of identifiers</returns>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            List<string> ids = new List<string>();
            return ids;
        }

        /// <summary>
        /// This function is to show buildin diagnostics
        /// </summary>
        public void ShowDiagnostics()
        {
        }

        /// <summary>
        /// Updates matching information of the measurement
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            Common.UI.Controls.Services.CommonIdentification.UpdateMatchingIdentifiers(this, ServiceRepository.MatchingService, true, false);
        }

        /// <summary>
        /// Invokes when the window has to be updated after edit.
        /// </summary>
        /// <param name="field"> Contains new Identification value.</param>
        public void UpdateMeasurements(Field field)
        {
            IApplicationSetting appSetting = ServiceRepository.ApplicationSetting;
            var opmData = this.TestFile.DataReaderObject as OpmData;
            // The caption check accepts both the resource text and the literal "fiber id",
            // ignoring case.
            if (Resources.FiberId.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower().Equals("fiber id"))
            {
                Common.UI.Controls.Services.CommonIdentification.AssignFiberId(field, this, true);
            }
            else if (field.Caption == "Value" || field.Caption == "FieldCaption")
            {
                PxIdentificationInformation.UpdateCustomIdentifier(field, opmData?.TestMetadata);
                // The identifiers group is rebuilt from metadata rather than patched, so the
                // window Locations field and matching are refreshed after it from the new values.
                this.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers] = PxIdentificationInformation.BuildCustomIdentifiers(opmData?.TestMetadata, Utilities.GetMeasurementIdByFileName(this.TestFile.FileName, this.MeasurementWindowInfo.MeasurementId.Value));
                this.MeasurementWindowInfo.PlugSpecificFields["Locations"] = MIdentification.BuildLocationsField(this);
                this.UpdateMatchingIdentifiers();
            }
            else if (field.Name == "SHOWTIMEDIFFERENCE" || field.Name == "TIMEFORMAT")
            {
                // Only the time-related identification fields and window values are reformatted;
                // the other data is kept.
                this.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Test time"] = PxGeneralIdentification.GetGeneralIdentificationTestTime(opmData, appSetting);
                this.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Test date"] = PxGeneralIdentification.GetGeneralIdentificationTestDate(opmData, appSetting);
                this.UpdateMeasurementWindowInfo();
                this.UpdateFileWindowInfo();
            }
            else if (field.Name == "Threshold")
            {
                // Thresholds are reapplied to the reader data first, because the status, threshold
                // and result rebuilds that follow read the reading statuses it produces.
                PxFileProcessing.ApplyThresholds(this.MeasurementReaderObject as OpmData);
                this.MeasurementWindowInfo.Status.Value = this.BuildMeasurementWindowStatus().Value;
                this.MeasurementThresholds = PxLossThresholdInformation.BuildThresholdInformation(this);
                // The rebuilt table is stored in MeasurementResultData by BuildResultInformation.
                this.BuildResultInformation();
            }
        }

        /// <summary>
        /// Updates the file window information based on time format changes
        /// </summary>
        private void UpdateFileWindowInfo()
        {
            // The file window shows the file's last write time from disk, so this reads the file
            // system on each time format change.
            string time = Utilities.GetTime(new System.IO.FileInfo(this.TestFile.FileName).LastWriteTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
            this.TestFile.FileWindowInfo.DateModified.Value = time;
        }

        /// <summary>
        /// Updates the measurement information based on time format changes
        /// </summary>
        private void UpdateMeasurementWindowInfo()
        {
            DateTime acquisitionDateTime = (this.MeasurementReaderObject as OpmData).DateTime;
            this.MeasurementWindowInfo.TestDateTime.Value = Utilities.GetTime(acquisitionDateTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
        }

        /// <summary>
        /// Builds the FilterInfo for filter control to filter the measurements.
        /// </summary>
        private void BuildFilterString()
        {
            this.FilterInfo = new Dictionary<string, List<string>>
            {
                { Resource.Opm_Loss_Filter, this.BuildOltsFilterString() },
                { Resource.MeasurementLocation, Common.UI.Controls.Services.FilterStrings.BuildLocationFilterString() },
                { Resource.MeasurementInstruments, Common.UI.Controls.Services.FilterStrings.BuildInstrumentsFilterString() },
                { Resource.MeasurementJob, Common.UI.Controls.Services.FilterStrings.BuildJobFilterString() },
                { Resource.MeasurementOperators, Common.UI.Controls.Services.FilterStrings.BuildOperatorsFilterString() },
            };
        }

        /// <summary>
        /// Builds FilterInfo filter string information for OLTS.
        /// </summary>
        /// <returns>List of filter string</returns>
        private List<string> BuildOltsFilterString()
        {
            // TestDateTime must stay in this list, because loss and modulation captions are
            // inserted at its index.
            List<string> resultList = new List<string>
            {
                Resources.Status,
                Resources.Identifiers,
                Resources.Type,
                Resources.Direction,
                Resources.TestDateTime,
            };

            return resultList;
        }

        /// <summary>
        /// Build result information as result data table structure to export in Summary Report.
        /// </summary>
        private void BuildResultInformation()
        {
            // This is cleared first so a rebuild keeps a single result table and does not append
            // another.
            this.MeasurementResultData.Clear();
            this.MeasurementResultData.Add(PxLossResultInformation.FillOltsDirectionalResultTable(OpmBaseLossResultTable.BuildResultDataTable(this), this));
        }
    }
}
