/*
 * Wraps a single FIP-500 optical measurement as a local job file. The constructors build one
 * measurement, register it as the only linked fiber and derive the job's overall verdict from it.
 * SetFileStatus recomputes that verdict by folding each measurement's global verdict into Status,
 * then copies the result into the file window when one exists. UpdateTestFile applies edited
 * fields either to the currently selected measurements or to every measurement, queues them for
 * refresh and marks the file modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.FastReporter.Probe.FIP500;

namespace Ralsanex.FastReporter.ProbePlug
{
    internal sealed class Fip500LocalJobFile : BaseLocalJobFile
    {
        #region Constructors

        public Fip500LocalJobFile(OpticalMeasurement opticalMeasurement, string jobPath, string jobId, string jobName,
            IApplicationSetting setting, TestPointInformation testPointInformation, string filePath)
            : base(jobPath, jobId, jobName)
        {
            // Measurements and Status must be filled before FileType and the window info are
            // derived below, because the window is seeded with the status text computed here.
            InitializeTestFile(opticalMeasurement, testPointInformation, filePath);
            if (Measurements.Count > 0)
            {
                // FileType is taken from the first measurement only: a measurement of type X gives
                // "X JOB".
                FileType = Measurements[0].MeasurementType + " JOB";
            }
            // Window info is created only when base construction left none; if it already existed,
            // SetFileStatus has already copied the status into it.
            if (FileWindowInfo == null)
            {
                LocalJobFileFilesWindowInfo.InitFileWindowInfo(this, setting, FipStatusCalculation.GetStatus(Status));
            }
        }

        /// <summary>
        /// Builds the job around an existing test file; unlike the other constructor it leaves
        /// FileType and the window info untouched.
        /// </summary>
        public Fip500LocalJobFile(OpticalMeasurement opticalMeasurement, string jobId, string jobName,
            ITestFile testFile, TestPointInformation testPointInformation, string filePath)
            : base(jobId, jobName, testFile)
        {
            InitializeTestFile(opticalMeasurement, testPointInformation, filePath);
        }

        #endregion

        #region Private Functions

        private void InitializeTestFile(OpticalMeasurement opticalMeasurement, TestPointInformation testPointInformation,
            string filePath)
        {
            InitMeasurements(opticalMeasurement, testPointInformation, filePath);
            SetFileStatus();
        }

        private void InitMeasurements(OpticalMeasurement opticalMeasurement, TestPointInformation testPointInformation,
            string filePath)
        {
            // Direction change is switched off for every job built here.
            IsDirectionChangeSupported = false;
            var fip500Measurement = new Fip500Measurement(this, testPointInformation, filePath, opticalMeasurement);
            Measurements.Add(fip500Measurement);
            // Each call appends a new fiber whose key is one past the current count, so on an
            // empty map the measurement is stored under key 1 and FiberCount becomes 1.
            LinkedMeasurements.Add(LinkedMeasurements.Count + 1, new List<IMeasurement> {fip500Measurement});
            FiberCount = LinkedMeasurements.Count;
        }

        /// <summary>
        /// Calculates the overall verdict of the job.
        /// </summary>
        /// <param name="currentState">Verdict value of the fiber</param>
        private void SetFileStatus(Verdict currentState)
        {
            //if undefined (Default - not tested fiber), set the current state.
            if (Status == Verdict.Undetermined)
            {
                Status = currentState;
            }
                //if the Status was pass previously and the current state is defined, take the current state.
            else if (Status == Verdict.Pass &&
                     currentState != Verdict.Undetermined)
            {
                // Because only Undetermined and Pass are ever overwritten, any other verdict
                // sticks: folding Pass then Fail yields Fail, while Fail then Pass stays Fail.
                Status = currentState;
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Status is rebuilt from scratch, so it must be reset first; an empty Measurements list
        /// leaves it Undetermined.
        /// </summary>
        public override void SetFileStatus()
        {
            //Set the status to undefined
            Status = Verdict.Undetermined;

            foreach (IMeasurement measurement in Measurements)
            {
                // Each measurement's back-reference is re-pointed at this file before its verdict
                // is read.
                measurement.TestFile = this;
                // Measurements whose reader object is not an OpticalMeasurement add nothing to the
                // verdict.
                if (measurement.MeasurementReaderObject is OpticalMeasurement opticalMeasurement)
                {
                    SetFileStatus(FipStatusCalculation.ConvertVerdict(opticalMeasurement.GlobalVerdict));
                }
            }

            // Window info can still be null while the first constructor runs; that constructor
            // then creates it with this status.
            if (FileWindowInfo != null)
            {
                FileWindowInfo.Status.Value = FipStatusCalculation.GetStatus(Status);
            }
        }

        public override void UpdateTestFile(List<Field> fields)
        {
            //Refreshing the Measurements based on the Custom Derived Field Value and 
            //If rest of the fields are updating, then assign the values to all the Measurements in a Test File.
            var selectedMeasurements = ServiceRepository.MeasurementWindowServices.SelectedMeasurements;
            foreach (Field field in fields)
            {
                // Custom identifier fields touch only those measurements of this file that are
                // also selected in the measurement window; with nothing selected, nothing is
                // updated or queued.
                if (field is CustomIdentifierField)
                {
                    var measurements =
                        Measurements.Where(measurement => selectedMeasurements.Contains(measurement)).ToList();
                    foreach (IMeasurement measurement in measurements)
                    {
                        measurement.UpdateMeasurements(field);
                    }
                    ServiceRepository.MeasurementWindowServices.MeasurementsToRefresh.AddRange(measurements);
                }
                else
                {
                    // Any other field goes to every measurement's general identifiers and to the
                    // documentation, and all measurements are queued for refresh.
                    foreach (var measurement in Measurements)
                    {
                        GeneralIdentification.UpdateGeneralIdentifiers(field,
                            measurement.MeasurementReaderObject as OpticalMeasurement);
                    }
                    GeneralIdentification.UpdateDocumentation(field, Measurements);
                    ServiceRepository.MeasurementWindowServices.MeasurementsToRefresh.AddRange(Measurements);
                }
            }
            // The file is flagged as modified even when the field list is empty.
            IsModified = true;
        }

        #endregion
    }
}
