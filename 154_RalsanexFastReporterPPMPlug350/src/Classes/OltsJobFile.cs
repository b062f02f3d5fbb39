/*
 * Wraps one optical loss test file as a job file, taking the file either as an IOpticalFile or as
 * OltsData. The constructors store the source and the job data, then InitMeasurements turns
 * power-meter measures into PmOltsMeasurement entries. Measures that share a non-empty link GUID
 * become one entry, and each entry is numbered in LinkedMeasurements before the file status and
 * the file-window row are set. UI edits arrive through UpdateTestFile, which sends each field to
 * custom-identifier updates, UpdateForAutoDocumentation or UpdateOpticalData. Those helpers write
 * values into each measurement's Identification data and, through MeasurementsToRefresh, recompute
 * window columns and queue measurements for redraw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.PPMPlug350.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Umm;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.PPMPlug350.Classes
{
    /// <summary>
    /// Holds at most one data source per instance: the IOpticalFile constructors leave oltsData
    /// null and the OltsData constructors leave opticalFile null, and InitMeasurements picks its
    /// branch from that.
    /// </summary>
    public class OltsJobFile : BaseJobFile
    {
        /// <summary>
        /// Source for the IOpticalFile constructors; InitMeasurements reads its measures only when
        /// its argument is an IOpticalFile and this field is not null.
        /// </summary>
        private readonly IOpticalFile opticalFile;
        /// <summary>
        /// Source for the OltsData constructors, checked the same way by InitMeasurements before
        /// its OltsData branch runs.
        /// </summary>
        private readonly OltsData oltsData;
        /// <summary>
        /// Set only by the constructors that take a file name; the ones taking an ITestFile leave
        /// it at the enum default.
        /// </summary>
        private MeasurementDirection measurementDirection;
        /// <summary>
        /// Reset and then set by UpdateTestFile when the incoming fields include a Location
        /// caption, matched by the localized name or the English literal, ignoring case;
        /// containLocationA does the same for Location A.
        /// </summary>
        private bool containLocation;
        private bool containLocationA;
        /// <summary>
        /// Set true by the constructors whose ITestFile argument is not null.
        /// </summary>
        private bool hasFastest;
        /// <summary>
        /// Job data shared with the measurements: InitMeasurements stores the data source in its
        /// DataReaderObject, and the IOpticalFile branch passes it to every PmOltsMeasurement it
        /// builds.
        /// </summary>
        private readonly JobFileData jobFileData;

        /// <summary>
        /// Builds from an IOpticalFile tied to an existing test file. The fields must be assigned
        /// before InitMeasurements, because it reads opticalFile and jobFileData rather than only
        /// its argument. After the status is computed, an existing status column is refreshed; no
        /// new window row is built here.
        /// </summary>
        public OltsJobFile(IOpticalFile opticalFile, Guid jobId, JobFileData job, ITestFile testFile) :
            base(jobId, testFile)
        {
            this.opticalFile = opticalFile;
            jobFileData = job;

            if (testFile != null)
            {
                hasFastest = true;
            }

            InitMeasurements(opticalFile);
            SetFileStatus();

            if (FileWindowInfo != null && FileWindowInfo.Status != null)
            {
                // The status column is rebuilt from the computed Status through
                // OpmPpmFileProcessing.GetStatus, so the row matches the verdicts folded in by
                // InitMeasurements.
                FileWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(Status);
            }
        }

        /// <summary>
        /// Builds from an IOpticalFile found by file name and keeps the measurement direction. When
        /// the base class has produced no file-window row, InitFileWindowInfo creates one from the
        /// status just computed, so it must run after SetFileStatus.
        /// </summary>
        public OltsJobFile(IOpticalFile opticalFile, Guid jobId, JobFileData job,
                           string fileName, MeasurementDirection measurementDirection) :
                               base(jobId, fileName, job.JobComment)
        {
            this.opticalFile = opticalFile;
            this.measurementDirection = measurementDirection;
            jobFileData = job;

            InitMeasurements(opticalFile);
            SetFileStatus();

            if (FileWindowInfo == null)
            {
                InitFileWindowInfo();
            }

            // Text export is switched off only on this IOpticalFile file-name path; the OltsData
            // file-name constructor leaves IsTextExportSupported as the base sets it.
            IsTextExportSupported = false;
        }

        /// <summary>
        /// OltsData counterpart of the ITestFile constructor; InitMeasurements takes its OltsData
        /// branch, which builds PmOltsMeasurement entries without the job data.
        /// </summary>
        public OltsJobFile(OltsData oltsData, Guid jobId,
                           JobFileData job, ITestFile testFile) : base(jobId, testFile)
        {
            this.oltsData = oltsData;
            jobFileData = job;

            if (testFile != null)
            {
                hasFastest = true;
            }

            InitMeasurements(oltsData);
            SetFileStatus();

            if (FileWindowInfo != null && FileWindowInfo.Status != null)
            {
                FileWindowInfo.Status.Value = OpmPpmFileProcessing.GetStatus(Status);
            }
        }

        /// <summary>
        /// OltsData counterpart of the file-name constructor, with the same order: data fields,
        /// then measurements, then status, then a file-window row if none exists.
        /// </summary>
        public OltsJobFile(OltsData oltsData, Guid jobId, JobFileData job,
                           string fileName, MeasurementDirection measurementDirection) :
                               base(jobId, fileName, job.JobComment)
        {
            this.oltsData = oltsData;
            jobFileData = job;
            this.measurementDirection = measurementDirection;

            InitMeasurements(oltsData);
            SetFileStatus();

            if (FileWindowInfo == null)
            {
                InitFileWindowInfo();
            }
        }

        /// <summary>
        /// Builds the file-window row and its filter. The row holds status, type, direction, file
        /// name, full path, a fixed "[TestFlow]" folder, last write time and an empty Identifiers
        /// entry. FilterInfo gets one entry under the localized "AllTypes" caption, listing the
        /// captions a user can filter on; the full path and the identifiers are not in that list.
        /// </summary>
        private void InitFileWindowInfo()
        {
            FilterInfo = new Dictionary<string, List<string>>();
            List<string> ptrList = new List<string>();
            Field fieldPtrStatus = new Field(
                "Status", ServiceRepository.CommonResourceManager.GetString("Status"),
                                OpmPpmFileProcessing.GetStatus(Status));
            ptrList.Add(ServiceRepository.CommonResourceManager.GetString("Status"));

            Field fieldPtrType = new Field("Type",
                                           ServiceRepository.CommonResourceManager.GetString("Type"),
                                           FileType);
            ptrList.Add(ServiceRepository.CommonResourceManager.GetString("Type"));
            Field fieldPtrDirection = new Field("Direction",
                                                ServiceRepository.CommonResourceManager.GetString("Direction"),
                                                Utilities.GetDirectionString(Direction));
            ptrList.Add(ServiceRepository.CommonResourceManager.GetString("Direction"));
            // The displayed name is the last path segment of FileName, while the full path is kept
            // unchanged in a field whose caption is not localized.
            FileInfo fileInfo = new FileInfo(FileName);
            string strFilename = fileInfo.Name;
            Field fieldPtrFileName = new Field("FileName", ServiceRepository.CommonResourceManager.GetString("FileName"), strFilename);
            ptrList.Add(ServiceRepository.CommonResourceManager.GetString("FileName"));
            Field fieldPtrFullFilename = new Field("FullFileName", "FullFileName", FileName);
            Field fieldPtrFolder = new Field("Folder", ServiceRepository.CommonResourceManager.GetString("Folder"), "[TestFlow]");
            ptrList.Add(ServiceRepository.CommonResourceManager.GetString("Folder"));
            // The modified time comes from the file system's last write time, formatted with the
            // application's time-difference and time-format settings.
            Field fieldPtrFileModified = new Field("Date Modified",
                                                     ServiceRepository.CommonResourceManager.GetString("DateModified"),
                                                     Utilities.GetTime(fileInfo.LastWriteTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat));
            ptrList.Add(ServiceRepository.CommonResourceManager.GetString("DateModified"));
            FieldCollection ptrFieldCollection = new FieldCollection();
            Field fieldPtrIdentifiers = new Field("Identifiers", ServiceRepository.CommonResourceManager.GetString("Identifiers"), string.Empty);
            ptrFieldCollection.Add(fieldPtrIdentifiers);
            FileWindowInfo = new FilesWindowInfo(fieldPtrStatus, fieldPtrType, fieldPtrDirection, fieldPtrFullFilename, ptrFieldCollection, fieldPtrFileName, fieldPtrFileModified, fieldPtrFolder);
            FilterInfo.Add(ServiceRepository.CommonResourceManager.GetString("AllTypes"), ptrList);
            fileInfo = null;
        }

        /// <summary>
        /// Folds one measurement verdict into the file status. NotFinished always wins; a Pass file
        /// takes any new verdict except Checking; a Checking file takes whatever comes next; any
        /// other current status is kept. Trace: Checking then Pass gives Pass, then Fail gives
        /// Fail, then a later Pass leaves Fail, which only NotFinished can replace.
        /// </summary>
        private void SetFileStatus(Verdict currentState)
        {
            if (currentState == Verdict.NotFinished)
            {
                Status = currentState;
            }
            else if (Status == Verdict.Pass && currentState != Verdict.Checking)
            {
                Status = currentState;
            }
            else if (Status == Verdict.Checking)
            {
                Status = currentState;
            }
        }

        /// <summary>
        /// Passes straight to BaseJobFile, as SaveAsFile and ToString below also do, so deletion,
        /// saving and display behave as the base class defines.
        /// </summary>
        public override bool DeleteMeasurements(List<IMeasurement> measurementsToBeDeleted,
                   ref string strMessageResults)
        {
            return base.DeleteMeasurements(measurementsToBeDeleted, ref strMessageResults);
        }

        /// <summary>
        /// Equals and GetHashCode are overridden together and both keep the base definition, so
        /// instances stay consistent as dictionary keys.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Runs the base setup, then numbers new entries from LinkedMeasurements.Count + 1 so they
        /// follow whatever the base added. A power-meter measure with an empty link and at least
        /// one sub-measure becomes its own entry at once. Measures with a non-empty link are
        /// collected per link, and each link later becomes one entry holding all its measures.
        /// Empty-link measures with no sub-measures produce no entry.
        /// </summary>
        protected override void InitMeasurements(object data)
        {
            base.InitMeasurements(data);
            Verdict status;
            Dictionary<Guid, List<IMeasure>> pmOLTSMeasurements = new Dictionary<Guid, List<IMeasure>>();
            // In the IOpticalFile branch cnt advances for every power-meter measure, including
            // grouped and skipped ones, so keys can have gaps. With an empty LinkedMeasurements, A
            // (empty link, two sub-measures) gets key 1, B and C (same link L) are only collected,
            // cnt reaches 4, and the L group gets key 4.
            int cnt = LinkedMeasurements.Count + 1;

            // Because of the field check, a call with an IOpticalFile argument does nothing beyond
            // the base setup when the constructor did not set opticalFile.
            if (data is IOpticalFile && opticalFile != null)
            {
                // The file is stored in the job data before any PmOltsMeasurement is built, since
                // those entries receive jobFileData.
                jobFileData.DataReaderObject = opticalFile;

                foreach (IMeasure mea in opticalFile.Measures)
                {
                    // The as cast passes null for measures that are not PMMeasure; whether those
                    // count is decided by IsPmMeasurement.
                    if (OpmPpmFileProcessing.IsPmMeasurement(mea as PMMeasure))
                    {
                        Guid link = ((Measure)mea as PMMeasure).Link;
                        Guid guid = Guid.Empty;

                        // Guid.Empty marks a measure that stands alone; any other value is a link
                        // shared by measures that must appear as one entry.
                        if (!guid.Equals(link))
                        {
                            if (pmOLTSMeasurements.ContainsKey(link))
                            {
                                pmOLTSMeasurements[link].Add(mea);
                            }
                            else
                            {
                                List<IMeasure> tmp = new List<IMeasure>();
                                tmp.Add(mea);
                                pmOLTSMeasurements.Add(link, tmp);
                            }
                        }
                        else if ((mea as PMMeasure).Measures.Count > 0)
                        {
                            // A stand-alone entry is built with the job data and added to both
                            // Measurements and the numbered LinkedMeasurements map, and its
                            // verdict is folded into the file status right away.
                            PmOltsMeasurement pmOlts = new PmOltsMeasurement(mea, this, jobFileData);
                            Measurements.Add(pmOlts);

                            // If the number is already in use, the entry joins that list instead
                            // of replacing it.
                            if (LinkedMeasurements.ContainsKey(cnt))
                            {
                                LinkedMeasurements[cnt].Add(pmOlts);
                            }
                            else
                            {
                                LinkedMeasurements.Add(cnt, new List<IMeasurement> { pmOlts });
                            }

                            status = pmOlts.Status;
                            SetFileStatus(status);
                        }

                        cnt++;
                    }
                }

                // Builds one entry per distinct link from all measures gathered under it, numbered
                // after the stand-alone ones; each group's verdict is folded into the file status
                // as well.
                foreach (Guid key in pmOLTSMeasurements.Keys)
                {
                    PmOltsMeasurement pmOlts = new PmOltsMeasurement(pmOLTSMeasurements[key], this, jobFileData);
                    Measurements.Add(pmOlts);

                    if (LinkedMeasurements.ContainsKey(cnt))
                    {
                        LinkedMeasurements[cnt].Add(pmOlts);
                    }
                    else
                    {
                        LinkedMeasurements.Add(cnt, new List<IMeasurement> { pmOlts });
                    }

                    cnt++;
                    status = pmOlts.Status;
                    SetFileStatus(status);
                }
            }
            else if (data is OltsData && oltsData != null)
            {
                // The local variable shadows the oltsData field, so everything below reads the
                // argument, not the field.
                OltsData oltsData = data as OltsData;
                jobFileData.DataReaderObject = oltsData;

                // Same grouping as the IOpticalFile branch, with three differences: entries are
                // built without the job data, cnt advances only when a stand-alone entry is made,
                // and statuses are read without being passed to SetFileStatus(Verdict).
                foreach (Measure mea in oltsData.Measures)
                {
                    if (OpmPpmFileProcessing.IsPmMeasurement(mea as PMMeasure))
                    {
                        Guid link = ((Measure)mea as PMMeasure).Link;
                        Guid guid = Guid.Empty;

                        if (!guid.Equals(link))
                        {
                            if (pmOLTSMeasurements.ContainsKey(link))
                            {
                                pmOLTSMeasurements[link].Add(mea);
                            }
                            else
                            {
                                List<IMeasure> tmp = new List<IMeasure>();
                                tmp.Add(mea);
                                pmOLTSMeasurements.Add(link, tmp);
                            }
                        }
                        else if ((mea as PMMeasure).Measures.Count > 0)
                        {
                            PmOltsMeasurement pmOlts = new PmOltsMeasurement(mea, this);
                            Measurements.Add(pmOlts);

                            if (LinkedMeasurements.ContainsKey(cnt))
                            {
                                LinkedMeasurements[cnt].Add(pmOlts);
                            }
                            else
                            {
                                LinkedMeasurements.Add(cnt, new List<IMeasurement> { pmOlts });
                            }

                            cnt++;
                            status = pmOlts.Status;
                        }
                    }
                    else if (!(mea is OltsMeasurement) && mea is OltsDuplexMeasurement)
                    {
                        (mea as OltsDuplexMeasurement).HasBidirResults();
                    }
                }

                foreach (Guid key in pmOLTSMeasurements.Keys)
                {
                    PmOltsMeasurement pmOlts = new PmOltsMeasurement(pmOLTSMeasurements[key], this);
                    Measurements.Add(pmOlts);

                    if (LinkedMeasurements.ContainsKey(cnt))
                    {
                        LinkedMeasurements[cnt].Add(pmOlts);
                    }
                    else
                    {
                        LinkedMeasurements.Add(cnt, new List<IMeasurement> { pmOlts });
                    }

                    cnt++;
                    status = pmOlts.Status;
                }
            }
        }

        public override bool SaveAsFile(string strNewFilePath, string strSelectedFilter,
                                        out List<string> saveAsFilesList,
                                        ref bool isOkToAllMessage, ref bool isNoToAllMessage)
        {
            return base.SaveAsFile(strNewFilePath, strSelectedFilter, out saveAsFilesList,
                                   ref isOkToAllMessage, ref isNoToAllMessage);
        }

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Applies edited fields from the UI. It first checks which location captions the first
        /// measurement's Identifiers group already has, then sorts each field. Custom identifiers
        /// go straight to the measurements, and a Location or Location A edit is redirected when
        /// the measurement has only the other caption. All other fields go to UpdateOpticalData.
        /// The file is marked modified once the loop completes, whether or not any field matched.
        /// </summary>
        public override void UpdateTestFile(List<Field> fields)
        {
            containLocation = false;
            containLocationA = false;
            bool hasLocation = false;
            bool hasLocationA = false;

            // An empty measurement list, or a first measurement with no data, leaves both flags
            // false, so Location and Location A edits go through UpdateOpticalData unchanged.
            if (Measurements.Count > 0 && Measurements[0].MeasurementData != null && Measurements[0].MeasurementData.Count > 0)
            {
                // Only the first measurement is inspected, so this one redirection decision
                // applies to all measurements; captions match by the localized resource or the
                // English literal, ignoring case.
                foreach (Field field in Measurements[0].MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")]
                         .GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identifiers")].Fields)
                {
                    // Stops scanning once both captions are found, since no later field can change
                    // the result.
                    if (hasLocationA && hasLocation)
                    {
                        break;
                    }

                    if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                    {
                        hasLocationA = true;
                    }

                    if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                    {
                        hasLocation = true;
                    }
                }
            }

            // Records in containLocation and containLocationA whether the edit itself includes
            // location captions, using the same matching rules as above.
            foreach (Field field in fields)
            {
                if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                {
                    containLocationA = true;
                }

                if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                {
                    containLocation = true;
                }
            }

            foreach (Field field in fields)
            {
                // Custom identifier fields are tested first, so one captioned Location is handled
                // here and not by the redirection below.
                if (field is CustomIdentifierField)
                {
                    // A custom identifier edit captioned "Value" changes only the measurements
                    // selected in the measurement window; any other caption is applied to every
                    // measurement. Each changed measurement is queued for refresh.
                    if (field.Caption == "Value")
                    {
                        /* update only selected measurements */
                        foreach (IMeasurement measurement in Measurements)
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
                        /* update all measurements */
                        foreach (IMeasurement measurement in Measurements)
                        {
                            measurement.UpdateMeasurements(field);
                            ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.Add(measurement);
                        }
                    }
                }
                else if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Location").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location")
                {
                    // When the measurement has only a Location A identifier, a Location edit is
                    // rewritten as a Location A field and matched by caption in
                    // UpdateForAutoDocumentation. Example: the identifiers hold only Location A,
                    // the user sets Location to "S1", and each measurement's Location A identifier
                    // becomes "S1".
                    if (hasLocationA && !hasLocation)
                    {
                        UpdateForAutoDocumentation(new Field("Location A", "Location A", field.DisplayValue));
                    }
                    else
                    {
                        UpdateOpticalData(field);
                    }
                }
                else if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationA").ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "location a")
                {
                    // Mirror case: a Location A edit lands in the Location identifier when that is
                    // the only one present; the lowercase caption still matches because
                    // UpdateForAutoDocumentation compares captions ignoring case.
                    if (hasLocation && !hasLocationA)
                    {
                        UpdateForAutoDocumentation(new Field("location", "location", field.DisplayValue));
                    }
                    else
                    {
                        UpdateOpticalData(field);
                    }
                }
                else
                {
                    UpdateOpticalData(field);
                }
            }

            IsModified = true;
        }

        /// <summary>
        /// Joins, in collection order and separated by "; ", the display values of fields captioned
        /// as the localized OperatorA or OperatorB. An empty value never adds a separator: "Op1"
        /// and "Op2" give "Op1; Op2", while "" and "Op2" give "Op2". Unlike the location checks, no
        /// English-literal fallback is used.
        /// </summary>
        private string GetOperators(FieldCollection fields)
        {
            string name = string.Empty;

            foreach (Field field in fields)
            {
                if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("OperatorA").ToLower() == field.Caption.ToLower() ||
                    ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("OperatorB").ToLower() == field.Caption.ToLower())
                {
                    if (string.IsNullOrEmpty(name))
                    {
                        name = field.DisplayValue;
                    }
                    else if (!string.IsNullOrEmpty(field.DisplayValue))
                    {
                        name = name + "; " + field.DisplayValue;
                    }
                }
            }

            return name;
        }

        /// <summary>
        /// Joins the display values of the localized Location A, Location and Location B fields
        /// with ';' and no space. Unlike GetOperators, empty values after a non-empty one are kept,
        /// so "S1", "" and "S3" give "S1;;S3". An empty leading value is replaced by the next one,
        /// so "" and "S2" give "S2".
        /// </summary>
        private string GetLocation(FieldCollection fields)
        {
            string strLocation = string.Empty;

            foreach (Field field in fields)
            {
                if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationA").ToLower() == field.Caption.ToLower() ||
                    ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Location").ToLower() == field.Caption.ToLower() ||
                    ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationB").ToLower() == field.Caption.ToLower())
                {
                    if (string.IsNullOrEmpty(strLocation))
                    {
                        strLocation = field.DisplayValue;
                    }
                    else
                    {
                        strLocation = strLocation + ';' + field.DisplayValue;
                    }
                }
            }

            return strLocation;
        }

        /*This method refresh the IDs from the Testfile above the corresponding measurement IDs*/
        protected void MeasurementsToRefresh(Field field)
        {
            foreach (IMeasurement measurement in Measurements)
            {
                ServiceRepository.MeasurementWindowService.MeasurementsToRefresh.Add(measurement);

                // The Operators column is recomputed from the measurement's GeneralIdentification
                // group through GetOperators.
                if (field.Name == "Operator A" || field.Name == "Operator B")
                {
                    FieldCollection fields = measurement.MeasurementData
                        [ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")]
                            .GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("GeneralIdentification")].Fields;

                    measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = GetOperators(fields);
                }

                // Identifiers4 is not listed here, so an edit to it refreshes no identifier
                // columns, although UpdateOpticalData routes it like the other four.
                if (field.Name == "Identifiers1" || field.Name == "Identifiers0" || field.Name == "Identifiers2" ||
                    field.Name == "Identifiers3")
                {
                    // Only Identifiers2 also rebuilds the Locations column from the Identifiers
                    // group.
                    if (field.Name == "Identifiers2")
                    {
                        FieldCollection fields = measurement.MeasurementData
                        [ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")].
                        GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identifiers")].Fields;

                        measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = GetLocation(fields);
                    }

                    measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);

                    // The file-level Identifiers column is taken from the first measurement of the
                    // measurement's test file, and only when that row has plug-specific fields.
                    if (measurement.TestFile.FileWindowInfo != null && measurement.TestFile.FileWindowInfo.PlugSpecificFields != null &&
                        measurement.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                    {
                        measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                            Utilities.GetIdentifiers(measurement.TestFile.Measurements[0]);
                    }
                }

                // Unit serial number and model are copied both into the Identification data's
                // LocationA group and into the matching window column, so these two names are
                // stored here rather than by a caller.
                if (field.Name == "Unit Serial Number")
                {
                    measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")].
                        GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationA")].
                        Fields["Unit Serial Number"].Value = field.DisplayValue;

                    measurement.MeasurementWindowInfo.PlugSpecificFields["A_B_SERIAL_NUMBER"].Value =
                        field.DisplayValue;
                }

                if (field.Name == "Unit model")
                {
                    measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")].
                        GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationA")].
                        Fields["Unit model"].Value = field.DisplayValue;

                    measurement.MeasurementWindowInfo.PlugSpecificFields["A_B_MODEL"].Value =
                        field.DisplayValue;
                }
            }
        }

        /// <summary>
        /// A Job ID edit runs the refresh, then the base update, then writes the value into each
        /// measurement's GeneralIdentification data and its Job ID column. The refresh here only
        /// queues measurements, since Job ID triggers none of the recomputed columns.
        /// </summary>
        private void UpdateJobId(Field field)
        {
            MeasurementsToRefresh(field);
            base.UpdateJobId(field);
            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Job ID");
        }

        /// <summary>
        /// Writes field.Value into the field named field.Name inside the given group of every
        /// measurement; the data and group keys are resource names resolved through the localized
        /// resource manager. Only Job ID, Customer and Company also set the measurement ID column
        /// named by the last argument, so for Operator A that argument has no effect.
        /// </summary>
        private void UpdateAutoDocReferencedFields(Field field, string measurementDataKeyName, string groupListKeyName, string measurementsIdFieldsKeyName)
        {
            foreach (IMeasurement measurement in Measurements)
            {
                measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString(measurementDataKeyName)].GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString(groupListKeyName)].
                Fields[field.Name].Value = field.Value;

                if (field.Name == "Job ID" || field.Name == "Customer" || field.Name == "Company")
                {
                    measurement.MeasurementWindowInfo.MeasurementsIdFields[measurementsIdFieldsKeyName].Value = field.Value;
                }
            }
        }

        /// <summary>
        /// A Customer edit follows the same sequence as UpdateJobId.
        /// </summary>
        private void UpdateCustomer(Field field)
        {
            MeasurementsToRefresh(field);
            base.UpdateCustomer(field);
            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Customer");
        }

        /// <summary>
        /// Routes one edited field by name. Comments change only the selected measurements, and the
        /// five Identifiers names go to UpdateForAutoDocumentation. Any other name causes no change
        /// here.
        /// </summary>
        private void UpdateOpticalData(Field field)
        {
            bool updateMeasurements = true;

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

                case "Operator A":
                    UpdateOperatorA(field);
                    break;

                case "Operator B":
                    UpdateOperatorB(field);
                    break;

                case "Comments":
                    {
                        foreach (IMeasurement measurement in Measurements)
                        {
                            // The comment goes only to measurements selected in the measurement
                            // window, and the job details of each changed measurement are marked
                            // modified.
                            if (ServiceRepository.MeasurementWindowService.SelectedMeasurements.Contains(measurement))
                            {
                                UpdateAdditionalComments(field, measurement);

                                if (measurement.JobFileDetails != null)
                                {
                                    measurement.JobFileDetails.IsModified = true;
                                }
                            }
                        }
                    }
                    break;

                case "Identifiers0":
                case "Identifiers1":
                case "Identifiers2":
                case "Identifiers3":
                case "Identifiers4":
                    // updateMeasurements is cleared only for these names, and that is what sends
                    // the field to UpdateForAutoDocumentation below.
                    updateMeasurements = false;
                    break;

                default:
                    break;
            }

            if (!updateMeasurements)
            {
                UpdateForAutoDocumentation(field);
            }
        }

        /// <summary>
        /// A Company edit follows the same sequence as UpdateJobId.
        /// </summary>
        private void UpdateCompany(Field field)
        {
            MeasurementsToRefresh(field);
            base.UpdateCompany(field);
            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Company");
        }

        /// <summary>
        /// Updates the comment in two places: the measure object behind the measurement, when it is
        /// a Measure, and the field named by field.Name in the measurement's Identification
        /// AdditionalInformation group.
        /// </summary>
        private void UpdateAdditionalComments(Field field, IMeasurement measurement)
        {
            Measure sdhMeas = measurement.MeasurementReaderObject as Measure;

            if (sdhMeas != null)
            {
                if (sdhMeas.Comment != field.DisplayValue)
                {
                    sdhMeas.Comment = field.DisplayValue;
                }
            }

            measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")].
                GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("AdditionalInformation")].Fields[field.Name].Value = field.Value;
        }

        /// <summary>
        /// For each measurement with data, finds the first custom identifier in its Identifiers
        /// group whose caption matches the edited one, directly or through CompareIdentifiers. It
        /// sends that identifier the new value as a Field named after it with caption "Value", the
        /// same caption UpdateTestFile treats as an identifier edit. Measurements with no match are
        /// left unchanged, and at most one identifier per measurement is set.
        /// </summary>
        private void UpdateForAutoDocumentation(Field field)
        {
            foreach (IMeasurement measurement in Measurements)
            {
                if (measurement.MeasurementData != null && measurement.MeasurementData.Count > 0)
                {
                    foreach (Field meassField in measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")]
                            .GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identifiers")].Fields)
                    {
                        CustomIdentifierField cfield = meassField as CustomIdentifierField;

                        if (cfield != null)
                        {
                            if (cfield.Caption.ToLower() == field.Caption.ToLower() ||
                                CompareIdentifiers(cfield, field))
                            {
                                Field tmpField = new Field(cfield.Name, "Value", field.Value);
                                measurement.UpdateMeasurements(tmpField);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: the value is stored in the GeneralIdentification data before
        /// MeasurementsToRefresh, whose GetOperators reads it back to build the Operators column.
        /// </summary>
        private void UpdateOperatorA(Field field)
        {
            base.UpdateOperatorA(field);
            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "OperatorA");
            MeasurementsToRefresh(field);
        }

        /// <summary>
        /// Unlike Operator A, no base update is called. Each underlying Measure gets the new
        /// OperatorB text when its display value differs, and the GeneralIdentification field is
        /// written. Only then are the columns refreshed, so the Operators column includes the new
        /// name.
        /// </summary>
        private void UpdateOperatorB(Field field)
        {
            foreach (IMeasurement measurement in Measurements)
            {
                Measure sdhMeas = measurement.MeasurementReaderObject as Measure;

                if (sdhMeas != null)
                {
                    if (sdhMeas.OperatorB != field.DisplayValue)
                    {
                        sdhMeas.OperatorB = field.Value.ToString();
                    }
                }

                measurement.MeasurementData[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Identification")].
                GroupsList[ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("GeneralIdentification")].Fields[field.Name].Value = field.Value;
            }

            MeasurementsToRefresh(field);
        }

        /// <summary>
        /// Treats two captions as the same identifier when both name Fiber ID, Cable ID, Location
        /// A, Location B, Location or Connector ID, each recognised by its resource string or
        /// English literal, ignoring case. The first category matched by both returns true. If the
        /// edited caption fits a category but the identifier's does not, later categories are still
        /// checked. Example: "CABLE ID" and "Cable id" match through the literal "cable id".
        /// </summary>
        private bool CompareIdentifiers(CustomIdentifierField customIdentifierField, Field field)
        {
            bool result = false;

            // Fiber ID uses the Common Resources string directly, while the other categories look
            // up their names through the service's resource manager.
            if (Resources.FiberId.ToLower() == field.Caption.ToLower() ||
                field.Caption.ToLower() == "fiber id")
            {
                if (Resources.FiberId.ToLower() ==
                    customIdentifierField.Caption.ToLower() ||
                    customIdentifierField.Caption.ToLower() == "fiber id")
                {
                    result = true;
                    return result;
                }
            }

            if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("CABLE_ID").ToLower() == field.Caption.ToLower() ||
                field.Caption.ToLower() == "cable id")
            {
                if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("CABLE_ID").ToLower() ==
                    customIdentifierField.Caption.ToLower() ||
                    customIdentifierField.Caption.ToLower() == "cable id")
                {
                    result = true;
                    return result;
                }
            }

            if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationA").ToLower() == field.Caption.ToLower() ||
                field.Caption.ToLower() == "location a")
            {
                if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationA").ToLower() ==
                    customIdentifierField.Caption.ToLower() ||
                    customIdentifierField.Caption.ToLower() == "location a")
                {
                    result = true;
                    return result;
                }
            }

            if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationB").ToLower() == field.Caption.ToLower() ||
                field.Caption.ToLower() == "location b")
            {
                if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("LocationB").ToLower() ==
                    customIdentifierField.Caption.ToLower() ||
                    customIdentifierField.Caption.ToLower() == "location b")
                {
                    result = true;
                    return result;
                }
            }

            if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Location").ToLower() == field.Caption.ToLower() ||
                field.Caption.ToLower() == "location")
            {
                if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("Location").ToLower() ==
                    customIdentifierField.Caption.ToLower() ||
                    customIdentifierField.Caption.ToLower() == "location")
                {
                    result = true;
                    return result;
                }
            }

            if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("ConnectorID").ToLower() == field.Caption.ToLower() ||
                field.Caption.ToLower() == "connector id")
            {
                if (ServiceRepository.FastReporterHaService.GetService<System.Resources.ResourceManager>().GetString("ConnectorID").ToLower() ==
                    customIdentifierField.Caption.ToLower() ||
                    customIdentifierField.Caption.ToLower() == "connector id")
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when any measurement selected in the measurement window is not a
        /// PmOltsMeasurement; the list argument is not read, and an empty selection gives false.
        /// </summary>
        private bool ContainOltsMeasurements(List<IMeasurement> list)
        {
            bool containOlts = false;

            foreach (IMeasurement measurement in ServiceRepository.MeasurementWindowService.SelectedMeasurements)
            {
                if (!(measurement is PmOltsMeasurement))
                {
                    containOlts = true;
                    break;
                }
            }

            return containOlts;
        }
    }
}
