/*
 * Wraps OTDR data as a job file. Each constructor stores the job data, attaches the OTDR data as
 * the data reader object, builds one OtdrMeasurement per single-pulse trace and sets the file
 * status. Measurements are created in ascending exact-wavelength order. They are grouped in
 * LinkedMeasurements by the result ID of their job details. Edits arrive through UpdateTestFile.
 * Each field is first applied as documentation to the selected measurements, and then handled by
 * name before the base class sees it. Comment edits also update the trace's comment and flag each
 * measurement's job details as modified.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Services;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using OtdrCustomIdentifiers = Ralsanex.FastReporter.OtdrPlug.Classes.OtdrCustomIdentifiers;
using Verdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;
using Field = Ralsanex.FastReporter.ContractLayer.Field;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    public class OtdrJobFile : BaseJobFile
    {
        private readonly JobFileData jobFileData;
        /// <summary>
        /// jobFileData must be assigned before InitMeasurements, because each new OtdrMeasurement
        /// is given it. This constructor also sets the direction to bidirectional and creates the
        /// file window info when none exists, using the status text computed just before.
        /// </summary>
        public OtdrJobFile(OtdrData otdrData, FileFormat fileFormat, Guid jobId,
             string fileName, KeyValuePair<Guid, JobFileData> job)
             : base(jobId, fileName, job.Value.JobComment)
        {
            jobFileData = job.Value;
            FileFormat = fileFormat;
            Direction = MeasurementDirection.Bidir;
            jobFileData.DataReaderObject = otdrData;
            InitMeasurements(otdrData);
            SetFileStatus();
            if (FileWindowInfo == null)
            {
                JobFileFilesWindowInfo.InitFileWindowInfo(this, ServiceRepository.ApplicationSetting, OtdrFileStatus.GetStatus(Status));
            }
            IsTextExportSupported = true;
        }

        public FileFormat FileFormat { get; }

        /// <summary>
        /// Builds from an existing test file. Unlike the first constructor, it leaves the direction
        /// and text-export flag unchanged, and it refreshes the status text only when window info
        /// with a status is already present.
        /// </summary>
        public OtdrJobFile(OtdrData otdrData, FileFormat fileFormat, Guid jobId,
             ITestFile testFile, KeyValuePair<Guid, JobFileData> job)
             : base(jobId, testFile)
        {
            FileFormat = fileFormat;
            jobFileData = job.Value;
            jobFileData.DataReaderObject = otdrData;
            InitMeasurements(otdrData);
            SetFileStatus();
            if (FileWindowInfo?.Status != null)
            {
                FileWindowInfo.Status.Value = OtdrFileStatus.GetStatus(Status);
            }
        }

        /// <summary>
        /// Traces are sorted by ExactWavelength before measurements are created. Each new
        /// measurement joins the first group whose first member has the same ResultId; otherwise it
        /// starts a group keyed LinkedMeasurements.Count + 1. For example, 1310 and 1550 traces
        /// sharing a ResultId give {1: [1310, 1550]}, and different ResultIds give {1: [1310], 2:
        /// [1550]}. With no traces, only the base initialisation and the status step run.
        /// </summary>
        protected sealed override void InitMeasurements(object data)
        {
            base.InitMeasurements(data);
            var otdrData = (OtdrData)data;
            if (otdrData.SinglePulseTraces.Count > 0)
            {
                foreach (var trace in from s in otdrData.SinglePulseTraces.ToList() orderby s.ExactWavelength select s)
                {
                    var measurement = new OtdrMeasurement(trace, this, MeasurementDirection.AB, jobFileData);
                    Measurements.Add(measurement);
                    bool flag = false;
                    foreach (KeyValuePair<int, List<IMeasurement>> linkedMeasurement in LinkedMeasurements)
                    {
                        if (linkedMeasurement.Value[0].JobFileDetails.ResultId ==
                            measurement.JobFileDetails.ResultId)
                        {
                            linkedMeasurement.Value.Add(measurement);
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        LinkedMeasurements.Add(LinkedMeasurements.Count + 1, new List<IMeasurement> { measurement });
                    }
                }
            }

            // Runs after every measurement is added, so the file status covers all of them.
            MeasurementStatus.SetStatusOfFile(this);
        }

        /// <summary>
        /// Writes the value into the Additional Information group under the field's own name, then
        /// passes the field to UpdateComment with the measurement's reader object cast to Trace.
        /// </summary>
        private void UpdateAdditionalComments(Field field, IMeasurement measurement)
        {
            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.AdditionalInformation]
                .Fields[field.Name].Value = field.Value;
            var trace = (Trace)measurement.MeasurementReaderObject;
            MeasurementIdentificationInformation.UpdateComment(field, trace);
        }

        /// <summary>
        /// Every field goes through the OTDR-specific update before the base class processes the
        /// whole list.
        /// </summary>
        public override void UpdateTestFile(List<Field> fields)
        {
            foreach (Field field in fields)
            {
                UpdateOpticalData(field);
            }
            base.UpdateTestFile(fields);
        }

        /// <summary>
        /// Applies one documentation field to each given measurement, matched by exact field name.
        /// Job ID, Customer and Company update both the window summary field and the general
        /// identification group. An operator change rebuilds the combined Operators field after the
        /// new value is stored, so the rebuild reads the updated value. Any other name is ignored.
        /// </summary>
        private static void UpdateDocumentation(Field field, List<IMeasurement> measurements)
        {
            foreach (IMeasurement measurement in measurements)
            {
                switch (field.Name)
                {
                    case "Job ID":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification]
                            .GroupsList[Resources.GeneralIdentification].Fields["Job ID"].Value = field.Value;
                        break;

                    case "Customer":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification]
                            .GroupsList[Resources.GeneralIdentification].Fields["Customer"].Value = field.Value;
                        break;

                    case "Company":
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
                        measurement.MeasurementData[Resources.Identification]
                            .GroupsList[Resources.GeneralIdentification].Fields["Company"].Value = field.Value;
                        break;
                    case "Operator A":
                        measurement.MeasurementData[Resources.Identification]
                            .GroupsList[Resources.GeneralIdentification].Fields["Operator A"].Value = field.Value;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"] =
                            CommonMeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                        break;

                    case "Operator B":
                        measurement.MeasurementData[Resources.Identification]
                            .GroupsList[Resources.GeneralIdentification].Fields["Operator B"].Value = field.Value;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"] =
                            CommonMeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                        break;

                    case "Comments":
                        measurement.MeasurementData[Resources.Identification]
                            .GroupsList[Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// The documentation step uses the service's selected measurements, not this file's
        /// Measurements list. For Comments, only selected measurements of this file get the trace
        /// comment. Every measurement of this file that has job details is marked modified, whether
        /// selected or not. Job ID, Customer and Company go on to their own update methods, and any
        /// other name stops after the documentation step.
        /// </summary>
        private void UpdateOpticalData(Field field)
        {
            UpdateDocumentation(field, ServiceRepository.MeasurementSelectionService.SelectedMeasurements);
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(field);
                    return;
                case "Customer":
                    UpdateCustomer(field);
                    return;
                case "Company":
                    UpdateCompany(field);
                    return;
                case "Comments":
                    foreach (IMeasurement measurement in Measurements)
                    {
                        if (ServiceRepository.MeasurementSelectionService.SelectedMeasurements.Contains(measurement))
                        {
                            UpdateAdditionalComments(field, measurement);
                        }

                        if (measurement.JobFileDetails != null)
                        {
                            measurement.JobFileDetails.IsModified = true;
                        }
                    }
                    break;
            }
        }
    }
}
