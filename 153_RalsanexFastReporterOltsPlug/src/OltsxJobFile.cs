/*
 * Builds a job file from OLTS data for one job and turns each measure in that data into plugin
 * measurement objects. Both constructors store the job's JobFileData and then run
 * InitMeasurements, which fills Measurements and, for single-fiber measures, LinkedMeasurements.
 * It then refreshes certification information across the opened measurements and the new ones.
 * After that they set the file status and bring the window info into line with it. Field edits
 * from the UI come in through UpdateTestFile, which applies Job ID, Customer, Company and Comments
 * changes to the optical data and measurements before passing the same fields to the base class.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.OltsPlug.BL;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using System.Collections.Generic;
using System.Linq;
using JobFileData = Ralsanex.FastReporter.ContractLayer.Classes.JobFileData;
using System;
using System.Resources;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.Common.UI.Controls;

namespace Ralsanex.FastReporter.OltsPlug
{
    #region Overview
    /// <summary>
    ///     OltsxJobFile represents a job file whose measurements are read from OLTS data.
    /// </summary>
    #endregion
    internal sealed class OltsxJobFile : BaseJobFile
    {
        /// <summary>
        /// The JobFileData of the job pair given to a constructor; it must be set before
        /// InitMeasurements runs, because single-fiber measurements are created with it.
        /// </summary>
        readonly JobFileData jobFileData;

        /// <summary>
        /// The order of steps matters here. Measurements are built first, then the direction is
        /// forced to Bidir and the status is set. Only if no window info exists yet is it
        /// initialised, with a modified flag derived from that status. Text export is switched off
        /// for files opened this way.
        /// </summary>
        public OltsxJobFile(OltsData oltsData, Guid jobId, string fileName, KeyValuePair<Guid, JobFileData> job) : base(jobId, fileName, job.Value.JobComment)
        {
            jobFileData = job.Value;
            // calculate the main measurements/directions before any rows
            InitMeasurements(oltsData);
            Direction = MeasurementDirection.Bidir;
            SetFileStatus();
            if (FileWindowInfo == null)
            {
                // Status is computed by SetFileStatus just above, so this line has to stay after
                // that call.
                var isModified = OltsProjectPropertiesSetting.GetStatus(Status);
                JobFileFilesWindowInfo.InitFileWindowInfo(this, ServiceRepository.ApplicationSetting, isModified);
            } 
            IsTextExportSupported = false;
        }
        /// <summary>
        /// Used when an ITestFile already exists: Direction is left untouched and no window info is
        /// created. Only the status value of existing window info is refreshed, and only when both
        /// the info and its Status are non-null.
        /// </summary>
        public OltsxJobFile(OltsData oltsData, Guid jobId, KeyValuePair<Guid, JobFileData> job,ITestFile testFile) : base(jobId, testFile)
        {
            jobFileData = job.Value;
            // calculate the main measurements/directions before any rows
            InitMeasurements(oltsData); 
            SetFileStatus();
            if (FileWindowInfo?.Status != null)
                FileWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(Status);
        }
        /// <summary>
        /// Groups Measurements into numbered link groups and sets FiberCount to the number of
        /// groups. A measure with an empty Link Guid gets a group of its own. Measures sharing a
        /// non-empty Link are collected together, and the group's key is reserved when that Link is
        /// first seen. Keys continue from the current LinkedMeasurements count. Example with no
        /// existing groups and links X, empty, X, Y: X reserves key 1, the unlinked measure takes
        /// key 2, Y reserves key 3, and FiberCount ends at 3.
        /// </summary>
        private void CalculateFiberCount()
        {
            Dictionary<Guid, List<IMeasurement>> linkedMeasurements = [];
            int linkedCount = LinkedMeasurements.Count;
            List<int> keys = [];

            foreach (IMeasurement measurement in Measurements)
            {
                //NOTE: Measurement which does not have a linkId.
                if (((Measure)measurement.MeasurementReaderObject).Link == Guid.Empty)
                {
                    linkedCount++;
                    List<IMeasurement> measurements = [measurement];
                    // If the key is already taken, the measurement is not stored, but it still
                    // counts toward FiberCount.
                    if (!LinkedMeasurements.ContainsKey(linkedCount))
                    {
                        LinkedMeasurements.Add(linkedCount, measurements);
                    }
                }
                //NOTE: If the linkMeasurements contains the specified measurement's linkId.
                else if (linkedMeasurements.ContainsKey(((Measure)measurement.MeasurementReaderObject).Link))
                {
                    linkedMeasurements[((Measure)measurement.MeasurementReaderObject).Link].Add(measurement);
                }
                //NOTE: If the linkMeasurements does not contains the specified measurement's linkId.
                else
                {
                    List<IMeasurement> measurements = [measurement];
                    linkedMeasurements.Add(((Measure)measurement.MeasurementReaderObject).Link, measurements);
                    linkedCount++;
                    keys.Add(linkedCount);
                }
            }

            // NOTE: To add keyvaluepairs in keys and values of the linkMeasurements dictionary.
            int counter = 0;
            // Matches each collected link group with the key reserved for it, by its position in
            // keys.
            foreach (KeyValuePair<Guid, List<IMeasurement>> item in linkedMeasurements)
            {
                if (!LinkedMeasurements.ContainsKey(keys[counter]))
                {
                    LinkedMeasurements.Add(keys[counter], item.Value);
                    counter++;
                }
            }

            FiberCount = linkedCount;
        }
        /// <summary>
        /// Chooses the wrapper by the runtime type of each measure. A plain OltsMeasurement becomes
        /// one measurement with direction None and its own LinkedMeasurements entry. Each
        /// non-hidden fiber of a duplex measure becomes a measurement: fiber 1 as MainToRemote,
        /// fiber 2 as RemoteToMain. A PMMeasure is kept only in one specific case. Any other
        /// measure is wrapped in OltsMeasurment.
        /// </summary>
        void InitMeasurements(OltsData dataReaderObject)
        {
            foreach (Measure measure in dataReaderObject.Measures)
            {
                if ((measure as OltsMeasurement) != null) //it is for overloaded createmeasurement
                {
                    OltsxMeasurement oltsxMeasurement = new OltsxMeasurement((OltsMeasurement)measure, this, MeasurementDirection.None, null,
                        DuplexDirection.None,jobFileData);
                    Measurements.Add(oltsxMeasurement);
                    // Keys follow the dictionary size, so successive single measurements get keys
                    // 1, 2, 3 and so on.
                    LinkedMeasurements.Add(LinkedMeasurements.Count + 1, [oltsxMeasurement]);
                }
                else if ((measure as OltsDuplexMeasurement) != null)
                {
                    // Both branches skip hidden fibers in the same way. Without bidir results the
                    // fibers get AB and BA; with bidir results both get None.
                    if (!((OltsDuplexMeasurement)measure as OltsDuplexMeasurement).HasBidirResults())
                    {
                        OltsDuplexMeasurement duplexMeasurement = (measure as OltsDuplexMeasurement);
                        if (!duplexMeasurement.Fiber1.Hidden)
                        {
                            OltsxMeasurement measurement = new OltsxMeasurement(
                                                                                duplexMeasurement.Fiber1, this, MeasurementDirection.AB, duplexMeasurement,
                                                                                DuplexDirection.MainToRemote);
                            Measurements.Add(measurement);
                        }
                        if (!duplexMeasurement.Fiber2.Hidden)
                        {
                            OltsxMeasurement measurement = new OltsxMeasurement(
                                                                                duplexMeasurement.Fiber2, this, MeasurementDirection.BA, duplexMeasurement,
                                                                                DuplexDirection.RemoteToMain);
                            Measurements.Add(measurement);
                        }
                    }
                    else
                    {
                        OltsDuplexMeasurement oltsDuplexMeasurement = (measure as OltsDuplexMeasurement);
                        if (!oltsDuplexMeasurement.Fiber1.Hidden)
                        {
                            OltsxMeasurement measurement = new OltsxMeasurement(oltsDuplexMeasurement.Fiber1, this, MeasurementDirection.None, oltsDuplexMeasurement, DuplexDirection.MainToRemote);
                            Measurements.Add(measurement);
                        }
                        if (!oltsDuplexMeasurement.Fiber2.Hidden)
                        {
                            OltsxMeasurement measurement = new OltsxMeasurement(
                                                                                oltsDuplexMeasurement.Fiber2, this, MeasurementDirection.None, oltsDuplexMeasurement,
                                                                                DuplexDirection.RemoteToMain);
                            Measurements.Add(measurement);
                        }
                    }
                }
                else if (measure is PMMeasure)
                {
                    PMMeasure pm = measure as PMMeasure;
                    // A PMMeasure with no entries, or whose first entry is not insertion loss in
                    // that unit, is dropped and produces no measurement.
                    if(pm.Measures.Count>0)
                    {
                        PMMeasureData pmm = pm.Measures[0];
                        if(pmm.MeasurementMode == PMMeasurementMode.InsertionLoss && (int)pmm.MeasurementUnit == 140001)
                        {
                            OltsMeasurment lossMF = new OltsMeasurment(measure, this);
                            Measurements.Add(lossMF);
                        }
                    }
                }
                else
                {
                    OltsMeasurment oltsMeasurment = new OltsMeasurment(measure, this);
                    Measurements.Add(oltsMeasurment);
                }
            }
            // Certification information is recomputed over the already opened measurements
            // together with this file's new ones, so both sets are updated in one call.
            List<IMeasurement> openedMeasurementsAndMeasurement = [];
            openedMeasurementsAndMeasurement.AddRange(ServiceRepository.MeasurementWindowService.OpenedMeasurements);
            openedMeasurementsAndMeasurement.AddRange(Measurements);
            OltsFileProcessing.UpdateCertificationInformation(openedMeasurementsAndMeasurement, false);
        }

        /// <summary>
        ///     Update measurament additional comments
        /// </summary>
        /// <param name="field">Field item</param>
        /// <param name="measurement">jobfile measurement</param>
        private void UpdateAdditionalComments(Field field,IMeasurement measurement)
        {
            //NOTE: Load measurement fields data
            measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<ResourceManager>().GetString("Identification")].
            GroupsList[ServiceRepository.FastReporterHaService.GetService<ResourceManager>().GetString("AdditionalInformation")].
            Fields[field.Name].Value = field.Value;
        }

        /// <summary>
        ///     Update Optical data  and jobFor transfer the changes started from GUI to job and measurement level.
        /// </summary>
        /// <param name="fields">fields</param>
        public override void UpdateTestFile(List<Field> fields)
        {
            // apply the command field changes to optical data
            foreach (Field field in fields)
                UpdateOpticalData(field);
            // Field changes reach the optical data and measurements first, then the base class
            // processes the same list.
            base.UpdateTestFile(fields);
        }
        /// <summary>
        /// Only these four exact, case-sensitive field names are acted on here; any other field is
        /// ignored by this method.
        /// </summary>
        private void UpdateOpticalData(Field field)
        {
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(field);
                    break;
                case "Customer":
                    UpdateCustomer(field);
                    break;

                case "Company":
                    UpdateCompany(field);
                    break;

                // Only measurements selected in the measurement window receive the new comment
                // text, but every measurement that has JobFileDetails is marked modified, selected
                // or not.
                case "Comments":
                    {
                        foreach (IMeasurement measurement in Measurements)
                        {
                            // update measurement comments 
                            if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.Contains(measurement)) UpdateAdditionalComments(field, measurement);

                            // mark the object as modified
                            if (measurement.JobFileDetails != null) measurement.JobFileDetails.IsModified = true;
                        }

                    }
                    break;
            }
        }
    }
}
