/*
 * Turns probe optical data read from a file into reporter measurements and applies field edits
 * made in the reporter back onto them. Each constructor converts version-1 data to the V2 form if
 * needed and builds one ProbeMeasurement per supported measure, or one per fiber result for a
 * multi-fiber measure. All of these go into a single new LinkedMeasurements group, and the file's
 * pass/fail status is then computed. UpdateTestFile is the entry point for edits: it routes each
 * field by name or caption to helpers that write the underlying measure objects, the measurement
 * data tree and the window info, queuing measurements for refresh. The services fetched by
 * LoadServices, especially resourceManager, must be loaded before any status text or group-key
 * lookup.
 */
using Ralsanex.EditFields;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Attribute;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.CMap.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProbePlug.StringExtension;
using Ralsanex.Fip.Entities;
using Ralsanex.Fip.Models;
using Ralsanex.Fip2.File;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using Ralsanex.Fip.Extensions;
using System.Xml.XPath;
using Ralsanex.Umm;
using Ralsanex.Umm.Entities;
using Ralsanex.Fip.Models.Enums;
using Ralsanex.FastReporter.Common.UI.Controls;



namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    /// <summary>
    /// A job file backed by probe optical data, whose edits fan out across every measurement it
    /// holds or only the selected ones, depending on the field.
    /// </summary>
    public class ProbeJobFile : BaseJobFile
    {

        /// <summary>
        /// Shared with every ProbeMeasurement built here; InitMeasurements also stores the optical
        /// data on it as DataReaderObject, so it must be assigned before that method runs.
        /// </summary>
        private readonly JobFileData jobFileData;
        /// <summary>
        /// Keeps the reference passed to the constructor, captured before any version-1 conversion.
        /// </summary>
        private OpticalData opticalData;
        /// <summary>
        /// Reassigned for every supported measure in InitMeasurements, so it reflects the last one
        /// processed.
        /// </summary>
        private bool isMpoFile;
        /// <summary>
        /// Supplies the current selection and the MeasurementsToRefresh list that nearly every
        /// update path appends to.
        /// </summary>
        private IMeasurementWindowServices measurementWindowServices;
        private IApplicationSetting applicationSetting;
        /// <summary>
        /// Resolves the localized keys of the measurement data groups and the status texts; null
        /// until LoadServices runs.
        /// </summary>
        private ResourceManager resourceManager;
        /// <summary>
        /// Both flags are reset and recomputed from the incoming field captions on each
        /// UpdateTestFile call, then read by UpdateLocationFieldAsPerCaption during the same call.
        /// </summary>
        bool containLocation;
        bool containLocationA;
        /// <summary>
        /// Passed to ProbeOperations.SetCommentForImageMes for each supported measure during
        /// InitMeasurements.
        /// </summary>
        private readonly string extension;

        /// <summary>
        /// True once the optical data given to a constructor was detected as version 1 and
        /// converted.
        /// </summary>
        public bool IsCmax1 { get; private set; }

        /// <summary>
        /// Replaces the caller's reference with the converted V2 data through ref, so the rest of
        /// the constructor works on V2 data only.
        /// </summary>
        private void IsCMax1File(ref OpticalData probeOptFile)
        {
            if (probeOptFile.IsCmaxV1())
            {
                // The conversion is tagged with the probe name of the Cmax1 probe type.
                ConvertParams convert = new ConvertParams { ProbeName = ProbeName.AsString(ProbeType.Cmax1) };
                IsCmax1 = true;
                probeOptFile = probeOptFile.ConvertToCmaxV2(convert);
            }
        }

        /// <summary>
        /// Builds the file from an existing test file; here the services are loaded before the
        /// measurements, and the base class computes the status.
        /// </summary>
        public ProbeJobFile(ITestFile testFile, Guid jobId, KeyValuePair<Guid, JobFileData> job, OpticalData opticalData,
            IFastReporterServicesProvider fastReporterHaService, string extension)
            : base(jobId, testFile)
        {
            // Assigned before InitMeasurements, which writes DataReaderObject onto it and hands it
            // to every ProbeMeasurement.
            jobFileData = job.Value;
            this.opticalData = opticalData;
            // Converts only the local parameter; the opticalData field set just above keeps the
            // reference originally passed in.
            IsCMax1File(ref opticalData);

            // Must precede the GetStatus call below, which reads resourceManager.
            LoadServices(fastReporterHaService);

            // Receives the possibly converted data, so measurements are always built from the V2
            // form.
            InitMeasurements(opticalData);
            SetFileStatus();
            // Window info and its Status field may be absent; the status text is refreshed only
            // when both exist.
            if (FileWindowInfo != null)
            {
                if (FileWindowInfo.Status != null)
                    FileWindowInfo.Status.Value = GetStatus(Status);
            }
        }

        /// <summary>
        /// Builds the file from a path; the status is folded from the measurement verdicts and the
        /// window info is created here if missing.
        /// </summary>
        public ProbeJobFile(OpticalData opticalData, Guid jobId, KeyValuePair<Guid, JobFileData> job, string filePath,
            IFastReporterServicesProvider fastReporterHaService, string extension)
            : base(jobId, filePath, job.Value.JobComment)
        {
            this.opticalData = opticalData;
            jobFileData = job.Value;

            // Assigned before InitMeasurements, which passes it to SetCommentForImageMes for every
            // supported measure.
            this.extension = extension;

            IsCMax1File(ref opticalData);

            // Measurements are built before the services are loaded; the status fold and
            // InitFileWindowInfo below need resourceManager, so LoadServices must stay ahead of
            // them.
            InitMeasurements(opticalData);
            LoadServices(fastReporterHaService);

            // Folds each verdict into Status: a Fail sticks, and an Undetermined measurement never
            // downgrades a Pass (see SetFilesStatus).
            foreach (var item in Measurements)
            {
                SetFilesStatus(item.Status);
            }

            // Creates the window row only when none exists yet; InitFileWindowInfo calls
            // GetStatus, which needs the services loaded above.
            if (FileWindowInfo == null)
            {
                InitFileWindowInfo();
            }
        }

        #region Override Methods

        /// <summary>
        /// Adds this file's measurements on top of whatever the base class set up and places them
        /// all in one new LinkedMeasurements group.
        /// </summary>
        protected override sealed void InitMeasurements(object data)
        {

            // Runs first so that the group key computed next is based on the groups already
            // present after the base step.
            base.InitMeasurements(data);

            // Key of the new group: one past the current number of groups. For example, with 2
            // existing groups every measurement from this file is filed under key 3.
            int count = LinkedMeasurements.Count + 1;

            // Non-optical data adds nothing beyond the base step.
            if (data != null && data is OpticalData)
            {
                OpticalData probeOptFile = data as OpticalData;
                // Stored on the shared job data so that measurements and the job can reach the
                // optical data.
                jobFileData.DataReaderObject = probeOptFile;

                foreach (var measurement in probeOptFile.Measures)
                {
                    // Measure types not listed as supported are skipped entirely and produce no
                    // measurement.
                    if (ProbeFileSettings.ProbeSupportedMeasurement.Contains(measurement.MeasureType))
                    {
                        // Runs before the measurements are built, so each ProbeMeasurement sees
                        // the comment already set.
                        ProbeOperations.SetCommentForImageMes(extension, measurement);

                        // A multi-fiber measure yields one measurement per fiber result, each
                        // created with the index of its result; a measure with 12 fiber results
                        // therefore adds 12 measurements under the same key.
                        if (measurement is CmaxV2MultiMeasures3Images)
                        {
                            isMpoFile = true;
                            for (int i = 0; i < (measurement as CmaxV2MultiMeasures3Images).FiberResults.Count; i++)
                            {

                                // The index i tells the measurement which fiber result it
                                // represents.
                                ProbeMeasurement probeMeasurement = new ProbeMeasurement(measurement, this, i, jobFileData);

                                Measurements.Add(probeMeasurement);
                                // The first measurement creates the group under key count; later
                                // ones are appended to it.
                                if (LinkedMeasurements.ContainsKey(count))
                                {
                                    LinkedMeasurements[count].Add(probeMeasurement);
                                }
                                else
                                {
                                    LinkedMeasurements.Add(count, new List<IMeasurement> { probeMeasurement });
                                }

                            }
                        }
                        else
                        {
                            isMpoFile = false;
                            // A single-fiber measure always uses fiber index 0.
                            var probeMeasurement = new ProbeMeasurement(measurement, this, 0, jobFileData);
                            Measurements.Add(probeMeasurement);
                            if (LinkedMeasurements.ContainsKey(count))
                            {
                                LinkedMeasurements[count].Add(probeMeasurement);
                            }
                            else
                            {
                                LinkedMeasurements.Add(count, new List<IMeasurement> { probeMeasurement });
                            }

                        }
                    }
                }

            }
        }

        /// <summary>
        /// Reports whether two captions name the same well-known identifier (fiber id, cable id,
        /// location A or B, location, connector id). Each side matches either through the localized
        /// resource text, compared case-insensitively, or through the lowercase English literal.
        /// For example, captions "CABLE ID" and "Cable Id" match through the literal. It returns on
        /// the first identifier that matches on both sides; a field whose caption matches none of
        /// them gives false.
        /// </summary>
        private bool CompareIdentifiers(CustomIdentifierField customIdentifierField, Ralsanex.FastReporter.ContractLayer.Field field)
        {
            bool isMatched = false;

            // ToLower uses the current culture, so a caption with culture-specific casing may fail
            // the literal comparison while the resource comparison still succeeds.
            if (string.Equals(Resources.FiberId, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("fiber id"))
            {
                if (string.Equals(Resources.FiberId, customIdentifierField.Caption, StringComparison.CurrentCultureIgnoreCase)
                    || customIdentifierField.Caption.ToLower() == ("fiber id"))
                {
                    isMatched = true;
                    return isMatched;
                }

            }
            if (string.Equals(Resources.CABLE_ID, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("cable id"))
            {
                if (string.Equals(Resources.CABLE_ID, customIdentifierField.Caption, StringComparison.CurrentCultureIgnoreCase)
                    || customIdentifierField.Caption.ToLower() == ("cable id"))
                {
                    isMatched = true;
                    return isMatched;
                }

            }
            if (string.Equals(Resources.LocationA, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("location a"))
            {
                if (string.Equals(Resources.LocationA, customIdentifierField.Caption, StringComparison.CurrentCultureIgnoreCase)
                    || customIdentifierField.Caption.ToLower() == ("location a"))
                {
                    isMatched = true;
                    return isMatched;
                }

            }
            if (string.Equals(Resources.LocationB, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("location b"))
            {
                if (string.Equals(Resources.LocationB, customIdentifierField.Caption, StringComparison.CurrentCultureIgnoreCase)
                    || customIdentifierField.Caption.ToLower() == ("location b"))
                {
                    isMatched = true;
                    return isMatched;
                }

            }
            if (string.Equals(Resources.Location, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("location"))
            {
                if (string.Equals(Resources.Location, customIdentifierField.Caption, StringComparison.CurrentCultureIgnoreCase)
                    || customIdentifierField.Caption.ToLower() == ("location"))
                {
                    isMatched = true;
                    return isMatched;
                }

            }
            // The connector id is compared by lowercasing both sides rather than through
            // string.Equals; the effect is the same case-insensitive match.
            if (Resources.ConnectorID.ToLower() == (field.Caption.ToLower()) || (field.Caption.ToLower() == ("connector id")))
            {
                if (Resources.ConnectorID.ToLower() == (customIdentifierField.Caption.ToLower())
                    || (customIdentifierField.Caption.ToLower() == ("connector id")))
                {
                    isMatched = true;
                }
            }
            // Reached with false unless the connector id test matched.
            return isMatched;
        }

        /// <summary>
        /// Writes the value of a field into the matching custom identifier of every measurement,
        /// whether or not it is selected. A custom identifier matches when its caption equals the
        /// field's caption ignoring case, or when CompareIdentifiers links the two names.
        /// </summary>
        private void UpdateForAutoDocumentation(Ralsanex.FastReporter.ContractLayer.Field field)
        {
            foreach (var measurement in Measurements)
            {
                // Measurements without any data are skipped, so the group lookups below are only
                // attempted on populated measurements.
                if (measurement.MeasurementData != null && measurement.MeasurementData.Count > 0)
                {

                    // The group keys are localized through resourceManager, so they must be
                    // resolved at run time rather than hard-coded.
                    foreach (var item in measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields)
                    {
                        if (item is CustomIdentifierField customIdentifierField)
                        {
                            if (customIdentifierField.Caption.ToLower() == (field.Caption.ToLower()) || CompareIdentifiers(customIdentifierField, field))
                            {
                                // Re-packs the value under the custom identifier's own name with
                                // "Value" as caption, so the measurement updates that specific
                                // identifier.
                                var data = new Field(customIdentifierField.Name, "Value", field.Value);
                                measurement.UpdateMeasurements(data);
                                // Only the first matching identifier of each measurement is
                                // updated.
                                break;
                            }

                        }

                    }
                }
            }
        }

        /// <summary>
        /// Applies a batch of edited fields to this file. Custom identifier fields go straight to
        /// the measurements; other fields go through UpdateOpticalData, except when a location
        /// caption has to be redirected to whichever location identifier the measurements actually
        /// carry. Finally the file is marked modified.
        /// </summary>
        public override void UpdateTestFile(List<Field> fields)
        {
            // The base class receives the fields first; the plug-specific routing below runs
            // afterwards.
            base.UpdateTestFile(fields);

            // These two fields are recomputed from the incoming fields on every call; the local
            // flags below instead describe the identifiers of the first measurement.
            containLocation = false;
            containLocationA = false;
            bool iscontainLocation = false;
            bool iscontainLocationA = false;

            // Only the first measurement is inspected, so its identifier set stands for the whole
            // file; an empty Measurements list would throw on the index.
            if (Measurements[0].MeasurementData != null && Measurements[0].MeasurementData.Count > 0)
            {
                foreach (var item in Measurements[0].MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields)
                {
                    // Stops scanning once both kinds of location identifier have been seen.
                    if (iscontainLocation == true && iscontainLocationA == true)
                    {
                        break;
                    }
                    if (string.Equals(Resources.LocationA, item.Caption, StringComparison.CurrentCultureIgnoreCase) || item.Caption.ToLower() == ("location a"))
                    {
                        iscontainLocationA = true;
                    }
                    if (string.Equals(Resources.Location, item.Caption, StringComparison.CurrentCultureIgnoreCase) || item.Caption.ToLower() == ("location"))
                    {
                        iscontainLocation = true;
                    }

                }
            }

            // Records which location captions occur in this batch; UpdateLocationFieldAsPerCaption
            // later uses both flags to decide which location edit reaches Identifiers2.
            foreach (Ralsanex.FastReporter.ContractLayer.Field item in fields)
            {
                if (string.Equals(Resources.Location, item.Caption, StringComparison.CurrentCultureIgnoreCase) || item.Caption.ToLower() == ("location a"))
                {
                    containLocationA = true;
                }
                if (string.Equals(Resources.Location, item.Caption, StringComparison.CurrentCultureIgnoreCase) || item.Caption.ToLower() == ("location"))
                {
                    containLocation = true;
                }
            }


            // Each field is applied independently, in the order given.
            foreach (var item in fields)
            {
                if (item is CustomIdentifierField customIdentifierData)
                {
                    // An auto-incremented identifier touches only selected measurements, plus
                    // every other member of each linked group they belong to.
                    if (customIdentifierData.AutoIncrement)
                    {
                        foreach (var measurement in Measurements)
                        {
                            // Unselected measurements are reached only as linked siblings of a
                            // selected one.
                            if (measurementWindowServices.SelectedMeasurements.Contains(measurement))
                            {
                                // Walks every group because nothing here assumes a measurement
                                // belongs to just one group.
                                foreach (var linkedMeasurements in LinkedMeasurements.Values)
                                {
                                    if (linkedMeasurements.Contains(measurement))
                                    {
                                        foreach (var lm in linkedMeasurements)
                                        {
                                            // Siblings are updated here; the measurement itself is
                                            // updated once after the group loop.
                                            if (!lm.Equals(measurement))
                                            {
                                                lm.UpdateMeasurements(item);
                                                measurementWindowServices.MeasurementsToRefresh.Add(lm);
                                            }
                                        }
                                    }
                                }
                                measurement.UpdateMeasurements(item);
                                measurementWindowServices.MeasurementsToRefresh.Add(measurement);

                            }

                        }
                    }
                    else
                    {
                        // A non-incrementing identifier is written to every measurement, whether
                        // or not it is selected.
                        foreach (var measurement in Measurements)
                        {
                            measurement.UpdateMeasurements(item);
                            measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                        }
                    }

                }
                else
                {
                    // A plain Location edit is redirected to the Location A identifier when the
                    // first measurement carries Location A but no plain Location; for example,
                    // with only "Location A" present, editing "Location" fills that identifier.
                    // Otherwise it takes the normal path.
                    if (string.Equals(Resources.Location, item.Caption, StringComparison.CurrentCultureIgnoreCase) || item.Caption.ToLower() == ("location"))
                    {
                        if (iscontainLocationA == true && iscontainLocation == false)
                        {
                            UpdateForAutoDocumentation(new Field("Location A", "Location A", item.DisplayValue));
                        }

                        else
                            UpdateOpticalData(item);

                    }
                    else if (string.Equals(Resources.LocationA, item.Caption, StringComparison.CurrentCultureIgnoreCase) || item.Caption.ToLower() == ("location a"))
                    {
                        // Mirror case: a Location A edit goes to the plain location identifier
                        // when only that one exists on the first measurement.
                        if (iscontainLocation == true && iscontainLocationA == false)
                        {
                            UpdateForAutoDocumentation(new Field("location", "location", item.DisplayValue));
                        }
                        else
                            UpdateOpticalData(item);
                    }
                    else
                    {
                        UpdateOpticalData(item);
                    }
                }
            }

            // Set after every field has been applied, even for an empty list.
            IsModified = true;



        }

        /// <summary>
        /// Joins the display values of the Operator A and Operator B fields with ";". Empty values
        /// are skipped; for example, "op1" and "op2" give "op1;op2", while "" and "op2" give "op2".
        /// </summary>
        private string GetOperators(FieldCollection fields)
        {
            string operators = string.Empty;
            foreach (var field in fields)
            {
                if (string.Equals(Resources.OperatorA, field.Caption, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(Resources.OperatorB, field.Caption, StringComparison.CurrentCultureIgnoreCase))
                {
                    // The first non-empty value starts the string; an empty value at this point
                    // leaves it empty so the next one can take its place.
                    if (string.IsNullOrEmpty(operators))
                    {
                        operators = field.DisplayValue;
                    }
                    else if (!string.IsNullOrEmpty(field.DisplayValue))
                    {
                        operators = operators + ";" + field.DisplayValue;
                    }
                }
            }
            return operators;
        }

        /// <summary>
        /// Joins the display values of the location fields (A, plain, B) with ";", in collection
        /// order.
        /// </summary>
        private string GetLocation(FieldCollection fields)
        {
            string location = string.Empty;
            foreach (var field in fields)
            {
                if (string.Equals(Resources.LocationA, field.Caption, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(Resources.Location, field.Caption, StringComparison.CurrentCultureIgnoreCase)
                    || string.Equals(Resources.LocationB, field.Caption, StringComparison.CurrentCultureIgnoreCase))
                {
                    // Unlike GetOperators, empty values after the first non-empty one are still
                    // appended, so "a", "", "b" give "a;;b", while "", "b" give just "b".
                    if (string.IsNullOrEmpty(location))
                    {
                        location = field.DisplayValue;
                    }
                    else
                    {
                        location = location + ";" + field.DisplayValue;
                    }
                }
            }
            return location;
        }

        /// <summary>
        /// For every measurement, queues a refresh and mirrors the edited field into the derived
        /// display values that depend on it. Which values are recomputed is chosen by the field
        /// name: operators summary, identifiers summary (plus the locations summary for
        /// Identifiers2), unit serial number, unit model or geolocation. This runs over all
        /// measurements, not only the selected ones.
        /// </summary>
        protected void MeasurementsToRefresh(Ralsanex.FastReporter.ContractLayer.Field field)
        {

            foreach (var measurement in Measurements)
            {
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
                // The operators summary is rebuilt from the GeneralIdentification group, which
                // must already hold the new operator value.
                if (field.Name == "Operator A" || (field.Name == "Operator B"))
                {
                    var fields = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields;
                    measurement.MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = GetOperators(fields);
                }
                // Identifiers4 is not in this list, so an edit to it does not refresh these
                // summaries here.
                if (field.Name == "Identifiers1" || (field.Name == "Identifiers0" || field.Name == "Identifiers2" || field.Name == "Identifiers3"))
                {
                    // Identifiers2 is the location slot, so only it affects the Locations summary.
                    if (field.Name == "Identifiers2")
                    {
                        var fields = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = GetLocation(fields);
                    }
                    // The per-measurement summary is recomputed from the measurement's current
                    // data rather than from the field value.
                    measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);

                    // The file-level summary is taken from the first measurement only, and only
                    // when the file row exists and has plug-specific fields.
                    if (measurement.TestFile.FileWindowInfo != null)
                    {
                        if (measurement.TestFile.FileWindowInfo.PlugSpecificFields != null)
                        {
                            if (measurement.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                            {
                                measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement.TestFile.Measurements[0]);
                            }
                        }
                    }
                }

                // Serial number and model are written into the LocationA group and into the A_B
                // window fields of every measurement.
                if (field.Name == "Unit Serial Number")
                {
                    measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value = field.DisplayValue;
                    measurement.MeasurementWindowInfo.PlugSpecificFields["A_B_SERIAL_NUMBER"].Value = field.DisplayValue;
                }
                else if (field.Name == "Unit model")
                {
                    measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("LocationA")].Fields["Unit model"].Value = field.DisplayValue;
                    measurement.MeasurementWindowInfo.PlugSpecificFields["A_B_MODEL"].Value = field.DisplayValue;

                }
                else if (field.Name == "GeoLocation")
                {
                    // Geolocation is only written into the data tree; no window field mirrors it.
                    measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["GeoLocation"].Value = field.DisplayValue;
                }

            }

        }

        /// <summary>
        /// Writes the job id into each measure's job information, creating it if absent, and into
        /// each measurement's data and window fields. The job id is then written once more through
        /// UpdateAutoDocReferencedFields.
        /// </summary>
        private void UpdateFipJobId(Ralsanex.FastReporter.ContractLayer.Field field)
        {
            // The refresh pass runs first and does not depend on the new value; the writes below
            // follow.
            MeasurementsToRefresh(field);

            foreach (var measurement in Measurements)
            {
                // Measurements whose reader object is not a Measure still get the data-tree and
                // window updates below.
                var measure = measurement.MeasurementReaderObject as Measure;
                if (measure != null)
                {
                    // A measure without job information gets an empty one so the id has somewhere
                    // to live.
                    if (measure.JobInformation == null)
                    {
                        measure.JobInformation = new JobInformation();
                    }
                    measure.JobInformation.Id = field.DisplayValue;
                }
                // Called once per measurement with the same arguments, so it runs as many times as
                // there are measurements.
                UpdateGeneralProperty(field, "Job");

                ServiceRepository.MeasurementWindowServices.MeasurementsToRefresh.Add(measurement);

                // This path resolves group keys through ServiceRepository.CommonResourceManager,
                // not the resourceManager field.
                measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Job ID"].Value = field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;

                if (measurement.JobFileDetails != null)
                {
                    measurement.JobFileDetails.IsModified = true;
                }
            }
            // Writes the same value again, this time through keys resolved by resourceManager.
            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Job ID");
        }

        /// <summary>
        /// Writes the field value into the slot named field.Name inside the given group of every
        /// measurement. The window id field is mirrored only for Job ID, Customer and Company; for
        /// other names, such as the OperatorA or Identifiers callers, only the data tree changes.
        /// </summary>
        private void UpdateAutoDocReferencedFields(Field field, string measurementDataKeyName, string groupListKeyName, string measurementsIdFieldsKeyName)
        {
            foreach (var measurement in Measurements)
            {
                // The group keys passed in are resource names and are localized here, while
                // field.Name is used directly as the field key.
                measurement.MeasurementData[resourceManager.GetString(measurementDataKeyName)].GroupsList[resourceManager.GetString(groupListKeyName)].Fields[field.Name].Value = field.Value;
                if (field.Name == ("Job ID") || field.Name == ("Customer") || field.Name == ("Company"))
                {
                    measurement.MeasurementWindowInfo.MeasurementsIdFields[measurementsIdFieldsKeyName].Value = field.Value;
                }


            }
        }

        /// <summary>
        /// Dispatches a non-identifier field by name to its specific updater and then, unless it is
        /// one of the IdentifiersN slots, through the caption-based and plug-specific updates.
        /// IdentifiersN slots skip those and go to UpdateForAutoDocumentation instead.
        /// </summary>
        private void UpdateOpticalData(Ralsanex.FastReporter.ContractLayer.Field field)
        {
            // Stays true for the named cases and the default, so those fields are also checked by
            // caption; only the Identifiers cases turn it off.
            bool updatePlugSpecificFlag = true;
            switch (field.Name)
            {
                case "Job ID":
                    UpdateFipJobId(field);
                    break;

                case "Customer":
                    UpdateFipCustomer(field);
                    break;

                case "Company":
                    UpdateFipCompany(field);
                    break;

                case "Operator A":
                    UpdateFipOperatorA(field);
                    break;

                case "Operator B":
                    UpdateFipOperatorB(field);
                    break;

                // Comments are applied only to the selected measurements.
                case "Comments":
                    foreach (var measurement in Measurements)
                    {
                        if (measurementWindowServices.SelectedMeasurements.Contains(measurement))
                        {
                            UpdateAdditionalComments(field, measurement);

                            if (measurement.JobFileDetails != null)
                            {
                                measurement.JobFileDetails.IsModified = true;
                            }
                        }
                    }
                    break;

                case "Unit Serial Number":
                    foreach (var measurement in Measurements)
                    {
                        // Unit serial number and model are written only to selected measurements
                        // of type "FIP".
                        if (measurement.MeasurementType == "FIP" && measurementWindowServices.SelectedMeasurements.Contains(measurement))
                        {
                            if (measurement.MeasurementType == "FIP")
                                UpdateUnitSerialNumber(field, measurement);
                        }
                    }
                    break;


                case "Unit model":
                    foreach (var measurement in Measurements)
                    {
                        if (measurement.MeasurementType == "FIP" && measurementWindowServices.SelectedMeasurements.Contains(measurement))
                        {
                            if (measurement.MeasurementType == "FIP")
                                UpdateUnitModel(field, measurement);
                        }
                    }
                    break;


                // Unlike serial number and model, geolocation is written to every FIP measurement
                // regardless of selection.
                case "GeoLocation":
                    foreach (var measurement in Measurements)
                    {
                        if (measurement.MeasurementType == "FIP")
                        {
                            UpdateGeoLocation(field, measurement);
                        }
                    }
                    break;
                // These slot names already address identifiers directly, so caption matching is
                // not needed.
                case "Identifiers0":
                case "Identifiers1":
                case "Identifiers2":
                case "Identifiers3":
                case "Identifiers4":
                    updatePlugSpecificFlag = false;
                    break;
                default:
                    break;
            }

            // UpdateFieldsAsPerCaption runs first; UpdatePlugSpecificFields then handles the Frame
            // caption.
            if (updatePlugSpecificFlag)
            {
                UpdateFieldsAsPerCaption(field);
                UpdatePlugSpecificFields(field);
            }
            else
            {
                // Writes the value into whichever custom identifier matches the field's caption.
                UpdateForAutoDocumentation(field);
            }


        }

        /// <summary>
        /// Updates the unit model on one measurement's measure, then refreshes all measurements and
        /// passes the field to this measurement's own update.
        /// </summary>
        private void UpdateUnitModel(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;

            if (measure != null)
            {
                UpdateUnitModel(field, measure);
            }
            // Also writes the new model into every measurement's LocationA group and A_B_MODEL
            // field, not just this one's.
            MeasurementsToRefresh(field);
            measurement.UpdateMeasurements(field);

        }

        /// <summary>
        /// Creates unit information when missing and sets ProbeName, treating the unit as
        /// UnitInformationProbe.
        /// </summary>
        private void UpdateUnitModel(Field field, Measure measure)
        {
            if (measure.UnitA == null)
            {
                measure.UnitA = new UnitInformation();
            }
            // Assigns only when the value differs.
            if ((measure.UnitA as UnitInformationProbe).ProbeName != field.DisplayValue)
            {
                (measure.UnitA as UnitInformationProbe).ProbeName = field.DisplayValue;
            }
        }

        /// <summary>
        /// Same sequence as UpdateUnitModel, for the serial number.
        /// </summary>
        private void UpdateUnitSerialNumber(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;

            if (measure != null)
            {
                UpdateUnitSerialNo(field, measure);
            }
            MeasurementsToRefresh(field);
            measurement.UpdateMeasurements(field);
        }

        /// <summary>
        /// Creates unit information when missing and sets ProbeSerialNumber, treating the unit as
        /// UnitInformationProbe; it assigns only when the value differs.
        /// </summary>
        private void UpdateUnitSerialNo(Field field, Measure measure)
        {
            if (measure.UnitA == null)
            {
                measure.UnitA = new UnitInformation();
            }
            if ((measure.UnitA as UnitInformationProbe).ProbeSerialNumber != field.DisplayValue)
            {
                (measure.UnitA as UnitInformationProbe).ProbeSerialNumber = field.DisplayValue;
            }
        }



        /// <summary>
        /// The base class updates operator A first; the value is then written into each
        /// measurement's GeneralIdentification group, and the operator summaries are rebuilt.
        /// </summary>
        private void UpdateFipOperatorA(Field field)
        {
            base.UpdateOperatorA(field);

            // "OperatorA" is not Job ID, Customer or Company, so this call leaves the window id
            // fields unchanged.
            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "OperatorA");
            MeasurementsToRefresh(field);
        }

        /// <summary>
        /// Operator B gets the base update and a refresh; unlike operator A, nothing is written
        /// into the data tree here.
        /// </summary>
        private void UpdateFipOperatorB(Field field)
        {
            base.UpdateOperatorB(field);

            MeasurementsToRefresh(field);
        }

        /// <summary>
        /// Applies the geolocation to one measurement's measure, then refreshes all measurements
        /// and passes the field to this one.
        /// </summary>
        private void UpdateGeoLocation(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;

            if (measure != null)
            {
                UpdateGeoLocation(field, measure);
            }
            MeasurementsToRefresh(field);
            measurement.UpdateMeasurements(field);
        }

        /// <summary>
        /// Parses "latitude&lt;separator&gt;longitude" into the measure's GeoPosition. Any
        /// exception during parsing is swallowed, leaving whatever state was reached.
        /// </summary>
        private void UpdateGeoLocation(Field field, Measure measure)
        {
            try
            {
                // An empty value clears the position; a non-empty one is parsed below.
                if (field.DisplayValue != string.Empty)
                {
                    var valueString = field.DisplayValue;
                    // The two parts are split on the current culture's list separator, but each
                    // number is parsed with invariant formatting. With ";" as separator,
                    // "45.5;-73.6" gives latitude 45.5 and longitude -73.6.
                    string separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                    string[] lastRow = valueString.Split(new string[] { separator }, StringSplitOptions.None);

                    // Any other number of parts leaves the existing position untouched.
                    if (lastRow.Length == 2)
                    {
                        // The new coordinate is assigned before parsing, so a parse failure that
                        // is swallowed leaves a coordinate without the parsed values.
                        measure.GeoPosition = new GeoCoordinate();

                        measure.GeoPosition.Latitude =
                            double.Parse(lastRow[0], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        measure.GeoPosition.Longitude =
                            double.Parse(lastRow[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                }
                else
                {
                    measure.GeoPosition = null;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Handles the Frame caption. The value is re-packed under the Identifiers5 slot and
        /// applied to every FIP measurement, after which all measurements are refreshed.
        /// Overridable; other captions do nothing here.
        /// </summary>
        protected virtual void UpdatePlugSpecificFields(Field field)
        {
            // The caption is compared to the localized "Frame" text by lowercasing both sides.
            if (ServiceRepository.CommonResourceManager.GetString("Frame").ToLower() == field.Caption.ToLower())
            {
                var newField = new Field("Identifiers5", field.Caption, field.DisplayValue);

                foreach (var measurement in Measurements)
                {
                    if (measurement.MeasurementType.Equals("FIP"))
                    {
                        UpdateFrame(newField, measurement);
                    }
                }

                MeasurementsToRefresh(field);
            }
        }

        /// <summary>
        /// Sets the frame on a single-measure or multi-fiber reader object and rebuilds that
        /// measurement's whole Identifiers group from the updated measure. Any other reader type is
        /// left as is, but the job details are still marked modified.
        /// </summary>
        private void UpdateFrame(Field field, IMeasurement measurement)
        {
            if (measurement.MeasurementReaderObject is CmaxV2Measure)
            {
                var measure = measurement.MeasurementReaderObject as CmaxV2Measure;
                if (measure != null)
                {
                    // The comparison uses the display value while the assignment uses the raw
                    // value's text.
                    if (measure.Frame != field.DisplayValue)
                        measure.Frame = field.Value.ToString();


                    // Replacing the whole group keeps every identifier in step with the measure,
                    // including the new frame.
                    ProbeIdentificationInformations probeIdentificationInformations = new ProbeIdentificationInformations();
                    measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")] =
                        probeIdentificationInformations.GetCustomIdentifiers(measure, Utilities.GetMeasurementIdByMeasurement(measurement));
                }
            }
            else if (measurement.MeasurementReaderObject is CmaxV2MultiMeasures3Images)
            {
                var measure = measurement.MeasurementReaderObject as CmaxV2MultiMeasures3Images;
                if (measure != null)
                {
                    if (measure.Frame != field.DisplayValue)
                        measure.Frame = field.Value.ToString();

                    ProbeIdentificationInformations probeIdentificationInformations = new ProbeIdentificationInformations();
                    measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")] =
                        probeIdentificationInformations.GetCustomIdentifiers(measure, Utilities.GetMeasurementIdByMeasurement(measurement));
                }
            }

            if (measurement.JobFileDetails != null)
            {
                measurement.JobFileDetails.IsModified = true;
            }
        }

        /// <summary>
        /// Writes the cable id into every measure of the file, then into the Identifiers0 slot of
        /// every measurement, and finally sends each measurement the Match field.
        /// </summary>
        private void UpdateFipCableId(Field field)
        {
            // A whole optical file updates each of its measures; otherwise the reader object is
            // treated as a single measure.
            if (DataReaderObject is IOpticalFile)
            {
                var iOptFile = DataReaderObject as IOpticalFile;
                if (iOptFile != null)
                {
                    foreach (var measure in iOptFile.Measures)
                    {
                        UpdateCableId(field, measure);
                    }

                }
            }
            else
            {
                var measure = DataReaderObject as IMeasure;
                UpdateCableId(field, measure);
            }
            MeasurementsToRefresh(field);
            // Stores the value in the Identifiers0 slot of the Identifiers group for every
            // measurement.
            UpdateAutoDocReferencedFields(field, "Identification", "Identifiers", "Identifiers0");
            
            // The Match field goes to every measurement after the value is stored.
            foreach (var measurement in Measurements)
            {
                UpdateMatchingFields(measurement);
                measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            }
        }

        /// <summary>
        /// Passes a field named "Match" with an empty value to the measurement's own update; the
        /// location, fiber id and cable id paths call this after changing an identifier.
        /// </summary>
        protected void UpdateMatchingFields(IMeasurement measurement)
        {
            Ralsanex.FastReporter.ContractLayer.Field updateField = new Ralsanex.FastReporter.ContractLayer.Field("Match", string.Empty);
            measurement.UpdateMeasurements(updateField);
        }

        /// <summary>
        /// Assigns only when the value differs; the measure and its cable information must be
        /// present.
        /// </summary>
        private static void UpdateCableId(Field field, IMeasure measure)
        {
            if (measure.CableInformation.Id != field.DisplayValue)
            {
                measure.CableInformation.Id = field.DisplayValue;
            }
        }

        /// <summary>
        /// Writes Location A into the measure's fiber information, stores the field in the
        /// Identifiers2 slot of every measurement, and sends Match to this one. Because the store
        /// loops over all measurements, calling this once per measurement writes every slot once
        /// per call.
        /// </summary>
        private void UpdateLocation(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;
            // Measurements whose reader object is not a Measure skip the measure update but still
            // get the data-tree write.
            if (measure != null && measure.FiberInformation.LocationA != field.DisplayValue)
            {
                measure.FiberInformation.LocationA = field.Value.ToString();
            }
            MeasurementsToRefresh(field);
            UpdateAutoDocReferencedFields(field, "Identification", "Identifiers", "Identifiers2");
            UpdateMatchingFields(measurement);


        }

        /// <summary>
        /// Decides whether a location edit reaches the Identifiers2 slot. When the batch set both
        /// containLocation and containLocationA, only the plain Location caption gets through, so a
        /// Location A edit is then ignored here. In every other case any caption passed in is
        /// written.
        /// </summary>
        private void UpdateLocationFieldAsPerCaption(Field field, IMeasurement measurement)
        {
            if (containLocation && containLocationA)
            {
                if (string.Equals(Resources.Location, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("location"))
                {
                    var newField = new Field("Identifiers2", field.Caption, field.DisplayValue);
                    UpdateLocation(newField, measurement);
                    return;
                }
            }
            else
            {
                // Without both flags set, the edit is written whatever its caption.
                var newField = new Field("Identifiers2", field.Caption, field.DisplayValue);
                UpdateLocation(newField, measurement);

            }
        }

        /// <summary>
        /// Routes a field by its caption, either the localized resource text or the lowercase
        /// English literal. The caption decides which measurement slot is written and which
        /// measurements are included. Several independent checks are made, so each matching branch
        /// runs.
        /// </summary>
        private void UpdateFieldsAsPerCaption(Field field)
        {

            // Cable id applies file-wide through the Identifiers0 slot.
            if (string.Equals(Resources.CABLE_ID, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("cable id"))
            {
                var newField = new Field("Identifiers0", field.Caption, field.DisplayValue);
                UpdateFipCableId(newField);
            }

            // Fiber id goes into the Identifiers1 slot of selected measurements only.
            if (string.Equals(Resources.FiberId, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("fiber id"))
            {
                var newField = new Field("Identifiers1", field.Caption, field.DisplayValue);
                foreach (var measurement in Measurements)
                {
                    if (measurementWindowServices.SelectedMeasurements.Contains(measurement))
                    {
                        UpdateFiberId(newField, measurement);
                    }
                }

            }

            // Location A is offered to every measurement, subject to the flag check in
            // UpdateLocationFieldAsPerCaption.
            if (string.Equals(Resources.LocationA, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("location a"))
            {
                foreach (var measurement in Measurements)
                {
                    UpdateLocationFieldAsPerCaption(field, measurement);
                }
            }

            // Plain Location is offered only to selected FIP measurements.
            if (string.Equals(Resources.Location, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("location"))
            {
                foreach (var measurement in Measurements)
                {
                    if (measurementWindowServices.SelectedMeasurements.Contains(measurement) && measurement.MeasurementType == "FIP")
                    {
                        UpdateLocationFieldAsPerCaption(field, measurement);
                    }
                }
            }

            if (string.Equals(Resources.LocationB, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("location b"))
            {
                foreach (var measurement in Measurements)
                {
                    // Location B is written only to non-FIP measurements, under the field's own
                    // name, and their Locations summary is rebuilt right after.
                    if (measurement.MeasurementType != "FIP")
                    {
                        UpdateLocationB(field, measurement);
                        var fields = measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields;
                        measurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = GetLocation(fields);


                    }

                }
            }

            // Comment captions rewrite the field as "Comments" and apply it to selected
            // measurements.
            if (string.Equals(Resources.Comments, field.Caption, StringComparison.CurrentCultureIgnoreCase) || field.Caption.ToLower() == ("Additional Information"))
            {
                var newField = new Field("Comments", field.Caption, field.DisplayValue);
                foreach (var measurement in Measurements)
                {
                    if (measurementWindowServices.SelectedMeasurements.Contains(measurement))
                    {
                        UpdateAdditionalComments(newField, measurement);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the comment on the measure and on its job information when present, then flags the
        /// job details as modified.
        /// </summary>
        private void UpdateAdditionalComments(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as IMeasure;

            if (measure != null)
            {
                measure.Comment = field.DisplayValue;
                if (measure.JobInformation != null)
                {
                    measure.JobInformation.Comment = field.DisplayValue;
                }
            }

            if (measurement.JobFileDetails != null)
            {
                measurement.JobFileDetails.IsModified = true;
            }

        }

        /// <summary>
        /// Public entry point for a fiber id edit on one measurement. It updates the measure,
        /// stores the value, sends Match, and then rebuilds both the measurement's and the file's
        /// identifier summaries.
        /// </summary>
        public void UpdateFiberId(Ralsanex.FastReporter.ContractLayer.Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as IMeasure;

            // The measure is updated only when the reader object is an IMeasure; the store and
            // summaries below run regardless.
            if (measure != null)
            {
                UpdateFipFiberId(field, measurement);
            }

            measurementWindowServices.MeasurementsToRefresh.Add(measurement);
            // A field named "Fiber ID" is stored under the Identifiers1 slot; any other name is
            // used as the slot key unchanged.
            measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields[field.Name == "Fiber ID" ? "Identifiers1" : field.Name].Value = field.Value;
            UpdateMatchingFields(measurement);

            // Recomputed after the store above so the summary includes the new value.
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement);

            // The file-level summary comes from the first measurement and is set only when the
            // file row and its plug-specific fields exist.
            if (measurement.TestFile.FileWindowInfo != null)
            {
                if (measurement.TestFile.FileWindowInfo.PlugSpecificFields != null)
                {
                    if (measurement.TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                    {
                        measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(measurement.TestFile.Measurements[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Writes Location B into the measure's fiber information, then refreshes, stores the value
        /// under the field's own name and sends Match.
        /// </summary>
        private void UpdateLocationB(Field field, IMeasurement measurement)
        {
            var measure = measurement.MeasurementReaderObject as Measure;
            // Compares against the display value but assigns the raw value's text.
            if (measure != null && measure.FiberInformation.LocationB != field.DisplayValue)
            {
                measure.FiberInformation.LocationB = field.Value.ToString();
            }
            MeasurementsToRefresh(field);
            measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("Identifiers")].Fields[field.Name].Value = field.Value;
            UpdateMatchingFields(measurement);

        }

        /// <summary>
        /// Sets the fiber id on the measurement's reader object cast to Measure.
        /// </summary>
        private static void UpdateFipFiberId(Field field, IMeasurement measurement)
        {
            var measure = (Measure)measurement.MeasurementReaderObject;
            // Assigns only when the value differs.
            if (measure.FiberInformation.Id != field.DisplayValue)
            {
                measure.FiberInformation.Id = field.Value.ToString();
            }
        }

        /// <summary>
        /// Same sequence as UpdateFipJobId, for the customer name; missing job information is
        /// created first.
        /// </summary>
        private void UpdateFipCustomer(Field field)
        {
            MeasurementsToRefresh(field);

            foreach (var measurement in Measurements)
            {
                var measure = measurement.MeasurementReaderObject as Measure;
                if (measure != null)
                {
                    if (measure.JobInformation == null)
                    {
                        measure.JobInformation = new JobInformation();
                    }
                    measure.JobInformation.CustomerName = field.DisplayValue;
                }

                UpdateGeneralProperty(field, "Customer");

                ServiceRepository.MeasurementWindowServices.MeasurementsToRefresh.Add(measurement);

                measurement.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("GeneralIdentification")].Fields["Customer"].Value = field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;

                if (measurement.JobFileDetails != null)
                {
                    measurement.JobFileDetails.IsModified = true;
                }
            }

            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Customer");
        }

        /// <summary>
        /// Same sequence as UpdateFipJobId, for the company name, with keys resolved through
        /// resourceManager in the loop.
        /// </summary>
        private void UpdateFipCompany(Field field)
        {
            MeasurementsToRefresh(field);

            foreach (var measurement in Measurements)
            {
                var measure = measurement.MeasurementReaderObject as Measure;
                if (measure != null)
                {
                    if (measure.JobInformation == null)
                    {
                        measure.JobInformation = new JobInformation();
                    }
                    measure.JobInformation.CompanyName = field.DisplayValue;
                }

                UpdateGeneralProperty(field, "Company");


                ServiceRepository.MeasurementWindowServices.MeasurementsToRefresh.Add(measurement);
                measurement.MeasurementData[resourceManager.GetString("Identification")].GroupsList[resourceManager.GetString("GeneralIdentification")].Fields["Company"].Value = field.Value;
                measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;

                if (measurement.JobFileDetails != null)
                {
                    measurement.JobFileDetails.IsModified = true;
                }
            }
            UpdateAutoDocReferencedFields(field, "Identification", "GeneralIdentification", "Company");
        }

        /// <summary>
        /// Rebuilds LinkedMeasurements from the measures' Link values. A measurement with an empty
        /// Link gets a group of its own, while measurements sharing a Link share one group. Keys
        /// are numbered from 1 in order of first appearance. For example, M1 (no link), M2 (link
        /// g), M3 (no link), M4 (link g) give key 1 [M1], key 2 [M2, M4], key 3 [M3].
        /// </summary>
        private void CalculateFiberCount()
        {
            // Clearing first means any grouping built by InitMeasurements is discarded.
            LinkedMeasurements.Clear();

            Dictionary<Guid, List<IMeasurement>> linkedMeasurementsDictionary = new Dictionary<Guid, List<IMeasurement>>();
            int i = 0;
            var counter = new List<int>();
            foreach (IMeasurement measurement in Measurements)
            {
                // Every reader object is cast to Measure here.
                if (((Measure)measurement.MeasurementReaderObject).Link == Guid.Empty)
                {
                    i++;
                    var templist = new List<IMeasurement>();
                    templist.Add(measurement);
                    if (!LinkedMeasurements.ContainsKey(i))
                        LinkedMeasurements.Add(i, templist);

                }
                else
                {
                    // Later members of an existing link are appended without taking a new key.
                    if (linkedMeasurementsDictionary.ContainsKey(((Measure)measurement.MeasurementReaderObject).Link))
                    {
                        linkedMeasurementsDictionary[((Measure)measurement.MeasurementReaderObject).Link].Add(measurement);
                    }
                    else
                    {
                        var templist = new List<IMeasurement>();
                        templist.Add(measurement);
                        linkedMeasurementsDictionary.Add(((Measure)measurement.MeasurementReaderObject).Link, templist);
                        // The first measurement of a new link reserves the next key, so numbering
                        // follows order of first appearance.
                        i++;
                        counter.Add(i);
                    }

                }
            }

            // The reserved keys are paired with the link groups by position, using the order in
            // which this dictionary enumerates them.
            int j = 0;
            foreach (KeyValuePair<Guid, List<IMeasurement>> keyValuePair in linkedMeasurementsDictionary)
            {
                if (!LinkedMeasurements.ContainsKey(counter[j]))
                    LinkedMeasurements.Add(counter[j], keyValuePair.Value);
                j++;
            }


        }

        /// <summary>
        /// Creates the file's window row and filter list from the file path and the current status.
        /// The row holds status, type, direction, short and full file name, a fixed folder text,
        /// the modification time, and one empty Identifiers field to be filled later.
        /// </summary>
        private void InitFileWindowInfo()
        {
            // Replaces any earlier filter info; the captions collected below are stored under the
            // all-types key at the end.
            FilterInfo = new Dictionary<string, List<string>>();

            List<string> filterList = new List<string>();

            //Status
            var status = new Ralsanex.FastReporter.ContractLayer.Field("Status", ServiceRepository.CommonResourceManager.GetString("Status"), GetStatus(Status));
            // Each column added to the row also adds its localized caption to the filter list; the
            // full file name column is left out of it.
            filterList.Add(ServiceRepository.CommonResourceManager.GetString("Status"));

            //Type
            var type = new Ralsanex.FastReporter.ContractLayer.Field("Type", ServiceRepository.CommonResourceManager.GetString("Type"), FileType);
            filterList.Add(ServiceRepository.CommonResourceManager.GetString("Type"));

            //Direction
            var direction = new Ralsanex.FastReporter.ContractLayer.Field("Direction", ServiceRepository.CommonResourceManager.GetString("Direction"), Utilities.GetDirectionString(Direction));
            filterList.Add(ServiceRepository.CommonResourceManager.GetString("Direction"));

            //Filename
            FileInfo fileInfoObj = new FileInfo(FileName);
            // Only the name part of the path is shown; the full path is kept in a separate field.
            var fileName = fileInfoObj.Name;
            var tempFname = new Ralsanex.FastReporter.ContractLayer.Field("FileName", ServiceRepository.CommonResourceManager.GetString("FileName"), fileName);
            filterList.Add(ServiceRepository.CommonResourceManager.GetString("FileName"));
            var fullFileName = new Ralsanex.FastReporter.ContractLayer.Field("FullFileName", "FullFileName", FileName);

            //Folder
            var folder = new Ralsanex.FastReporter.ContractLayer.Field("Folder", ServiceRepository.CommonResourceManager.GetString("Folder"),
                "[TestFlow]");
            filterList.Add(ServiceRepository.CommonResourceManager.GetString("Folder"));

            //DateModified Date
            Ralsanex.FastReporter.ContractLayer.Field dateModified = new Ralsanex.FastReporter.ContractLayer.Field("Date Modified", ServiceRepository.CommonResourceManager.GetString("DateModified"),
                Utilities.GetTime(fileInfoObj.LastWriteTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat));

           
            // The time is formatted according to the application's time-difference and time-format
            // settings.
            filterList.Add(ServiceRepository.CommonResourceManager.GetString("DateModified"));

            

            //Identifiers
            FieldCollection plugSpecificFields = new FieldCollection();
            // Starts empty; MeasurementsToRefresh and UpdateFiberId fill it later from the first
            // measurement.
            var identifiers = new Ralsanex.FastReporter.ContractLayer.Field("Identifiers", ServiceRepository.CommonResourceManager.GetString("Identifiers"), string.Empty);
            plugSpecificFields.Add(identifiers);

            FileWindowInfo = new FilesWindowInfo(status, type, direction, fullFileName, plugSpecificFields, tempFname, dateModified, folder);

            // All filter captions are grouped under the single all-types entry.
            FilterInfo.Add(Resources.AllTypes, filterList);


        }

        /// <summary>
        /// Fetches the window services, application settings and resource manager from the
        /// provider; must run before any call that reads resourceManager or
        /// measurementWindowServices.
        /// </summary>
        private void LoadServices(IFastReporterServicesProvider fastReporterServices)
        {
            measurementWindowServices = fastReporterServices.GetService<IMeasurementWindowServices>();
            applicationSetting = fastReporterServices.GetService<IApplicationSetting>();
            resourceManager = fastReporterServices.GetService<ResourceManager>();
        }

        #endregion //Override Methods

        /// <summary>
        /// Folds one measurement verdict into the file Status. Fail always wins and stays; a Pass
        /// file takes any verdict other than Undetermined; an Undetermined file takes whatever
        /// comes. Starting from Undetermined, the verdicts Pass, Undetermined, Fail, Pass leave
        /// Status at Fail.
        /// </summary>
        private void SetFilesStatus(Ralsanex.FastReporter.ContractLayer.Enums.Verdict currentFileState)
        {
            // Once Status is Fail, neither later branch fires, so Fail is never overwritten.
            if (currentFileState == Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail)
            {
                Status = currentFileState;
                return;
            }
            else if (Status == Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass && currentFileState != Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Undetermined)
            {
                // A Pass file ignores Undetermined verdicts.
                Status = currentFileState;
                return;
            }
            else if (Status == Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Undetermined)
            {
                // Any verdict, including Undetermined, replaces an undetermined status.
                Status = currentFileState;
            }
        }

        /// <summary>
        /// Maps a verdict to its localized status text; any value other than Fail or Pass gives the
        /// unknown text, and resourceManager must already be loaded.
        /// </summary>
        private string GetStatus(Ralsanex.FastReporter.ContractLayer.Enums.Verdict status)
        {
            switch (status)
            {
                case Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail:
                    return resourceManager.GetString("StatusFail");
                case Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass:
                    return resourceManager.GetString("StatusPass");
                case Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Undetermined:
                default:
                    return resourceManager.GetString("StatusUnknown");
            }
        }

    }
}
