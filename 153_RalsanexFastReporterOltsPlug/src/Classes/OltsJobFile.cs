/*
 * Turns an optical file's insertion-loss measures into the measurements of a job file, and carries
 * GUI field edits back into them. Each constructor stores the job data and builds the measurements
 * through InitMeasurements, which also works out the file direction. It then sets the file status
 * and mirrors it into the window info. UpdateTestFile takes edited fields and decides which
 * location field applies; custom identifiers go straight to measurements, and other fields go
 * through UpdateOpticalData, which dispatches by field name. Edits share state with the
 * measurement window service: its SelectedMeasurements limits some edits, and its
 * MeasurementsToRefresh collects measurements whose display must be redrawn.
 */
namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsanex.FastReporter.Common.UI.Controls.Services;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.ContractLayer.Enums;

    /// <summary>
    /// Base File class for 'JobDataFile'
    /// </summary>
    public class OltsJobFile : BaseJobFile
    {
        #region Constructor

        /// <summary>
        /// Used when the file links to an existing test file. testFile is stored before
        /// InitMeasurements runs because that method reads the test file's linked-measurement count
        /// to choose the first key for the new measurements.
        /// </summary>
        public OltsJobFile(Umm.IOpticalFile opticalFile, Guid jobId, KeyValuePair<Guid, JobFileData> job, ITestFile testFile)
            : base(jobId, testFile)
        {
            this.jobFileData = job.Value;
            this.testFile = testFile;

            this.InitMeasurements(opticalFile);
            this.SetFileStatus();
            // The window status mirrors the computed Status only when the base class already
            // supplied window info with a status; this constructor creates none.
            if (this.FileWindowInfo != null && this.FileWindowInfo.Status != null)
            {
                this.FileWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(this.Status);
            }
        }

        /// <summary>
        /// Used when the file is built from a file name. testFile stays null here, so
        /// linked-measurement keys start at 1.
        /// </summary>
        public OltsJobFile(Umm.IOpticalFile opticalFile, Guid jobId, KeyValuePair<Guid, JobFileData> job, string fileName, MeasurementDirection measurementDirection)
            : base(jobId, fileName, job.Value.JobComment)
        {
            this.jobFileData = job.Value;

            this.InitMeasurements(opticalFile);
            // Replaces the direction that SetDirection just computed, so a file built this way
            // reports None.
            this.Direction = MeasurementDirection.None;
            this.SetFileStatus();
            // Creates window info carrying the computed status when the base class has none.
            if (this.FileWindowInfo == null)
            {
                JobFileFilesWindowInfo.InitFileWindowInfo(this, ServiceRepository.ApplicationSetting, OltsProjectPropertiesSetting.GetStatus(this.Status));
            }

            this.IsTextExportSupported = false;
        }

        /// <summary>
        /// Common method for all the Constructor to initialize the Measurements
        /// </summary>
        /// <param name="data">Data Parameter</param>
        protected sealed override void InitMeasurements(object data)
        {
            // Keys for LinkedMeasurements continue after the test file's existing groups: with 2
            // linked groups, the first measure gets key 3.
            var numberOfMeasurement = 1;
            if (this.testFile != null)
            {
                numberOfMeasurement = this.testFile.LinkedMeasurements.Count + 1;
            }

            // The reader object is stored even when it is not an optical file; in that case no
            // measurements are built and Direction is not touched.
            this.jobFileData.DataReaderObject = data;
            if (data is Umm.IOpticalFile)
            {
                foreach (var measure in (data as Umm.IOpticalFile).Measures)
                {
                    // A measure is kept only if its type is supported, it is a PMMeasure with at
                    // least one sub-measure, and that first sub-measure is insertion loss in dB;
                    // later sub-measures are not checked.
                    if (OltsProjectPropertiesSetting.OltsSupportedMeasurement.Contains(measure.MeasureType))
                    {
                        var item = measure as Kernos.Optical.PMMeasure;
                        if (item != null && item.Measures.Count > 0)
                        {
                            var measureData = item.Measures[0];
                            if (measureData.MeasurementMode == Kernos.Optical.PMMeasurementMode.InsertionLoss && measureData.MeasurementUnit == Kernos.Unit.dB)
                            {
                                var oltsMeasurment = new OltsMeasurment(measure, this, this.jobFileData);
                                this.Measurements.Add(oltsMeasurment);

                                // Appends to the existing group for this key instead of adding the
                                // key a second time.
                                if (this.LinkedMeasurements.ContainsKey(numberOfMeasurement))
                                {
                                    this.LinkedMeasurements[numberOfMeasurement].Add(oltsMeasurment);
                                }
                                else
                                {
                                    this.LinkedMeasurements.Add(numberOfMeasurement, new List<IMeasurement> { oltsMeasurment });
                                }
                            }
                        }
                    }

                    // The counter advances for every measure, kept or skipped, so keys follow
                    // positions in Measures: starting at 3, measures A (kept), B (skipped) and C
                    // (kept) give A key 3 and C key 5, with no key 4.
                    numberOfMeasurement++;
                }

                // Assign Direction
                this.SetDirection();
            }
        }

        /// <summary>
        /// Folds all measurement directions into one. Any Bidir measurement, or two different
        /// directions, gives Bidir; otherwise the first direction other than None wins, and an
        /// empty list gives None. A None after a set direction counts as different, so [X, None]
        /// gives Bidir while [None, X] gives X.
        /// </summary>
        private void SetDirection()
        {
            MeasurementDirection direction = MeasurementDirection.None;
            foreach (IMeasurement measurement in this.Measurements)
            {
                if (measurement.Direction == MeasurementDirection.Bidir)
                {
                    direction = MeasurementDirection.Bidir;
                    break;
                }
                if (direction == MeasurementDirection.None)
                {
                    direction = measurement.Direction;
                }
                else if (direction != measurement.Direction)
                {
                    direction = MeasurementDirection.Bidir;
                    break;
                }
            }

            this.Direction = direction;
        }

        #endregion

        #region Update data From GUI

        /// <summary>
        /// user edits the customer,identifier on GUI
        /// </summary>
        /// <param name="field">business model field</param>
        private void UpdateOpticalData(Field field)
        {
            // Operator and Identifiers cases only refresh their displays through
            // MeasurementsToRefresh.
            switch (field.Name)
            {
                // Field names with no case in this switch are ignored.
                case "Customer":
                    this.UpdateCustomer(field);
                    break;

                // Only measurements selected in the measurement window receive the new comment,
                // but every measurement that has job file details is marked modified.
                case "Comments":
                    foreach (var measurement in this.Measurements)
                    {
                        if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.Contains(measurement))
                        {
                            this.UpdateAdditionalComments(field, measurement);
                        }

                        if (measurement.JobFileDetails != null)
                        {
                            measurement.JobFileDetails.IsModified = true;
                        }
                    }

                    break;

                case "Operator A":
                case "Operator B":
                    this.MeasurementsToRefresh(field);
                    break;
                // Identifiers4 only queues measurements for refresh, because MeasurementsToRefresh
                // rebuilds identifier displays just for Identifiers0 to Identifiers3.
                case "Identifiers0":
                case "Identifiers1":
                case "Identifiers2":
                case "Identifiers3":
                case "Identifiers4":
                    this.MeasurementsToRefresh(field);
                    break;

                case "Job ID":
                    this.UpdateJobId(field);
                    break;
                case "Company":
                    this.UpdateCompany(field);
                    break;
            }
        }

        /// <summary>
        /// Writes the value into the field of the same name in the Identification section's
        /// AdditionalInformation group; the section and group keys are looked up through the
        /// resource manager service.
        /// </summary>
        private void UpdateAdditionalComments(Field field, IMeasurement measurement)
        {
            measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")].GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("AdditionalInformation")].Fields[field.Name].Value = field.Value;
        }

        /// <summary>
        /// The job ID, customer and company updates each queue all measurements for refresh first,
        /// and then let the base class apply the new value.
        /// </summary>
        private void UpdateJobId(Field field)
        {
            this.MeasurementsToRefresh(field);
            base.UpdateJobId(field);
        }

        private void UpdateCustomer(Field field)
        {
            this.MeasurementsToRefresh(field);
            base.UpdateCustomer(field);
        }

        private void UpdateCompany(Field field)
        {
            this.MeasurementsToRefresh(field);
            base.UpdateCompany(field);
        }

        /// <summary>
        /// identifies the measurements which to be refresh
        /// </summary>
        /// <param name="field">Field</param>
        private void MeasurementsToRefresh(Field field)
        {
            // Every measurement is queued for refresh, whatever the field; the branches below only
            // rebuild the summary values shown in the measurement window.
            foreach (IMeasurement measurement in this.Measurements)
            {
                ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.Add(measurement);

                if (field.Name == "Operator A" || field.Name == "Operator B")
                {
                    // The operators summary is rebuilt from the whole General Identification group
                    // rather than from the edited field alone, so it covers both operators.
                    var commonFields = measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")].GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("GeneralIdentification")].Fields;
                    measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = this.GetOperators(commonFields);
                }

                if (field.Name == "Identifiers1" || field.Name == "Identifiers0" || field.Name == "Identifiers2" || field.Name == "Identifiers3")
                {
                    if (field.Name == "Identifiers2")
                    {
                        // Only Identifiers2 also rebuilds the locations summary.
                        var identifier = measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")].GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identifiers")].Fields;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = this.GetLocation(identifier);
                    }

                    measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(measurement);

                    // The file-level identifiers summary is taken from the test file's first
                    // measurement, and only when that file has plug-specific window fields.
                    if (measurement.TestFile.FileWindowInfo?.PlugSpecificFields != null && measurement.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                    {
                        measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Common.Utilities.GetIdentifiers(measurement.TestFile.Measurements[0]);
                    }
                }

                // Serial number and model are copied as display values into the LocationA group
                // and into the matching window column.
                if (field.Name == "Unit Serial Number")
                {
                    measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")].GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationA")].Fields["Unit Serial Number"].Value = field.DisplayValue;
                    measurement.MeasurementWindowInfo.PlugSpecificFields["A_B_SERIAL_NUMBER"].Value = field.DisplayValue;
                }

                if (field.Name == "Unit model")
                {
                    measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")].GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationA")].Fields["Unit model"].Value = field.DisplayValue;
                    measurement.MeasurementWindowInfo.PlugSpecificFields["A_B_MODEL"].Value = field.DisplayValue;
                }
            }
        }

        /// <summary>
        /// Joins, with "; ", the display values of fields whose caption matches the OperatorA or
        /// OperatorB resource string, ignoring case. An empty first value is replaced by the next
        /// one and later empty values are skipped: "Ann" with "" gives "Ann", "" with "Bob" gives
        /// "Bob", and both together give "Ann; Bob".
        /// </summary>
        private string GetOperators(FieldCollection fields)
        {
            var operators = string.Empty;
            foreach (var item in fields)
            {
                if (Ralsanex.FastReporter.Common.Properties.Resources.OperatorA.ToLower() == item.Caption.ToLower() || Ralsanex.FastReporter.Common.Properties.Resources.OperatorB.ToLower() == item.Caption.ToLower())
                {
                    if (string.IsNullOrEmpty(operators))
                    {
                        operators = item.DisplayValue;
                    }
                    else if (!string.IsNullOrEmpty(item.DisplayValue))
                    {
                        operators += "; " + item.DisplayValue;
                    }
                }
            }

            return operators;
        }

        /// <summary>
        /// Joins, with ";" and no space, the display values of fields whose caption matches the
        /// LocationA, Location or LocationB resource string. Unlike GetOperators, empty values
        /// after a non-empty one are still appended, so "X", "", "Y" give "X;;Y".
        /// </summary>
        private string GetLocation(FieldCollection fields)
        {
            var locations = string.Empty;
            foreach (var item in fields)
            {
                if (Ralsanex.FastReporter.Common.Properties.Resources.LocationA.ToLower() == item.Caption.ToLower() || Ralsanex.FastReporter.Common.Properties.Resources.Location.ToLower() == item.Caption.ToLower() || Ralsanex.FastReporter.Common.Properties.Resources.LocationB.ToLower() == item.Caption.ToLower())
                {
                    if (string.IsNullOrEmpty(locations))
                    {
                        locations = item.DisplayValue;
                    }
                    else
                    {
                        locations += ";" + item.DisplayValue;
                    }
                }
            }

            return locations;
        }

        /// <summary>
        /// update test file,measurements,notes
        /// </summary>
        /// <param name="fields">fields</param>
        public override void UpdateTestFile(List<Field> fields)
        {
            // The flags record whether the first measurement's Identifiers group holds a Location
            // field and a Location A field, matched on the resource caption or the English text.
            bool isLocation = false;
            bool isLocationA = false;
            // An empty measurement list leaves both flags false.
            if (this.Measurements.Count > 0 && this.Measurements[0].MeasurementData != null && this.Measurements[0].MeasurementData.Count > 0)
            {
                foreach (var item in this.Measurements[0].MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")].GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identifiers")].Fields)
                {
                    // Stops scanning once both kinds of field have been found.
                    if (isLocation && isLocationA)
                    {
                        break;
                    }

                    if (Ralsanex.FastReporter.Common.Properties.Resources.LocationA.ToLower() == item.Caption.ToLower() || item.Caption.ToLower() == "location a")
                    {
                        isLocationA = true;
                    }

                    if (Ralsanex.FastReporter.Common.Properties.Resources.Location.ToLower() == item.Caption.ToLower() || item.Caption.ToLower() == "location")
                    {
                        isLocation = true;
                    }
                }
            }

            foreach (var field in fields)
            {
                // Custom identifier fields bypass UpdateOpticalData. One captioned "Value" goes
                // only to the measurements selected in the measurement window, any other goes to
                // all of them, and each updated measurement is queued for refresh.
                if (field is CustomIdentifierField)
                {
                    if (field.Caption == "Value")
                    {
                        foreach (var measurement in this.Measurements)
                        {
                            if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.Contains(measurement))
                            {
                                measurement.UpdateMeasurements(field);
                                ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.Add(measurement);
                            }
                        }
                    }
                    else
                    {
                        foreach (var measurement in this.Measurements)
                        {
                           measurement.UpdateMeasurements(field);
                            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.Add(measurement);
                        }
                    }
                }
                else
                {
                    // Location is applied unless the group has Location A but no Location, and
                    // Location A is applied unless the group has Location but no Location A; when
                    // the group has both or neither, both are applied.
                    if (Ralsanex.FastReporter.Common.Properties.Resources.Location.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                    {
                        if (!isLocationA || isLocation)
                        {
                            this.UpdateOpticalData(field);
                        }
                    }
                    else if (Ralsanex.FastReporter.Common.Properties.Resources.LocationA.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                    {
                        if (!isLocation || isLocationA)
                        {
                            this.UpdateOpticalData(field);
                        }
                    }
                    else
                    {
                        this.UpdateOpticalData(field);
                    }
                }
            }

            // The file is marked modified even when no field changed anything.
            this.IsModified = true;
        }

        #endregion

        #region private fields

        /// <summary>
        /// Holds the job entry's value; InitMeasurements stores the file reader object in it.
        /// </summary>
        private readonly JobFileData jobFileData;
        /// <summary>
        /// Set only by the constructor that takes an ITestFile; it is null for files built from a
        /// file name.
        /// </summary>
        private readonly ITestFile testFile;

        #endregion
    }
}
