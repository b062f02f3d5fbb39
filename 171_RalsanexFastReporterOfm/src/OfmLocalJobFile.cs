using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Ofm.FileProcessing;
using Ralsanex.Olm;

namespace Ralsanex.FastReporter.Ofm
{
    /// <summary>
    /// Defines an OFM local job.
    /// </summary>
    internal sealed class OfmLocalJobFile : BaseLocalJobFile
    {
        /// <summary>
        /// Initializes a new instance of the OfmLocalJobFile class from the native measurement file, primarily used when building up an HA sesh during the import process.
        /// </summary>
        /// <param name="olmMeasurement">The native JSON measure file.</param>
        /// <param name="jobPath">The path to the directory containing the job file.</param>
        /// <param name="jobId">The base-36 indexed sum of the lower-cased UTF-8 encoding of the job name.</param>
        /// <param name="jobName">The name of the job</param>
        /// <param name="setting">The current application settings.</param>
        /// <param name="testPointInformation">Information pertaining to the result for which threholds are specified for.</param>
        /// <param name="filePath">The path to the directory containing the measurement file.</param>
        public OfmLocalJobFile(OlmMeasurement olmMeasurement, string jobPath, string jobId, string jobName, IApplicationSetting setting, TestPointInformation testPointInformation, string filePath) :
            base(jobPath, jobId, jobName)
        {
            InitializeTestFile(olmMeasurement, testPointInformation, filePath);

            // FileType is taken from the first measurement only; with no measurements it keeps
            // whatever value the base constructor left.
            if (Measurements.Count > 0)
            {
                FileType = Measurements[0].MeasurementType + " JOB";
            }

            // The Files window entry is created only once; GetStatusForFilesWindow relies on
            // Status already being set by InitializeTestFile above, so this must stay after it.
            if (FileWindowInfo == null)
                LocalJobFileFilesWindowInfo.InitFileWindowInfo(this, setting, GetStatusForFilesWindow());
        }

        /// <summary>
        /// Initializes a new instance of the OfmLocalJobFile class from an existing file, primarily used when rebuilding an HA sesh from the database.
        /// </summary>
        /// <param name="olmMeasurement">The native JSON measurement file.</param>
        /// <param name="jobId">The base-36 indexed sum of the lower-cased UTF-8 encoding of the job name.</param>
        /// <param name="jobName">The name of the job.</param>
        /// <param name="testFile">Test file object</param>
        /// <param name="testPointInformation">Information pertaining to the result for which threholds are specified for.</param>
        /// <param name="filePath">The path to the directory containing the measurement file.</param>
        public OfmLocalJobFile(OlmMeasurement olmMeasurement, string jobId, string jobName, ITestFile testFile, TestPointInformation testPointInformation, string filePath) :
            base(jobId, jobName, testFile)
        {
            InitializeTestFile(olmMeasurement, testPointInformation, filePath);
        }

        /// <summary>
        /// Measurements must be added before SetFileStatus runs, because the file status is folded
        /// from the measurement statuses.
        /// </summary>
        private void InitializeTestFile(OlmMeasurement olmMeasurement, TestPointInformation testPointInformation, string filePath)
        {
            //Create measurement
            InitMeasurements(olmMeasurement, testPointInformation, filePath);

            //Get Global File Status
            SetFileStatus();
        }

        /// <summary>
        /// Gets the Status that is displayed in the Files window.
        /// </summary>
        /// <returns>Status displayed in the Files window</returns>
        private string GetStatusForFilesWindow()
        {
            // Advisor single file
            if (Status == Verdict.Advisor)
            {
                // Indexes Measurements[0] without a count check, so AdvisorSingle is only expected
                // when at least one measurement exists.
                return OfmStatusCalculation.GetAdvisorRatingValue((Measurements[0].MeasurementReaderObject as OlmMeasurement)).ToString(CultureInfo.InvariantCulture);
            }

            // Advisor mix (there are multiple measurements in the file that have different statuses)
            if (Status == Verdict.AdvisorMixed)
            {
                return GetAdvisorMixStatus();
            }

            // General case
            return OfmStatusCalculation.GetStatus(Status);
        }

