/*
 * Wraps one PPM power measurement, read from a data file as a Measurement object, so the reporting
 * host can show, edit, filter, compare and threshold it. The constructor derives an overall
 * verdict from the per-measure statuses, then builds the measurement-window fields, the filter
 * lists, the identification and summary groups, the threshold items and a one-row result table, in
 * that order. Later edits arrive through UpdateMeasurements, which dispatches on the field name.
 * Each edit writes the value into the displayed groups and back into the underlying Measurement,
 * then rebuilds the derived views and the file verdict. MeasurementWindowInfo must exist before
 * the identification groups and thresholds are built, because both read from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Products;
using Ralsanex.FastReporter.Common.Products.Entities.Facades;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ContractLayer.Saver;
using Ralsanex.FastReporter.PPMPlug350.Forms;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.Kernos;
using Ralsanex.PPM350C.DataStorageReader;
using Produit.Entities.Products.Security;
using Ralsanex.FastReporter.ContractLayer.Exceptions;
using DataTable = System.Data.DataTable;
using Form = System.Windows.Forms.Form;
using FormWindowState = System.Windows.Forms.FormWindowState;
using Convert = System.Convert;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using Ralsanex.FastReporter.Probe.Interfaces;
using Ralsanex.FastReporter.Common.Templates;

namespace Ralsanex.FastReporter.PPMPlug350
{
    /// <summary>
    /// Serves the host's measurement contract and its threshold contract. The threshold side is
    /// carried by MeasurementThresholds and CustomThresholds, which BuildThresholdInformation
    /// fills.
    /// </summary>
    internal class PpmMeasurement : IMeasurement, IThresholdBuilder
    {
        /// <summary>
        /// Used only by Equals, to look up the localized group keys of the measurement being
        /// compared.
        /// </summary>
        private readonly System.Resources.ResourceManager resourceManager = OpmPpmFileProcessing.ResourceManager;
        /// <summary>
        /// The four verdict strings are captured once when the object is created, and
        /// GetMultiLingualStatus returns them.
        /// </summary>
        private readonly string pass = Resource.MeasurementPass;
        private readonly string fail = Resource.MeasurementFail;
        private readonly string warning = Resource.MeasurementWarnning;
        private readonly string unknown = Resource.Unknown;
        /// <summary>
        /// Holds the most recently built identification groups. BuildMeasurementData or
        /// FillMeasurementData places them into MeasurementData.
        /// </summary>
        private Groups identificationGroups;
        /// <summary>
        /// Holds the most recently built summary groups. BuildSummaryInformation replaces them
        /// without touching MeasurementData until one of the fill methods runs.
        /// </summary>
        private Groups summaryGroup;
        /// <summary>
        /// Column list for the PPM FTTx filter. BuildMeasurementWindowInfo recreates it with four
        /// base columns, then appends one power column per measure wavelength and finally the test
        /// date-time column.
        /// </summary>
        private List<string> ppmFttxFilterList;
        /// <summary>
        /// Cleared and refilled on every window rebuild with the identifiers, job, customer and
        /// company fields.
        /// </summary>
        private FieldCollection MeasurementIdRelatedCollection { get; } = new FieldCollection();
        /// <summary>
        /// The same instance is handed to every MeasurementWindowInfo this class creates, and it is
        /// cleared and refilled on each rebuild. A window info object kept from an earlier build
        /// therefore sees the new contents.
        /// </summary>
        private FieldCollection PlugRelatedCollection { get; } = new FieldCollection();

        /// <summary>
        /// Holds two entries, identification then summary, which are looked up by their resource
        /// names elsewhere.
        /// </summary>
        private GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

        /// <summary>
        /// After BuildResultTable runs it holds exactly one table with a single row. The identifier
        /// update methods write into row 0 of table 0.
        /// </summary>
        public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();

        /// <summary>
        /// Rebuilt from scratch by BuildThresholdInformation, with two items per measure: maximum
        /// power first, then minimum power.
        /// </summary>
        public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// When the predefined threshold name is "Custom from file", this holds clones of the
        /// freshly built items. Otherwise its existing items are converted to the current display
        /// power unit.
        /// </summary>
        public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();

        /// <summary>
        /// Maps a filter name to the column names it shows. The constructor fills it once, through
        /// BuildFilterInfo.
        /// </summary>
        public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();

        public bool SupportMainMeasurement { get; set; }

        public FieldCollection MatchingInfo { get; set; } = new FieldCollection();

        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        public bool SelectMeasurementWithFileSelection { get; set; } = true;

        #region IMeasurement

        /// <summary>
        /// Explicit interface implementation that exposes the private MeasurementData property to
        /// callers that hold an IMeasurement.
        /// </summary>
        GroupsCollection IMeasurement.MeasurementData
        {
            get { return MeasurementData; }
            set { MeasurementData = value; }
        }

        /// <summary>
        /// Holds the reader's Measurement object. Most methods cast it back to Measurement to read
        /// or write the file data.
        /// </summary>
        public object MeasurementReaderObject { get; set; }

        public Verdict Status { get; set; }

        public MeasurementDirection Direction { get; set; }

        public FieldOfApplication FieldOfApplication { get; set; }

        public string MeasurementType { get; set; }

        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

        public ITestFile TestFile { get; set; }

        /// <summary>
        /// Construction order matters. Status is set first because the window status field reads
        /// it. The window info is built before the data because the identification and threshold
        /// builders read the test date and measurement id from it. The filter info is built after
        /// the window info because it stores the FTTx list that the window build creates.
        /// </summary>
        public PpmMeasurement(Measurement measurement, ITestFile testFile)
        {
            TestFile = testFile;
            MeasurementType = "PPM";
            Direction = testFile.Direction;
            Status = GetMeasurementStatus(measurement);
            MeasurementReaderObject = measurement;
            FieldOfApplication = FieldOfApplication.Fttx;
            BuildMeasurementWindowInfo(measurement);
            // FilterInfo keeps a reference to the list that exists at this moment. A later window
            // rebuild assigns a new list to ppmFttxFilterList without updating FilterInfo.
            BuildFilterInfo();
            BuildMeasurementData();
            DisplayType = string.Empty;
            // DisplayType was just set to empty, so both branches give "PPM" here. After the
            // suffix below is added the result is always "PPM (FTTx)".
            if (TestFile.FileType == "OPMPPM")
            {
                if (!DisplayType.Contains("PPM"))
                {
                    DisplayType += DisplayType != string.Empty ? ", PPM" : "PPM";
                }
            }
            else
            {
                DisplayType = "PPM";
            }
            DisplayType += " (FTTx)";

            // Equals compares this value together with the unit serial number.
            AcquisitionDateTime = measurement.Information.TestDateTime;
            // The constructor always makes the measurement non-deletable.
            CanBeDeleted = false;
        }

        /// <summary>
        /// Cases that return skip UpdateOpticalData. "Power Unit", "Direction" and any unmatched
        /// name fall through to it, and for these names it only marks the file as modified.
        /// </summary>
        public void UpdateMeasurements(Field field)
        {
            switch (field.Name)
            {
                // A change in time format or time-difference display only re-renders the date
                // strings. The thresholds and powers are left unchanged.
                case "SHOWTIMEDIFFERENCE":
                case "TIMEFORMAT":
                    UpdateMeasurementAfterTimeFormatOrShowTimeDifferenceChange();
                    return;
                // The field name picks which wavelength list from Constants the new factor is
                // applied to.
                case "Upstream Correction factor":
                    UpdateSummaryData(this, field, Constants.Upstream);
                    return;

                case "Downstream Correction factor":
                    UpdateSummaryData(this, field, Constants.Downstream);
                    return;

                case "Video Correction factor":
                    UpdateSummaryData(this, field, Constants.Video);
                    return;

                // UpdateThresholdData first sets the new measure statuses. The window is then
                // rebuilt so the power fields show the new verdicts, and the result table is
                // rebuilt so its verdict columns follow.
                case "Threshold":
                    UpdateThresholdData(this);
                    BuildMeasurementWindowInfo((Measurement)MeasurementReaderObject);
                    BuildResultTable((Measurement)MeasurementReaderObject);
                    return;

                case "Power Unit":
                    UpdatePowerUnit(this);
                    break;

                case "Direction":
                    // The field value must be boxed as a MeasurementDirection, or the cast throws.
                    // Directions other than AB and BA update the stored direction but leave both
                    // display strings as they were.
                    var direction = (MeasurementDirection)field.Value;
                    TestFile.Direction = direction;
                    Direction = direction;
                    if (Direction == MeasurementDirection.AB)
                    {
                        MeasurementWindowInfo.Direction.Value = "A->B";
                        TestFile.FileWindowInfo.Direction.Value = "A->B";
                    }
                    else if (Direction == MeasurementDirection.BA)
                    {
                        MeasurementWindowInfo.Direction.Value = "B->A";
                        TestFile.FileWindowInfo.Direction.Value = "B->A";
                    }
                    break;
            }
            // Reached by "Power Unit", "Direction" and any field name not handled above.
            UpdateOpticalData(this, field);
        }

        /// <summary>
        /// Computes the measurement id from the file name and the current window id. It then builds
        /// the identification, summary and threshold data and replaces the contents of
        /// MeasurementData. The test date, the matching identifiers and the result table are
        /// refreshed last.
        /// </summary>
        public void BuildMeasurementData()
        {
            var ppmMeasurement = (Measurement)MeasurementReaderObject;
            string measurementId = Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value);
            BuildIdentificationInformation(ppmMeasurement, measurementId);
            BuildSummaryInformation(ppmMeasurement);
            BuildThresholdInformation();
            // Clearing before adding keeps repeated calls from stacking duplicate groups.
            if (MeasurementData.Count > 0)
            {
                MeasurementData.Clear();
            }
            MeasurementData.Add(identificationGroups);
            MeasurementData.Add(summaryGroup);
            // Refreshes the window date string, which AddTestDateFieldToGeneralInformation also
            // reads.
            UpdateMeasurementWindowTestDateTime(ppmMeasurement);
            // UpdateMatchingIdentifiers reads the Identification group from MeasurementData, so it
            // has to run after the two Add calls.
            UpdateMatchingIdentifiers();
            BuildResultTable(ppmMeasurement);
        }

        /// <summary>
        /// Returns true only when both acquisition times are equal and both LocationA "Unit Serial
        /// Number" values are equal as strings. It returns false when this measurement has no data.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            // When the other measurement has no data and this one is also empty, the other builds
            // its data first.
            if (measurementToCompare.MeasurementData == null && MeasurementData.Count == 0)
            {
                measurementToCompare.BuildMeasurementData();
            }

            if (MeasurementData.Count <= 0)
            {
                return false;
            }

            if (AcquisitionDateTime == measurementToCompare.AcquisitionDateTime)
            {
                // The other measurement's groups are looked up with keys from resourceManager,
                // while this measurement's groups use the Resources constants.
                string resourceIdentification = resourceManager.GetString("Identification");
                string resourceLocationA = resourceManager.GetString("LocationA");
                var measurementUnitSerialNumber = ((object)MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit Serial Number"].Value).ToString();
                // The null-conditional access makes the other serial null when it has no data, so
                // the comparison below fails and the method returns false.
                var measurementToCompareUnitSerialNumber =
                    measurementToCompare.MeasurementData?[resourceIdentification].GroupsList[resourceLocationA].Fields["Unit Serial Number"].Value?.ToString();
                if (measurementUnitSerialNumber == measurementToCompareUnitSerialNumber)
                {
                    return true;
                }
            }

            return false;
        }

        public string DisplayType { get; set; }

        public DateTime AcquisitionDateTime { get; set; }

        public bool CanBeDeleted { get; set; }

        public bool CanBeMerged { get; set; }

        public JobFileData JobFileDetails { get; set; }

        /// <summary>
        /// Always returns a new empty list, so this measurement supplies no main-measurement
        /// identifiers.
        /// </summary>
        public List<string> GetIdentifiersForMainMeasurement()
        {
            return new List<string>();
        }
        #endregion IMeasurement

        /// <summary>
        /// Runs after a correction factor has been applied to the measures. It marks the file
        /// modified, rebuilds the thresholds and result table, and refreshes the verdict text of
        /// the measurement and of every selected file.
        /// </summary>
        private void UpdateMeasurementAfterCorrectionFactorChange(IMeasurement ppmMeasurement, Measurement measurement)
        {
            BuildSummaryInformation(measurement);
            TestFile.IsModified = true;
            // The passed measurement receives this result collection before BuildResultTable
            // clears and refills the same instance in place, so both see the rebuilt table.
            ppmMeasurement.MeasurementResultData = MeasurementResultData;
            BuildThresholdInformation();
            BuildResultTable(measurement);
            MeasurementWindowInfo.Status.Value = GetMultiLingualStatus(Status);
            ChangeFileStatus();
        }

        private void UpdateFileWindowTestDateTime()
        {
            // Reads the file's last write time from disk, so the file must still exist at
            // TestFile.FileName.
            var fileInfo = new FileInfo(TestFile.FileName);
            // The "FILEWINDOW" context selects how the date is formatted for the file list.
            StringBuilder dateModified = OpmPpmFileProcessing.GetTime(fileInfo.LastWriteTime, TestFile.FileType, "FILEWINDOW");
            TestFile.FileWindowInfo.DateModified.Value = dateModified.ToString();
        }

        private void UpdateMeasurementWindowTestDateTime(Measurement measurement)
        {
            // The "MEASUREMENTWINDOW" context selects the measurement-list format. The test-date
            // field in the identification group is taken from this string.
            StringBuilder testDateTime = OpmPpmFileProcessing.GetTime(measurement.Information.TestDateTime, TestFile.FileType, "MEASUREMENTWINDOW");
            MeasurementWindowInfo.TestDateTime.Value = testDateTime.ToString();
        }

        /// <summary>
        /// Returns without changes when the reader object is not a Measurement. The threshold name
        /// comes from the static last choice of PpmThresholdTabPage.
        /// </summary>
        private void UpdateThresholdData(IMeasurement measurement)
        {
            var ppmMeasurement = measurement.MeasurementReaderObject as Measurement;
            if (ppmMeasurement == null)
            {
                return;
            }

            // With "None", every limit on every measure is cleared and the verdict becomes
            // Unknown.
            if (PpmThresholdTabPage.LastPreDefinedThreshold == "None")
            {
                UpdateThresholdIfNoneThresholdItemSelected(ppmMeasurement);
            }
            else
            {
                // Each measure is re-evaluated against the limit values already stored on its
                // Threshold, then stamped with the chosen threshold name.
                foreach (Measure measure in ppmMeasurement.MeasureList)
                {
                    SetMeasureStatus(measure);
                    measure.Threshold.Name = PpmThresholdTabPage.LastPreDefinedThreshold;
                }
                // The overall verdict is computed after every measure has its new status, so it
                // reflects all of them.
                Status = GetMeasurementStatus(ppmMeasurement);
            }
            BuildThresholdInformation();
            UpdateMeasurementAfterThresholdApplied();
        }

        /// <summary>
        /// Marks the file modified and recomputes only this file's verdict from all its
        /// measurements, then updates the measurement's own status text.
        /// </summary>
        private void UpdateMeasurementAfterThresholdApplied()
        {
            TestFile.IsModified = true;
            ChangeFileStatusAfterThresholdApplied();
            MeasurementWindowInfo.Status.Value = GetMultiLingualStatus(Status);
        }

        /// <summary>
        /// Sets all four power limits to NaN and turns both checks off. Comparisons with NaN are
        /// always false, so these limits can never produce Fail or Pass later.
        /// </summary>
        private void UpdateThresholdIfNoneThresholdItemSelected(Measurement ppmMeasurement)
        {
            foreach (Measure measure in ppmMeasurement.MeasureList)
            {
                measure.Threshold.FailMaxPower = float.NaN;
                measure.Threshold.WarningMaxPower = float.NaN;
                measure.Threshold.ActiveMaxPower = false;
                measure.Threshold.FailMinPower = float.NaN;
                measure.Threshold.WarningMinPower = float.NaN;
                measure.Threshold.ActiveMinPower = false;
                measure.MeasureStatus = MeasureStatus.None;
                if (PpmThresholdTabPage.LastPreDefinedThreshold == "None")
                {
                    measure.Threshold.Name = "None";
                }
                // Status is set inside the loop, so an empty measure list leaves the earlier
                // verdict in place.
                Status = Verdict.Unknown;
            }
        }

        /// <summary>
        /// Each identifier is matched by two names: the display key ("OLT", "ONT", "Location A") or
        /// the slot name used in the identification group ("Identifiers0" to "Identifiers2").
        /// </summary>
        private void UpdateOpticalData(IMeasurement measurement, Field field)
        {
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(measurement, field);
                    break;

                case "OLT":
                case "Identifiers0":
                    UpdateOlt(field);
                    break;

                case "ONT":
                case "Identifiers1":
                    UpdateOnt(field);
                    break;

                case "Customer":
                    UpdateCustomer(measurement, field);
                    break;

                case "Company":
                    UpdateCompany(measurement, field);
                    break;

                case "Operator A":
                    UpdateOperator(measurement, field);
                    break;

                case "Identifiers2":
                case "Location A":
                    UpdateLocationA(field);
                    break;

                case "Comments":
                    UpdateComments(measurement, field);
                    break;
            }
            // Set for every call, including field names that match no case.
            TestFile.IsModified = true;
        }

        /// <summary>
        /// Writes the comment into the Additional Information group and into the reader's
        /// Information.Comment.
        /// </summary>
        private void UpdateComments(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;
            ((Measurement)measurement.MeasurementReaderObject).Information.Comment = ((object)field.Value).ToString();
        }

        /// <summary>
        /// Keeps five places in step with the new location: the Identifiers2 field, the window
        /// "Locations" field, the reader's LocationName, the combined identifiers text and the
        /// result-table cell. It then refreshes the matching identifiers and queues a window
        /// redraw.
        /// </summary>
        private void UpdateLocationA(Field field)
        {
            MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields["Identifiers2"].Value = field.Value;
            // The location also has its own "Locations" column in the window, which ONT and OLT do
            // not have.
            MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = field.Value;
            ((Measurement)MeasurementReaderObject).Location.LocationName = ((object)field.Value).ToString();
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            FilesWindowInfo fileWindowInfo = TestFile.FileWindowInfo;
            if (fileWindowInfo?.PlugSpecificFields != null && fileWindowInfo.PlugSpecificFields.Count > 0)
            {
                // The file window always shows the identifiers of the file's first measurement,
                // whichever measurement was edited.
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(TestFile.Measurements[0]);
            }
            // Assumes the result table has been built, because it writes into row 0 of table 0.
            MeasurementResultData[0].Rows[0][Resources.Identifiers] = OpmPpmFileProcessing.GetIdentifiers((Measurement)MeasurementReaderObject);
            UpdateMatchingIdentifiers();
            // Queues this measurement so the measurement window redraws it.
            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.Add(this);
        }

        /// <summary>
        /// The operator is shown among the plug-specific fields under "Operators", not among the
        /// measurement-id fields.
        /// </summary>
        private static void UpdateOperator(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Operator A"].Value = field.Value;
            measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = field.Value;
            ((Measurement)measurement.MeasurementReaderObject).Information.Operator = ((object)field.Value).ToString();
        }

        /// <summary>
        /// The same edit goes to three places: the identification group, the window's "Company" id
        /// field and the reader's Information.Company.
        /// </summary>
        private static void UpdateCompany(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Company"].Value = field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
            ((Measurement)measurement.MeasurementReaderObject).Information.Company = ((object)field.Value).ToString();
        }

        /// <summary>
        /// Writes to the same three places as the company update, using the "Customer" keys.
        /// </summary>
        private static void UpdateCustomer(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Customer"].Value = field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
            ((Measurement)measurement.MeasurementReaderObject).Information.Customer = ((object)field.Value).ToString();
        }

        /// <summary>
        /// Follows the same steps as the location update, except that there is no separate window
        /// column to update.
        /// </summary>
        private void UpdateOnt(Field field)
        {
            MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields["Identifiers1"].Value = field.Value;
            ((Measurement)MeasurementReaderObject).Location.OntName = ((object)field.Value).ToString();
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            FilesWindowInfo fileWindowInfo = TestFile.FileWindowInfo;
            if (fileWindowInfo?.PlugSpecificFields != null && fileWindowInfo.PlugSpecificFields.Count > 0)
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(TestFile.Measurements[0]);
            }
            MeasurementResultData[0].Rows[0][Resources.Identifiers] = OpmPpmFileProcessing.GetIdentifiers((Measurement)MeasurementReaderObject);
            UpdateMatchingIdentifiers();
            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.Add(this);
        }

        /// <summary>
        /// The file window identifiers are not set here directly. UpdateMatchingIdentifiers
        /// refreshes them whenever the file window has plug-specific fields.
        /// </summary>
        private void UpdateOlt(Field field)
        {
            MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields["Identifiers0"].Value = field.Value;
            ((Measurement)MeasurementReaderObject).Location.OltName = ((object)field.Value).ToString();
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            MeasurementResultData[0].Rows[0][Resources.Identifiers] = OpmPpmFileProcessing.GetIdentifiers((Measurement)MeasurementReaderObject);
            UpdateMatchingIdentifiers();
            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.Add(this);
        }

        /// <summary>
        /// The job ID goes to the identification group, the window's "Job ID" id field and the
        /// reader's Information.Job.
        /// </summary>
        private static void UpdateJobId(IMeasurement measurement, Field field)
        {
            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Job ID"].Value = field.Value;
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
            ((Measurement)measurement.MeasurementReaderObject).Information.Job = ((object)field.Value).ToString();
        }

        /// <summary>
        /// Returns when no reader object is set. Otherwise it applies the factor to matching
        /// measures first, because the follow-up rebuild reads their new powers and statuses.
        /// </summary>
        private void UpdateSummaryData(IMeasurement ppmMeasurement, Field field, List<string> wavelength)
        {
            var measurement = (Measurement)MeasurementReaderObject;
            if (measurement == null)
            {
                return;
            }

            UpdateMeasurementWithNewCorrectionFactor(ppmMeasurement, field, wavelength, measurement);
            UpdateMeasurementAfterCorrectionFactorChange(ppmMeasurement, measurement);
        }

        /// <summary>
        /// Rebuilds every window field from the measurement and replaces MeasurementWindowInfo.
        /// Plug-specific fields are added in this order: location, operator, A-to-B model and
        /// serial, B-to-A model and serial, then one power field per measure.
        /// </summary>
        private void BuildMeasurementWindowInfo(Measurement measurement)
        {
            string[] list = new[]
            {
                Resources.Status,
                Resources.Identifiers,
                Resources.Type,
                Resources.Direction
            };
            // A new list each time, seeded with status, identifiers, type and direction.
            ppmFttxFilterList = (list.ToList());
            PlugRelatedCollection.Clear();
            MeasurementIdRelatedCollection.Clear();
            AddStatusFieldToMeasurementWindowList(out Field status);

            AddIdentifiersToMeasurementWindowList();

            AddTypeFieldToMeasurementWindowList(out Field type);

            AddDirectionFieldToMeasurementWindowList(out Field direction);

            AddLocationsFieldToMeasurementWindowList(measurement);

            AddJobIdFieldToMeasurementWindowList(measurement);

            AddCustomerFieldToMeasurementWindowList(measurement);

            AddCompanyFieldToMeasurementWindowList(measurement);

            AddOperatorsFieldToMeasurementWindowList(measurement);

            AddModelAbFieldToMeasurementWindowList(measurement);

            AddSerialAbFieldToMeasurementWindowList(measurement);

            AddModelBaFieldToMeasurementWindowList();

            AddSerialBaFieldToMeasurementWindowList();

            AddTestDateTimeFieldToMeasurementWindowList(measurement, out Field testdatetime);

            AddFullFileNameFieldToMeasurementWindowList(out Field fileFullName);

            AddMeasureRelatedFieldsToMeasurementWindowList(measurement);

            FieldCollection measurementIdFields = BuildMeasurementWindowMeasurementIdFields(measurement);

            // A rebuild keeps the previous measurement id. The first build uses the number of
            // measurements the file holds at that moment, for example 2 when two are already
            // listed.
            Field measurementId = new Field("MeasurementID", "MeasurementID", MeasurementWindowInfo != null ? (object)MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count);
            MeasurementWindowInfo = new MeasurementWindowInfo(status, type, direction, fileFullName, PlugRelatedCollection, measurementId, testdatetime, measurementIdFields);
            // The list was reset above, so the test date-time column ends up last, after the
            // per-wavelength power columns.
            if (!ppmFttxFilterList.Contains("TestDateTime"))
            {
                ppmFttxFilterList.Add(Resources.TestDateTime);
            }
        }

        /// <summary>
        /// Builds the id fields the window shows for this measurement: the combined identifiers,
        /// job, customer and company.
        /// </summary>
        private FieldCollection BuildMeasurementWindowMeasurementIdFields(Measurement measurement)
        {
            FieldCollection measurementIdFields = new FieldCollection();
            Field identifiers = new Field("Identifiers", Resources.Identifiers, Utilities.GetIdentifiers(this));
            measurementIdFields.Add(identifiers);
            Field jobId = new Field("Job ID", Resources.JobID, measurement.Information.Job ?? string.Empty);
            measurementIdFields.Add(jobId);
            // Customer and company are read only when the job is non-null. With no job, both are
            // shown as empty whatever they hold.
            Field customer = new Field("Customer", ServiceRepository.CommonResourceManager.GetString("Customer"),
                measurement.Information.Job != null ? measurement.Information.Customer : string.Empty);
            measurementIdFields.Add(customer);
            Field company = new Field("Company", Resources.Company, measurement.Information.Job != null ? measurement.Information.Company : string.Empty);
            measurementIdFields.Add(company);
            return measurementIdFields;
        }

        private void AddDirectionFieldToMeasurementWindowList(out Field direction)
        {
            // Utilities converts the stored direction into its display text.
            direction = new Field("Direction", Resources.Direction, Utilities.GetDirectionString(Direction));
        }

        private void AddOperatorsFieldToMeasurementWindowList(Measurement measurement)
        {
            Field operatorInformation = new Field("Operators", Resources.Operators, measurement.Information.Operator);
            PlugRelatedCollection.Add(operatorInformation);
        }

        private void AddLocationsFieldToMeasurementWindowList(Measurement measurement)
        {
            Field locationInformation = new Field("Locations", Resources.Locations, measurement.Location.LocationName);
            PlugRelatedCollection.Add(locationInformation);
        }

        private void AddIdentifiersToMeasurementWindowList()
        {
            Field identifiers = new Field("Identifiers", Resources.Identifiers, Utilities.GetIdentifiers(this));
            MeasurementIdRelatedCollection.Add(identifiers);
        }

        /// <summary>
        /// Needs TestFile.FileWindowInfo to exist before the measurement is constructed.
        /// </summary>
        private void AddFullFileNameFieldToMeasurementWindowList(out Field fileFullName)
        {
            fileFullName = new Field("FullFileName", "FullFileName", TestFile.FileWindowInfo.FullFileName.Value);
        }

        private void AddTestDateTimeFieldToMeasurementWindowList(Measurement measurement, out Field testDateTime)
        {
            testDateTime = new Field("TestDateTime", Resources.TestDateTime,
                OpmPpmFileProcessing.GetTime(measurement.Information.TestDateTime, TestFile.FileType, "MEASUREMENTWINDOW").ToString());
        }

        /// <summary>
        /// Adds one power field per measure. Its key joins the type and the wavelength in nm, for
        /// example "Upstream_1310" for an upstream measure whose wavelength converts to 1310. These
        /// keys are what the correction-factor and power-unit updates look up later.
        /// </summary>
        private void AddMeasureRelatedFieldsToMeasurementWindowList(Measurement measurement)
        {
            foreach (Measure measure in measurement.MeasureList)
            {
                // The invariant culture keeps the wavelength text free of locale separators, so
                // the keys and labels match the strings built elsewhere.
                var wavelength = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble).ToString(CultureInfo.InvariantCulture);
                string displayName;
                Verdict verdict = Verdict.Unknown;
                switch (measure.MeasureType)
                {
                    case MeasureType.Upstream:
                        displayName = "Upstream_" + wavelength;
                        break;

                    case MeasureType.Downstream:
                        displayName = "Downstream_" + wavelength;
                        break;

                    case MeasureType.Video:
                        displayName = "Video_" + wavelength;
                        break;

                    // Measures of any other type get a generic label and are not reached by the
                    // typed key lookups.
                    default:
                        displayName = "opm power field " + wavelength + " nm";
                        break;
                }

                string resourceName = wavelength + " nm " + Resource.Power;
                Field field;
                if (measure.PowerStatus == PowerStatus.Normal)
                {
                    // float.Equals treats NaN as equal to NaN, unlike the == operator. A normal
                    // status with no numeric power therefore shows as empty.
                    if (measure.Power.Equals(float.NaN))
                    {
                        field = new Field(displayName, resourceName, string.Empty);
                    }
                    else
                    {
                        var powerStatusToString = OpmPpmFileProcessing.GetPowerWithUnit(measure.Power);
                        field = new Field(displayName, resourceName, powerStatusToString);
                    }
                }
                else
                {
                    // Powers outside the normal status show the localized low or high text instead
                    // of a number.
                    var powerStatusToString = OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                    field = new Field(displayName, resourceName, powerStatusToString);
                }
                // MeasureStatus.None, or any value not listed, leaves the verdict Unknown.
                switch (measure.MeasureStatus)
                {
                    case MeasureStatus.Pass:
                        verdict = Verdict.Pass;
                        break;

                    case MeasureStatus.Warning:
                        verdict = Verdict.Warning;
                        break;

                    case MeasureStatus.Fail:
                        verdict = Verdict.Fail;
                        break;
                }
                field.SetVerdict(verdict);
                field.ShowVerditInMeasurementWindow = true;
                PlugRelatedCollection.Add(field);
                // Each wavelength adds its power column to the FTTx filter only once.
                if (!ppmFttxFilterList.Contains(resourceName))
                {
                    ppmFttxFilterList.Add(resourceName);
                }
            }
        }

        /// <summary>
        /// Always added with an empty value so the B-to-A column exists in the window.
        /// </summary>
        private void AddSerialBaFieldToMeasurementWindowList()
        {
            Field serialNumberB_A = new Field("B_A_SERIAL_NUMBER", Resources.B_A_SERIAL_NUMBER, string.Empty);
            PlugRelatedCollection.Add(serialNumberB_A);
        }

        /// <summary>
        /// Always added with an empty value, like the B-to-A serial number.
        /// </summary>
        private void AddModelBaFieldToMeasurementWindowList()
        {
            Field modelB_A = new Field("B_A_MODEL", Resources.B_A_MODEL, string.Empty);
            PlugRelatedCollection.Add(modelB_A);
        }

        private void AddSerialAbFieldToMeasurementWindowList(Measurement measurement)
        {
            Field serialNumber = new Field("A_B_SERIAL_NUMBER", Resources.A_B_SERIAL_NUMBER, measurement.Unit.SerialNumber);
            PlugRelatedCollection.Add(serialNumber);
        }

        private void AddModelAbFieldToMeasurementWindowList(Measurement measurement)
        {
            Field model = new Field("A_B_MODEL", Resources.A_B_MODEL, measurement.Unit.Model);
            PlugRelatedCollection.Add(model);
        }

        /// <summary>
        /// The type column always reads "PPM".
        /// </summary>
        private static void AddTypeFieldToMeasurementWindowList(out Field type)
        {
            type = new Field("Type", Resources.Type, "PPM");
        }

        private void AddCompanyFieldToMeasurementWindowList(Measurement measurement)
        {
            Field company = new Field("Company", Resources.Company, measurement.Information.Company);
            MeasurementIdRelatedCollection.Add(company);
        }

        private void AddCustomerFieldToMeasurementWindowList(Measurement measurement)
        {
            Field customer = new Field("Customer", Resources.Customer, measurement.Information.Customer);
            MeasurementIdRelatedCollection.Add(customer);
        }

        private void AddJobIdFieldToMeasurementWindowList(Measurement measurement)
        {
            Field jobId = new Field("Job ID", Resources.JobID, measurement.Information.Job);
            MeasurementIdRelatedCollection.Add(jobId);
        }

        /// <summary>
        /// GetStatus reads the resource strings at call time, whereas GetMultiLingualStatus returns
        /// the copies cached when the object was created.
        /// </summary>
        private void AddStatusFieldToMeasurementWindowList(out Field status)
        {
            status = new Field("Status", Resources.Status, GetStatus(Status));
        }

        /// <summary>
        /// The group order is general, location A, location B, additional information, then custom
        /// identifiers. All lookups go by resource name.
        /// </summary>
        private void BuildIdentificationInformation(Measurement measurement, string measurementId)
        {
            GroupCollection identification = new GroupCollection
            {
                BuildGeneralInformation(measurement),
                BuildLocationA(measurement),
                BuildLocationB(),
                BuildAdditionalInformation(measurement),
                BuildCustomIdentifiersInformation(measurement, measurementId)
            };
            identificationGroups = new Groups(Resources.Identification, identification);
        }

        /// <summary>
        /// Creates the three editable identifier fields (OLT, ONT and location) under the slot
        /// names Identifiers0, Identifiers1 and Identifiers2 that UpdateOpticalData matches.
        /// </summary>
        private static Group BuildCustomIdentifiersInformation(Measurement measurement, string measurementId)
        {
            FieldCollection customIdentifierFields = new FieldCollection();
            AddOltFieldToGeneralInformationCustomIdentifier(measurement, customIdentifierFields, measurementId);
            AddOntFieldToGeneralInformationCustomIdentifier(measurement, customIdentifierFields, measurementId);
            AddLocationAFieldToReceptionInformationCustomIdentifiers(measurement, customIdentifierFields, measurementId);
            return new Group(Resources.Identifiers, customIdentifierFields);
        }

        private static void AddOltFieldToGeneralInformationCustomIdentifier(Measurement measurement, FieldCollection generalIdentificationList, string measurementId)
        {
            var oltField = new Field("Identifiers0", Resources.OLT, 30, measurementId);
            // The reader's name replaces the initial value only when it is non-null.
            if (measurement.Location.OltName != null)
            {
                oltField.Value = measurement.Location.OltName;
            }
            oltField.IsReadOnly = false;
            // Marked so that edits to this field go through the measurement update path for undo
            // and redo.
            oltField.UpdateMeasurementForUndoRedo = true;
            generalIdentificationList.Add(oltField);
        }

        private static void AddOntFieldToGeneralInformationCustomIdentifier(Measurement measurement, FieldCollection generalIdentificationList, string measurementId)
        {
            var ontField = new Field("Identifiers1", Resources.ONT, 30, measurementId);
            if (measurement.Location.OntName != null)
            {
                ontField.Value = measurement.Location.OntName;
            }
            ontField.IsReadOnly = false;
            ontField.UpdateMeasurementForUndoRedo = true;
            generalIdentificationList.Add(ontField);
        }

        private static void AddLocationAFieldToReceptionInformationCustomIdentifiers(Measurement measurement, FieldCollection locationList, string measurementId)
        {
            var locationField = new Field("Identifiers2", Resources.Location, 30, measurementId);
            if (measurement.Location.LocationName != null)
            {
                locationField.Value = measurement.Location.LocationName;
            }
            locationField.IsReadOnly = false;
            locationField.UpdateMeasurementForUndoRedo = true;
            locationList.Add(locationField);
        }

        /// <summary>
        /// The test date field reads MeasurementWindowInfo, so the window info must be built before
        /// this runs.
        /// </summary>
        private Group BuildGeneralInformation(Measurement measurement)
        {
            FieldCollection generalIdentificationList = new FieldCollection();
            AddFileNameFieldToGeneralInformation(generalIdentificationList);
            AddTestDateFieldToGeneralInformation(generalIdentificationList);
            AddTestTimeFieldToGeneralInformation(measurement, generalIdentificationList);
            AddJobIdFieldToGeneralInformation(measurement, generalIdentificationList);
            AddCustomerFieldToGeneralInformation(measurement, generalIdentificationList);
            AddCompanyFieldToGeneralInformation(measurement, generalIdentificationList);
            AddOperatorAFieldToReceptionInformation(measurement, generalIdentificationList);
            AddOperatorBFieldToTransmissionInformation(generalIdentificationList);
            return new Group(Resources.GeneralIdentification, generalIdentificationList);
        }

        private static void AddCompanyFieldToGeneralInformation(Measurement measurement, FieldCollection generalIdentificationList)
        {
            var companyField = new Field("Company", Resources.Company);
            if (measurement.Information.Company != null)
            {
                companyField.Value = measurement.Information.Company;
            }
            companyField.IsReadOnly = false;
            generalIdentificationList.Add(companyField);
        }

        private static void AddCustomerFieldToGeneralInformation(Measurement measurement, FieldCollection generalIdentificationList)
        {
            var customerField = new Field("Customer", Resources.Customer);
            if (measurement.Information.Customer != null)
            {
                customerField.Value = measurement.Information.Customer;
            }
            customerField.IsReadOnly = false;
            generalIdentificationList.Add(customerField);
        }

        private static void AddJobIdFieldToGeneralInformation(Measurement measurement, FieldCollection generalIdentificationList)
        {
            var jobField = new Field("Job ID", Resources.JobID);
            if (measurement.Information.Job != null)
            {
                jobField.Value = measurement.Information.Job;
            }
            jobField.IsReadOnly = false;
            generalIdentificationList.Add(jobField);
        }

        private void AddTestTimeFieldToGeneralInformation(Measurement measurement, FieldCollection generalIdentificationList)
        {
            // "IDENTIFICATIONWINDOW" selects the format used in the identification view. The whole
            // formatted string is stored as the test time.
            StringBuilder timeFormat = OpmPpmFileProcessing.GetTime(measurement.Information.TestDateTime, TestFile.FileType, "IDENTIFICATIONWINDOW");
            var testTimeField = new Field("Test time", Resources.TestTime)
            {
                Value = timeFormat.ToString(),
                IsReadOnly = true
            };
            generalIdentificationList.Add(testTimeField);
        }

        private void AddTestDateFieldToGeneralInformation(FieldCollection generalIdentificationList)
        {
            var testDateField = new Field("Test date", Resources.TestDate)
            {
                Value = ((object)MeasurementWindowInfo.TestDateTime.Value).ToString().Split(" ".ToCharArray())[0],
                IsReadOnly = true
            };
            generalIdentificationList.Add(testDateField);
        }

        private void AddFileNameFieldToGeneralInformation(FieldCollection generalIdentificationList)
        {
            // Shows only the file name, without its directory.
            var fileNameField = new Field("FileName", Resources.FileName, Path.GetFileName(TestFile.FileName))
            {
                IsReadOnly = true
            };
            generalIdentificationList.Add(fileNameField);
        }

        /// <summary>
        /// Equals reads the "Unit Serial Number" field of this group to tell measurements apart.
        /// </summary>
        private Group BuildLocationA(Measurement measurement)
        {
            FieldCollection reception = new FieldCollection();
            AddUnitModelAFieldToReceptionInformation(measurement, reception);
            AddUnitSerialNumberAFieldToReceptionInformation(measurement, reception);
            return new Group(Resources.LocationA, reception);
        }

        private static void AddUnitSerialNumberAFieldToReceptionInformation(Measurement measurement, FieldCollection locationList)
        {
            var unitSerialNumberField = new Field("Unit Serial Number", Resources.UnitSerialNumber);
            if (measurement.Unit.SerialNumber != null)
            {
                unitSerialNumberField.Value = measurement.Unit.SerialNumber;
            }
            unitSerialNumberField.IsReadOnly = true;
            locationList.Add(unitSerialNumberField);
        }

        private static void AddUnitModelAFieldToReceptionInformation(Measurement measurement, FieldCollection locationList)
        {
            var unitNameField = new Field("Unit model", Resources.UnitModel);
            if (measurement.Unit.Model != null)
            {
                unitNameField.Value = measurement.Unit.Model;
            }
            unitNameField.IsReadOnly = true;
            locationList.Add(unitNameField);
        }

        private static void AddOperatorAFieldToReceptionInformation(Measurement measurement, FieldCollection locationList)
        {
            var operatorAField = new Field("Operator A", Resources.OperatorA);
            if (measurement.Information.Operator != null)
            {
                operatorAField.Value = measurement.Information.Operator;
            }
            operatorAField.IsReadOnly = false;
            locationList.Add(operatorAField);
        }

        /// <summary>
        /// Location B is always an empty group. The Operator B field is placed in general
        /// identification instead.
        /// </summary>
        private static Group BuildLocationB()
        {
            FieldCollection transmission = new FieldCollection();
            return new Group(Resources.LocationB, transmission);
        }

        /// <summary>
        /// Always read-only and empty.
        /// </summary>
        private static void AddOperatorBFieldToTransmissionInformation(FieldCollection locationList)
        {
            var operatorBField = new Field("Operator B", Resources.OperatorB)
            {
                Value = string.Empty,
                IsReadOnly = true,
            };
            locationList.Add(operatorBField);
        }

        private static Group BuildAdditionalInformation(Measurement measurement)
        {
            FieldCollection additionalInformation = new FieldCollection();
            var commentField = new Field("Comments", Resources.Comments);
            // A missing comment stays null rather than becoming an empty string.
            if (measurement.Information.Comment != null)
            {
                commentField.Value = measurement.Information.Comment;
            }
            else
            {
                commentField.Value = null;
            }
            commentField.IsReadOnly = false;
            additionalInformation.Add(commentField);
            return new Group(Resources.AdditionalInformation, additionalInformation);
        }

        /// <summary>
        /// For each measure whose wavelength in nm appears in the given list, it stores the new
        /// factor in the summary field and has the data file recompute the measure. It then
        /// refreshes the window power text and re-evaluates the statuses.
        /// </summary>
        private void UpdateMeasurementWithNewCorrectionFactor(IMeasurement ppmMeasurement, Field field, List<string> wavelengths, Measurement measurement)
        {
            foreach (Measure measure in measurement.MeasureList)
            {
                foreach (string wavelength in wavelengths)
                {
                    // The wavelength is compared as invariant-culture nm text, so the Constants
                    // entries must use the same format.
                    if (OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble).ToString(CultureInfo.InvariantCulture) != wavelength)
                    {
                        continue;
                    }
                    // Convert.ToSingle throws if the field value cannot be read as a number, and
                    // this happens before any state changes for that measure.
                    float correctionFactorValue = Convert.ToSingle(field.Value);
                    switch (field.Name)
                    {
                        case "Upstream Correction factor":
                            {
                                ppmMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields["Upstream Correction factor"].Value =
                                    correctionFactorValue;
                                ((PpmDataFile)ppmMeasurement.TestFile.DataReaderObject).UpdateMeasureWithNewCF(measure, correctionFactorValue, measurement.Unit.Model,
                                    wavelength);
                                // The window field updated is the fixed key for each type,
                                // whichever wavelength in the list matched.
                                Field upstream = ((DockWindowInfo)ppmMeasurement.MeasurementWindowInfo).PlugSpecificFields["Upstream_1310"];
                                upstream.Value = measure.PowerStatus == PowerStatus.Normal
                                    ? OpmPpmFileProcessing.GetPowerWithUnit(measure.Power)
                                    : OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                            }
                            break;

                        case "Downstream Correction factor":
                            {
                                ppmMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields["Downstream Correction factor"].Value =
                                    correctionFactorValue;
                                ((PpmDataFile)ppmMeasurement.TestFile.DataReaderObject).UpdateMeasureWithNewCF(measure, correctionFactorValue, measurement.Unit.Model,
                                    wavelength);
                                Field downstream = ((DockWindowInfo)ppmMeasurement.MeasurementWindowInfo).PlugSpecificFields["Downstream_1490"];
                                downstream.Value = measure.PowerStatus == PowerStatus.Normal
                                    ? OpmPpmFileProcessing.GetPowerWithUnit(measure.Power)
                                    : OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                            }
                            break;

                        case "Video Correction factor":
                            {
                                ppmMeasurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestSettings].Fields["Video Correction factor"].Value =
                                    correctionFactorValue;
                                ((PpmDataFile)ppmMeasurement.TestFile.DataReaderObject).UpdateMeasureWithNewCF(measure, correctionFactorValue, measurement.Unit.Model,
                                    wavelength);
                                Field video = ((DockWindowInfo)ppmMeasurement.MeasurementWindowInfo).PlugSpecificFields["Video_1550"];
                                video.Value = measure.PowerStatus == PowerStatus.Normal
                                    ? OpmPpmFileProcessing.GetPowerWithUnit(measure.Power)
                                    : OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                            }
                            break;
                    }
                    // The measure's new power is checked against its existing limits, then the
                    // overall verdict is recomputed from all measures.
                    SetMeasureStatus(measure);
                    Status = GetMeasurementStatus(measurement);
                }
            }
        }

        /// <summary>
        /// Reformats every window power field. Which list in Constants holds the wavelength picks
        /// the key prefix, not the MeasureType, and measures at wavelengths in none of the lists
        /// get no window update. The result table is rebuilt afterwards.
        /// </summary>
        private void UpdatePowerUnit(IMeasurement ppmMeasurement)
        {
            var measurement = (Measurement)ppmMeasurement.MeasurementReaderObject;
            foreach (Measure measure in measurement.MeasureList)
            {
                var wavelength = OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble).ToString(CultureInfo.InvariantCulture);
                if (Constants.Upstream.Contains(wavelength))
                {
                    ((DockWindowInfo)ppmMeasurement.MeasurementWindowInfo).PlugSpecificFields["Upstream_" + wavelength].Value = measure.PowerStatus == PowerStatus.Normal
                        ? OpmPpmFileProcessing.GetPowerWithUnit(measure.Power)
                        : OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                }
                else if (Constants.Downstream.Contains(wavelength))
                {
                    ((DockWindowInfo)ppmMeasurement.MeasurementWindowInfo).PlugSpecificFields["Downstream_" + wavelength].Value = measure.PowerStatus == PowerStatus.Normal
                        ? OpmPpmFileProcessing.GetPowerWithUnit(measure.Power)
                        : OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                }
                else if (Constants.Video.Contains(wavelength))
                {
                    ((DockWindowInfo)ppmMeasurement.MeasurementWindowInfo).PlugSpecificFields["Video_" + wavelength].Value = measure.PowerStatus == PowerStatus.Normal
                        ? OpmPpmFileProcessing.GetPowerWithUnit(measure.Power)
                        : OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                }
                // Statuses are re-evaluated here as well, so the window and the table agree after
                // the reformat.
                SetMeasureStatus(measure);
                Status = GetMeasurementStatus(measurement);
            }
            BuildResultTable(measurement);
            MeasurementResultData = MeasurementResultData;
        }

        /// <summary>
        /// Re-renders every date string after a display-format change. The window date is refreshed
        /// first because the identification builder reads it. FillMeasurementData then swaps in the
        /// new groups without reordering MeasurementData.
        /// </summary>
        private void UpdateMeasurementAfterTimeFormatOrShowTimeDifferenceChange()
        {
            var measurement = (Measurement)MeasurementReaderObject;
            var measurementId = Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value);
            UpdateMeasurementWindowTestDateTime(measurement);
            BuildIdentificationInformation(measurement, measurementId);
            BuildSummaryInformation(measurement);
            UpdateFileWindowTestDateTime();
            FillMeasurementData();
        }

        /// <summary>
        /// The summary holds a single Test Settings group.
        /// </summary>
        private void BuildSummaryInformation(Measurement measurement)
        {
            GroupCollection summary = new GroupCollection
            {
                BuildTestSettingsGroup(measurement)
            };
            summaryGroup = new Groups(Resource.Summary, summary);
        }

        /// <summary>
        /// Adds one correction-factor field per measure of a known type. Field names are per type,
        /// not per wavelength, and the correction-factor update looks them up by these names.
        /// </summary>
        private static Group BuildTestSettingsGroup(Measurement measurement)
        {
            FieldCollection testParameters = new FieldCollection();
            foreach (Measure measure in measurement.MeasureList)
            {
                switch (measure.MeasureType)
                {
                    case MeasureType.Upstream:
                        AddUpstreamFieldToTestSettingsList(testParameters, measure);
                        break;

                    case MeasureType.Downstream:
                        AddDownstreamFieldToTestSettingsList(testParameters, measure);
                        break;

                    case MeasureType.Video:
                        AddVideoFieldToTestSettingsList(testParameters, measure);
                        break;
                }
            }
            return new Group(Resource.TestSettings, testParameters);
        }

        private static void AddVideoFieldToTestSettingsList(FieldCollection testParametersList, Measure measure)
        {
            // The label is built from the CorrectionFactorDisplay format, filled with the nm
            // wavelength and "nm".
            var correctionFactor = string.Format(Resource.CorrectionFactorDisplay, OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble).ToString(CultureInfo.InvariantCulture), "nm");

            // The factor range comes from ValueRange.PpmCorrectionFactor. The last argument is the
            // original factor rounded to two decimals.
            RangeField videoCorrectionFactor = new RangeField("Video Correction factor", correctionFactor, Convert.ToDouble(measure.CorrectionFactor), null, 2, ValueRange.PpmCorrectionFactor.MinAllowedValue, ValueRange.PpmCorrectionFactor.MaxAllowedValue, Math.Round(measure.OriginalCorrectionFactor, 2))
            {
                IsReadOnly = false
            };
            testParametersList.Add(videoCorrectionFactor);
        }

        private static void AddDownstreamFieldToTestSettingsList(FieldCollection testParametersList, Measure measure)
        {
            var correctionFactor = string.Format(Resource.CorrectionFactorDisplay, OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble).ToString(CultureInfo.InvariantCulture), "nm");
            RangeField downstreamCorrectionFactor = new RangeField("Downstream Correction factor", correctionFactor, Convert.ToDouble(measure.CorrectionFactor), null, 2, ValueRange.PpmCorrectionFactor.MinAllowedValue, ValueRange.PpmCorrectionFactor.MaxAllowedValue, Math.Round(measure.OriginalCorrectionFactor, 2))
            {
                IsReadOnly = false,
            };
            testParametersList.Add(downstreamCorrectionFactor);
        }

        private static void AddUpstreamFieldToTestSettingsList(FieldCollection testParametersList, Measure measure)
        {
            var correctionFactor = string.Format(Resource.CorrectionFactorDisplay, OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble).ToString(CultureInfo.InvariantCulture), "nm");
            RangeField upstreamCorrectionFactor = new RangeField("Upstream Correction factor", correctionFactor, Convert.ToDouble(measure.CorrectionFactor), null, 2, ValueRange.PpmCorrectionFactor.MinAllowedValue, ValueRange.PpmCorrectionFactor.MaxAllowedValue, Math.Round(measure.OriginalCorrectionFactor, 2))
            {
                IsReadOnly = false,
            };
            testParametersList.Add(upstreamCorrectionFactor);
        }

        /// <summary>
        /// Rebuilds the threshold items from the limits stored on each measure. Each measure yields
        /// a maximum item (fail above the limit) and a minimum item (fail at or below the limit),
        /// matching the comparisons in SetMeasureStatus.
        /// </summary>
        public void BuildThresholdInformation()
        {
            var measurement = (Measurement)MeasurementReaderObject;

            // Clearing first keeps repeated rebuilds from stacking duplicate items.
            if (MeasurementThresholds.Count > 0)
            {
                MeasurementThresholds.Clear();
            }
            // The name is taken from the first measure only, so the list must hold at least one
            // measure.
            var thresholdItemPredefinedThresholdName = OpmPpmFileProcessing.SetThresholditemPredefinedThresholdName(measurement.MeasureList[0]);
            // For "Custom from file", the old custom items are discarded and refilled with clones
            // of the new items at the end of the loop.
            if (thresholdItemPredefinedThresholdName == "Custom from file" && CustomThresholds != null && CustomThresholds.Count > 0)
            {
                CustomThresholds.Clear();
            }
            else if (CustomThresholds != null && CustomThresholds.Count > 0)
            {
                foreach (var thresholdItem in CustomThresholds)
                {
                    // The fail value is always converted. The warning value is converted only when
                    // it is set.
                    thresholdItem.FailValue = UpdateExistingCustomThreshold(thresholdItem.FailValue);

                    if (thresholdItem.WarningValue != null && thresholdItem.WarningValue.Value != null)
                    {
                        thresholdItem.WarningValue = UpdateExistingCustomThreshold(thresholdItem.WarningValue);
                    }
                }
            }
            foreach (Measure measure in measurement.MeasureList)
            {
                var failUnitString = string.Empty;
                // Formats the stored limit with its unit, then splits it back into a number and a
                // unit string. The unit string decides the unit of the default value.
                var failMaxPower = OpmPpmFileProcessing.GetPowerAndUnit(OpmPpmFileProcessing.GetPowerWithUnit(measure.Threshold.FailMaxPower), out failUnitString);
                // The default maximum of 15 is converted into the unit parsed from the formatted
                // fail limit, so value and default share one unit.
                var failDefaultPower = OpmPpmFileProcessing.ConvertedDefaultPowerTo(15d, Kernos.Convert.UnitParse(failUnitString), null);
                RangeField failMax = new RangeField("FailMaxPower", failMaxPower, failUnitString, 3, ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, failDefaultPower)
                {
                    ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
                };
                var warningUnitString = string.Empty;
                var warningMaxPower = OpmPpmFileProcessing.GetPowerAndUnit(OpmPpmFileProcessing.GetPowerWithUnit(measure.Threshold.WarningMaxPower), out warningUnitString);
                // The warning maximum gets NaN as its default and is not compared in
                // SetMeasureStatus.
                RangeField warningMax = new RangeField("WarningMaxPower", warningMaxPower, warningUnitString, 3, ValueRange.PpmMinimumPower.MinAllowedValue,
                    ValueRange.PpmMinimumPower.MaxAllowedValue, double.NaN)
                {
                    ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
                };
                Field applyMax = new Field("Is Apply", measure.Threshold.ActiveMaxPower, true);
                ThresholdItem maxPower = new ThresholdItem(Resource.MaximumPower, thresholdItemPredefinedThresholdName, applyMax, failMax, warningMax,
                    OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble), ThresholdComparator.GreaterThen, ThresholdType.Basic, false,
                    GetWavelengthSuffix(measure.MeasureType))
                {
                    Identifier = MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName,
                    UnitType = UnitType.PowerUnit,
                };
                MeasurementThresholds.Add(maxPower);
                failUnitString = string.Empty;
                var failMinPower = OpmPpmFileProcessing.GetPowerAndUnit(OpmPpmFileProcessing.GetPowerWithUnit(measure.Threshold.FailMinPower), out failUnitString);
                // The minimum-power defaults, -45 for fail and -1 for warning, are converted into
                // the parsed unit in the same way as the maximum.
                var failMinValue = OpmPpmFileProcessing.ConvertedDefaultPowerTo(-45d, Kernos.Convert.UnitParse(failUnitString), null);
                RangeField failMin = new RangeField("FailMinPower", failMinPower, failUnitString, 3, ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, failMinValue)
                {
                    ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
                };
                warningUnitString = string.Empty;
                var warningMinPower = OpmPpmFileProcessing.GetPowerAndUnit(OpmPpmFileProcessing.GetPowerWithUnit(measure.Threshold.WarningMinPower), out warningUnitString);
                var warningMinValue = OpmPpmFileProcessing.ConvertedDefaultPowerTo(-1d, Kernos.Convert.UnitParse(warningUnitString), null);
                RangeField warningMin = new RangeField("WarningMinPower", warningMinPower, warningUnitString, 3, ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, warningMinValue)
                {
                    ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator()
                };
                Field applyMin = new Field("Is Apply", measure.Threshold.ActiveMinPower, true);
                ThresholdItem minPower = new ThresholdItem(Resource.MinimumPower, thresholdItemPredefinedThresholdName, applyMin, failMin, warningMin,
                    OpmPpmFileProcessing.WavelengthToNanoMeters(measure.WavelengthDouble), ThresholdComparator.LessThenEqual, ThresholdType.Basic, false,
                    GetWavelengthSuffix(measure.MeasureType))
                {
                    Identifier = MeasurementWindowInfo.MeasurementId.DisplayValue + TestFile.FileName,
                    UnitType = UnitType.PowerUnit
                };
                MeasurementThresholds.Add(minPower);
                // Clones are stored, so CustomThresholds holds item objects separate from
                // MeasurementThresholds.
                if (thresholdItemPredefinedThresholdName == "Custom from file" && CustomThresholds != null)
                {
                    CustomThresholds.Add(maxPower.Clone());
                    CustomThresholds.Add(minPower.Clone());
                }
            }
        }

        /// <summary>
        /// Converts a threshold field into the configured display unit. Settings 0 and 2 give dBm,
        /// and setting 1 gives a watt-based unit chosen by Kernos.Convert. The field's value and
        /// its default are both converted.
        /// </summary>
        private static RangeField UpdateExistingCustomThreshold(RangeField rangeField)
        {
            Unit unit = default(Unit);
            var failValueInDisplayUnit = double.NaN;
            // Despite its name, this local holds the converted default value of the field.
            var warningValueInDisplayUnit = double.NaN;
            RangeField rangeFieldForUpdate;
            try
            {
                // For any other setting, both values stay NaN and the unit stays at its default
                // value.
                switch (Settings.Default.DisplayPowerUnit)
                {
                    case 0:
                    case 2:
                        {
                            failValueInDisplayUnit = Kernos.Convert.ToUnit(Convert.ToDouble(rangeField.Value), Kernos.Convert.UnitParse(rangeField.Unit), Unit.dBm);
                            unit = Unit.dBm;
                            warningValueInDisplayUnit = Kernos.Convert.ToUnit(Convert.ToDouble(rangeField.DefaultValue), Kernos.Convert.UnitParse(rangeField.Unit), Unit.dBm);
                            break;
                        }
                    case 1:
                        {
                            // The out parameter receives the watt-based unit picked for the fail
                            // value. The default value is then converted into that same unit.
                            failValueInDisplayUnit = Kernos.Convert.ToUnit(Convert.ToDouble(rangeField.Value), Kernos.Convert.UnitParse(rangeField.Unit), Unit.W, out unit);
                            warningValueInDisplayUnit =
                                Kernos.Convert.ToUnit(Convert.ToDouble(rangeField.DefaultValue), Kernos.Convert.UnitParse(rangeField.Unit), unit);
                            break;
                        }
                }
                rangeFieldForUpdate = new RangeField(rangeField.Name, failValueInDisplayUnit, Kernos.Convert.UnitToString((int)unit), 3, 
                    ValueRange.PpmMinimumPower.MinAllowedValue, ValueRange.PpmMinimumPower.MaxAllowedValue, warningValueInDisplayUnit)
                { ValueConverter = OpmPpmFileProcessing.GetPmThresholdValidator() };
            }
            catch
            {
                rangeFieldForUpdate = rangeField;
            }
            return rangeFieldForUpdate;
        }

        /// <summary>
        /// Measures of type None, or any other type, get an empty suffix.
        /// </summary>
        private static string GetWavelengthSuffix(MeasureType ppmMeasureType)
        {
            string wavelengthSuffix = string.Empty;

            switch (ppmMeasureType)
            {
                case MeasureType.Downstream:
                    {
                        wavelengthSuffix = Resource.DownstreamSuffix;
                        break;
                    }
                case MeasureType.Upstream:
                    {
                        wavelengthSuffix = Resource.UpstreamSuffix;
                        break;
                    }
                case MeasureType.Video:
                    {
                        wavelengthSuffix = Resource.VideoSuffix;
                        break;
                    }
            }
            return wavelengthSuffix;
        }

        /// <summary>
        /// Creates an identifiers column and, for every wavelength in the upstream, downstream and
        /// video lists, a power column plus a "_Verdict" column. It then adds generic columns for
        /// measure wavelengths outside those lists and fills one row. The collection ends up
        /// holding only this table.
        /// </summary>
        private void BuildResultTable(Measurement measurement)
        {
            ResultDataTable ppmResultData = new ResultDataTable("PPMTablePage");
            if (MeasurementResultData.Count > 0)
            {
                MeasurementResultData.Clear();
            }
            ppmResultData.Columns.Add(BuildPpmTableColumn(Resources.Identifiers, typeof(string), 0, string.Empty, null));

            foreach (var wavelength in Constants.Upstream)
            {
                // Power columns are typed as string, labelled "dBm" and passed 2 as their
                // significantDigit. Verdict columns get 0 and no unit.
                ppmResultData.Columns.Add(BuildPpmTableColumn(string.Format(Resource.UpstreamPPM, wavelength), typeof(string), 2, "dBm", null));
                ppmResultData.Columns.Add(BuildPpmTableColumn(string.Format(Resource.UpstreamPPM, wavelength) + "_Verdict", typeof(string), 0, null, null));
            }
            foreach (var wavelength in Constants.Downstream)
            {
                ppmResultData.Columns.Add(BuildPpmTableColumn(string.Format(Resource.DownstreamPPM, wavelength), typeof(string), 2, "dBm", null));
                ppmResultData.Columns.Add(BuildPpmTableColumn(string.Format(Resource.DownstreamPPM, wavelength) + "_Verdict", typeof(string), 0, null, null));
            }
            foreach (var wavelength in Constants.Video)
            {
                ppmResultData.Columns.Add(BuildPpmTableColumn(string.Format(Resource.VideoPPM, wavelength), typeof(string), 2, "dBm", null));
                ppmResultData.Columns.Add(BuildPpmTableColumn(string.Format(Resource.VideoPPM, wavelength) + "_Verdict", typeof(string), 0, null, null));
            }
            // Extra columns are named "<wavelength> nm", which is the fallback column FillPpmTable
            // writes to.
            foreach (var wavelength in GetAdditionalWavelengths(measurement))
            {
                ppmResultData.Columns.Add(BuildPpmTableColumn(wavelength + " nm", typeof(string), 2, "dBm", null));
                ppmResultData.Columns.Add(BuildPpmTableColumn(wavelength + " nm_Verdict", typeof(string), 0, null, null));
            }

            FillPpmTable(measurement, ppmResultData);
            if (MeasurementResultData.Count > 0)
            {
                MeasurementResultData.RemoveAt(0);
            }
            MeasurementResultData.Add(ppmResultData);
        }

        /// <summary>
        /// Compares the raw Wavelength string, not the nm conversion, against the three lists. A
        /// null measurement yields an empty list.
        /// </summary>
        private static List<string> GetAdditionalWavelengths(Measurement measurement)
        {
            List<string> additionalWaveLenths = new List<string>();
            if (measurement == null)
            {
                return additionalWaveLenths;
            }

            foreach (var measure in measurement.MeasureList)
            {
                if (!Constants.Upstream.Contains(measure.Wavelength) && !Constants.Downstream.Contains(measure.Wavelength) && !Constants.Video.Contains(measure.Wavelength))
                {
                    additionalWaveLenths.Add(measure.Wavelength);
                }
            }

            return additionalWaveLenths;
        }

        private static ResultDataColumn BuildPpmTableColumn(string columnName, Type dataType, ushort significantDigit, string unit, ThresholdItemCollection thresholdItems)
        {
            return new ResultDataColumn(columnName, dataType, significantDigit, unit, thresholdItems);
        }

        /// <summary>
        /// MeasureStatus.None and any unlisted value both map to Unknown.
        /// </summary>
        private static Verdict GetVerdictFromMeasureStatus(MeasureStatus status)
        {
            switch (status)
            {
                case MeasureStatus.Pass:
                    return Verdict.Pass;

                case MeasureStatus.Warning:
                    return Verdict.Warning;

                case MeasureStatus.Fail:
                    return Verdict.Fail;

                case MeasureStatus.None:
                    return Verdict.Unknown;

                default:
                    return Verdict.Unknown;
            }
        }

        /// <summary>
        /// Writes one row. Each measure goes to its type's named column when its wavelength is in
        /// that type's list, and to the generic "&lt;wavelength&gt; nm" column otherwise. Measures
        /// of type None are skipped.
        /// </summary>
        private static void FillPpmTable(Measurement measurement, ResultDataTable ppmResultData)
        {
            if (measurement == null)
            {
                return;
            }

            var newDataRow = ppmResultData.NewRow();
            newDataRow[Resources.Identifiers] = OpmPpmFileProcessing.GetIdentifiers(measurement);
            foreach (Measure measure in measurement.MeasureList)
            {
                if (measure == null)
                {
                    continue;
                }

                var powerString = measure.PowerStatus == PowerStatus.Normal ? OpmPpmFileProcessing.GetPowerWithUnit(measure.Power) : OpmPpmFileProcessing.GetLowHighPowerMultiLingualString(measure.PowerStatus);
                switch (measure.MeasureType)
                {
                    case MeasureType.Upstream:
                        if (Constants.Upstream.Contains(measure.Wavelength))
                        {
                            // For example, an upstream measure whose wavelength is in
                            // Constants.Upstream fills the column named by the UpstreamPPM format
                            // and its "_Verdict" partner.
                            newDataRow[string.Format(Resource.UpstreamPPM, measure.Wavelength)] = powerString;
                            newDataRow[string.Format(Resource.UpstreamPPM, measure.Wavelength) + "_Verdict"] = GetVerdictFromMeasureStatus(measure.MeasureStatus);
                            break;
                        }
                        newDataRow[measure.Wavelength + " nm"] = powerString;
                        newDataRow[measure.Wavelength + " nm_Verdict"] = GetVerdictFromMeasureStatus(measure.MeasureStatus);
                        break;

                    case MeasureType.Downstream:
                        if (Constants.Downstream.Contains(measure.Wavelength))
                        {
                            newDataRow[string.Format(Resource.DownstreamPPM, measure.Wavelength)] = powerString;
                            newDataRow[string.Format(Resource.DownstreamPPM, measure.Wavelength) + "_Verdict"] =
                                GetVerdictFromMeasureStatus(measure.MeasureStatus);
                            break;
                        }
                        newDataRow[measure.Wavelength + " nm"] = powerString;
                        newDataRow[measure.Wavelength + " nm_Verdict"] = GetVerdictFromMeasureStatus(measure.MeasureStatus);
                        break;

                    case MeasureType.Video:
                        if (Constants.Video.Contains(measure.Wavelength))
                        {
                            newDataRow[string.Format(Resource.VideoPPM, measure.Wavelength)] = powerString;
                            newDataRow[string.Format(Resource.VideoPPM, measure.Wavelength) + "_Verdict"] = GetVerdictFromMeasureStatus(measure.MeasureStatus);
                        }
                        else
                        {
                            newDataRow[measure.Wavelength + " nm"] = powerString;
                            newDataRow[measure.Wavelength + " nm_Verdict"] = GetVerdictFromMeasureStatus(measure.MeasureStatus);
                        }
                        break;
                }
            }
            ppmResultData.Rows.Add(newDataRow);
        }

        /// <summary>
        /// Maps a verdict to its localized text, read from the resources at call time. Any value
        /// not listed gives the Unknown text.
        /// </summary>
        private static string GetStatus(Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return Resource.MeasurementPass;

                case Verdict.Fail:
                    return Resource.MeasurementFail;

                case Verdict.Warning:
                    return Resource.MeasurementWarnning;

                case Verdict.Unknown:
                    return Resource.Unknown;

                default:
                    return Resource.Unknown;
            }
        }

        /// <summary>
        /// When groups already exist they are replaced by key, so the collection instance and its
        /// order stay the same. Otherwise both groups are added.
        /// </summary>
        private void FillMeasurementData()
        {
            if (MeasurementData.Count > 0)
            {
                MeasurementData[Resources.Identification] = identificationGroups;
                MeasurementData[Resource.Summary] = summaryGroup;
            }
            else
            {
                MeasurementData.Add(identificationGroups);
                MeasurementData.Add(summaryGroup);
            }
        }

        /// <summary>
        /// Recomputes only this measurement's file, unlike ChangeFileStatus.
        /// </summary>
        private void ChangeFileStatusAfterThresholdApplied()
        {
            TestFile.Status = GetChangedFileStatus(TestFile);
            TestFile.FileWindowInfo.Status.Value = GetMultiLingualStatus(TestFile.Status);
        }

        /// <summary>
        /// Recomputes the verdict of every file that OpmPpmFileProcessing reports as selected, not
        /// only this measurement's file.
        /// </summary>
        private void ChangeFileStatus()
        {
            List<ITestFile> selectedFiles = OpmPpmFileProcessing.GetSelectedFiles();
            foreach (ITestFile testFile in selectedFiles)
            {
                testFile.Status = GetChangedFileStatus(testFile);
                testFile.FileWindowInfo.Status.Value = GetMultiLingualStatus(testFile.Status);
            }
        }

        /// <summary>
        /// Aggregates the file's measurement verdicts by severity. Any Fail returns at once,
        /// Warning outranks Pass, and Unknown never replaces a known verdict. For example, [Pass,
        /// Unknown, Warning] moves through Pass, Pass, Warning and returns Warning. An empty list
        /// returns Unknown.
        /// </summary>
        private static Verdict GetChangedFileStatus(ITestFile ppmFile)
        {
            Verdict status = Verdict.Unknown;

            foreach (IMeasurement measurement in ppmFile.Measurements)
            {
                switch (measurement.Status)
                {
                    case Verdict.Fail:
                        status = Verdict.Fail;
                        return status;

                    case Verdict.Warning:
                        status = Verdict.Warning;
                        break;

                    // A Pass never lowers an earlier Warning.
                    case Verdict.Pass when status == Verdict.Fail || status == Verdict.Warning:
                        continue;

                    case Verdict.Pass:
                        status = Verdict.Pass;
                        break;

                    default:
                        {
                            // An Unknown verdict keeps whatever was already found.
                            if (status == Verdict.Fail || status == Verdict.Warning || status == Verdict.Pass)
                            {
                                continue;
                            }
                            if (status != Verdict.Pass)
                            {
                                status = Verdict.Unknown;
                            }
                            break;
                        }
                }
            }

            return status;
        }

        /// <summary>
        /// Returns the verdict strings cached in the fields when the object was created.
        /// </summary>
        private string GetMultiLingualStatus(Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return pass;

                case Verdict.Fail:
                    return fail;

                case Verdict.Warning:
                    return warning;

                case Verdict.Unknown:
                    return unknown;

                default:
                    return unknown;
            }
        }

        /// <summary>
        /// Rebuilds MatchingInfo from the editable identifier fields through the matching service.
        /// It also refreshes the combined identifiers text in the measurement window and in the
        /// file window.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            if (MatchingInfo != null)
            {
                MatchingInfo.Clear();
            }
            else
            {
                MatchingInfo = new FieldCollection();
            }

            // A non-Measurement reader object leaves MatchingInfo empty.
            if (!(MeasurementReaderObject is Measurement))
            {
                return;
            }

            // Reads from MeasurementData, so the identification group must already have been
            // added.
            Group groups = MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers];
            FieldCollection matchingIdentifiers = ServiceRepository.MatchingService.GetMeasurementMatchingIdentifiers(groups.Fields, false);
            MatchingInfo = matchingIdentifiers;
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            // The file window text is updated only when it has plug-specific fields.
            if (TestFile.FileWindowInfo == null || TestFile.FileWindowInfo.PlugSpecificFields == null
                || TestFile.FileWindowInfo.PlugSpecificFields.Count <= 0)
            {
                return;
            }
            // Prefers the file's first measurement, and uses this one when the file lists none.
            if (TestFile.Measurements != null && TestFile.Measurements.Count > 0)
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(TestFile.Measurements[0]);
            }
            else
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
            }
        }

        /// <summary>
        /// The FTTx entry stores the list built by the window build. The other four filters have
        /// fixed column lists.
        /// </summary>
        private void BuildFilterInfo()
        {
            var ppmLocationFilterList = (new[] { Resources.Status, Resources.Identifiers, Resources.Locations, Resources.Type, Resources.TestDateTime }).ToList();
            var ppmJobFilterList = (new[] { Resources.Status, Resources.JobID, Resources.Customer, Resources.Company, Resources.Type, Resources.TestDateTime }).ToList();
            var ppmInstrumentFilterList = (new[] { Resources.Status, Resources.Identifiers, Resources.Type, Resources.A_B_MODEL,
            Resources.A_B_SERIAL_NUMBER, Resources.B_A_MODEL, Resources.B_A_SERIAL_NUMBER, Resources.TestDateTime }).ToList();
            var ppmOperatorFilterList = (new[] { Resources.Status, Resources.Identifiers, Resources.Type, Resources.Operators, Resources.TestDateTime }).ToList();
            // Dictionary.Add throws on a duplicate key, so this method can run only once per
            // instance.
            FilterInfo.Add(Resource.PPMFTTx, ppmFttxFilterList);
            FilterInfo.Add(Resource.Location, ppmLocationFilterList);
            FilterInfo.Add(Resource.Instruments, ppmInstrumentFilterList);
            FilterInfo.Add(Resource.Operators, ppmOperatorFilterList);
            FilterInfo.Add(Resource.Job, ppmJobFilterList);
        }

        /// <summary>
        /// Derives the measurement verdict from the measure statuses by severity. Fail returns at
        /// once, Warning outranks Pass, and None keeps an earlier verdict. For example, [None,
        /// Pass, Fail] moves through Unknown and Pass, then returns Fail.
        /// </summary>
        private static Verdict GetMeasurementStatus(Measurement measurement)
        {
            Verdict status = Verdict.Unknown;
            foreach (Measure measure in measurement.MeasureList)
            {
                switch (measure.MeasureStatus)
                {
                    case MeasureStatus.Fail:
                        status = Verdict.Fail;
                        return status;

                    case MeasureStatus.Warning:
                        status = Verdict.Warning;
                        break;

                    case MeasureStatus.Pass when status == Verdict.Fail || status == Verdict.Warning:
                        continue;

                    case MeasureStatus.Pass:
                        status = Verdict.Pass;
                        break;

                    // A None status never replaces a verdict that has already been found.
                    case MeasureStatus.None:
                        {
                            if (status == Verdict.Fail || status == Verdict.Warning)
                            {
                                continue;
                            }
                            if (status != Verdict.Pass)
                            {
                                status = Verdict.Unknown;
                            }
                            break;
                        }
                }
            }

            return status;
        }

        /// <summary>
        /// Resets the status to None, then sets it from the active limits. Fail means above the
        /// fail maximum or at or below the fail minimum. Warning means at or below the warning
        /// minimum but above the fail minimum. Pass means within an active limit. Measures of type
        /// None keep None.
        /// </summary>
        private static void SetMeasureStatus(Measure measure)
        {
            measure.MeasureStatus = MeasureStatus.None;
            if (measure.MeasureType == MeasureType.None)
            {
                return;
            }

            // Only the fail maximum and the two minimum limits are compared here. Limits set to
            // NaN make every comparison false.
            bool failMaxPower = measure.Power > measure.Threshold.FailMaxPower && measure.Threshold.ActiveMaxPower;
            bool failMinPower = measure.Power <= measure.Threshold.FailMinPower && measure.Threshold.ActiveMinPower;
            bool warningMinPower = measure.Power <= measure.Threshold.WarningMinPower && measure.Threshold.ActiveMinPower;
            bool passMaxPower = measure.Power <= measure.Threshold.FailMaxPower && measure.Threshold.ActiveMaxPower;
            bool passMinPower = measure.Power > measure.Threshold.WarningMinPower && measure.Threshold.ActiveMinPower;

            // Worked example with minimum checks on, fail minimum -28 and warning minimum -25: a
            // power of -30 is Fail, -26 is Warning and -20 is Pass.
            if (failMaxPower || failMinPower)
            {
                measure.MeasureStatus = MeasureStatus.Fail;
                return;
            }

            if (warningMinPower)
            {
                // If the fail minimum is NaN, a power at or below the warning minimum fails this
                // test and the status stays None.
                if (measure.Power > measure.Threshold.FailMinPower && measure.Threshold.ActiveMinPower)
                {
                    measure.MeasureStatus = MeasureStatus.Warning;
                    return;
                }
            }
            else
            {
                // With both checks off, neither pass flag is set and the status stays None.
                if (passMaxPower)
                {
                    measure.MeasureStatus = MeasureStatus.Pass;
                }
                if (passMinPower)
                {
                    measure.MeasureStatus = MeasureStatus.Pass;
                }
            }
        }

        /// <summary>
        /// Has no effect for this measurement type.
        /// </summary>
        public void ShowDiagnostics()
        {
        }
    }
}
