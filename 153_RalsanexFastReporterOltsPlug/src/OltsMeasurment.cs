/*
 * Turns one optical loss-test measure, held in MeasurementReaderObject, into identification field
 * groups, a measurement-window summary, filter column lists, per-wavelength thresholds, a
 * Pass/Fail status and result tables. Construction computes per-wavelength statistics, derives the
 * direction, builds thresholds and filter lists, then the data, and grades the statistics against
 * the thresholds. UpdateMeasurements routes each edit by field name or caption. Identity edits are
 * written into the measure and mirrored into MeasurementData, MeasurementWindowInfo and the file
 * window. Threshold, match, time-format and direction changes rebuild statistics, status, window
 * and tables. Static helpers switch manual-measurement loss limits between dB and watt ratio
 * around a save.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.OltsPlug.Classes;
using Ralsanex.FastReporter.OltsPlug.MeasurementStatistics;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.FastReporter.Probe.Classes;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Oltsx;
using Ralsanex.Umm;
using Ralsanex.Umm.FasTest;
using Ralsanex.Umm.Olts;
using Group = Ralsanex.FastReporter.ContractLayer.Group;
using Enums = Ralsanex.FastReporter.ContractLayer.Enums;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.OltsPlug
{
    /// <summary>
    /// Class OLTS Measurement which is inherited of IMeasurement.
    /// </summary>
    internal class OltsMeasurment : IMeasurement
    {
        #region Private variables

        /// <summary>
        /// The Identification groups from the last BuildIdentification call. UpdateDirection stores
        /// this same object back into MeasurementData under the Identification key, so it must be
        /// kept in step with whatever BuildIdentification last produced.
        /// </summary>
        private Groups identificationGroups;
        /// <summary>
        /// Set first by BuildGeneralIdentification and then replaced by
        /// BuildMeasurementWindowMeasurementIdFields. After a full build, these three members point
        /// at the measurement-window instances, not at the fields in the General identification
        /// group, so the Update methods write the group field and the window field separately.
        /// </summary>
        private Field jobId;
        /// <summary>
        /// The measurement-window Identifiers summary field, created in
        /// BuildMeasurementWindowMeasurementIdFields. FillOltsResultTable reads its DisplayValue
        /// for every row, so the window must be built before the main result table.
        /// </summary>
        private Field identifiers;
        private Field company;
        private Field customer;

        /// <summary>
        /// Column-caption lists for the filter views. BuildFilterString puts these same list
        /// objects into FilterInfo, so captions that BuildMeasurementWindow and
        /// BuildMeasurementWinOltsField add later appear in FilterInfo without the key being added
        /// again.
        /// </summary>
        private readonly List<string> locationFilterString = new List<string>();
        private readonly List<string> instrumentsFilterString = new List<string>();
        private readonly List<string> operatorsFilterString = new List<string>();
        private readonly List<string> jobFilterString = new List<string>();
        private readonly List<string> oltsLossFilterString = new List<string>();
        private readonly List<string> opmLossFilterString = new List<string>();
        private readonly List<string> oltsOrlFilterString = new List<string>();
        /// <summary>
        /// Threshold items split by kind. BuildThresholdInformation clears and refills them
        /// together with MeasurementThresholds. The result-table columns receive these collections,
        /// and UpdateMeasurementAfterThresholdApplied looks items up in them by wavelength key.
        /// </summary>
        private readonly ThresholdItemCollection orlThresholds = new ThresholdItemCollection();
        private readonly ThresholdItemCollection lossThresholds = new ThresholdItemCollection();
        /// <summary>
        /// Per-km loss items. UpdateMeasurementAfterThresholdApplied passes them with the loss item
        /// and the fiber length in km, and the Average column of the main table carries them.
        /// </summary>
        private readonly ThresholdItemCollection lossKmThresholds = new ThresholdItemCollection();

        #endregion

        #region Public Properties

        /// <summary>
        /// None until the constructor runs SetDirection; afterwards AB, BA or Bidir, or whatever
        /// value a Direction edit in UpdateMeasurements supplies. The unit model and serial values,
        /// the window's per-wavelength fields and the choice of result tables all read it.
        /// </summary>
        public Enums.MeasurementDirection Direction { get; set; } = Enums.MeasurementDirection.None;

		public FieldCollection MatchingInfo { get; set; } = new FieldCollection();

		/// <summary>
		/// Replaced by a fresh instance built from the measure in the constructor, in
		/// BuildMeasurementData and in the threshold and Match branches of UpdateMeasurements.
		/// UpdateMeasurementAfterThresholdApplied writes status codes into its per-wavelength
		/// entries, so each new instance needs grading before window fields or tables are built
		/// from it.
		/// </summary>
		public OltsMeasurementStatistics OltsMeasurementStatistics { get; private set; }

        public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();

		/// <summary>
		/// Every threshold item of this measurement, whatever its kind. It is cleared and rebuilt
		/// at the same time as the three kind lists.
		/// </summary>
		public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();

        public ThresholdItemCollection CustomThresholds { set; get; } = new ThresholdItemCollection();

        /// <summary>
        /// Overall verdict. UpdateMeasurementAfterThresholdApplied resets it to None and recomputes
        /// it, and BuildMeasurementWindow shows it in the Status field.
        /// </summary>
        public Enums.Verdict Status { get; set; } = Enums.Verdict.None;

        /// <summary>
        /// BuildMeasurementData adds a Use Measurement entry here once. Later builds find the key
        /// and leave the existing entry as it is.
        /// </summary>
        public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();

        public bool SupportMainMeasurement { get; set; }

        public bool CanBeDeleted { get; set; }

        public bool CanBeMerged { get; set; }

        /// <returns>A list of strings containing identifiers of the measurement</returns>
        public List<string> GetIdentifiersForMainMeasurement() { return new List<string> { }; }

        /// <summary>
        /// Type of measurement this measurement is, for instance Duplex, Power Meter etc.
        /// </summary>
        public string DisplayType { get; set; }

		/// <summary>
		/// Maps a filter-view caption to its list of column captions. It is created empty in the
		/// constructor and filled once by BuildFilterString.
		/// </summary>
		public Dictionary<string, List<string>> FilterInfo { get; set; }

        /// <summary>
        /// Field Of Application for this measurement.
        /// </summary>
        public Enums.FieldOfApplication FieldOfApplication { get; set; }

        /// <summary>
        ///   Has to be initialized/created with the file reader object
        /// </summary>
        public object MeasurementReaderObject { get; set; }

        /// <summary>
        /// Created in the constructor. BuildOltsTable clears it and adds the main table, and
        /// BuildOltsDirectionalTable may append a second table after it.
        /// </summary>
        public ResultDataTableCollection MeasurementResultData { get; set; }

        public string MeasurementType { get; set; }

        /// <summary>
        /// Null until the first BuildMeasurementWindow call. Identification fields built before
        /// that pass a null measurement id to Utilities.GetMeasurementIdByFileName, and the grading
        /// code skips the window while it is null.
        /// </summary>
        public MeasurementWindowInfo MeasurementWindowInfo { get; set; }

		/// <summary>
		/// The file this measurement belongs to. Many builders branch on its FileType (the FIP
		/// text) or on whether it is a BaseOltsFile or OltsFile, and several updates refresh its
		/// FileWindowInfo.
		/// </summary>
		public ITestFile TestFile { get; set; }

		/// <summary>
		/// Taken once from the statistics' test date and time in the constructor. Equals compares
		/// it between measurements.
		/// </summary>
		public DateTime AcquisitionDateTime { get; set; }

		/// <summary>
		/// Set only by the job-file constructor. When present, edits mark the job modified and
		/// grading copies the verdict into it.
		/// </summary>
		public JobFileData JobFileDetails { get; set; }

		public bool SelectMeasurementWithFileSelection { get; set; } = true;

		#endregion

		/// <summary>
		/// Order matters here. Loss limits are converted before any threshold is read. Direction is
		/// derived before the identification and window fields that depend on it. MeasurementType
		/// is set before BuildThresholdInformation compares it with Resource.Loss.
		/// </summary>
		public OltsMeasurment(IMeasure aMeasure, ITestFile testFile)
        {
            TestFile = testFile;
            MeasurementReaderObject = aMeasure;
            // A ManualMeasurement's loss limits arrive in dB and are turned into watt ratios here,
            // the form GetMeasureState and the threshold builders read. Any other measure type
            // passes through untouched. The conversion is not idempotent, so it must not run twice
            // on the same object without a conversion back in between.
            ConvertManualLossLimits(aMeasure, true);
			var oltsMeasure = aMeasure as IOltsMeasure;
			var pmMeasure = oltsMeasure as PMMeasure;
			if (pmMeasure != null && pmMeasure.Measures.Count > 0)
			{
				// A power-meter measure with data takes the unit of its first reference power: dBm
				// gives dBm, and any other unit gives dB. The property is get-only, so this
				// constructor is the only place it can be set.
				MeasurementReferenceUnit =
					pmMeasure.Measures[0].ReferencePower.PowerUnit == PowerUnit.dBm
						? OltsMeasurementunit.dBm
						: OltsMeasurementunit.dB;
			}
			else
			{
				// Otherwise, a FasTest measure whose first data item has a dB reference gives dB,
				// and every other case gives dBm.
				var fasTestMeasure = oltsMeasure as IFasTestMeasure;
				if (fasTestMeasure != null &&
					((IFasTestMeasureData) fasTestMeasure.MeasureData[0]).Reference.PowerUnit == PowerUnit.dB)
				{
					MeasurementReferenceUnit = OltsMeasurementunit.dB;
				}
				else
				{
					MeasurementReferenceUnit = OltsMeasurementunit.dBm;
				}
			}
			// Direction must be known before the identification and window builders below, which
			// choose unit values and per-wavelength fields from it.
			SetDirection(aMeasure);
            FilterInfo = new Dictionary<string, List<string>>();
            DisplayType = Resource.OLTSHeader;
            MeasurementResultData = new ResultDataTableCollection();
            FieldOfApplication = Enums.FieldOfApplication.Certification;
            // First statistics pass, needed for the type, test time and fiber-comment flag read
            // next. BuildMeasurementData replaces it with a new instance.
            OltsMeasurementStatistics = new OltsMeasurementStatistics(aMeasure, testFile.FileType);

            // A Loss measurement is labelled with the localized Loss text, and anything else with
            // the fixed text OLTS. BuildThresholdInformationFromMeasurements and
            // BuildMeasurementWinOltsField both branch on this string.
            this.MeasurementType = this.OltsMeasurementStatistics.MeasurementType == OltsMeasurementType.Loss
                ? Resource.Loss
                : "OLTS";
            // Flags the test file's optional save fields as modified when the statistics report a
            // merged fiber comment.
            if (OltsMeasurementStatistics.IsFiberCommentMerged)
            {
                TestFile.IsOptionalSaveFieldsModified = true;
            }
            this.AcquisitionDateTime = this.OltsMeasurementStatistics.GeneralInformation.TestDateTime;
            // Builds thresholds from this first statistics instance. BuildMeasurementData clears
            // and rebuilds them after it replaces the statistics.
            BuildThresholdInformation();
            // Fills the filter lists and FilterInfo before BuildMeasurementData. Its window build
            // inserts per-wavelength loss captions ahead of the TestDateTime caption that is put
            // into the OPM loss list here.
            BuildInitialData();
            BuildMeasurementData();
            if (this.OltsMeasurementStatistics.MeasurementType == OltsMeasurementType.Loss)
            {
                this.MeasurementType = Resource.Loss;
            }
            // Regrades after the full build. MeasurementWindowInfo now exists, so the window's
            // Status field is updated too.
            UpdateMeasurementAfterThresholdApplied();
			MeasurementSupportUtilities.UpdateThresholdIdentifier(this);
			// A measurement built without a job can be deleted and merged. The job-file
			// constructor turns deletion off.
			CanBeDeleted = CanBeMerged = true;
        }

		/// <summary>
		/// Runs the two-argument constructor first. JobFileDetails is still null while that runs,
		/// so its grading did not reach the job.
		/// </summary>
		public OltsMeasurment(IMeasure aMeasure, ITestFile testFile, JobFileData jobFileData) : this(aMeasure, testFile)
        {
            this.JobFileDetails = jobFileData;
            // Grades again now that the job is set, so UpdateJobFileDetailsStatus can copy the
            // verdict into it unless application thresholds are applied.
            UpdateMeasurementAfterThresholdApplied();
            CanBeDeleted = false;
            CanBeMerged = true;
            if (this.JobFileDetails != null)
            {
                JobComments.GetTestFlowCommentFields(this.JobFileDetails, this);
                // A file-dialog filter entry in description|pattern form, which lets the job be
                // saved as .oltsx.
                var supportedJobFileExtension = $"{Properties.Resource.OltsFiles}(*.oltsx)|*.oltsx";
                JobFileDetails.SaveAsSupportedExtensions.Add(supportedJobFileExtension);
            }
        }

        /// <summary>
        /// Derives Direction from the measure data. Each item's direction (AtoB when the item has
        /// no duplex extension) is reduced to AB or BA, and the first direction seen for each
        /// wavelength is kept. A wavelength seen again with the other direction makes the
        /// measurement Bidir and stops the scan. Otherwise Direction ends as the direction of the
        /// last newly seen wavelength: 1310 AB then 1550 BA gives BA, while 1310 AB, 1550 AB, 1310
        /// BA gives Bidir. With no measure data it stays None.
        /// </summary>
        private void SetDirection(IMeasure aMeasure)
        {
            var wavelengths = new Dictionary<double, Enums.MeasurementDirection>();
            foreach (var measureData in aMeasure.MeasureData)
            {
                var direction = (measureData as IDuplexMeasureDataExtension)?.Direction ?? MeasureDirection.AtoB;
                // Directions not listed in the switch, such as None, keep this AB default.
                var dir = Enums.MeasurementDirection.AB;
                switch (direction)
                {
                    case MeasureDirection.AtoB:
                    case MeasureDirection.AToBandBToA:
                        dir = Enums.MeasurementDirection.AB;
                        break;
                    case MeasureDirection.BtoA:
                    case MeasureDirection.BToAandAToB:
                        dir = Enums.MeasurementDirection.BA;
                        break;
                }

                // The same wavelength with the other direction means both directions were
                // measured.
                if (wavelengths.ContainsKey(measureData.Wavelength) && wavelengths[measureData.Wavelength] != dir)
                {
                    Direction = Enums.MeasurementDirection.Bidir;
                    return;
                }

                if (!wavelengths.ContainsKey(measureData.Wavelength))
                {
                    wavelengths.Add(measureData.Wavelength, dir);
                    Direction = dir;
                }
            }
        }

        /// <summary>
        /// Treats two measurements as the same when their file type, measurement type and
        /// acquisition time match, this measurement has data, and the trimmed Location A serial
        /// number and Location B unit model in their Identification groups agree. Only identity is
        /// compared; result values are not.
        /// </summary>
        public bool Equals(IMeasurement measurementToCompare)
        {
            var isEqual = false;
            var identification = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification");
            var locationA = OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationA");
            var locationB = OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB");
            if (TestFile.FileType == measurementToCompare.TestFile.FileType
                && MeasurementType == measurementToCompare.MeasurementType
                && MeasurementData.Count > 0
                && AcquisitionDateTime == measurementToCompare.AcquisitionDateTime
                && MeasurementData[identification].GroupsList[locationA].Fields["Unit Serial Number"].DisplayValue.Trim() == measurementToCompare.MeasurementData[identification].GroupsList[locationA].Fields["Unit Serial Number"].DisplayValue.Trim()
                && MeasurementData[identification].GroupsList[locationB].Fields["Unit model"].DisplayValue.Trim() == measurementToCompare.MeasurementData[identification].GroupsList[locationB].Fields["Unit model"].DisplayValue.Trim())
            {
                isEqual = true;
            }
            return isEqual;
        }

        #region Build MeasurementData

        /// <summary>
        /// Full rebuild from MeasurementReaderObject, in an order that carries dependencies. Fresh
        /// statistics come first, then identification from them and Direction, then thresholds.
        /// Grading writes per-wavelength status codes into the statistics, the window's verdict
        /// fields read those codes, and the result tables read both the codes and the window's
        /// Identifiers field.
        /// </summary>
        public void BuildMeasurementData()
        {
            OltsMeasurementStatistics = new OltsMeasurementStatistics((IMeasure)MeasurementReaderObject, TestFile.FileType);
            BuildIdentification();
            BuildThresholdInformation();
            UpdateMeasurementAfterThresholdApplied();
            BuildMeasurementWindow();
            // BuildMeasurementWindow stores the raw DateTime. This line swaps in the text
            // formatted with the application's time-difference and time-format settings.
            MeasurementWindowInfo.TestDateTime.Value = Utilities.GetTime(OltsMeasurementStatistics.GeneralInformation.TestDateTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
            BuildResultTable();
            UpdateMatchingIdentifiers();
            MeasurementSupportUtilities.UpdateThresholdIdentifier(this);
            // Added once. Its value is true only when the reader object is an
            // Oltsx.OltsMeasurement.
            if (!CustomProperties.Contains("Use Measurement"))
            {
                CustomProperties.Add("Use Measurement", MeasurementReaderObject is Oltsx.OltsMeasurement);
            }
        }

        /// <summary>
        /// Group order is general identification, additional information, Location A, Location B,
        /// then identifiers. Each call creates new groups and adds them to MeasurementData, and
        /// identificationGroups keeps the latest set.
        /// </summary>
        private void BuildIdentification()
        {
            var groupCollection = new GroupCollection();
            groupCollection.Add(BuildGeneralIdentification());
            groupCollection.Add(BuildAdditionalInfo());
            groupCollection.Add(BuildLocationA());
            groupCollection.Add(BuildLocationB());
            groupCollection.Add(BuildCustomIdentifiersInformation());
            var groups = groupCollection;

            identificationGroups = new Groups(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification"), groups);
            MeasurementData.Add(identificationGroups);
        }

        /// <summary>
        /// Chooses the identifiers group by source. A ManualMeasurement gets its custom
        /// identifiers. A FIP file gets the custom identifiers of its Measure, and the group stays
        /// null when the reader object is not a Measure. Every other file gets four fixed fields,
        /// Identifiers0 to Identifiers3, whose names UpdateOpticalData routes to the cable, fiber,
        /// Location A and Location B updates.
        /// </summary>
        private Group BuildCustomIdentifiersInformation()
        {
            Group identifierGroup = null;
            var measure = MeasurementReaderObject as ManualMeasurement;
            if (measure != null)
            {
                identifierGroup = OltsIdentificationInformation.BuildCustomIdentifier(measure, ServiceRepository.ResourceManager, Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
            }
            else if (TestFile.FileType == "FIP")
            {
                var fip2Measurement = MeasurementReaderObject as Measure;
                if (fip2Measurement != null)
                {
                    identifierGroup = CustomIdentifiers.BuildCustomIdentifier(fip2Measurement, Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
                }
            }
            else
            {
                var fields = new FieldCollection();
                fields.Add(BuildGeneralInformationCableIdCustomIdentifier());
                fields.Add(BuildGeneralInformationFiberIdCustomIdentifier());
                fields.Add(BuildLocationACustomIdentifier());
                fields.Add(BuildLocationBCustomIdentifier());

                identifierGroup = new Group(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"), fields);
            }
            return identifierGroup;
        }

	    /// <summary>
	    /// Fiber id field, Identifiers1, capped at 30 characters. Of the four fixed identifier
	    /// fields, it is the only one flagged for undo/redo measurement updates.
	    /// </summary>
	    private Field BuildGeneralInformationFiberIdCustomIdentifier()
	    {
		    var field = new Field
		                {
			                Name = "Identifiers1",
			                Caption = Common.Properties.Resources.FiberId,
			                Value = OltsMeasurementStatistics.GeneralInformation.FiberId,
			                MaximumSupportedCharacters = 30,
			                MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId.Value),
			                UpdateMeasurementForUndoRedo = true
		                };
		    return field;
	    }

	    /// <summary>
	    /// Cable id field, Identifiers0. Edits reach UpdateCableId.
	    /// </summary>
	    private Field BuildGeneralInformationCableIdCustomIdentifier()
	    {
		    var field = new Field
		                {
			                Name = "Identifiers0",
			                Caption = Common.Properties.Resources.CABLE_ID,
			                Value = OltsMeasurementStatistics.GeneralInformation.CableId,
			                MaximumSupportedCharacters = 30,
			                MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId.Value),
		                };
		    return field;
	    }

	    /// <summary>
	    /// Location A field, Identifiers2. Edits reach UpdateLocationA, which writes the measure's
	    /// unit-operator location.
	    /// </summary>
	    private Field BuildLocationACustomIdentifier()
	    {
		    var field = new Field
		                {
			                Name = "Identifiers2",
			                Caption = Common.Properties.Resources.LocationA,
			                Value = OltsMeasurementStatistics.GeneralInformation.LocationA,
			                MaximumSupportedCharacters = 30,
			                MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value)
		                };
		    return field;
	    }

	    /// <summary>
	    /// Location B field, Identifiers3. Edits reach UpdateLocationB, which writes the measure's
	    /// fiber information.
	    /// </summary>
	    private Field BuildLocationBCustomIdentifier()
	    {
		    var field = new Field
		                {
			                Name = "Identifiers3",
			                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB"),
			                Value = OltsMeasurementStatistics.GeneralInformation.LocationB,
			                MaximumSupportedCharacters = 30,
			                MeasurementId = Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value)
		                };
		    return field;
	    }

	    /// <summary>
	    /// Unit model and serial number for location B. Both are read-only and stay empty unless
	    /// Direction is BA or Bidir.
	    /// </summary>
	    private Group BuildLocationB()
        {
            var groups = new FieldCollection();
            groups.Add(GetLocationBUnitModel());
            groups.Add(GetLocationBUnitSlNo());

            return new Group(OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB"), groups);
        }

        private Field GetLocationBUnitSlNo()
        {
            var field = new Field
            {
                Name = "Unit Serial Number",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("UnitSerialNumber"),
                Value = GetLocationBSerialNoValue(),
                IsReadOnly = true
            };
            return field;
        }

        /// <summary>
        /// Shows a B serial number only for BA or Bidir, falling back to the A serial when the B
        /// serial is exactly the empty string. Example: Direction BA, an empty B serial and A
        /// serial S1 give S1. Direction AB gives an empty string whatever the serials are.
        /// </summary>
        private string GetLocationBSerialNoValue()
        {
            var value = this.Direction == Enums.MeasurementDirection.BA || this.Direction ==Enums.MeasurementDirection.Bidir
                ? (this.OltsMeasurementStatistics.GeneralInformation.UnitSerialNoB == string.Empty
                ? this.OltsMeasurementStatistics.GeneralInformation.UnitSerialNoA
                : this.OltsMeasurementStatistics.GeneralInformation.UnitSerialNoB)
                : string.Empty;
            return value;
        }

        private Field GetLocationBUnitModel()
        {
            var field = new Field
            {
                Name = "Unit model",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("UnitModel"),
                Value = GetLocationBUnitModelValue(),
                IsReadOnly = true
            };
            return field;
        }

        /// <summary>
        /// Same rule as the B serial number. BA or Bidir shows the B model, or the A model when the
        /// B model is empty. AB and None show nothing.
        /// </summary>
        private string GetLocationBUnitModelValue()
        {
            var value = this.Direction == Enums.MeasurementDirection.BA || this.Direction == Enums.MeasurementDirection.Bidir
                ? (this.OltsMeasurementStatistics.GeneralInformation.UnitModelB == string.Empty
                ? this.OltsMeasurementStatistics.GeneralInformation.UnitModelA
                : this.OltsMeasurementStatistics.GeneralInformation.UnitModelB)
                : string.Empty;
            return value;
        }

        /// <summary>
        /// Operator B is editable only when the measure has a second unit operator; with none, the
        /// field is read-only. The reader object must be an IMeasure here, because it is cast
        /// directly.
        /// </summary>
        private Field GetLocationBOperator()
        {
            var field = new Field
            {
                Name = "Operator B",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("OperatorB"),
                Value = this.OltsMeasurementStatistics.GeneralInformation.OperatorB
            };
            if (((IMeasure)MeasurementReaderObject).UnitOperatorB == null)
            {
                field.IsReadOnly = true;
            }
            return field;
        }

        private Group BuildLocationA()
        {
            var groups = new FieldCollection();
            groups.Add(GetLocationAUnitModel());
            groups.Add(GetLocationAUnitSlNo());

            return new Group(OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationA"), groups);
        }

        private Field GetLocationAUnitModel()
        {
            var field = new Field
            {
                Name = "Unit model",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("UnitModel"),
                Value = GetUnitAModelValue(),
                IsReadOnly = true
            };
            return field;
        }

        /// <summary>
        /// The A model shows only for AB or Bidir. For BA and None it is empty.
        /// </summary>
        private string GetUnitAModelValue()
        {
            var value = string.Empty;
            if (this.Direction == Enums.MeasurementDirection.AB || this.Direction == Enums.MeasurementDirection.Bidir)
            {
                value = this.OltsMeasurementStatistics.GeneralInformation.UnitModelA;
            }
            return value;
        }

        private Field GetLocationAUnitSlNo()
        {
            var field = new Field
            {
                Name = "Unit Serial Number",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("UnitSerialNumber"),
                Value = GetLocationAUnitSerialNoValue(),
                IsReadOnly = true
            };
            return field;
        }
        /// <summary>
        /// A serial number for AB or Bidir, otherwise empty. The window's A_B_SERIAL_NUMBER field
        /// reuses this value.
        /// </summary>
        private string GetLocationAUnitSerialNoValue()
        {
            var value = this.Direction == Enums.MeasurementDirection.AB || this.Direction == Enums.MeasurementDirection.Bidir
                ? this.OltsMeasurementStatistics.GeneralInformation.UnitSerialNoA
                : string.Empty;
            return value;
        }

        /// <summary>
        /// Operator A is always editable. UpdateOperatorA writes an edit back to the measure's unit
        /// operator.
        /// </summary>
        private Field GetLocationAOperator()
        {
            var field = new Field
            {
                Name = "Operator A",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("OperatorA"),
                Value = this.OltsMeasurementStatistics.GeneralInformation.OperatorA
            };
            return field;
        }

        /// <summary>
        /// A single Comments field. Its name is the key UpdateOpticalData routes to UpdateComments.
        /// </summary>
        private Group BuildAdditionalInfo()
        {
            var groups = new FieldCollection();
            groups.Add(
                new Field
                {
                    Name = "Comments",
                    Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Comments"),
                    Value = OltsMeasurementStatistics.GeneralInformation.Comments
                });
            return new Group(Common.Properties.Resources.AdditionalInformation, groups);
        }

        /// <summary>
        /// Builds the General identification group and keeps the job, company and customer fields
        /// in members, which BuildMeasurementWindowMeasurementIdFields later replaces with its own
        /// instances. Field order is file name, test date, test time, job, customer, company,
        /// operator A, operator B. The operator fields are named Operator A and Operator B, the
        /// names UpdateOpticalData routes.
        /// </summary>
        private Group BuildGeneralIdentification()
        {
            jobId = new Field
            {
                Name = "Job ID",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("JobID"),
                Value = OltsMeasurementStatistics.GeneralInformation.JobId
            };
            company = new Field
            {
                Name = "Company",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Company"),
                Value = OltsMeasurementStatistics.GeneralInformation.Company
            };
            customer = new Field
            {
                Name = "Customer",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Customer"),
                Value = OltsMeasurementStatistics.GeneralInformation.Customer
            };

            var groups = new FieldCollection();
            groups.Add(GetGeneralIdentificationFileName());
            groups.Add(GetGeneralIdentificationTestDate());
            groups.Add(GetGeneralIdentificationTestTime());
            groups.Add(jobId);
            groups.Add(customer);
            groups.Add(company);
            groups.Add(GetLocationAOperator());
            groups.Add(GetLocationBOperator());

            return new Group(OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification"), groups);
        }

        /// <summary>
        /// Only the file-name part of the path, read-only. The full path goes to the window's
        /// FullFileName field.
        /// </summary>
        private Field GetGeneralIdentificationFileName()
        {
            var field = new Field
            {
                Name = "FileName",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("FileName"),
                Value = Path.GetFileName(TestFile.FileName),
                IsReadOnly = true
            };
            return field;
        }

        /// <summary>
        /// The date part, in the current culture's short date pattern.
        /// </summary>
        private Field GetGeneralIdentificationTestDate()
        {
            var getGeneralIdentificationTestDate = new Field
            {
                Name = "Test date",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDate"),
                Value = OltsMeasurementStatistics.GeneralInformation.TestDateTime.ToShortDateString(),
                IsReadOnly = true
            };
            return getGeneralIdentificationTestDate;
        }

        /// <summary>
        /// Formatted with the application's time format and time-difference settings. A change to
        /// either setting replaces this field through the SHOWTIMEDIFFERENCE/TIMEFORMAT branch of
        /// UpdateMeasurements.
        /// </summary>
        private Field GetGeneralIdentificationTestTime()
        {
            var getGeneralIdentificationTestTime = new Field
            {
                Name = "Test time",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestTime"),
                Value = Utilities.GetLongTime(OltsMeasurementStatistics.GeneralInformation.TestDateTime, ServiceRepository.ApplicationSetting.TimeFormat, ServiceRepository.ApplicationSetting.ShowTimeDifference),
                IsReadOnly = true
            };
            return getGeneralIdentificationTestTime;
        }

        /// <summary>
        /// Public cable id field named CABLE_ID. UpdateOpticalData routes that name to
        /// UpdateCableId.
        /// </summary>
        public Field GetGeneralIdentificationCableId()
        {
            var field = new Field
            {
                Name = "CABLE_ID",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("CableId"),
                Value = OltsMeasurementStatistics.GeneralInformation.CableId
            };
            return field;
        }

        /// <summary>
        /// Public fiber id field named Fiber ID. UpdateMeasurements and UpdateOpticalData both
        /// route that name to UpdateFiberId.
        /// </summary>
        public Field GetGeneralIdentificationFiberId()
        {
            var field = new Field
                        {
                            Name = "Fiber ID",
                            Caption = Common.Properties.Resources.FiberId,
                            Value = OltsMeasurementStatistics.GeneralInformation.FiberId
                        };
            return field;
        }

        #endregion
        /// <summary>
        /// Filter setup is the only initial data built here.
        /// </summary>
        private void BuildInitialData()
        {
            InitFilterString();
        }

        /// <summary>
        /// Chooses which loss and ORL filter views exist and in what order. ORL measurements list
        /// ORL then loss, Loss measurements get only the OPM loss view, and others list loss then
        /// ORL. The loss view is skipped when its resource lookup returns null, which
        /// ResourceManager.GetString does for an unknown name. Dictionary.Add throws on a repeated
        /// key, so this may run only once per FilterInfo.
        /// </summary>
        private void BuildFilterString()
        {
            var lossString = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Olts_Loss");

            if (OltsMeasurementStatistics.MeasurementType == OltsMeasurementType.ORL)
            {
                FilterInfo.Add(Resource.Olts_ORL, oltsOrlFilterString);
                if (lossString != null)
                    FilterInfo.Add(lossString, this.oltsLossFilterString);
            }
            else if (OltsMeasurementStatistics.MeasurementType == OltsMeasurementType.Loss)
            {
                FilterInfo.Add(Resource.Opm_Loss_Filter, opmLossFilterString);
            }
            else
            {
                if (lossString != null)
                    FilterInfo.Add(lossString, this.oltsLossFilterString);
                FilterInfo.Add(Resource.Olts_ORL, oltsOrlFilterString);
            }

            FilterInfo.Add(Resource.MeasurementLocation, this.locationFilterString);
            FilterInfo.Add(Resource.MeasurementInstruments, this.instrumentsFilterString);
            FilterInfo.Add(Resource.MeasurementJob, this.jobFilterString);
            FilterInfo.Add(Resource.MeasurementOperators, this.operatorsFilterString);
        }

        /// <summary>
        /// Fills every base list, then registers them. Later window builds extend the same lists in
        /// place.
        /// </summary>
        private void InitFilterString()
        {
            InitLocationFilterString();
            InitInstrumentsFilterString();
            InitOperatorsFilterString();
            InitJobFilterString();
            InitOltsLossFilterString();
            InitOpmLossFilterString();
            InitOltsOrlFilterString();
            BuildFilterString();
        }

        /// <summary>
        /// Base ORL columns. BuildMeasurementWindow appends the per-wavelength ORL captions and
        /// then a TestDateTime caption.
        /// </summary>
        private void InitOltsOrlFilterString()
        {
            this.oltsOrlFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"));
            this.oltsOrlFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"));
            this.oltsOrlFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"));
            this.oltsOrlFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Direction"));
        }

        /// <summary>
        /// Base loss columns, including a Diagnostics caption taken from the service resource
        /// manager, which matches the caption of the window's Diagnostics field.
        /// </summary>
        private void InitOltsLossFilterString()
        {
            this.oltsLossFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"));
            this.oltsLossFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"));
            this.oltsLossFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"));
            this.oltsLossFilterString.Add(ServiceRepository.ResourceManager.GetString("Diagnostics"));
            this.oltsLossFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Direction"));
        }

        /// <summary>
        /// OPM loss columns end with TestDateTime. BuildMeasurementWinOltsField inserts each
        /// per-wavelength Loss caption just before it, so that caption must already be in the list.
        /// </summary>
        private void InitOpmLossFilterString()
        {
            this.opmLossFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"));
            this.opmLossFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"));
            this.opmLossFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"));
            this.opmLossFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Direction"));
            this.opmLossFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime"));
        }

        /// <summary>
        /// Job view columns. Unlike the location, instruments and operators views, this one has no
        /// Identifiers column.
        /// </summary>
        private void InitJobFilterString()
        {
            this.jobFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"));
            this.jobFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("JobID"));
            this.jobFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Customer"));
            this.jobFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Company"));
            this.jobFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"));
            this.jobFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime"));
        }

        private void InitOperatorsFilterString()
        {
            this.operatorsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"));
            this.operatorsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"));
            this.operatorsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"));
            this.operatorsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Operators"));
            this.operatorsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime"));
        }

        /// <summary>
        /// Instrument columns that mirror the window's A_B_MODEL, B_A_MODEL, A_B_SERIAL_NUMBER and
        /// B_A_SERIAL_NUMBER fields.
        /// </summary>
        private void InitInstrumentsFilterString()
        {
            this.instrumentsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"));
            this.instrumentsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"));
            this.instrumentsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"));
            this.instrumentsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("A_B_MODEL"));
            this.instrumentsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("A_B_SERIAL_NUMBER"));
            this.instrumentsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("B_A_MODEL"));
            this.instrumentsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("B_A_SERIAL_NUMBER"));
            this.instrumentsFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime"));
        }

        /// <summary>
        /// Location columns. Locations matches the window field filled by GetLocations.
        /// </summary>
        private void InitLocationFilterString()
        {
            this.locationFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"));
            this.locationFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"));
            this.locationFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"));
            this.locationFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("Locations"));
            this.locationFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime"));
        }

        /// <summary>
        /// Creates a new MeasurementWindowInfo from the current Status, type, Direction, statistics
        /// and per-wavelength fields, replacing any earlier one together with whatever was set on
        /// it. Grading must come first, because the status field and the per-wavelength verdicts
        /// read Status and the statistics' status codes.
        /// </summary>
        private void BuildMeasurementWindow()
        {
            var statusField = new Field
                                    {
                                        Name = "Status",
                                        Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Status"),
                                        Value = OltsProjectPropertiesSetting.GetStatus(this.Status)
                                    };

            var fullFileName = new Field
                                    {
                                        Name = "FullFileName",
                                        Caption = Resource.FullFileName,
                                        Value = TestFile.FileName
                                    };

            var type = new Field
                       {
                           Name = "Type",
                           Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Type"),
                           Value = this.GetMeasurementType(OltsMeasurementStatistics.MeasurementType)
                       };

            // Text from Utilities.GetDirectionString for the current Direction. A Direction edit
            // later writes A->B or B->A directly.
            var direction = new Field
                            {
                                Name = "Direction",
                                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Direction"),
                                Value = Utilities.GetDirectionString(Direction)
                            };

            // A rebuild keeps the id of the current window. The first build uses the test file's
            // current Measurements count.
            var measurementId = new Field
                                {
                                    Name = "MeasurementID",
                                    Caption = "MeasurementID",
                                    Value = this.MeasurementWindowInfo !=null ? this.MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count
                                };

            // Holds the raw DateTime. Callers overwrite it with formatted text after this method
            // returns.
            var testDateTime = new Field
            {
                Name = "TestDateTime",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime"),
                Value = OltsMeasurementStatistics.GeneralInformation.TestDateTime
            };

            // Built before the plug fields. This also sets the identifiers, jobId, company and
            // customer members.
            var measurementIdFields = BuildMeasurementWindowMeasurementIdFields();
            var measurementWinOltsFields = BuildMeasurementWinOltsField();

            MeasurementWindowInfo = new MeasurementWindowInfo(statusField, type, direction, fullFileName, measurementWinOltsFields, measurementId, testDateTime, measurementIdFields);
            // TestDateTime is added after the per-wavelength captions that
            // BuildMeasurementWinOltsField has just appended, which places it after them in the
            // ORL and loss filter views.
            oltsOrlFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime"));
            oltsLossFilterString.Add(OltsProjectPropertiesSetting.CommonResourceManager.GetString("TestDateTime"));
        }

        /// <summary>
        /// Builds the window's plug-specific fields: locations, unit models and serials, operators,
        /// then per-wavelength result fields, then a Diagnostics flag. Each result field carries a
        /// verdict taken from the statistics' status codes, and its caption is added to the
        /// matching filter list if not already there. Field names join the wavelength with a suffix
        /// such as ORLA or LossAToB, so names differ across wavelengths.
        /// </summary>
        private FieldCollection BuildMeasurementWinOltsField()
        {
            var locations = new Field
            {
                Name = "Locations",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Locations"),
                Value = this.GetLocations(this)
            };

            var abModel = new Field
            {
                Name = "A_B_MODEL",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("A_B_MODEL"),
                Value = this.GetUnitAModelValue()
            };

            var baModel = new Field
            {
                Name = "B_A_MODEL",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("B_A_MODEL"),
                Value = this.GetLocationBUnitModelValue()
            };

            var abSerialNo = new Field
            {
                Name = "A_B_SERIAL_NUMBER",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("A_B_SERIAL_NUMBER"),
                Value = this.GetLocationAUnitSerialNoValue()
            };

            var baSerialNo = new Field
            {
                Name = "B_A_SERIAL_NUMBER",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("B_A_SERIAL_NUMBER"),
                Value = this.GetLocationBSerialNoValue()
            };


            var measurementWinOltsFields = new FieldCollection();
            measurementWinOltsFields.Add(locations);
            measurementWinOltsFields.Add(abModel);
            measurementWinOltsFields.Add(baModel);
            measurementWinOltsFields.Add(abSerialNo);
            measurementWinOltsFields.Add(baSerialNo);

            var operators = new Field
            {
                Name = "Operators",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Operators"),
                Value = this.GetOperators(this)
            };

            measurementWinOltsFields.Add(operators);

            // One pass per wavelength key, in the order of the statistics bank. That order also
            // decides the order of the appended filter captions.
            foreach (var waveLength in this.OltsMeasurementStatistics.WaveLengthStatisticsBank.Keys)
            {
                var statistics = this.OltsMeasurementStatistics.WaveLengthStatisticsBank[waveLength];
                // The statistics key becomes an int for names and captions. Convert.ToInt32 rounds
                // to the nearest whole number, with halves going to the even neighbour.
                var wavelength = Convert.ToInt32(waveLength);
                var verdict = Enums.Verdict.None;

                // A Loss measurement shows one loss field per wavelength from the A→B slot. No ORL
                // field comes from this branch.
                if (this.MeasurementType == Resource.Loss)
                {
	                var fieldName = wavelength + " nmLoss";
	                var fieldCaption = wavelength + " nm " + Resource.Loss;
                    WaveLengthLossField(fieldName, fieldCaption, statistics, measurementWinOltsFields, ref verdict);
                    if (!opmLossFilterString.Contains(fieldCaption))
                    {
                        // Inserted before TestDateTime, so that caption stays last in the OPM loss
                        // view.
                        opmLossFilterString.Insert(opmLossFilterString.IndexOf(Common.Properties.Resources.TestDateTime), fieldCaption);
                    }
                }
                else if (Direction == Enums.MeasurementDirection.BA)
                {
                    // For a BA measurement, readings held in the A-side slots are shown under B
                    // labels. An A-side ORL with no B-side ORL becomes a field named ORLB with the
                    // B ORL caption. An A→B loss with no B→A loss becomes the B→A loss field.
                    if (statistics.IsOrla && !statistics.IsOrlb)
                    {
                        var field = new Field
                                    {
                                        Name = wavelength + "ORLB",
                                        Caption =
                                            wavelength + " nm " + Resource.B_Orl,
                                        Value = statistics.OrlAPrefix + string.Format("{0:0.00}", statistics.OrlA)
                                    };
                        verdict = GetVerdict(statistics.OrlAStatus);
                        field.SetVerdict(verdict);
                        field.ShowVerditInMeasurementWindow = true;
                        measurementWinOltsFields.Add(field);
                        if (!oltsOrlFilterString.Contains(field.Caption))
                        {
                            oltsOrlFilterString.Add(wavelength + " nm " + Resource.B_Orl);
                        }
                    }

                    // Example: a BA measurement at 1550 with only LossAB gives a field named
                    // 1550LossBToA, whose value and verdict come from LossAB through
                    // WaveLengthLossField.
                    if (statistics.IsLossAB && !statistics.IsLossBA)
                    {
                        var fieldName = wavelength + "LossBToA";
	                    var fieldCaption = wavelength + " nm " + Resource.B_A_Loss;
                        var lossAToB = WaveLengthLossField(fieldName, fieldCaption, statistics, measurementWinOltsFields, ref verdict);
                        if (!oltsLossFilterString.Contains(lossAToB.Caption))
                        {
                            oltsLossFilterString.Add(wavelength + " nm " + Resource.B_A_Loss);
                        }
                    }
                }
                else
                {
                    // AB, Bidir and None show the A-side ORL and the A→B loss under their own
                    // labels.
                    if (statistics.IsOrla)
                    {
                        var field = new Field
                                    {
                                        Name = wavelength + "ORLA",
                                        Caption = wavelength + " nm " + Resource.A_Orl,
                                        Value = statistics.OrlAPrefix + string.Format("{0:0.00}", statistics.OrlA)
                                    };
                        verdict = GetVerdict(statistics.OrlAStatus);
                        field.SetVerdict(verdict);
                        field.ShowVerditInMeasurementWindow = true;
                        measurementWinOltsFields.Add(field);
                        if (!oltsOrlFilterString.Contains(field.Caption))
                        {
                            oltsOrlFilterString.Add(wavelength + " nm " + Resource.A_Orl);
                        }
                    }

                    if (statistics.IsLossAB)
                    {
                        var field = new Field
                                    {
                                        Name = wavelength + "LossAToB",
                                        Caption = wavelength + " nm " + Resource.A_B_Loss,
                                        Value = statistics.LossABDisplayValue
                                    };

                        // Status 0 gives Pass and 1 gives Fail. The ungraded 3 set by
                        // UpdateMeasurementAfterThresholdApplied gives None.
                        verdict = GetVerdict(statistics.LossABStatus);
                        field.SetVerdict(verdict);
                        field.ShowVerditInMeasurementWindow = true;
                        measurementWinOltsFields.Add(field);
                        if (!oltsLossFilterString.Contains(field.Caption))
                        {
                            oltsLossFilterString.Add(wavelength + " nm " + Resource.A_B_Loss);
                        }
                    }
                }

                // Only Bidir adds an average loss field, and only when either direction has a
                // loss. The value is the statistics' window average formatted to two decimals.
                if (Direction == Enums.MeasurementDirection.Bidir)
                {
                    if (statistics.IsLossBA || statistics.IsLossAB)
                    {
                        var field = new Field
                                    {
                                        Name = wavelength + "Average",
                                        Caption = wavelength + " nm " + Resource.AverageLoss,
                                        Value = string.Format("{0:0.00}", statistics.LossMeasurementWindowAverage)
                                    };
                        verdict = GetVerdict(statistics.LossAverageStatus);
                        field.SetVerdict(verdict);
                        field.ShowVerditInMeasurementWindow = true;
                        measurementWinOltsFields.Add(field);

                        if (!oltsLossFilterString.Contains(field.Caption))
                        {
                            oltsLossFilterString.Add(wavelength + " nm " + Resource.AverageLoss);
                        }
                    }
                }

                // This block and the next run for every type and direction, so a B-side ORL or a
                // B→A loss reading gets its own field.
                if (statistics.IsOrlb)
                {
                    var field = new Field
                                {
                                    Name = wavelength + "ORLB",
                                    Caption = wavelength + " nm " + Resource.B_Orl,
                                    Value = statistics.OrlBPrefix + string.Format("{0:0.00}", statistics.OrlB)
                                };
                    verdict = GetVerdict(statistics.OrlBStatus);
                    field.SetVerdict(verdict);
                    field.ShowVerditInMeasurementWindow = true;
                    measurementWinOltsFields.Add(field);

                    if (!oltsOrlFilterString.Contains(field.Caption))
                    {
                        oltsOrlFilterString.Add(wavelength + " nm " + Resource.B_Orl);
                    }
                }

                if (statistics.IsLossBA)
                {
                    var field = new Field
                                {
                                    Name = wavelength + "LossBToA",
                                    Caption =
                                        wavelength + " nm " + Resource.B_A_Loss,
                                    Value = string.Format("{0:0.00}", statistics.LossBA)
                                };

                    verdict = GetVerdict(statistics.LossBAStatus);
                    field.SetVerdict(verdict);
                    field.ShowVerditInMeasurementWindow = true;
                    measurementWinOltsFields.Add(field);

                    if (!oltsLossFilterString.Contains(field.Caption))
                    {
                        oltsLossFilterString.Add(wavelength + " nm " + Resource.B_A_Loss);
                    }
                }
            }

            // Diagnostics starts false. Its caption matches the Diagnostics column of the loss
            // filter list.
            var Diagnostics = new Field
            {
                Name = "Diagnostics",
                Caption = ServiceRepository.ResourceManager.GetString("Diagnostics"),
                Value = false
            };
            measurementWinOltsFields.Add(Diagnostics);
            return measurementWinOltsFields;
        }

        /// <summary>
        /// Makes a loss field that takes its value and verdict from the A→B slot, whatever the name
        /// and caption say. It adds the field to the collection and returns it, so the caller can
        /// register its caption. The verdict also goes back through the ref argument.
        /// </summary>
        private static Field WaveLengthLossField(string name, string caption, WaveLengthStatistics waveLengthStatistics, FieldCollection measurementWinOltsFields, ref Enums.Verdict verdict)
        {
            var field = new Field
            {
                Name = name,
                Caption = caption,
                Value = waveLengthStatistics.LossABDisplayValue
            };

            verdict = GetVerdict(waveLengthStatistics.LossABStatus);
            field.SetVerdict(verdict);
            field.ShowVerditInMeasurementWindow = true;
            measurementWinOltsFields.Add(field);
            return field;
        }

        /// <summary>
        /// Maps a statistics status code to a verdict: 0 gives Pass, 1 gives Fail, and anything
        /// else, such as the ungraded 3, gives None.
        /// </summary>
        private static Enums.Verdict GetVerdict(int status)
        {
            var verdict = Enums.Verdict.None;
            switch (status)
            {
                case 0:
                    verdict = Enums.Verdict.Pass;
                    break;
                case 1:
                    verdict = Enums.Verdict.Fail;
                    break;
                default:
                    break;
            }
            return verdict;
        }

        /// <summary>
        /// Builds the window's Identifiers, Job ID, Customer and Company fields and stores them in
        /// members. The Update methods later set these through the same names in
        /// MeasurementsIdFields.
        /// </summary>
        private FieldCollection BuildMeasurementWindowMeasurementIdFields()
        {
            var measurementIdFields = new FieldCollection();

            this.identifiers = new Field
            {
                Name = "Identifiers",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers"),
                Value = this.GetIdentifiers()
            };
            this.jobId = new Field
            {
                Name = "Job ID",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("JobID"),
                Value = this.OltsMeasurementStatistics.GeneralInformation.JobId
            };
            this.company = new Field
            {
                Name = "Company",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Company"),
                Value = this.OltsMeasurementStatistics.GeneralInformation.Company
            };
            this.customer = new Field
            {
                Name = "Customer",
                Caption = OltsProjectPropertiesSetting.CommonResourceManager.GetString("Customer"),
                Value = this.OltsMeasurementStatistics.GeneralInformation.Customer
            };
            measurementIdFields.Add(this.identifiers);
            measurementIdFields.Add(this.jobId);
            measurementIdFields.Add(this.customer);
            measurementIdFields.Add(this.company);
            return measurementIdFields;
        }

        /// <summary>
        /// Localized text for the window's Type field. A type other than Loss, OLTS and ORL gives
        /// an empty string.
        /// </summary>
        private string GetMeasurementType(OltsMeasurementType oltsMeasurementType)
        {
            var measurementType = string.Empty;
            switch (oltsMeasurementType)
            {
                case OltsMeasurementType.Loss:
                    measurementType = Resource.Loss;
                    break;
                case OltsMeasurementType.OLTS:
                    measurementType = Resource.OLTSHeader;
                    break;
                case OltsMeasurementType.ORL:
                    measurementType = Resource.ORL;
                    break;
                default:
                    break;
            }
            return measurementType;
        }        

        /// <summary>
        /// Joins operator A and, when it is non-empty and different, operator B with a semicolon
        /// and a space. Example: op1 and op2 give "op1; op2", and op1 twice gives "op1". A reader
        /// object that is not an IMeasure gives an empty string.
        /// </summary>
        private string GetOperators(IMeasurement measurement)
        {
            var operatorsInformation = string.Empty;
            var measure = measurement.MeasurementReaderObject as IMeasure;
            if (measure != null)
            {
                var operatorA = measure.UnitOperator.Operator;
                var operatorB = string.Empty;
                if (measure.UnitOperatorB != null)
                {
                    operatorB = measure.UnitOperatorB.Operator;
                }
                var operatorsInfo = new List<string>();
                if (!string.IsNullOrEmpty(operatorA))
                {
                    operatorsInfo.Add(operatorA);
                }
                if (!string.IsNullOrEmpty(operatorB) && !operatorsInfo.Contains(operatorB))
                {
                    operatorsInfo.Add(operatorB);
                }

                foreach (var info in operatorsInfo)
                {
                    operatorsInformation += info + "; ";
                }
            }
            // Trim treats its argument as a set of characters. It strips any run of semicolons and
            // spaces at both ends, which removes the final separator.
            operatorsInformation = operatorsInformation.Trim("; ".ToCharArray());
            return operatorsInformation;
        }

        /// <summary>
        /// For ordinary files, joins location A (the unit operator's location) and location B (from
        /// the fiber information) the same way GetOperators joins operators. FIP and BaseOltsFile
        /// files go through CommonIdentification.GetLocations instead.
        /// </summary>
        private string GetLocations(IMeasurement measurement)
        {
            var locationsInformation = string.Empty;
	        // The same file-type test appears in GetIdentifiers and in
	        // FillOltsDirectionalResultTable; there it also excludes manual measurements.
	        if (TestFile.FileType != "FIP" && !(TestFile is BaseOltsFile))
	        {
		        var measure = measurement.MeasurementReaderObject as IMeasure;
		        string locationA = string.Empty;
		        string locationB = string.Empty;
		        if (measure != null)
		        {
			        // A null location on the unit operator counts as empty.
			        if (measure.UnitOperator != null)
				        locationA = measure.UnitOperator.Location ?? string.Empty;
			        if (measure.FiberInformation != null)
			        {
				        // Location B is read only when the fiber information is the
				        // FiberInformation class; otherwise it stays empty.
				        var fiberInformation = measure.FiberInformation as FiberInformation;
				        if (fiberInformation != null)
					        locationB = fiberInformation.LocationB;
			        }
		        }
		        var locationInfo = new List<string>();

		        if (!string.IsNullOrEmpty(locationA))
		        {
			        locationInfo.Add(locationA);
		        }
		        if (!string.IsNullOrEmpty(locationB) && !locationInfo.Contains(locationB))
		        {
			        locationInfo.Add(locationB);
		        }

		        foreach (var info in locationInfo)
		        {
			        locationsInformation += info + "; ";
		        }
		        locationsInformation = locationsInformation.Trim("; ".ToCharArray());
	        }
	        else
	        {
				locationsInformation = Common.UI.Controls.Services.CommonIdentification.GetLocations(this);
	        }

            return locationsInformation;
        }

        /// <summary>
        /// Identifiers summary: cable id, then fiber id, skipping empty values and a fiber id equal
        /// to the cable id. FIP files, BaseOltsFile files and manual measurements use
        /// Utilities.GetIdentifiers instead.
        /// </summary>
        private string GetIdentifiers()
        {
            var identifiers = string.Empty;
	        if (TestFile.FileType != "FIP" && !(TestFile is BaseOltsFile) && !(MeasurementReaderObject is ManualMeasurement))
	        {
		        var fiberId = OltsMeasurementStatistics.GeneralInformation.FiberId;
		        var cableId = OltsMeasurementStatistics.GeneralInformation.CableId;

		        var identifiersInfo = new List<string>();
		        if (!string.IsNullOrEmpty(cableId))
		        {
			        identifiersInfo.Add(cableId);
		        }
		        if (!string.IsNullOrEmpty(fiberId) && !identifiersInfo.Contains(fiberId))
		        {
			        identifiersInfo.Add(fiberId);
		        }

		        foreach (var info in identifiersInfo)
		        {
			        identifiers += info + "; ";
		        }
		        identifiers = identifiers.Trim("; ".ToCharArray());
	        }
	        else
	        {
				identifiers = Utilities.GetIdentifiers(this);
	        }

            return identifiers;
        }

        /// <summary>
        /// Wider summary for the single-direction table, built from the statistics: cable id, fiber
        /// id, location A and location B, each added only when non-empty and not already present.
        /// Example: cable C1, fiber F1, location A C1 and an empty location B give "C1; F1".
        /// </summary>
        private string GetIdentifiersForOltsTable()
        {
            var identifiers = string.Empty;
            var fiberId = OltsMeasurementStatistics.GeneralInformation.FiberId;
            var cableId = OltsMeasurementStatistics.GeneralInformation.CableId;
            var locationA = OltsMeasurementStatistics.GeneralInformation.LocationA;
            var locationB = OltsMeasurementStatistics.GeneralInformation.LocationB;
            
            var identifiersInfo = new List<string>();

            if (!string.IsNullOrEmpty(cableId))
            {
                identifiersInfo.Add(cableId);
            }
            if (!string.IsNullOrEmpty(fiberId) && !identifiersInfo.Contains(fiberId))
            {
                identifiersInfo.Add(fiberId);
            }
            if (!string.IsNullOrEmpty(locationA) && !identifiersInfo.Contains(locationA))
            {
                identifiersInfo.Add(locationA);
            }
            if (!string.IsNullOrEmpty(locationB) && !identifiersInfo.Contains(locationB))
            {
                identifiersInfo.Add(locationB);
            }
            foreach (var info in identifiersInfo)
            {
                identifiers += info + "; ";
            }
            identifiers = identifiers.Trim("; ".ToCharArray());

            return identifiers;
        }

        /// <summary>
        /// Writes an edited cable id into the measure when it differs, then mirrors it into the
        /// Identifiers0 field, the window's Identifiers summary and, when the file window has plug
        /// fields, the file's summary. It then re-enters UpdateMeasurements with a field named
        /// Match, which rebuilds the statistics, refreshes matching and regrades.
        /// </summary>
        private void UpdateCableId(Field field)
        {
	        // A synthetic field whose name selects the Match branch of UpdateMeasurements. Passing
	        // it also marks a job modified, as any name other than ApplicationThreshold does.
	        var matchFieldTrigger = new Field("Match", string.Empty);

            var measure = MeasurementReaderObject as IMeasure;
            if (measure?.CableInformation.Id != field.DisplayValue)
            {
                ((IMeasure)MeasurementReaderObject).CableInformation.Id = field.DisplayValue;
                MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[
                                               OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers0"].Value = field.Value;
                // Here and in UpdateFiberId the summary is rebuilt through OltsProperties, while
                // the location updates use Utilities.GetIdentifiers.
                MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = OltsProperties.CreateInstance().GetIdentifiers(this);

                // update response window information
                if (TestFile.FileWindowInfo != null && TestFile.FileWindowInfo.PlugSpecificFields != null && TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                {
                    // The file window shows the summary of the file's first measurement, whichever
                    // measurement was edited.
                    TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = OltsProperties.CreateInstance().GetIdentifiers(TestFile.Measurements[0]);
                }

                UpdateMeasurements(matchFieldTrigger);
            }
        }

        /// <summary>
        /// Writes an edited operator B when the measure has B unit information and the value
        /// differs. It then updates the General identification field named like the edited field
        /// and rebuilds the window's Operators summary.
        /// </summary>
        private void UpdateOperatorB(Field field)
        {
            var measure = MeasurementReaderObject as IMeasure;
            if (measure != null && measure.UnitInformationB != null)
            {
                if (measure.UnitOperatorB.Operator != field.DisplayValue)
                {
                    measure.UnitOperatorB.Operator = field.DisplayValue;
                    MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList
                        [OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields[field.Name].Value
                        = field.Value;
                    MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = this.GetOperators(this);
                }
            }
        }

        /// <summary>
        /// Writes an edited location B into the measure's fiber information, the Identifiers3 field
        /// and the statistics, so summaries built before the Match rebuild see the new value. It
        /// then refreshes the Locations and Identifiers summaries and the file window, and triggers
        /// Match as UpdateCableId does.
        /// </summary>
        private void UpdateLocationB(Field field)
        {
	        var matchFieldTrigger = new Field("Match", string.Empty);

			var measure = MeasurementReaderObject as IMeasure;
            if (measure != null && ((FiberInformation)measure.FiberInformation).LocationB != field.DisplayValue)
            {
                ((FiberInformation)measure.FiberInformation).LocationB = field.DisplayValue;
                MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers3"].Value = field.Value;
                OltsMeasurementStatistics.GeneralInformation.LocationB = field.Value.ToString();
                MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = this.GetLocations(this);
                MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);

                // update response window information
                if (TestFile.FileWindowInfo != null && TestFile.FileWindowInfo.PlugSpecificFields != null && TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                {
                    TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(TestFile.Measurements[0]);
                }
                UpdateMeasurements(matchFieldTrigger);
            }
        }

        /// <summary>
        /// Job id edits go to the measure's job information, the General identification field and
        /// the window's Job ID field. Unlike location and cable edits, they trigger no Match
        /// rebuild.
        /// </summary>
        private void UpdateJobId(Field field)
        {
            var measure = MeasurementReaderObject as IMeasure;
            if (measure?.JobInformation.Id != field.DisplayValue)
            {
                ((IMeasure)this.MeasurementReaderObject).JobInformation.Id = field.DisplayValue;
                MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields[field.Name].Value = field.Value;
                MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
            }
        }

        /// <summary>
        /// Operator A edits go to the measure's unit operator and to the General identification
        /// field. The Operators summary is then rebuilt from the measure.
        /// </summary>
        private void UpdateOperatorA(Field field)
        {
            var measure = MeasurementReaderObject as IMeasure;
            if (measure?.UnitOperator.Operator != field.DisplayValue)
            {
                ((IMeasure)MeasurementReaderObject).UnitOperator.Operator = field.DisplayValue;
                MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields[field.Name].Value = field.Value;
                MeasurementWindowInfo.PlugSpecificFields["Operators"].Value = this.GetOperators(this);
            }
        }

        /// <summary>
        /// Location A is stored as the unit operator's location on the measure, the value
        /// GetLocations reads first. The edit also updates Identifiers2, the statistics, both
        /// summaries and the file window, then triggers Match.
        /// </summary>
        private void UpdateLocationA(Field field)
        {
	        var matchFieldTrigger = new Field("Match", string.Empty);

			var measure = MeasurementReaderObject as IMeasure;
            if (measure?.UnitOperator.Location != field.DisplayValue)
            {
                ((IMeasure)MeasurementReaderObject).UnitOperator.Location = field.DisplayValue;
                MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers2"].Value = field.Value;
                OltsMeasurementStatistics.GeneralInformation.LocationA = field.Value.ToString();
                MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = this.GetLocations(this);
                MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);

                // update response window information
                if (TestFile.FileWindowInfo != null && TestFile.FileWindowInfo.PlugSpecificFields != null && TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
                {
                    TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(TestFile.Measurements[0]);
                }
                UpdateMeasurements(matchFieldTrigger);
            }
        }

        /// <summary>
        /// Comment edits apply only when the fiber information is the FiberInformation class and
        /// the text differs. They touch the measure and the comments field, and nothing in the
        /// window.
        /// </summary>
        private void UpdateComments(Field field)
        {
            var measure = MeasurementReaderObject as IMeasure;
            var fiberInformation = measure?.FiberInformation as FiberInformation;
            if (fiberInformation != null && fiberInformation.Comment != field.DisplayValue)
            {
                fiberInformation.Comment = field.DisplayValue;
                MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("AdditionalInformation")].Fields[field.Name].Value = field.Value;
            }
        }

        /// <summary>
        /// Customer name edits go to the measure's job information, the General identification
        /// field and the window's Customer field.
        /// </summary>
        private void UpdateCustomer(Field field)
        {
            var measure = MeasurementReaderObject as IMeasure;
            if (measure?.JobInformation.CustomerName != field.DisplayValue)
            {
                ((IMeasure)MeasurementReaderObject).JobInformation.CustomerName = field.DisplayValue;
                MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields[field.Name].Value = field.Value;
                MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
            }
        }

        /// <summary>
        /// The same path as customer edits, for the company name.
        /// </summary>
        private void UpdateCompany(Field field)
        {
            var measure = MeasurementReaderObject as IMeasure;
            if (measure?.JobInformation.CompanyName != field.DisplayValue)
            {
                ((IMeasure)MeasurementReaderObject).JobInformation.CompanyName = field.DisplayValue;
                MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("GeneralIdentification")].Fields[field.Name].Value = field.Value;
                MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
            }
        }

        /// <summary>
        /// Routes an edit by field name. Several names lead to one update because a value appears
        /// in more than one place: General identification uses names such as Fiber ID and Operator
        /// A, while the fixed identifier fields are Identifiers0 to Identifiers3. Names without a
        /// case, such as Direction or Match, do nothing here.
        /// </summary>
        private void UpdateOpticalData(Field field)
        {
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(field);
                    break;
                case "Fiber ID":
                case "Identifiers1":
                    UpdateFiberId(field);
                    break;
                case "CABLE_ID":
                case "Identifiers0":
                    UpdateCableId(field);
                    break;
                case "Company":
                    UpdateCompany(field);
                    break;
                case "Customer":
                    UpdateCustomer(field);
                    break;
                case "Comments":
                    UpdateComments(field);
                    break;
                case "location":
                case "Identifiers2":
                case "Location A":
                    UpdateLocationA(field);
                    break;
                case "Operator A":
                    UpdateOperatorA(field);
                    break;
                case "Identifiers3":
                case "Location B":
                    UpdateLocationB(field);
                    break;
                case "Operator B":
                    UpdateOperatorB(field);
                    break;
            }
        }

        /// <summary>
        /// Used after a direction change. It puts the identification groups back into
        /// MeasurementData and builds a new window that keeps the status, type, direction, file
        /// name, id, test time and id fields but recomputes the per-wavelength fields for the new
        /// Direction. It then rebuilds the result tables.
        /// </summary>
        private void UpdateDirection()
        {
            MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")] = identificationGroups;
            MeasurementWindowInfo = new MeasurementWindowInfo(MeasurementWindowInfo.Status, MeasurementWindowInfo.Type, MeasurementWindowInfo.Direction, MeasurementWindowInfo.FullFileName, BuildMeasurementWinOltsField(), MeasurementWindowInfo.MeasurementId, MeasurementWindowInfo.TestDateTime, MeasurementWindowInfo.MeasurementsIdFields);
            BuildResultTable();
        }

        #region Result Tables

        /// <summary>
        /// The main table is always built. The single-direction table is added for every direction
        /// except Bidir, None included.
        /// </summary>
        private void BuildResultTable()
        {
            BuildOltsTable();
            if (Direction != Enums.MeasurementDirection.Bidir)
            {
                BuildOltsDirectionalTable();
            }
        }

        /// <summary>
        /// Main table, in this column order: visible text columns, int status columns (lossab,
        /// lossba, avgloss, orla, orlb) holding 0 for Pass, 1 for Fail or 3 for ungraded, then
        /// numeric data columns. Loss and ORL columns carry the matching threshold collection, and
        /// the Average column the per-km one. MeasurementResultData is cleared first, so this table
        /// is its first entry.
        /// </summary>
        private void BuildOltsTable()
        {
            var oltsResultTable = new ResultDataTable("OltsTablePage");
            oltsResultTable.Columns.Add(BuildOltsTableColumn(Resource.Identifiers, typeof(string), 2, null));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(Resource.RT_WaveLength, typeof(int), 0, "nm"));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(Resource.RT_LossAB, typeof(string), 2, "dB", this.lossThresholds));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(Resource.RT_RefAB, typeof(string), 2, "dB"));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(Resource.RT_LossBA, typeof(string), 2, "dB", this.lossThresholds));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(Resource.RT_RefBA, typeof(string), 2, "dB"));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(Resource.RT_Average, typeof(string), 2, "dB", this.lossKmThresholds));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(Resource.RT_ORLA, typeof(string), 2, "dB", this.orlThresholds));
            oltsResultTable.Columns.Add(BuildOltsTableColumn(Resource.RT_ORLB, typeof(string), 2, "dB", this.orlThresholds));
            // The caption includes the display distance unit. The same string.Format call is used
            // as the row key when filling, so the two must stay in step.
            oltsResultTable.Columns.Add(BuildOltsTableColumn(string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit), typeof(string), 3, OltsApplicationPreference.OltsDistanceUnit.ToString()));

            oltsResultTable.Columns.Add(BuildOltsTableColumn("lossab", typeof(int)));
            oltsResultTable.Columns.Add(BuildOltsTableColumn("lossba", typeof(int)));
            oltsResultTable.Columns.Add(BuildOltsTableColumn("avgloss", typeof(int)));
            oltsResultTable.Columns.Add(BuildOltsTableColumn("orla", typeof(int)));
            oltsResultTable.Columns.Add(BuildOltsTableColumn("orlb", typeof(int)));

            oltsResultTable.Columns.Add(BuildOltsTableColumn("LossABData", typeof(double), 2, "dB", this.lossThresholds));
            oltsResultTable.Columns.Add(BuildOltsTableColumn("LossBAData", typeof(double), 2, "dB", this.lossThresholds));
            oltsResultTable.Columns.Add(BuildOltsTableColumn("ORLABData", typeof(double), 2, "dB", this.orlThresholds));
            oltsResultTable.Columns.Add(BuildOltsTableColumn("ORLBAData", typeof(double), 2, "dB", this.orlThresholds));
            oltsResultTable.Columns.Add(BuildOltsTableColumn("FIBERLENGTHDATA", typeof(double), 3, OltsApplicationPreference.OltsDistanceUnit.ToString()));

            // Clearing here also drops a single-direction table from an earlier build.
            // BuildResultTable then adds a fresh one after this table.
            MeasurementResultData.Clear();
            FillOltsResultTable(oltsResultTable);
            MeasurementResultData.Add(oltsResultTable);

        }

        /// <summary>
        /// Adds one row per wavelength that has statistics. For BA, A-side and B-side values are
        /// swapped, so the A-side reading lands in the B→A columns and status columns, and the
        /// other way round. Every other direction maps them straight. A NaN or infinite value shows
        /// as ---.
        /// </summary>
        private void FillOltsResultTable(ResultDataTable aOltsResultTable)
        {
            foreach (var waveLength in this.OltsMeasurementStatistics.WaveLengthStatisticsBank.Keys)
            {
                // Rounded to an int as in the window fields, so the wavelength column matches
                // their captions.
                var wavelength = Convert.ToInt32(waveLength);
                var waveLengthStatistics = this.OltsMeasurementStatistics.WaveLengthStatisticsBank[waveLength];

                // Wavelengths without statistics get no row in this table, unlike in the
                // single-direction table.
                if (waveLengthStatistics.WaveLengthHasStatistics)
                {
                    switch (Direction)
                    {
                        case Enums.MeasurementDirection.BA:
                            {
                                var row = aOltsResultTable.NewRow();

                                row[Resource.Identifiers] = identifiers.DisplayValue;
                                // Status columns are swapped like the values: the A-side codes
                                // fill lossba and orlb.
                                row["lossab"] = waveLengthStatistics.LossBAStatus;
                                row["lossba"] = waveLengthStatistics.LossABStatus;
                                row["avgloss"] = waveLengthStatistics.LossAverageStatus;
                                row["orla"] = waveLengthStatistics.OrlBStatus;
                                row["orlb"] = waveLengthStatistics.OrlAStatus;
                                row[Resource.RT_WaveLength] = wavelength;

                                var formatter = OltsFormatter.CurrentFormatter;

                                row["LossABData"] = Math.Round(waveLengthStatistics.LossBA, 2);
                                row["LossBAData"] = Math.Round(waveLengthStatistics.LossAB, 2);
                                row["ORLABData"] = Math.Round(waveLengthStatistics.OrlB, 2);
                                row["ORLBAData"] = Math.Round(waveLengthStatistics.OrlA, 2);

                                // Copies the A ORL prefix into the B prefix on the statistics
                                // object itself. It stays that way until the statistics are
                                // rebuilt.
                                waveLengthStatistics.OrlBPrefix = waveLengthStatistics.OrlAPrefix;
                                if (double.IsNaN(waveLengthStatistics.LossAB) || double.IsInfinity(waveLengthStatistics.LossAB))
                                {
                                    row[Resource.RT_LossBA] = "---";
                                }
                                else
                                {
                                    row[Resource.RT_LossBA] = waveLengthStatistics.LossABDisplayValue;
                                }
                                if (double.IsNaN(waveLengthStatistics.RefAB) || double.IsInfinity(waveLengthStatistics.RefAB))
                                {
                                    row[Resource.RT_RefBA] = "---";
                                }
                                else
                                {
                                    row[Resource.RT_RefBA] = waveLengthStatistics.RefABDisplayValue;
                                }
                                
                                if (double.IsNaN(waveLengthStatistics.LossBA) || double.IsInfinity(waveLengthStatistics.LossBA))
                                {
                                    row[Resource.RT_LossAB] = "---";
                                }
                                else
                                {
                                    // The B-side slot values are formatted with the power-meter
                                    // formatter's threshold-loss format. The A-side ones come
                                    // ready-made as display values from the statistics.
                                    row[Resource.RT_LossAB] = PMFormatter.CurrentFormatter.FormatThresholdLoss(waveLengthStatistics.LossBA);
                                }
                                if (double.IsNaN(waveLengthStatistics.RefBA) || double.IsInfinity(waveLengthStatistics.RefBA))
                                {
                                    row[Resource.RT_RefAB] = "---";
                                }
                                else
                                {
                                    row[Resource.RT_RefAB] = PMFormatter.CurrentFormatter.FormatThresholdLoss(waveLengthStatistics.RefBA);
                                }

                                // The average needs both directional losses to be finite.
                                // Otherwise the cell holds NaN formatted with the current
                                // culture's NaN symbol, not ---.
                                if ((double.IsInfinity(waveLengthStatistics.LossAB) || double.IsInfinity(waveLengthStatistics.LossBA)) || (double.IsNaN(waveLengthStatistics.LossBA) || double.IsNaN(waveLengthStatistics.LossAB)))
                                {
                                    row[Resource.RT_Average] = string.Format("{0:0.00}", Double.NaN);
                                }
                                else
                                {
                                    row[Resource.RT_Average] = PMFormatter.CurrentFormatter.FormatThresholdLoss(waveLengthStatistics.LossMeasurementWindowAverage);
                                }
                                if (double.IsNaN(waveLengthStatistics.OrlB) || double.IsInfinity(waveLengthStatistics.OrlB))
                                {
                                    row[Resource.RT_ORLA] = "---";
                                }
                                else
                                {
                                    row[Resource.RT_ORLA] = waveLengthStatistics.OrlAPrefix + formatter.FormatOrl(waveLengthStatistics.OrlA);
                                }
                                if (double.IsNaN(waveLengthStatistics.OrlA) || double.IsInfinity(waveLengthStatistics.OrlA))
                                {
                                    row[Resource.RT_ORLB] = "---";
                                }
                                else
                                {
                                    row[Resource.RT_ORLB] = waveLengthStatistics.OrlBPrefix + formatter.FormatOrl(waveLengthStatistics.OrlA);
                                }

                                // Fiber length is shown when it is a number. The text uses the
                                // shared formatter, switched here to auto-formatting in the
                                // preferred unit. The data column converts from metres (Unit.m) to
                                // that unit and rounds to 3 decimals. A NaN length gives --- and
                                // NaN.
                                if (!double.IsNaN(OltsMeasurementStatistics.GeneralInformation.FiberLength))
                                {
                                    formatter.AutoFormatDistance = true;
                                    formatter.DistanceUnit = OltsApplicationPreference.OltsDistanceUnit;
                                    row[string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)] = formatter.FormatDistance(OltsMeasurementStatistics.GeneralInformation.FiberLength, false);

                                    row["FIBERLENGTHDATA"] = Math.Round(OltsApplicationPreference.ApplyDistanceUnit(OltsMeasurementStatistics.GeneralInformation.FiberLength, Unit.m,
                                                                       OltsApplicationPreference.OltsDistanceUnit), 3);
                                }
                                else
                                {
                                    row[string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)] = "---";

                                    row["FIBERLENGTHDATA"] = double.NaN;
                                }

                                aOltsResultTable.Rows.Add(row);
                                break;
                            }
                        // AB, Bidir and None: each value goes to the column with its own label.
                        default:
                            {
                                var row = aOltsResultTable.NewRow();
                                row[Resource.Identifiers] = identifiers.DisplayValue;
                                row["lossab"] = waveLengthStatistics.LossABStatus;
                                row["lossba"] = waveLengthStatistics.LossBAStatus;
                                row["avgloss"] = waveLengthStatistics.LossAverageStatus;
                                row["orla"] = waveLengthStatistics.OrlAStatus;
                                row["orlb"] = waveLengthStatistics.OrlBStatus;
                                row[Resource.RT_WaveLength] = wavelength;

                                var formatter = OltsFormatter.CurrentFormatter;

                                row["LossABData"] = Math.Round(waveLengthStatistics.LossAB, 2);
                                row["LossBAData"] = Math.Round(waveLengthStatistics.LossBA, 2);
                                row["ORLABData"] = Math.Round(waveLengthStatistics.OrlA, 2);
                                row["ORLBAData"] = Math.Round(waveLengthStatistics.OrlB, 2);

                                if (double.IsNaN(waveLengthStatistics.LossAB) || double.IsInfinity(waveLengthStatistics.LossAB))
                                {
                                    row[Resource.RT_LossAB] = "---";
                                }
                                else
                                {
                                    row[Resource.RT_LossAB] = waveLengthStatistics.LossABDisplayValue;
                                }
                                if (double.IsNaN(waveLengthStatistics.RefAB) || double.IsInfinity(waveLengthStatistics.RefAB))
                                {
                                    row[Resource.RT_RefAB] = "---";
                                }
                                else
                                {
                                    row[Resource.RT_RefAB] = waveLengthStatistics.RefABDisplayValue;
                                }

                                if (double.IsNaN(waveLengthStatistics.LossBA) || double.IsInfinity(waveLengthStatistics.LossBA))
                                {
                                    row[Resource.RT_LossBA] = "---";
                                }
                                else
                                {
                                    row[Resource.RT_LossBA] = PMFormatter.CurrentFormatter.FormatThresholdLoss(waveLengthStatistics.LossBA);
                                }
                                if (double.IsNaN(waveLengthStatistics.RefBA) || double.IsInfinity(waveLengthStatistics.RefBA))
                                {
                                    row[Resource.RT_RefBA] = "---";
                                }
                                else
                                {
                                    row[Resource.RT_RefBA] = PMFormatter.CurrentFormatter.FormatThresholdLoss(waveLengthStatistics.RefBA);
                                }

                                if ((double.IsInfinity(waveLengthStatistics.LossAB) || double.IsInfinity(waveLengthStatistics.LossBA)) || (double.IsNaN(waveLengthStatistics.LossBA) || double.IsNaN(waveLengthStatistics.LossAB)))
                                {
                                    row[Resource.RT_Average] = string.Format("{0:0.00}", Double.NaN);
                                }
                                else
                                {
                                    row[Resource.RT_Average] = PMFormatter.CurrentFormatter.FormatThresholdLoss(waveLengthStatistics.LossMeasurementWindowAverage);
                                }
                                if (double.IsNaN(waveLengthStatistics.OrlA) || double.IsInfinity(waveLengthStatistics.OrlA))
                                {
                                    row[Resource.RT_ORLA] = "---";
                                }
                                else
                                {
                                    row[Resource.RT_ORLA] = waveLengthStatistics.OrlAPrefix + formatter.FormatOrl(waveLengthStatistics.OrlA);
                                }
                                if (double.IsNaN(waveLengthStatistics.OrlB) || double.IsInfinity(waveLengthStatistics.OrlB))
                                {
                                    row[Resource.RT_ORLB] = "---";
                                }
                                else
                                {
                                    row[Resource.RT_ORLB] = waveLengthStatistics.OrlBPrefix + formatter.FormatOrl(waveLengthStatistics.OrlB);
                                }

                                if (!double.IsNaN(OltsMeasurementStatistics.GeneralInformation.FiberLength))
                                {
                                    formatter.AutoFormatDistance = true;
                                    formatter.DistanceUnit = OltsApplicationPreference.OltsDistanceUnit;
                                    row[string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)] = formatter.FormatDistance(OltsMeasurementStatistics.GeneralInformation.FiberLength, false);

                                    row["FIBERLENGTHDATA"] = Math.Round(OltsApplicationPreference.ApplyDistanceUnit(OltsMeasurementStatistics.GeneralInformation.FiberLength, Unit.m, OltsApplicationPreference.OltsDistanceUnit), 3);
                                }
                                else
                                {
                                    row[string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)] = "---";
                                    row["FIBERLENGTHDATA"] = double.NaN;
                                }

                                aOltsResultTable.Rows.Add(row);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Single-direction table named OltsSingdiTablePage, with one loss, one reference and one
        /// ORL column, two status columns and fiber length. It is appended after the main table,
        /// and all three value columns carry the loss thresholds.
        /// </summary>
        private void BuildOltsDirectionalTable()
        {
            var oltsBiDirectionalResultTable = new ResultDataTable("OltsSingdiTablePage");
            oltsBiDirectionalResultTable.Columns.Add(BuildOltsTableColumn(Resource.Identifiers, typeof(string), 2, null));
            oltsBiDirectionalResultTable.Columns.Add(BuildOltsTableColumn(Resource.RT_WaveLength, typeof(string), 0, null));
            oltsBiDirectionalResultTable.Columns.Add(BuildOltsTableColumn(string.Format("{0} ({1})", Resource.Loss, Resource.Loss_PowerUnit), typeof(string), 2, "dB", lossThresholds));
            oltsBiDirectionalResultTable.Columns.Add(BuildOltsTableColumn(Resource.RT_Ref, typeof(string), 2, "dB", lossThresholds));
            oltsBiDirectionalResultTable.Columns.Add(BuildOltsTableColumn(string.Format("{0} ({1})", Resource.ORL, Resource.Loss_PowerUnit), typeof(string), 2, "dB", lossThresholds));
            oltsBiDirectionalResultTable.Columns.Add(BuildOltsTableColumn("lossab", typeof(int)));
            oltsBiDirectionalResultTable.Columns.Add(BuildOltsTableColumn("orla", typeof(int)));
            oltsBiDirectionalResultTable.Columns.Add(BuildOltsTableColumn(string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit), typeof(string), 3, OltsApplicationPreference.OltsDistanceUnit.ToString()));
            FillOltsDirectionalResultTable(oltsBiDirectionalResultTable);
            MeasurementResultData.Add(oltsBiDirectionalResultTable);
        }

        /// <summary>
        /// Adds a row for every wavelength key, reading only the A-side slots (LossAB, RefAB, OrlA
        /// and their status codes). A wavelength without statistics still gets a row holding just
        /// identifiers and wavelength. Identifiers come from the window summary, except for
        /// ordinary files with non-manual measurements, which use GetIdentifiersForOltsTable. The
        /// window must therefore already exist.
        /// </summary>
        private void FillOltsDirectionalResultTable(ResultDataTable oltsBiDirectionalResultTable)
        {
            // The bank keys are already distinct. This copies them into a list in the bank's
            // order.
            var waveLengthBank = new List<double>();
            foreach (var waveLength in OltsMeasurementStatistics.WaveLengthStatisticsBank.Keys)
            {
                if (!waveLengthBank.Contains(waveLength))
                    waveLengthBank.Add(waveLength);
            }

            //For Olts Table Only
            string oltsTableIdentifiers = MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            if (TestFile.FileType != "FIP" && !(TestFile is BaseOltsFile) && !(MeasurementReaderObject is ManualMeasurement))
            {
                oltsTableIdentifiers = GetIdentifiersForOltsTable();
            }

            foreach (var wave in waveLengthBank)
            {
                var row = oltsBiDirectionalResultTable.NewRow();
                row[Resource.Identifiers] = oltsTableIdentifiers;
                row[Resource.RT_WaveLength] = wave;

                var wavelengthStatistic = OltsMeasurementStatistics.WaveLengthStatisticsBank[wave];
                var formatter = OltsFormatter.CurrentFormatter;

                if (wavelengthStatistic.WaveLengthHasStatistics)
                {
                    // Each cell shows --- for a NaN or infinite value. The ORL text gets the
                    // statistics' A prefix.
                    row[string.Format("{0} ({1})", Resource.Loss, Resource.Loss_PowerUnit)] = (double.IsNaN(wavelengthStatistic.LossAB) || double.IsInfinity(wavelengthStatistic.LossAB)) ? "---" : wavelengthStatistic.LossABDisplayValue;
                    row[Resource.RT_Ref] = (double.IsNaN(wavelengthStatistic.RefAB) || double.IsInfinity(wavelengthStatistic.RefAB)) ? "---" : wavelengthStatistic.RefABDisplayValue;
                    row[string.Format("{0} ({1})", Resource.ORL, Resource.Loss_PowerUnit)] = (double.IsNaN(wavelengthStatistic.OrlA) || double.IsInfinity(wavelengthStatistic.OrlA)) ? "---" : wavelengthStatistic.OrlAPrefix + formatter.FormatOrl(wavelengthStatistic.OrlA);


                    // Only the text column is filled here; this table has no FIBERLENGTHDATA
                    // column.
                    if (!Double.IsNaN(OltsMeasurementStatistics.GeneralInformation.FiberLength))
                    {
                        formatter.AutoFormatDistance = true;
                        formatter.DistanceUnit = OltsApplicationPreference.OltsDistanceUnit;
                        row[string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)] = formatter.FormatDistance(OltsMeasurementStatistics.GeneralInformation.FiberLength, false);
                    }
                    else
                    {
                        row[string.Format(Resource.RT_FiberLength, OltsApplicationPreference.DisPlayDistanceUnit)] = "---";
                    }
                    // Status codes are set only when the wavelength has statistics; otherwise
                    // these cells stay empty.
                    row["lossab"] = wavelengthStatistic.LossABStatus;
                    row["orla"] = wavelengthStatistic.OrlAStatus;
                }
                oltsBiDirectionalResultTable.Rows.Add(row);
            }
        }

		/// <summary>
		/// Thin factory. The status columns rely on the defaults: 0 digits, an empty unit and no
		/// thresholds.
		/// </summary>
		private static ResultDataColumn BuildOltsTableColumn(string columnName, Type dataType, ushort significantDigit = 0, string unit = "", ThresholdItemCollection thresholdItems = null)
		{
			var o = new ResultDataColumn(columnName, dataType, significantDigit, unit, thresholdItems);
			return o;
		}



		#endregion

		#region Update Data

		/// <summary>
		/// Entry point for every change. It first marks a job modified (except for
		/// ApplicationThreshold), rebuilds identification if MeasurementData is empty, and applies
		/// the field as an identity edit. That edit is a fiber id by caption for FIP and
		/// BaseOltsFile files, a custom identifier when the caption is Value or FieldCaption, or
		/// otherwise a dispatch to UpdateOpticalData by name. A second dispatch by name then runs
		/// the rebuilds for threshold, fiber id, Match, time-format and Direction changes.
		/// </summary>
		public void UpdateMeasurements(Field field)
		{
			if (this.JobFileDetails != null)
			{
				// ApplicationThreshold marks an application-wide threshold change. It is not
				// treated as an edit of this job or, further down, of the file.
				if (!field.Name.Equals("ApplicationThreshold"))
				{
					this.JobFileDetails.IsModified = true;
				}
			}
			// An empty MeasurementData is rebuilt first, because the updates below index into the
			// Identification group.
			if (this.MeasurementData.Count == 0)
			{
				BuildIdentification();
			}

			var isFiberIdAssigned = false;
			if (TestFile.FileType == "FIP")
			{
				// The caption is compared case-insensitively with both the localized fiber id text
				// and the literal fiber id. FIP files pass true to AssignFiberId; BaseOltsFile
				// files pass false below.
				if (Common.Properties.Resources.FiberId.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "fiber id")//DO NOT localize
				{
					CommonIdentification.AssignFiberId(field, this, true);
					isFiberIdAssigned = true;
				}
			}

			var baseOltsFile = TestFile as BaseOltsFile;
			// BaseOltsFile fiber id edits are handled only when the FIP branch did not already
			// take the field.
			if (!isFiberIdAssigned && baseOltsFile != null)
			{
				if (Common.Properties.Resources.FiberId.ToLower().ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "fiber id")//DO NOT localize
				{
					CommonIdentification.AssignFiberId(field, this, false);
					isFiberIdAssigned = true;
				}
			}

			if (!isFiberIdAssigned)
			{
				//OLTS Manual Measurement Custom Identifier, to avoid cast issue to Kernos.Optical.Measure
				object measurementObject = this.MeasurementReaderObject;
				ManualMeasurement manualMeasurement = measurementObject as ManualMeasurement;

				// Value and FieldCaption captions mark an edit of a custom identifier, not a fixed
				// field.
				if (field.Caption == "Value" || field.Caption == "FieldCaption")//DO NOT Localize
				{
					// Measure is the only other reader type handled for custom identifiers; other
					// types leave such an edit unapplied.
					Measure measure = measurementObject as Measure;
					if (manualMeasurement != null)
					{
						var fieldName = field.Name;
						// The custom index is the number left after removing Identifiers from the
						// name, so Identifiers4 gives 4. When no number remains, TryParse leaves
						// the index at 0.
						fieldName = fieldName.Replace("Identifiers", string.Empty);
						int fieldIdentifier;
						int.TryParse(fieldName, out fieldIdentifier);

						OltsIdentificationInformation.UpdateOltsCustom(manualMeasurement.CustomIDList, field, ServiceRepository.ResourceManager, fieldName, fieldIdentifier);
						// The identifiers group is rebuilt from the updated custom list and
						// replaces the old group. The Locations summary and matching are refreshed
						// afterwards.
						this.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")] = OltsIdentificationInformation.BuildCustomIdentifier(manualMeasurement, ServiceRepository.ResourceManager, Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value));
						this.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = CommonIdentification.GetLocations(this);
						CommonIdentification.UpdateMatchingIdentifiers(this, ServiceRepository.MatchingService, true, false);
					}
					else if (measure != null)
					{
						CustomIdentifiers.UpdateCustomIdentifiers(measure, field, this,
																  ServiceRepository.MatchingService);
					}
				}
				else
				{
					// Fixed-field edits, and trigger fields such as Threshold, Match or Direction,
					// pass through here. Names without a case do nothing.
					this.UpdateOpticalData(field);
				}
			}

			// Threshold change. For a power-meter measure, each data item's state is regraded
			// first. Then statistics, thresholds, verdicts, window, tables, threshold identifier
			// and file window are rebuilt in that order, since each step reads what the one before
			// produced.
			if (field.Name == "Threshold" || field.Name == "APPLYCONFIG" || field.Name == "ApplicationThreshold")
			{
				var measure = MeasurementReaderObject as PMMeasure;
				if (measure != null)
				{
					// Each data item's MeasureState is rewritten by GetMeasureState under the
					// current thresholds.
					foreach (PMMeasureData data in measure.Measures)
					{
						data.MeasureState = GetMeasureState(data);
					}
				}

				OltsMeasurementStatistics = new OltsMeasurementStatistics(MeasurementReaderObject as IMeasure, TestFile.FileType);
				BuildThresholdInformation();
				UpdateMeasurementAfterThresholdApplied();
				UpdateMeasurementWindowInfo();
				BuildResultTable();
				MeasurementSupportUtilities.UpdateThresholdIdentifier(this);
				UpdateFileWindowInfo();
				if (!field.Name.Equals("ApplicationThreshold"))
				{
					TestFile.IsModified = true;
				}
			}
			else if (field.Name == "Fiber ID")//DO NOT localize
			{
				UpdateFiberId(field);
			}
			else if (field.Name == "Match")
			{
				// Match, sent by the cable and location updates. It rebuilds the statistics from
				// the edited measure, refreshes matching and regrades. Window and tables are not
				// rebuilt here.
				OltsMeasurementStatistics = new OltsMeasurementStatistics(MeasurementReaderObject as IMeasure, TestFile.FileType);
				UpdateMatchingIdentifiers();
				UpdateMeasurementAfterThresholdApplied();
			}

			else if (field.Name == "SHOWTIMEDIFFERENCE" || field.Name == "TIMEFORMAT")
			{

				// Time-format settings changed. The Test time field is replaced by the shared
				// probe helper, which needs the reader object to be a Measure, then the window and
				// the file window are refreshed.
				MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("GeneralIdentification")].Fields["Test time"] = Probe.Classes.GeneralIdentification.GetGeneralIdentificationTestTime((Measure)MeasurementReaderObject, ServiceRepository.ApplicationSetting);
				UpdateMeasurementWindowInfo();
				UpdateFileWindowInfo();
			}
			else if (field.Name == "Direction")
			{
				// The new direction is stored on the file and on this measurement, and, through
				// CustomIdentifiers.SetDirection, on the measure's data.
				TestFile.Direction = (Enums.MeasurementDirection)field.Value;
				this.Direction = (Enums.MeasurementDirection)field.Value;
				//Sets the direction in the PMMeasureData 
				CustomIdentifiers.SetDirection(MeasurementReaderObject as Measure, this.Direction);

				// Only AB and BA change the direction text. Other values leave the existing text
				// in both windows.
				if (this.Direction == Enums.MeasurementDirection.AB)
				{
					MeasurementWindowInfo.Direction.Value = "A->B";
					TestFile.FileWindowInfo.Direction.Value = "A->B";
				}
				else if (this.Direction == Enums.MeasurementDirection.BA)
				{
					MeasurementWindowInfo.Direction.Value = "B->A";
					TestFile.FileWindowInfo.Direction.Value = "B->A";

				}
				TestFile.IsModified = true;
				// Identification is rebuilt because the unit model and serial values depend on
				// Direction.
				BuildIdentification();
				UpdateOpticalData(field);
				// The window's model and serial fields are refreshed from the rebuilt Location A
				// and Location B groups.
				MeasurementWindowInfo.PlugSpecificFields["A_B_MODEL"].Value = MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationA")].Fields["Unit model"].DisplayValue;
				MeasurementWindowInfo.PlugSpecificFields["A_B_SERIAL_NUMBER"].Value = MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationA")].Fields["Unit Serial Number"].Value;
				MeasurementWindowInfo.PlugSpecificFields["B_A_MODEL"].Value = MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB")].Fields["Unit model"].Value;
				MeasurementWindowInfo.PlugSpecificFields["B_A_SERIAL_NUMBER"].Value = MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("LocationB")].Fields["Unit Serial Number"].Value;
				// Rebuilds the window's per-wavelength fields and the result tables for the new
				// direction.
				UpdateDirection();
			}
        }

        /// <summary>
        /// A manual measurement (211) holds its maximum loss limits in dB, where this plug-in holds a loss limit
        /// as the watt ratio of its negated dB (the Thresholds page and GetMeasureState read it so): they are
        /// taken in as ratios where the measurement comes in (opened, or given a test configuration) and handed
        /// back in dB while its file is saved, as 211's validator reads them.
        /// </summary>
        internal static void ConvertManualLossLimits(object measure, bool toWattRatio)
        {
            // A null measure, or any type other than ManualMeasurement, gives an empty sequence,
            // so nothing changes. Only items that have a MaximumLoss limit are converted.
            foreach (BasicPMThreshold element in (IEnumerable<BasicPMThreshold>)(measure as ManualMeasurement)?.Thresholds?.Elements ?? new BasicPMThreshold[0])
            {
                if (element.MaximumLoss != null)
                {
                    // Toward watt ratio, the dB limit is negated and then converted; the other
                    // way, the ratio is converted and then negated. With the usual 10^(dB/10)
                    // rule, a 3 dB limit is stored as about 0.501 and converts back to 3. Applying
                    // the same direction twice converts an already converted value, so calls must
                    // alternate.
                    element.MaximumLoss.Fail = toWattRatio ? MeasureUtils.ConvertdBToWattRatio(-element.MaximumLoss.Fail) : -MeasureUtils.ConvertWattRatioTodB(element.MaximumLoss.Fail);
                }
            }
        }

        /// <summary>
        /// Saves an optical file with its manual measurements' loss limits in dB (see ConvertManualLossLimits).
        /// </summary>
        internal static void SaveWithManualLossLimitsInDb(IOpticalFile opticalFile, Action save)
        {
            // ToList takes the measures first, and every measure's limits are put in dB before the
            // save.
            opticalFile?.Measures.ToList().ForEach(measure => ConvertManualLossLimits(measure, false));
            try
            {
                save();
            }
            finally
            {
                // The finally block restores the watt-ratio form even when save throws, so the
                // in-memory measure keeps the form the rest of this class reads.
                opticalFile?.Measures.ToList().ForEach(measure => ConvertManualLossLimits(measure, true));
            }
        }

        /// <summary>
        /// Grades one power-meter data item against the thresholds of the same wavelength. Power
        /// limits are compared in the measurement's power unit and loss limits in dB. Only limits
        /// marked applicable count, and when several elements match, the last one of each kind
        /// wins. A reader object that is not a PMMeasure gives None.
        /// </summary>
        private Kernos.MeasureState GetMeasureState(PMMeasureData measure)
        {
            Kernos.MeasureState measurementState = Kernos.MeasureState.None;
            var pmMeasure = MeasurementReaderObject as PMMeasure;
            if (pmMeasure != null)
            {
                // Thresholds are matched by exact wavelength equality. A null collection or
                // element list leaves all limits unset.
                var thresholds = pmMeasure.Thresholds?.Elements?.Where(o => o.Wavelength == measure.Wavelength)?.ToList();
                double? ppt = default, pft = default, lpt = default, lft = default;

                if (thresholds != null)
                {
                    foreach (var t in thresholds)
                    {
                        if (t != null)
                        {
                            if (t.MaximumPower != null && t.MaximumPower.Applicable)
                                ppt = t.MaximumPower.Fail;
                            if (t.MinimumPower != null && t.MinimumPower.Applicable)
                                pft = t.MinimumPower.Fail;
                            // Loss limits are held as watt ratios (the Thresholds page stores
                            // and shows them so); they are compared in dB, as the loss is.
                            if (t.MaximumLoss != null && t.MaximumLoss.Applicable)
                                lpt = -MeasureUtils.ConvertWattRatioTodB(t.MaximumLoss.Fail);
                            if (t.MinimumLoss != null && t.MinimumLoss.Applicable)
                                lft = -MeasureUtils.ConvertWattRatioTodB(t.MinimumLoss.Fail);

                        }
                    }
                }

                // For a dB reading, the magnitude of the corrected insertion loss is compared:
                // above the maximum or below the minimum gives ErrorLow. Example: with a maximum
                // of 3 dB, a corrected loss of -3.4 gives 3.4 > 3, so ErrorLow, and -2.8 gives Ok.
                // Infinite power is ErrorLow even within the limits.
                if (measure.MeasurementUnit == Unit.dB)
                {
                    measurementState = Kernos.MeasureState.None;
                    // If no loss limit applies, the state stays None rather than defaulting
                    // to OK.
                    if (lpt != null || lft != null)
                    {
                        var loss = measure.InsertionLoss;
                        if ((lpt != null && Math.Abs(loss.CorrectedValue) > lpt) || (lft != null && Math.Abs(loss.CorrectedValue) < lft))
                        {
                            measurementState = Kernos.MeasureState.ErrorLow;
                        }
						else if (double.IsInfinity(measure.Power.Value))
						{
							measurementState = Kernos.MeasureState.ErrorLow;
						}
                        else
                        {
                            measurementState = Kernos.MeasureState.Ok;
                        }
                    }
                }
                else
                {
                    measurementState = Kernos.MeasureState.None;
                    // For a power reading, Ok needs the power strictly inside the applicable
                    // bounds, so a value equal to a bound gives ErrorLow. With no power bound, the
                    // state stays None.
                    if (ppt != null && pft != null)
                    {
                        if (measure.Power.Value < ppt && measure.Power.Value > pft)
                        {
                            measurementState = Kernos.MeasureState.Ok;
                        }
                        else
                        {
                            measurementState = Kernos.MeasureState.ErrorLow;
                        }
                    }
                    else if (ppt != null)
                    {
                        measurementState = measure.Power.Value < ppt ? Kernos.MeasureState.Ok : Kernos.MeasureState.ErrorLow;
                    }
                    else if (pft != null)
                    {
                        measurementState = measure.Power.Value > pft ? Kernos.MeasureState.Ok : Kernos.MeasureState.ErrorLow;
                    }
                }
            }
            return measurementState;
        }

        /// <summary>
        /// Rebuilds the window only for a Measure reader object, then writes the test time from the
        /// measure's own date, formatted with the application settings.
        /// </summary>
        private void UpdateMeasurementWindowInfo()
        {
            var measure = MeasurementReaderObject as Measure;
            if (measure != null)
            {
                var date = measure.Date;
                BuildMeasurementWindow();
                // The date comes from the measure, not from the statistics.
                MeasurementWindowInfo.TestDateTime.Value = Utilities.GetTime(date, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
            }
        }

        /// <summary>
        /// Sets the file window's modified date from the file's last write time on disk. It then
        /// refreshes the status of every selected file, not only this one: OLTS files compute their
        /// own status, and others show their stored Status.
        /// </summary>
        private void UpdateFileWindowInfo()
        {
            var lastWriteTime = new FileInfo(TestFile.FileName).LastWriteTime;
            var time = Utilities.GetTime(lastWriteTime, ServiceRepository.ApplicationSetting.ShowTimeDifference, ServiceRepository.ApplicationSetting.TimeFormat);
            TestFile.FileWindowInfo.DateModified.Value = time;
            foreach (var file in ServiceRepository.FilesWindowServices.SelectedFiles)
            {
                var oltsFile = file as Olts.BaseOltsFile;
                if (oltsFile != null)
                {
                    oltsFile.SetFileStatus();
                }
                else
                    file.FileWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(file.Status);
            }
        }

        /// <summary>
        /// need to rebuild some of the stuff now that the file has been recalculated with the threshold change.
        /// </summary>
        private void UpdateMeasurementAfterThresholdApplied()
        {
            // Two grading modes. A manual measurement without application thresholds keeps the
            // instrument's stored states. Otherwise every wavelength's five status codes are reset
            // to 3 (ungraded) and each finite value is graded against the items for its wavelength
            // key. Each Pass or Fail result overwrites Status and the window status, codes become
            // 0 for Pass and 1 for Fail, and each Pass sets isEveryWaveLengthPassed.
            var status = Enums.Verdict.None;
            this.Status = status;

            ManualMeasurement measure = MeasurementReaderObject as ManualMeasurement;
            // Manual measurements keep the state stored by the instrument unless application
            // thresholds override them. Here a reading past its limits (ErrorLow/ErrorHigh, as
            // GetMeasureState grades it, or Fail) maps to Fail and one within them (Ok/WarningHigh
            // or Pass) to Pass; a Fail of any item in Measures wins.
            if (measure != null && !OltsProjectPropertiesSetting.IsApplicationThresholdApplied)
            {
                this.Status = Enums.Verdict.None;
                foreach (PMMeasureData item in measure.Measures)
                {
                    if (item.MeasureState == Ralsanex.Kernos.MeasureState.ErrorLow ||
                        item.MeasureState == Ralsanex.Kernos.MeasureState.ErrorHigh ||
                        item.MeasureState == Ralsanex.Kernos.MeasureState.Fail)
                    {
                        this.Status = Enums.Verdict.Fail;
                    }
                    else if (item.MeasureState == Ralsanex.Kernos.MeasureState.Ok ||
                             item.MeasureState == Ralsanex.Kernos.MeasureState.WarningHigh ||
                             item.MeasureState == Ralsanex.Kernos.MeasureState.Pass)
                    {
                        this.Status = this.Status == Enums.Verdict.Fail ? this.Status : Enums.Verdict.Pass;
                    }
                }
                // A manual ORL measurement's ORL readings, graded by its limits, grade it too; a Fail wins.
                foreach (var statistics in OltsMeasurementStatistics.WaveLengthStatisticsBank.Values.Where(statistics => statistics.OrlAStatus < 2))
                {
                    // Only codes 0 and 1 take part: 1 sets Fail, and 0 sets Pass unless Fail is
                    // already set. Example: codes 0 then 1 give Fail, and codes 0 and 3 give Pass.
                    this.Status = statistics.OrlAStatus == 1 ? Enums.Verdict.Fail : this.Status == Enums.Verdict.Fail ? this.Status : Enums.Verdict.Pass;
                }

                // The window may still be null during the first build; then only Status is set.
                if (MeasurementWindowInfo != null)
                {
                    MeasurementWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(Status);
                }
            }
            else
            {
				// The window first shows None, and each graded check below overwrites it.
				if (MeasurementWindowInfo != null)
				{
					MeasurementWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(status);
				}
                var isEveryWaveLengthPassed = false;
                foreach (var key in OltsMeasurementStatistics.WaveLengthStatisticsBank.Keys)
                {
                    var statistics = OltsMeasurementStatistics.WaveLengthStatisticsBank[key];
                    // 3 is the ungraded code, which GetVerdict turns into None. It remains when a
                    // value is not finite or its verdict is neither Pass nor Fail.
                    statistics.LossABStatus = 3;
                    statistics.LossBAStatus = 3;
                    statistics.LossAverageStatus = 3;
                    statistics.OrlAStatus = 3;
                    statistics.OrlBStatus = 3;

                    if (!double.IsNaN(statistics.LossAB) && !double.IsInfinity(statistics.LossAB))
                    {
                        // Fiber length is divided by 1000, turning the metres used elsewhere (the
                        // table converts from Unit.m) into kilometres for the per-km limit, so
                        // 2500 m gives 2.5. Both the loss item and the per-km item for this
                        // wavelength key are passed.
                        status = OltsProjectPropertiesSetting.CalculateLossVerdict(statistics.LossAB, OltsMeasurementStatistics.GeneralInformation.FiberLength / 1000,
                            lossThresholds.GetThresholdItemByWaveLength(key), lossKmThresholds.GetThresholdItemByWaveLength(key));
                        // Only Pass or Fail change Status and the code; any other verdict leaves
                        // both as they were.
                        if (status == Enums.Verdict.Fail || status == Enums.Verdict.Pass)
                        {
                            this.Status = status;
                            if (MeasurementWindowInfo != null)
                            {
                                MeasurementWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(status);
                            }
                            if (status == Enums.Verdict.Pass)
                            {
                                statistics.LossABStatus = 0;
                                isEveryWaveLengthPassed = true;
                            }
                            else
                            {
                                statistics.LossABStatus = 1;
                            }
                        }
                    }

                    if (!double.IsNaN(statistics.LossBA) && !double.IsInfinity(statistics.LossBA))
                    {
                        status = OltsProjectPropertiesSetting.CalculateLossVerdict(statistics.LossBA, OltsMeasurementStatistics.GeneralInformation.FiberLength / 1000, lossThresholds.GetThresholdItemByWaveLength(key), lossKmThresholds.GetThresholdItemByWaveLength(key));
                        if (status == Enums.Verdict.Fail || status == Enums.Verdict.Pass)
                        {
                            this.Status = status;
                            if (MeasurementWindowInfo != null)
                            {
                                MeasurementWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(status);
                            }
                            if (status == Enums.Verdict.Pass)
                            {
                                statistics.LossBAStatus = 0;
                                isEveryWaveLengthPassed = true;
                            }
                            else
                            {
                                statistics.LossBAStatus = 1;
                            }
                        }
                    }

                    if (!double.IsNaN(statistics.LossMeasurementWindowAverage) && !double.IsInfinity(statistics.LossMeasurementWindowAverage))
                    {
                        // The average is graded only when both directional losses are finite;
                        // otherwise it stays ungraded.
                        if ((double.IsInfinity(statistics.LossAB) || double.IsInfinity(statistics.LossBA)) || (double.IsNaN(statistics.LossBA) || double.IsNaN(statistics.LossAB)))
                        {
                            status = Enums.Verdict.None;
                        }
                        else
                        {
                            status = OltsProjectPropertiesSetting.CalculateLossVerdict(statistics.LossMeasurementWindowAverage, OltsMeasurementStatistics.GeneralInformation.FiberLength / 1000, lossThresholds.GetThresholdItemByWaveLength(key), lossKmThresholds.GetThresholdItemByWaveLength(key));
                        }
                        if (status == Enums.Verdict.Fail || status == Enums.Verdict.Pass)
                        {
                            this.Status = status;
                            if (MeasurementWindowInfo != null)
                            {
                                MeasurementWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(status);
                            }
                            if (status == Enums.Verdict.Pass)
                            {
                                statistics.LossAverageStatus = 0;
                                isEveryWaveLengthPassed = true;
                            }
                            else
                            {
                                statistics.LossAverageStatus = 1;
                            }
                        }
                    }

                    if (!double.IsNaN(statistics.OrlA) && !double.IsInfinity(statistics.OrlA))
                    {
                        // ORL values are graded against the ORL item for this wavelength with
                        // their own verdict calculation.
                        status = OltsProjectPropertiesSetting.CalculateOrlVerdict(statistics.OrlA, orlThresholds.GetThresholdItemByWaveLength(key));
                        if (status == Enums.Verdict.Fail || status == Enums.Verdict.Pass)
                        {
                            this.Status = status;
                            if (MeasurementWindowInfo != null)
                            {
                                MeasurementWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(status);
                            }
                            if (status == Enums.Verdict.Pass)
                            {
                                statistics.OrlAStatus = 0;
                                isEveryWaveLengthPassed = true;
                            }
                            else
                            {
                                statistics.OrlAStatus = 1;
                            }
                        }
                    }

                    if (!double.IsNaN(statistics.OrlB) && !double.IsInfinity(statistics.OrlB))
                    {
                        status = OltsProjectPropertiesSetting.CalculateOrlVerdict(statistics.OrlB, orlThresholds.GetThresholdItemByWaveLength(key));
                        if (status == Enums.Verdict.Fail || status == Enums.Verdict.Pass)
                        {
                            this.Status = status;
                            if (MeasurementWindowInfo != null)
                            {
                                MeasurementWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(status);
                            }
                            if (status == Enums.Verdict.Pass)
                            {
                                statistics.OrlBStatus = 0;
                                isEveryWaveLengthPassed = true;
                            }
                            else
                            {
                                statistics.OrlBStatus = 1;
                            }
                        }
                    }
                }

                // The flag is set by any single Pass above. When it is set, Status and the window
                // status show Pass.
                if (isEveryWaveLengthPassed)
                {
                    this.Status = Enums.Verdict.Pass;
                    if (MeasurementWindowInfo != null)
                    {
                        MeasurementWindowInfo.Status.Value = OltsProjectPropertiesSetting.GetStatus(Enums.Verdict.Pass);
                    }
                }
            }
            // Copies the final Status into the job, under the rule in UpdateJobFileDetailsStatus.
            UpdateJobFileDetailsStatus(this.Status);
        }

        /// <summary>
        /// The job's verdict is set only when a job exists and application thresholds are not
        /// applied.
        /// </summary>
        private void UpdateJobFileDetailsStatus(Enums.Verdict currentState)
        {
            if (this.JobFileDetails != null && !OltsProjectPropertiesSetting.IsApplicationThresholdApplied)
            {
                this.JobFileDetails.Verdict = currentState;
            }
        }

        /// <summary>
        /// Applies a fiber id edit without comparing the old and new values. It marks the file
        /// modified, writes the Identifiers1 field, the measure's fiber information and the
        /// statistics, refreshes the window and file-window summaries, queues this measurement for
        /// a window refresh and updates matching. Unlike cable and location edits, it does not
        /// regrade.
        /// </summary>
        private void UpdateFiberId(Field field)
        {
            TestFile.IsModified = true;
            // Needs an identifiers group that holds an Identifiers1 field, which the fixed-field
            // layout of BuildCustomIdentifiersInformation provides.
            MeasurementData[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identification")].GroupsList[OltsProjectPropertiesSetting.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers1"].Value = field.Value;
	        var measurement = ((IMeasure) this.MeasurementReaderObject);
			measurement.FiberInformation.Id = field.DisplayValue;
            OltsMeasurementStatistics.GeneralInformation.FiberId = field.DisplayValue;
            MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = OltsProperties.CreateInstance().GetIdentifiers(this);
            // update response window information
            if (TestFile.FileWindowInfo != null && TestFile.FileWindowInfo.PlugSpecificFields != null && TestFile.FileWindowInfo.PlugSpecificFields.Count > 0)
            {
                TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(TestFile.Measurements[0]);
            }

            OltsMeasurementStatistics.GeneralInformation.FiberId = field.DisplayValue;
            // Queued through the measurement-window service, so the window refreshes this
            // measurement.
            ServiceRepository.FastReporterHaService.GetService<IMeasurementWindowServices>().MeasurementsToRefresh.Add(this);
            UpdateMatchingIdentifiers();
        }

        #endregion

        /// <summary>
        /// Clears the measurement's threshold list and the three kind lists, then refills them only
        /// when the statistics have data. Application thresholds are used when they are applied and
        /// the file is not a BaseOltsFile; otherwise thresholds are read from the measure itself.
        /// </summary>
        private void BuildThresholdInformation()
        {
            MeasurementThresholds.Clear();
            lossKmThresholds.Clear();
            lossThresholds.Clear();
            orlThresholds.Clear();

            if (OltsMeasurementStatistics.MeasurementHasStatistics)
            {
                if (!(TestFile is BaseOltsFile) && OltsProjectPropertiesSetting.IsApplicationThresholdApplied)
                {
                    BuildThresholdItemsFromProperties();
                }
                else
                {
                    BuildThresholdInformationFromMeasurements();
                }
            }
        }

        /// <summary>
        /// Reference power unit derived in the constructor. It is get-only, so it cannot change
        /// afterwards.
        /// </summary>
        internal OltsMeasurementunit MeasurementReferenceUnit { get; }


        /// <summary>
        /// Builds thresholds from the application settings. Wavelengths come from the measure data
        /// scaled by 10^9 and rounded to 2 decimals, so 1.31e-6 gives 1310, with duplicates
        /// removed. With the Custom threshold set, each wavelength takes its custom items if any
        /// exist, or else clones of the default items stamped with that wavelength. With any other
        /// set, the None items are added once, not per wavelength.
        /// </summary>
        private void BuildThresholdItemsFromProperties()
        {
            var waveLengths = new List<double>();
            var oltsMeasureObject = MeasurementReaderObject as IOltsMeasure;
            if (oltsMeasureObject != null)
            {
                waveLengths.AddRange(oltsMeasureObject.MeasureData.Select(md => Math.Round(md.Wavelength * Math.Pow(10, 9), 2)).Distinct());
            }

            // Custom thresholds are initialised in the settings before they are read.
            OltsProjectPropertiesSetting.InitCustomThresholds();
            if (OltsProjectPropertiesSetting.PredefinedThresholdName == Resource.Custom)
            {
                foreach (var wavelength in waveLengths)
                {
                    // The presence test compares an item's wavelength as stored, while the loop
                    // below compares it rounded to 2 decimals.
                    if (OltsProjectPropertiesSetting.CustomPredefinedThresholds.Any(item => item.WaveLength != null && item.WaveLength == wavelength))
                    {
                        foreach (var thresholdItem in OltsProjectPropertiesSetting.CustomPredefinedThresholds)
                        {
                            if (thresholdItem.WaveLength != null)
                            {
                                if (wavelength == Math.Round((double)thresholdItem.WaveLength, 2))
                                    FillMeasurementThresholdsFromProperties(thresholdItem);
                            }
                        }
                    }
                    else
                    {
                        var defaultThresholds = OltsProjectPropertiesSetting.DefaultThresholds;
                        foreach (var defaultThreshold in defaultThresholds)
                        {
                            // Each default is cloned, and the clone gets this wavelength.
                            var thresholdItem = defaultThreshold.Clone();
                            thresholdItem.WaveLength = wavelength;
                            FillMeasurementThresholdsFromProperties(thresholdItem);
                        }
                    }
                }
            }
            else
            {
                foreach (var thresholdItem in OltsProjectPropertiesSetting.NoneThresholdsItems)
                {
                    FillMeasurementThresholdsFromProperties(thresholdItem);
                }
            }
        }

        /// <summary>
        /// Every item goes into MeasurementThresholds. Items named Resource.MaxLoss,
        /// Resource.MaxLossKm or Resource.ORL also go into the matching kind list; other names go
        /// only into the general list. Each add takes its own Clone.
        /// </summary>
        private void FillMeasurementThresholdsFromProperties(ThresholdItem thresholdItem)
        {
            MeasurementThresholds.Add(thresholdItem.Clone());
            if (thresholdItem.Name == Resource.MaxLoss)
            {
                lossThresholds.Add(thresholdItem.Clone());
            }
            else if (thresholdItem.Name == Resource.MaxLossKm)
            {
                lossKmThresholds.Add(thresholdItem.Clone());
            }
            else if (thresholdItem.Name == Resource.ORL)
            {
                orlThresholds.Add(thresholdItem.Clone());
            }
        }

        /// <summary>
        /// Reads thresholds stored with the measure. For each measure data item with a direction
        /// other than None, it finds threshold elements whose wavelength, scaled and rounded,
        /// equals the item's, and gathers their values into one collection per element wavelength.
        /// Each collection then becomes threshold items: minimum and maximum loss for a Loss
        /// measurement, otherwise loss, loss per km and ORL. With no elements at all, every
        /// statistics wavelength gets NaN items whose apply field is false.
        /// </summary>
        private void BuildThresholdInformationFromMeasurements()
        {
            var oltsMeasure = MeasurementReaderObject as IOltsMeasure;
            if (oltsMeasure != null)
            {
                var thresholdElements = oltsMeasure.FindThresholdElements(a => true);
                // displayUnit follows the most recent power-meter data item seen in the loop, so
                // each item's values are converted with that unit.
                var displayUnit = Unit.dB;
                if (thresholdElements.Count > 0)
                {
                    var thresholdElementBank = new Dictionary<double, OltsThresholdCollection>();
                    foreach (var measureData in oltsMeasure.MeasureData)
                    {
                        var pmMeasureData = measureData as PMMeasureData;
                        if (pmMeasureData != null)
                        {
                            displayUnit = pmMeasureData.MeasurementUnit;
                        }
                        var direction = (measureData as IDuplexMeasureDataExtension)?.Direction ?? MeasureDirection.AtoB;

                        if (direction != MeasureDirection.None)
                        {
                            // Measure wavelengths are scaled by 10^9 to match the element scale,
                            // so 1.55e-6 becomes 1550. Both sides are rounded to 2 decimals for
                            // the comparison.
                            var wavelength = measureData.Wavelength * Math.Pow(10, 9);
                            var findwavelength = false;
                            foreach (IOltsThresholdElement thresholdElement in thresholdElements)
                            {
                                var currentWavelength = thresholdElement.Wavelength * Math.Pow(10, 9);
                                if (Math.Round(wavelength, 2) == Math.Round(currentWavelength, 2))
                                {
                                    findwavelength = true;
                                    // The bank is keyed by the element's wavelength scaled by 10^9
                                    // but not rounded.
                                    if (!thresholdElementBank.ContainsKey(currentWavelength))
                                    {
                                        var oltsThresholdCollection = new OltsThresholdCollection();
                                        thresholdElementBank.Add(currentWavelength, oltsThresholdCollection);
                                    }
                                    var ctc = thresholdElementBank[currentWavelength];

                                    foreach (IOltsThresholdValue thresholdValue in thresholdElement.Values)
                                    {
                                        // MaximumLoss and MinimumReferencedPower both fill
                                        // MaxLoss. When an element has both, the one later in
                                        // Values wins.
                                        if (thresholdValue.Id == "MaximumLoss")
                                        {
                                            if (displayUnit == Unit.dB)
                                            {
                                                // With a dB display unit, the stored watt ratio is
                                                // turned into dB with the sign flipped; with the
                                                // usual 10·log10 rule, a ratio of 0.1 gives 10.
                                                // Other units keep the raw value.
                                                ctc.MaxLoss = -MeasureUtils.ConvertWattRatioTodB(thresholdValue.Fail);
                                            }
                                            else
                                            {
                                                ctc.MaxLoss = thresholdValue.Fail;
                                            }

                                            ctc.IsMaxLoss = thresholdValue.Applicable;
                                        }
                                        else if (thresholdValue.Id == "MinimumLoss")
                                        {
                                            if (displayUnit == Unit.dB)
                                            {
                                                ctc.MinLoss = -MeasureUtils.ConvertWattRatioTodB(thresholdValue.Fail);
                                            }
                                            else
                                            {
                                                ctc.MinLoss = thresholdValue.Fail;
                                            }
                                            ctc.IsMinLoss = thresholdValue.Applicable;
                                        }
                                        else if (thresholdValue.Id == "MinimumReferencedPower")
                                        {
                                            if (displayUnit == Unit.dB)
                                            {
                                                ctc.MaxLoss = -MeasureUtils.ConvertWattRatioTodB(thresholdValue.Fail);
                                            }
                                            else
                                            {
                                                ctc.MaxLoss = thresholdValue.Fail;
                                            }
                                            ctc.IsMaxLoss = thresholdValue.Applicable;
                                        }
                                        else if (thresholdValue.Id == "Attenuation")
                                        {
                                            if (displayUnit == Unit.dB)
                                            {
                                                ctc.LossKm = -MeasureUtils.ConvertWattRatioTodB(thresholdValue.Fail);
                                            }
                                            else
                                            {
                                                ctc.LossKm = thresholdValue.Fail;
                                            }
                                            ctc.IsLossKm = thresholdValue.Applicable;
                                        }
                                        else if (thresholdValue.Id == "ORL")
                                        {
                                            if (displayUnit == Unit.dB)
                                            {
                                                ctc.Orl = -MeasureUtils.ConvertWattRatioTodB(thresholdValue.Fail);
                                            }
                                            else
                                            {
                                                ctc.Orl = thresholdValue.Fail;
                                            }
                                            ctc.IsOrl = thresholdValue.Applicable;
                                        }
                                    }
                                }
                            }

                            // A measure data item with no matching element still gets an entry at
                            // its own wavelength, so its thresholds are built from an empty
                            // collection.
                            if (!findwavelength && !thresholdElementBank.ContainsKey(wavelength))
                            {
                                var ctc = new OltsThresholdCollection();
                                thresholdElementBank.Add(wavelength, ctc);
                            }
                        }
                    }

                    foreach (var wavelength in thresholdElementBank.Keys)
                    {
                        var thresholdCollection = thresholdElementBank[wavelength];

                        // MeasurementType was set in the constructor before this runs. A Loss
                        // measurement gets minimum and maximum loss items, and others get loss,
                        // loss per km and ORL.
                        if (MeasurementType.Equals(Resource.Loss))
                        {
                            BuildMinLossThreshold(thresholdCollection.MinLoss, thresholdCollection.IsMinLoss, wavelength);
                            BuildMaxLossThreshold(thresholdCollection.MaxLoss, thresholdCollection.IsMaxLoss, wavelength);
                        }
                        else
                        {
                            BuildLossThreshold(thresholdCollection.MaxLoss, thresholdCollection.IsMaxLoss, wavelength);
                            BuildLossKmThreshold(thresholdCollection.LossKm, thresholdCollection.IsLossKm, wavelength);
                            BuildOrlThreshold(thresholdCollection.Orl, thresholdCollection.IsOrl, wavelength);
                        }
                    }
                }
                else
                {
                    // Items are built only when the statistics have data, the same check
                    // BuildThresholdInformation makes before calling.
                    if (OltsMeasurementStatistics.MeasurementHasStatistics)
                    {

                        foreach (var waveLength in OltsMeasurementStatistics.WaveLengthStatisticsBank.Keys)
                        {
                            if (MeasurementType.Equals(Resource.Loss))
                            {
                                BuildMinLossThreshold(double.NaN, false, waveLength);
                                BuildMaxLossThreshold(double.NaN, false, waveLength);
                            }
                            else
                            {
                                BuildLossThreshold(double.NaN, false, waveLength);
                                BuildLossKmThreshold(double.NaN, false, waveLength);
                                BuildOrlThreshold(double.NaN, false, waveLength);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// ORL item for one wavelength, compared with LessThen, the only comparator passed in these
        /// builders. It goes into both orlThresholds and MeasurementThresholds.
        /// </summary>
        private void BuildOrlThreshold(double orl, bool isOrl, double waveLength)
        {
            RangeField orlRangeField;
            Field orlApplyField;
            if (OltsMeasurementStatistics.MeasurementType == OltsMeasurementType.Loss)
            {
                // Loss measurements get an ORL item with no unit, a NaN last argument and a false
                // apply field.
                orlRangeField = new RangeField(Resource.ORL, orl, string.Empty, 3, 0, 60, Double.NaN);
                orlApplyField = new Field("IsApply", false, false);
            }
            else
            {
                var orlStr = string.Empty;
                if (!Double.IsNaN(orl))
                {
                    orlStr = "dB";
                }
                // Here the unit is dB only when a value exists, the last argument is 50, and the
                // apply field keeps the flag read from the file.
                orlRangeField = new RangeField(Resource.ORL, orl, orlStr, 3, 0, 60, 50);
                orlApplyField = new Field("IsApply", isOrl, true);
            }
            var orlThreshold = new ThresholdItem(Resource.ORL, Resource.Custom_File, orlApplyField, orlRangeField, null, waveLength, Enums.ThresholdComparator.LessThen);
            orlThresholds.Add(orlThreshold);
            MeasurementThresholds.Add(orlThreshold);
        }

        /// <summary>
        /// Loss-per-km item. An ORL measurement gets one with no unit and a false apply field;
        /// others take the file's flag and show dB/km only when a value exists.
        /// </summary>
        private void BuildLossKmThreshold(double lossKm, bool isLossKm, double waveLength)
        {
            RangeField lossKmRangeField;
            Field lossKmApplyField;
            if (OltsMeasurementStatistics.MeasurementType == OltsMeasurementType.ORL)
            {
                lossKmRangeField = new RangeField(Resource.MaxLossKm, lossKm, string.Empty, 3, -5, 60, Double.NaN);
                lossKmApplyField = new Field("IsApply", false, false);
            }
            else
            {
                var lossKmStr = string.Empty;
                if (!Double.IsNaN(lossKm))
                {
                    lossKmStr = "dB/km";
                }
                lossKmRangeField = new RangeField(Resource.MaxLossKm, lossKm, lossKmStr, 3, -5, 60, 60);
                lossKmApplyField = new Field("IsApply", isLossKm, true);
            }
            var lossKmThreshold = new ThresholdItem(Resource.MaxLossKm, Resource.Custom_File, lossKmApplyField, lossKmRangeField, null, waveLength);
            lossKmThresholds.Add(lossKmThreshold);
            MeasurementThresholds.Add(lossKmThreshold);
        }

        /// <summary>
        /// Maximum loss item for non-Loss measurements. ORL measurements get a false apply field.
        /// For others, the unit is dB only when a value exists, and a BaseOltsFile passes 0 and 65
        /// where the other file types pass -5 and 60.
        /// </summary>
        private void BuildLossThreshold(double loss, bool isLoss, double waveLength)
        {
            RangeField lossRangeField;
            Field lossApplyField;
            if (OltsMeasurementStatistics.MeasurementType == OltsMeasurementType.ORL)
            {
                lossRangeField = new RangeField(Resource.MaxLoss, loss, string.Empty, 3, -5, 60, Double.NaN);
                lossApplyField = new Field("IsApply", false, false);
            }
            else
            {
                var lossStr = string.Empty;
                if (!Double.IsNaN(loss))
                {
                    lossStr = "dB";
                }

                // OltsFile and every other file type take the same values; only BaseOltsFile
                // differs.
                if (TestFile is BaseOltsFile)
                {
                    lossRangeField = new RangeField(Resource.MaxLoss, loss, lossStr, 3, 0, 65, 60);
                    lossApplyField = new Field("IsApply", isLoss, true);
                }
                else if (TestFile is OltsFile)
                {
                    lossRangeField = new RangeField(Resource.MaxLoss, loss, lossStr, 3, -5, 60, 60);
                    lossApplyField = new Field("IsApply", isLoss, true);
                }
                else
                {
                    lossRangeField = new RangeField(Resource.MaxLoss, loss, lossStr, 3, -5, 60, 60);
                    lossApplyField = new Field("IsApply", isLoss, true);
                }
            }
            var lossThreshold = new ThresholdItem(Resource.MaxLoss, Resource.Custom_File, lossApplyField, lossRangeField, null, waveLength);
            lossThresholds.Add(lossThreshold);
            MeasurementThresholds.Add(lossThreshold);
        }

        /// <summary>
        /// Maximum loss item for Loss measurements, named Resource.MaximumLoss with an empty source
        /// and the same file-type rule as BuildLossThreshold. Like the minimum item, it goes into
        /// lossThresholds, so for these measurements that list holds two items per wavelength.
        /// </summary>
        private void BuildMaxLossThreshold(double maxLoss, bool isMaxLoss, double waveLength)
        {
            RangeField maxLossRangeField;
            Field maxLossApplyField;
            var displayValue = string.Empty;
            if (!double.IsNaN(maxLoss))
            {
                displayValue = "dB";
            }
            if (TestFile is BaseOltsFile)
            {
                maxLossRangeField = new RangeField(Resource.MaximumLoss, maxLoss, displayValue, 3, 0, 65, 60);
                maxLossApplyField = new Field("IsApply", isMaxLoss, true);
            }
            else if (TestFile is OltsFile)
            {
                maxLossRangeField = new RangeField(Resource.MaximumLoss, maxLoss, displayValue, 3, -5, 60, 60);
                maxLossApplyField = new Field("IsApply", isMaxLoss, true);
            }
            else
            {
                maxLossRangeField = new RangeField(Resource.MaximumLoss, maxLoss, displayValue, 3, -5, 60, 60);
                maxLossApplyField = new Field("IsApply", isMaxLoss, true);
            }
            var maximumLoss = new ThresholdItem(Resource.MaximumLoss, string.Empty, maxLossApplyField, maxLossRangeField, null, waveLength);
            lossThresholds.Add(maximumLoss);
            MeasurementThresholds.Add(maximumLoss);
        }

        /// <summary>
        /// Minimum loss item, built with the same file-type and unit rules as the maximum item.
        /// </summary>
        private void BuildMinLossThreshold(double minLoss, bool isMinLoss, double waveLength)
        {
            RangeField minLossRangeField;
            Field minLossApplyField;
            var displayValue = string.Empty;
            if (!double.IsNaN(minLoss))
            {
                displayValue = "dB";
            }
            if (TestFile is BaseOltsFile)
            {

                minLossRangeField = new RangeField(Resource.MinimumLoss, minLoss, displayValue, 3, 0, 65, 60);
                minLossApplyField = new Field("IsApply", isMinLoss, true);
            }
            else if (TestFile is OltsFile)
            {

                minLossRangeField = new RangeField(Resource.MinimumLoss, minLoss, displayValue, 3, -5, 60, 60);
                minLossApplyField = new Field("IsApply", isMinLoss, true);
            }
            else
            {
                minLossRangeField = new RangeField(Resource.MinimumLoss, minLoss, displayValue, 3, -5, 60, 60);
                minLossApplyField = new Field("IsApply", isMinLoss, true);
            }
            var minimumLoss = new ThresholdItem(Resource.MinimumLoss, string.Empty, minLossApplyField, minLossRangeField, null, waveLength);
            lossThresholds.Add(minimumLoss);
            MeasurementThresholds.Add(minimumLoss);
        }

        #region Matching
        /// <summary>
        /// Refreshes matching through CommonIdentification, with the same flags the manual
        /// custom-identifier path in UpdateMeasurements passes.
        /// </summary>
        public void UpdateMatchingIdentifiers()
        {
            Common.UI.Controls.Services.CommonIdentification.UpdateMatchingIdentifiers(this, ServiceRepository.MatchingService, true, false);
        }
        public void ShowDiagnostics()
        {
        }
        #endregion
    }
}