        /// <summary>
        /// Makes use of the measurement object's status to determine which advisor status to return
        /// </summary>
        /// <returns></returns>
        private string GetAdvisorMixStatus()
        {
            // Order matters: any Fail wins over Pass, and Pass wins over Unknown. For example,
            // statuses {Pass, Fail} give the fail text and {Unknown, Pass} give the pass text.
            if (Measurements.Any(m => m.Status == Verdict.Fail))
            {
                return Resources.StatusAdvisorFail;
            }

            if (Measurements.Any(m => m.Status == Verdict.Pass))
            {
                return Resources.StatusAdvisorPass;
            }

            if (Measurements.Any(m => m.Status == Verdict.Unknown))
            {
                return Resources.StatusAdvisorUnknown;
            }

            // Reached when no measurement is Fail, Pass or Unknown, including when the list is
            // empty.
            return Resources.StatusAdvisor;
        }

        /// <summary>
        /// Folds one measurement status into the running file status. The first known value is
        /// adopted as is, and a second advisor value turns the file into AdvisorMix.
        /// </summary>
        private void SetFileStatus(Verdict currentState)
        {
            // Unknown is the starting value set by SetFileStatus(), so the first measurement
            // always sets the status, even when that measurement is Unknown too.
            if (Status == Verdict.Unknown)
            {
                Status = currentState;
                return;
            }

            // Any advisor measurement after the first turns the file into a mix, whatever the
            // current status is.
            if (currentState == Verdict.Advisor)
            {
                Status = Verdict.AdvisorMixed;
                return;
            }

            switch (Status)
            {
                // Pass can be overridden by any known status, while an Unknown measurement never
                // downgrades it. Any status other than Pass or AdvisorSingle is kept, so a Fail is
                // not overridden by later measurements.
                case Verdict.Pass when currentState != Verdict.Unknown:
                    Status = currentState;
                    break;
                case Verdict.Advisor when currentState != Verdict.Unknown:
                    Status = Verdict.AdvisorMixed;
                    break;
            }
        }

        private void InitMeasurements(OlmMeasurement olmMeasurement, TestPointInformation testPointInformation, string filePath)
        {
            // Each call adds one measurement as its own linked group, keyed 1, 2, 3…, so
            // FiberCount equals the number of groups added.
            IsDirectionChangeSupported = false;
            //it is expected that in an OLM measurement file that each file as it's own measurement
            OfmMeasurement measurement = new OfmMeasurement(this, olmMeasurement, testPointInformation, filePath);
            Measurements.Add(measurement);
            LinkedMeasurements.Add(LinkedMeasurements.Count + 1, new List<IMeasurement> { measurement });
            FiberCount = LinkedMeasurements.Count;
        }

        /// <inheritdoc />
        public override void SetFileStatus()
        {
            // The status is rebuilt from scratch on every call so that the fold in
            // SetFileStatus(Verdict) starts from Unknown.
            Status = Verdict.Unknown;
            foreach (var measurement in Measurements)
            {
                // Re-attaches each measurement to this file before its status is read.
                measurement.TestFile = this;
                SetFileStatus(measurement.Status);
            }

            // FileWindowInfo is null during the first constructor's initial call, so the display
            // update is skipped until the window info exists.
            if (FileWindowInfo != null)
            {
                FileWindowInfo.Status.Value = GetStatusForFilesWindow();
            }
        }

        /// <inheritdoc />
        public override void UpdateTestFile(List<Field> fields)
        {
            var selectedMeasurements = OfmServiceRepository.MeasurementWindowServices.SelectedMeasurements;
            foreach (var field in fields)
            {
                // Custom Identifiers
                if (field is CustomIdentifierField)
                {
                    // Custom identifiers apply only to measurements currently selected in the
                    // measurement window; other fields apply to all measurements.
                    foreach (var measurement in Measurements.Where(selectedMeasurements.Contains))
                    {
                        measurement.UpdateMeasurements(field);
                    }

                    continue;
                }

                foreach (var measurement in Measurements)
                {
                    Identification.GeneralIdentificationInformation.UpdateGeneralIdentifiers(field, measurement.MeasurementReaderObject as OlmMeasurement);
                }
                Identification.GeneralIdentificationInformation.UpdateDocumentation(field, Measurements);
                // The same measurements are queued again for every non-custom field, so the
                // refresh list can hold duplicates.
                OfmServiceRepository.MeasurementWindowServices.MeasurementsToRefresh.AddRange(Measurements);
            }
            IsModified = true;
        }
    }
}
