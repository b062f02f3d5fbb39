/*
 * Builds report data for measurements whose reader object is an OlmMeasurement: identification
 * groups, a measurement window with plug-specific fields (link length and loss/ORL per
 * wavelength), an overall verdict and result tables. The constructor fills the filter lists,
 * starting with the subclass's abstract hook. BuildMeasurementData then clears the data, computes
 * Status, lets the subclass fill MeasurementData, and builds the window from those groups. The
 * window builders read the Identification groups directly, so the groups must exist first. User
 * edits arrive through UpdateMeasurements. There they either refresh the time fields or rewrite
 * identifiers, which then refreshes locations, matching identifiers and result tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Results;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Helper;
using Properties = Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.OtdrOlm
{
	/// <summary>
	/// Subclasses must make BuildMeasurementDataGroups put an Identification group into
	/// MeasurementData holding GeneralIdentification, Identifiers, LocationA and LocationB groups.
	/// The window builders, GetLocations, UpdateFiberId and Equals all index those groups by name.
	/// </summary>
	public abstract class OtdrOlmBaseMeasurement : IMeasurement
	{
		private readonly IReportSettings reportSettings;
		private readonly IMeasurementSelectionService measurementSelectionService;
		private readonly IMatchingService matchingService;

		/// <summary>
		/// Not set in this class. When true, UpdateMeasurementWindowInfo shows the file's creation
		/// time instead of the measurement's own time, and the flag is passed on when the test time
		/// field is rebuilt.
		/// </summary>
		protected bool IsConfig;
		/// <summary>
		/// These four lists are filled once in the constructor and then registered in FilterInfo by
		/// reference, each under its resource caption.
		/// </summary>
		private readonly List<string> locationFilterString = new List<string>();
		private readonly List<string> instrumentsFilterString = new List<string>();
		private readonly List<string> operatorsFilterString = new List<string>();
		private readonly List<string> jobFilterString = new List<string>();

		/// <summary>
		/// Filled by the subclass's InitMeasurementSpecificFilterString. Each window build adds the
		/// loss/ORL captions to it, and UpdateLossAndOrl receives it when the window is refreshed.
		/// </summary>
		protected readonly List<String> PlugSpecificFilterString = new List<String>();

		public GroupsCollection MeasurementData { get; set; } = new GroupsCollection();
		public Dictionary<string, List<string>> FilterInfo { get; set; } = new Dictionary<string, List<string>>();
		public FieldCollection MatchingInfo { get; set; } = new FieldCollection();
		public ThresholdItemCollection MeasurementThresholds { get; set; } = new ThresholdItemCollection();
		public ThresholdItemCollection CustomThresholds { get; set; } = new ThresholdItemCollection();
		public ResultDataTableCollection MeasurementResultData { get; set; } = new ResultDataTableCollection();
		/// <summary>
		/// Starts as Unknown. SetStatus resets it to Unknown on every call before working out the
		/// new verdict.
		/// </summary>
		public Verdict Status { get; set; } = Verdict.Unknown;
		public CustomPropertiesCollection CustomProperties { get; } = new CustomPropertiesCollection();
		public bool SelectMeasurementWithFileSelection { get; set; } = true;

		#region IMeasurement members
		public string MeasurementType { get; set; }
		public string DisplayType { get; set; }
		public bool CanBeDeleted { get; set; }
		public bool CanBeMerged { get; set; }
		public FieldOfApplication FieldOfApplication { get; set; }
		public MeasurementWindowInfo MeasurementWindowInfo { get; set; }
		public object MeasurementReaderObject { get; set; }
		public ITestFile TestFile { get; set; }
		public MeasurementDirection Direction { get; set; }
		public DateTime AcquisitionDateTime { get; set; }
		public bool SupportMainMeasurement { get; set; }

		public JobFileData JobFileDetails { get; set; }

		public virtual List<string> GetIdentifiersForMainMeasurement()
		{
			return new List<string>();
		}

		/// <summary>
		/// Ignored unless the reader object is an OlmMeasurement. Time-format settings refresh only
		/// the date fields. Edits captioned "Value" or "FieldCaption", or captioned as a fiber id,
		/// go to UpdateIdentifiers. Every other field leaves this measurement unchanged.
		/// </summary>
		public virtual void UpdateMeasurements(Field field)
		{
			var olmMeasurement = MeasurementReaderObject as OlmMeasurement;
			if (olmMeasurement == null) { return; }

			// Rebuilds the "Test time" identification field and both window dates in the new
			// format. It returns early so that a settings change never reaches the identifier
			// logic.
			if (field.Name == "SHOWTIMEDIFFERENCE" || field.Name == "TIMEFORMAT")
			{
				MeasurementData[Properties.Resources.Identification].GroupsList[Properties.Resources.GeneralIdentification].Fields["Test time"] =
					OtdrOlmMeasurementIdentificationInformation.BuildTestTimeField(olmMeasurement, TestFile.FileName, IsConfig, reportSettings);
				UpdateMeasurementWindowInfo(olmMeasurement);
				UpdateFileWindowInfo();
				return;
			}

			// UpdateFiberId sends each measurement a field captioned "Value". That field passes
			// this check but fails the fiber id test in UpdateIdentifiers, so the copies are
			// written as custom identifiers and are not spread again.
			if (field.Caption == "Value" || field.Caption == "FieldCaption" ||
				Properties.Resources.FiberId.ToLower().Equals(field.Caption.ToLower()) ||
				field.Caption.ToLower() == "fiber id")
			{
				UpdateIdentifiers(field, olmMeasurement);
			}
		}

		/// <summary>
		/// Needs MeasurementWindowInfo to be built. The file status is reset to Unknown before the
		/// file is asked to recompute it. A file that does not implement ITestFileStatus therefore
		/// shows Unknown.
		/// </summary>
		protected void UpdateGlobalPassFailStatus()
		{
			SetStatus();

			MeasurementWindowInfo.Status.Value = OtdrOlmStatusCalculation.GetStatus(Status);
			TestFile.Status = Verdict.Unknown;
			if(TestFile is ITestFileStatus testFileStatus)
				testFileStatus.SetFileStatus();

			TestFile.FileWindowInfo.Status.Value = OtdrOlmStatusCalculation.GetStatus(TestFile.Status);
		}

		public void UpdateFileWindowInfo()
		{
			// The file's last write time is read from disk on each call and formatted with the
			// current time settings.
			var time = Utilities.GetTime(new FileInfo(TestFile.FileName).LastWriteTime, reportSettings.ShowTimeDifference, reportSettings.TimeFormat);
			TestFile.FileWindowInfo.DateModified.Value = time;
		}

		public void UpdateMeasurementWindowInfo(OlmMeasurement olmMeasure)
		{
			// For a config measurement the shown test time is the file's creation time; otherwise
			// it is the measurement's own DateTime.
			var monitorTime = !IsConfig ? olmMeasure.DateTime : new FileInfo(TestFile.FileName).CreationTime;
			MeasurementWindowInfo.TestDateTime.Value = Utilities.GetTime(monitorTime, reportSettings.ShowTimeDifference, reportSettings.TimeFormat);
			// Updates the "LinkLength" entry in place, so that plug-specific field must already
			// exist from BuildMeasurementWindowPlugSpecificFields.
			var linkLengthField = GetLinkLengthField();
			MeasurementWindowInfo.PlugSpecificFields["LinkLength"].Value = linkLengthField.DisplayValue;
			MeasurementWindowInfo.PlugSpecificFields["LinkLength"].SetVerdict(linkLengthField.Verdict);
			OtdrOlmSummaryInformation.UpdateLossAndOrl(MeasurementWindowInfo.PlugSpecificFields, olmMeasure, PlugSpecificFilterString);
		}

		private void UpdateIdentifiers(Field field, OlmMeasurement olmMeasure)
		{
			// A fiber id edit is copied to every measurement in the file. Any other edit changes
			// only this measurement.
			if (Properties.Resources.FiberId.ToLower().Equals(field.Caption.ToLower()) || field.Caption.ToLower() == "fiber id")
			{
				UpdateFiberId(field);
			}
			else
			{
				// The order matters: the identifier is first written into the reader object, the
				// Identifiers group is then rebuilt from that object, and only then are the result
				// tables rebuilt from the new group.
				UpdateCustomIdentifiers(field);
				RefreshMeasurementDataAfterUpdatingIdentifiers(olmMeasure);
				BuildResultInformation();
			}
		}

		private void RefreshMeasurementDataAfterUpdatingIdentifiers(OlmMeasurement olmMeasure)
		{
			measurementSelectionService.MeasurementsToRefresh.Add(this);
			// The Identifiers group is rebuilt from the reader object, not patched. The
			// measurement ID comes from the file name or, failing that, from the current window's
			// measurement ID.
			MeasurementData[Properties.Resources.Identification].GroupsList[Properties.Resources.Identifiers] =
				CustomIdentifiers.BuildCustomIdentifier(olmMeasure,
					MeasurementType == Properties.Resources.MeasurementTypeIOLM_Config, 40,
					Utilities.GetMeasurementIdByFileName(TestFile?.FileName, MeasurementWindowInfo?.MeasurementId.Value));
			// Locations and the identifier summary are derived from the rebuilt group, so they
			// must be set after it. UpdateMatchingIdentifiers then also rebuilds the result
			// tables.
			MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = GetLocations();
			MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);
			measurementSelectionService.MeasurementsToRefresh.Add(this);
			UpdateMatchingIdentifiers();
		}

		/// <summary>
		/// The fiber id is copied to every measurement of the same file that has built data, by
		/// sending each one a "Value" edit for its own fiber id field. Only the first field
		/// captioned "fiber id" or the localised fiber ID caption in each measurement is updated.
		/// </summary>
		private void UpdateFiberId(Field field)
		{
			// Measurements whose data has not been built yet have no Identifiers group to look in,
			// so they are skipped.
			var measurementsWithIdentification = TestFile.Measurements
				.Where(measurement => measurement.MeasurementData?.Count > 0);
			foreach (var measurement in measurementsWithIdentification)
			{
				foreach (var fieldIdentifier in measurement.MeasurementData[Properties.Resources.Identification]
					.GroupsList[Properties.Resources.Identifiers].Fields)
				{
					if (fieldIdentifier.Caption.ToLower() == "fiber id" || fieldIdentifier.Caption.ToLower() == Properties.Resources.FiberId.ToLower())
					{
						// The field keeps the target's own field name, so each measurement updates
						// its own identifier. The "Value" caption steers the call away from fiber
						// id propagation.
						var fieldNewValue = new Field(fieldIdentifier.Name, "Value", field.Value);
						measurement.UpdateMeasurements(fieldNewValue);
						break;
					}
				}
			}
		}

		private void UpdateCustomIdentifiers(Field field)
		{
			// Removes every occurrence of "Identifiers" from the name before it is used as the
			// identifier key. For example, "FiberIdIdentifiers" becomes "FiberId".
			var fieldName = field.Name;
			fieldName = fieldName.Replace("Identifiers", string.Empty);
			var olmMeasure = (OlmMeasurement)MeasurementReaderObject;
			CustomIdentifiers.UpdateIdentifier(field, fieldName, olmMeasure);
		}

		public virtual void BuildMeasurementData()
		{
			// Status is computed before the window is built because the window's status field
			// reads it. The groups are built before the window because the window copies values
			// out of them.
			MeasurementData.Clear();
			SetStatus();
			BuildMeasurementDataGroups();
			BuildMeasurementWindow((OlmMeasurement)MeasurementReaderObject);
		}

		protected void BuildResultInformation()
		{
			// Any old tables are removed first, so each call leaves only the freshly built tables.
			MeasurementResultData.Clear();
			OtdrOlmResultTable.BuildOtdrOlmResultTable(this, reportSettings);
		}
		#endregion

		protected OtdrOlmBaseMeasurement(OlmMeasurement olmMeasure, ITestFile testFile, IReportSettings reportSettings, IMeasurementSelectionService measurementSelectionService, IMatchingService matchingService)
		{
			TestFile = testFile;
			FieldOfApplication = FieldOfApplication.OpticalFiber;
			MeasurementReaderObject = olmMeasure;
			Direction = testFile.Direction;
			this.reportSettings = reportSettings;
			// The filter lists are built before the two services are assigned. Because the
			// abstract hook runs inside the base constructor, a subclass override runs before its
			// own constructor body. It can rely only on state set above this call, such as
			// reportSettings.
			InitFilterString();
			this.measurementSelectionService = measurementSelectionService;
			this.matchingService = matchingService;
			// Equals compares this time together with the unit serial number and model.
			AcquisitionDateTime = olmMeasure.DateTime;
		}

		#region Abstract Methods
		//Constructor initialization
		protected abstract void InitMeasurementSpecificFilterString();

		//Measurement Data windows Information
		protected abstract void BuildMeasurementDataGroups();
		#endregion

		#region Virtual Methods

		/// <summary>
		/// Build filter string
		/// </summary>
		protected virtual void BuildFilterString()
		{
			// Dictionary.Add throws on a duplicate key, so this can run only once per instance; it
			// runs from InitFilterString in the constructor.
			FilterInfo.Add(Properties.Resources.Locations, locationFilterString);
			FilterInfo.Add(Properties.Resources.MeasurementInstruments, instrumentsFilterString);
			FilterInfo.Add(Properties.Resources.MeasurementJob, jobFilterString);
			FilterInfo.Add(Properties.Resources.MeasurementOperators, operatorsFilterString);

		}

		protected void SetStatus()
		{

			Status = Verdict.Unknown;

			// When there is no OLM reader object, the measurement is treated as passed.
			var olmMeasure = MeasurementReaderObject as OlmMeasurement;
			var globalMeasureState = Kernos.MeasureState.Pass;
			if (olmMeasure != null)
				globalMeasureState = GetGlobalStatus(olmMeasure);

			SetMeasurementStatus(globalMeasureState);
		}

		/// <summary>
		/// Merges a new verdict into Status. NotMonitored always wins. From Pass, any verdict other
		/// than Unknown replaces it. From Unknown, the new verdict is taken. Any other current
		/// status is kept. For example, Pass merged with Unknown stays Pass. Through SetStatus,
		/// Status is always Unknown here, so the mapped verdict is simply taken.
		/// </summary>
		protected virtual void SetMeasurementStatus(Kernos.MeasureState globalStatus)
		{
			var status = OtdrOlmStatusCalculation.GetVerdictFromMeasureState(globalStatus);

			if (status == Verdict.NotMonitored)
			{
				Status = status;
				return;
			}

			switch (Status)
			{
				case Verdict.Pass:
					if (status != Verdict.Unknown) Status = status;
					break;
				case Verdict.Unknown:
					Status = status;
					break;
			}
		}

		protected virtual Field GetLinkLengthField()
		{
			var linkLengthField = new Field("LinkLength", Properties.Resources.LinkLength, string.Empty);
			// This sets the unit on the shared current formatter, so it also affects the distance
			// formatting of every later caller.
			OtdrFormatter.CurrentFormatter.DistanceUnit = reportSettings.DistanceUnit;
			if (!(MeasurementReaderObject is OlmMeasurement olmMeasurement)) {return linkLengthField;}
			// A missing link length is stored as double.NaN rather than as text. The field still
			// gets a verdict from the link length threshold.
			if (!double.IsNaN(olmMeasurement.LinkLength))
			{
				var linkLengthDisplay = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LinkLength, withUnit:true);
				linkLengthField.Value = linkLengthDisplay;
			}
			else
			{
				linkLengthField.Value = double.NaN;
			}
			// Link length has no wavelength, so the validator is given NaN as the wavelength.
			var thresholdValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
			linkLengthField.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdValidator.ValidateLinkLength(olmMeasurement.LinkLength)));
			linkLengthField.ShowVerditInMeasurementWindow = true;
			return linkLengthField;
		}

		private void BuildLinkLossAndOrlFields(FieldCollection plugSpecificFields)
		{
			// Adds nothing when the reader object is not an OlmMeasurement or has no link results.
			if (!(MeasurementReaderObject is OlmMeasurement olmMeasurement) || olmMeasurement.LinkResults == null || olmMeasurement.LinkResults.Count == 0) { return; }

			foreach (var linkResult in olmMeasurement.LinkResults)
			{
				// Each link result adds two fields, whose names and captions include the formatted
				// wavelength. Overriding GetWavelength therefore changes those field keys.
				var wavelength = GetWavelength(olmMeasurement, linkResult);

				var lossField = BuildLinkLossField(linkResult, wavelength);
				var orlField = BuildLinkOrlField(linkResult, wavelength);
				SetLinkLossAndOrlVerdicts(olmMeasurement, linkResult, lossField, orlField);
				// Captions are appended on each window build only when not already in the filter
				// list, so rebuilding the window does not add the same captions again.
				if (!PlugSpecificFilterString.Contains(lossField.Caption)) PlugSpecificFilterString.Add(lossField.Caption);
				if (!PlugSpecificFilterString.Contains(orlField.Caption)) PlugSpecificFilterString.Add(orlField.Caption);
				plugSpecificFields.Add(lossField);
				plugSpecificFields.Add(orlField);
			}
		}

		private static void SetLinkLossAndOrlVerdicts(OlmMeasurement olmMeasurement, LinkResult linkResult, Field lossField, Field orlField)
		{
			// Thresholds are checked against the result's own wavelength. The loss check also
			// takes the under-estimated flag into account.
			var thresholdValidator = new ThresholdsValidator(olmMeasurement.Thresholds, linkResult.Wavelength, olmMeasurement);
			lossField.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdValidator.ValidateLinkLoss(linkResult.Loss, linkResult.UnderEstimatedLoss)));
			orlField.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdValidator.ValidateLinkOrl(linkResult.Orl)));
			lossField.ShowVerditInMeasurementWindow = true;
			orlField.ShowVerditInMeasurementWindow = true;
		}

		private static Field BuildLinkOrlField(LinkResult linkResult, string wavelength)
		{
			// A NaN ORL is shown as "---" instead of a formatted number.
			string orlDisplayValue = double.IsNaN(linkResult.Orl) ? "---" : OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl, true);
			return new Field($"LinkORL ({wavelength})",
				$"{Properties.Resources.LinkOrl} ({wavelength})", orlDisplayValue);
		}

		private static Field BuildLinkLossField(LinkResult linkResult, string wavelength)
		{
			// A NaN loss is shown as "---". A loss marked as under-estimated is formatted with
			// EventStatus.UnderEstimatedLoss so the display can flag it.
			string lossDisplayValue = double.IsNaN(linkResult.Loss) ? "---" : OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss, linkResult.UnderEstimatedLoss ? EventStatus.UnderEstimatedLoss : EventStatus.None, true);
			return new Field($"LinkLoss ({wavelength})",
				$"{Properties.Resources.LinkLoss} ({wavelength})", lossDisplayValue);
		}

		protected virtual string GetWavelength(OlmMeasurement olmMeasurement, LinkResult linkResult)
		{
			return OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength, true);
		}

		/// <summary>
		/// Folds the detailed states, starting from Pass. Fail always wins. NotDetermined replaces
		/// any state except Fail. Other states leave the result unchanged. An empty list gives
		/// NotDetermined. For example, [Pass, NotDetermined, Fail] goes Pass → NotDetermined →
		/// Fail, and [Fail, NotDetermined] stays Fail.
		/// </summary>
		private static Kernos.MeasureState GetGlobalStatus(OlmMeasurement olmMeasure)
		{
			var detailedStatus = olmMeasure.GetDetailedStatus();
			var globalMeasureState = Kernos.MeasureState.Pass;

			return detailedStatus.Count <= 0 ? Kernos.MeasureState.NotDetermined :
				detailedStatus.Aggregate(globalMeasureState,
					(current, detailedState) => (detailedState.Value == Kernos.MeasureState.Fail) ? Kernos.MeasureState.Fail :
						(((current != Kernos.MeasureState.Fail) && detailedState.Value == Kernos.MeasureState.NotDetermined) ? Kernos.MeasureState.NotDetermined : current));
		}

		#endregion
		#region Initialize Filters
		private void InitFilterString()
		{
			// The subclass's list is filled first and BuildFilterString last, so an override of
			// BuildFilterString can register PlugSpecificFilterString already populated.
			InitMeasurementSpecificFilterString();
			InitLocationFilterString();
			InitInstrumentsFilterString();
			InitOperatorsFilterString();
			InitJobFilterString();
			BuildFilterString();
		}

		private void InitLocationFilterString()
		{
			locationFilterString.Add(Properties.Resources.Status);
			locationFilterString.Add(Properties.Resources.Identifiers);
			locationFilterString.Add(Properties.Resources.Type);
			locationFilterString.Add(Properties.Resources.Locations);
			locationFilterString.Add(Properties.Resources.TestDateTime);
		}

		private void InitInstrumentsFilterString()
		{
			instrumentsFilterString.Add(Properties.Resources.Status);
			instrumentsFilterString.Add(Properties.Resources.Identifiers);
			instrumentsFilterString.Add(Properties.Resources.Type);
			instrumentsFilterString.Add(Properties.Resources.A_B_MODEL);
			instrumentsFilterString.Add(Properties.Resources.A_B_SERIAL_NUMBER);
			instrumentsFilterString.Add(Properties.Resources.B_A_MODEL);
			instrumentsFilterString.Add(Properties.Resources.B_A_SERIAL_NUMBER);
			instrumentsFilterString.Add(Properties.Resources.TestDateTime);
		}

		private void InitOperatorsFilterString()
		{
			operatorsFilterString.Add(Properties.Resources.Status);
			operatorsFilterString.Add(Properties.Resources.Identifiers);
			operatorsFilterString.Add(Properties.Resources.Type);
			operatorsFilterString.Add(Properties.Resources.Operators);
			operatorsFilterString.Add(Properties.Resources.TestDateTime);
		}

		private void InitJobFilterString()
		{
			jobFilterString.Add(Properties.Resources.Status);
			jobFilterString.Add(Properties.Resources.JobID);
			jobFilterString.Add(Properties.Resources.Customer);
			jobFilterString.Add(Properties.Resources.Company);
			jobFilterString.Add(Properties.Resources.Type);
			jobFilterString.Add(Properties.Resources.TestDateTime);
		}
		#endregion

		protected virtual void BuildMeasurementWindow(OlmMeasurement olmMeasurement)
		{

			// All fields are built before MeasurementWindowInfo is replaced.
			// BuildMeasurementIdField reads the previous window, so an existing measurement ID
			// survives a rebuild.
			var statusField = new Field("Status", Properties.Resources.Status, OtdrOlmStatusCalculation.GetStatus(Status));
			var typeField = new Field("Type", Properties.Resources.Type, GetMeasurementType(olmMeasurement));
			var directionField = BuildDirectionField(olmMeasurement);
			var fileField = new Field("FullFileName", Properties.Resources.FullFileName, TestFile.FileName);
			var measurementIdField = BuildMeasurementIdField();
			var testDateTimeField = BuildMeasurementTestDateTimeField(olmMeasurement);
			var measurementWindowMeasurementIdFields = BuildMeasurementWindowMeasurementIdFields();
			var measurementWindowPlugSpecificFields = BuildMeasurementWindowPlugSpecificFields();

			MeasurementWindowInfo = new MeasurementWindowInfo(
				statusField, typeField, directionField, fileField, measurementWindowPlugSpecificFields,
				measurementIdField, testDateTimeField, measurementWindowMeasurementIdFields);
		}

		private Field BuildMeasurementTestDateTimeField(OlmMeasurement olmMeasurement)
		{
			var timeValue = Utilities.GetTime(GetMeasurementTestDateTime(olmMeasurement), reportSettings.ShowTimeDifference, reportSettings.TimeFormat);
			return new Field("TestDateTime", Properties.Resources.TestDateTime, timeValue);
		}

		private Field BuildMeasurementIdField()
		{
			// On the first build there is no window, so the ID is the file's current measurement
			// count. For example, a file holding three measurements gives 3.
			return new Field("MeasurementID", "MeasurementID", MeasurementWindowInfo != null ? MeasurementWindowInfo.MeasurementId.Value : TestFile.Measurements.Count);
		}

		private Field BuildDirectionField(OlmMeasurement olmMeasurement)
		{
			// The hook may change Direction, so the direction text is taken only after it runs.
			SetMeasurementDirection(olmMeasurement, TestFile);
			var directionField = new Field("Direction", Properties.Resources.Direction, Utilities.GetDirectionString(Direction));
			return directionField;
		}

		protected virtual DateTime GetMeasurementTestDateTime(OlmMeasurement olmMeasurement)
		{
			return olmMeasurement.DateTime;
		}

		/// <summary>
		/// Empty in this class, so Direction keeps the value copied from the test file in the
		/// constructor.
		/// </summary>
		protected virtual void SetMeasurementDirection(OlmMeasurement olmMeasurement, ITestFile testFile)
		{
		}

		protected virtual string GetMeasurementType(OlmMeasurement olmMeasurement)
		{
			return MeasurementType;
		}

		/// <summary>
		/// On the first build the window does not exist yet, so a null measurement ID is passed.
		/// The reader object is cast to IMeasure.
		/// </summary>
		protected Groups BuildIdentificationGroups(bool isConfig)
		{
			return new Groups(Properties.Resources.Identification,
				OtdrOlmMeasurementIdentificationInformation.BuildIdentificationGroups((Ralsanex.Umm.IMeasure)MeasurementReaderObject, TestFile?.FileName, MeasurementWindowInfo?.MeasurementId?.Value, Direction,
					reportSettings, isConfig, false));
		}

		protected FieldCollection BuildMeasurementWindowMeasurementIdFields()
		{
			// Job ID, Customer and Company are copied from the GeneralIdentification group, which
			// must already hold fields with these names.
			var measurementWindowMeasurementIdFields = new FieldCollection
			{
				new Field("Identifiers", Properties.Resources.Identifiers, Utilities.GetIdentifiers(this)),
				new Field("Job ID", Properties.Resources.JobID, MeasurementData[Properties.Resources.Identification]
					.GroupsList[Properties.Resources.GeneralIdentification].Fields["Job ID"].Value),
				new Field("Customer", Properties.Resources.Customer, MeasurementData[Properties.Resources.Identification]
					.GroupsList[Properties.Resources.GeneralIdentification].Fields["Customer"].Value),
				new Field("Company", Properties.Resources.Company, MeasurementData[Properties.Resources.Identification]
					.GroupsList[Properties.Resources.GeneralIdentification].Fields["Company"].Value)
			};
			return measurementWindowMeasurementIdFields;
		}

		protected virtual FieldCollection BuildMeasurementWindowPlugSpecificFields()
		{
			// "Locations" and "LinkLength" are the keys that
			// RefreshMeasurementDataAfterUpdatingIdentifiers and UpdateMeasurementWindowInfo
			// update later. The loss/ORL fields are appended after link length.
			var measurementWindowPlugSpecificFields = new FieldCollection
			{
				new Field("A_B_MODEL", Properties.Resources.A_B_MODEL, MeasurementData[Properties.Resources.Identification]
					.GroupsList[Properties.Resources.LocationA].Fields["Unit model"].Value),
				new Field("A_B_SERIAL_NUMBER", Properties.Resources.A_B_SERIAL_NUMBER, MeasurementData[Properties.Resources.Identification]
					.GroupsList[Properties.Resources.LocationA].Fields["Unit Serial Number"].Value),
				new Field("B_A_MODEL", Properties.Resources.B_A_MODEL, MeasurementData[Properties.Resources.Identification]
					.GroupsList[Properties.Resources.LocationB].Fields["Unit model"].Value),
				new Field("B_A_SERIAL_NUMBER", Properties.Resources.B_A_SERIAL_NUMBER, MeasurementData[Properties.Resources.Identification]
					.GroupsList[Properties.Resources.LocationB].Fields["Unit Serial Number"].Value),
				new Field("Locations", Properties.Resources.Locations, GetLocations()),
				new Field("Operators", Properties.Resources.Operators,
					OtdrOlmMeasurementIdentificationInformation.GetOperators(this)),
				GetLinkLengthField()
			};

			BuildLinkLossAndOrlFields(measurementWindowPlugSpecificFields);

			return measurementWindowPlugSpecificFields;
		}

		protected string GetLocations()
		{
			var locations = new List<string>();
			foreach (var field in MeasurementData[Properties.Resources.Identification]
				.GroupsList[Properties.Resources.Identifiers].Fields)
			{
				// Only fields captioned as a location count: the literal English captions or the
				// localised resources.
				if (field.Caption != "Location A" && field.Caption != "Location B" &&
					field.Caption != Properties.Resources.Location
					&& field.Caption != Properties.Resources.LocationA
					&& field.Caption != Properties.Resources.LocationB
					&& field.Caption != Properties.Resources.Location)
					continue;
				// Empty values and repeats are dropped. For example, locations "CO1" and "CO1"
				// give "CO1", while "X" and "Y" give "X; Y". No locations give an empty string.
				if (!string.IsNullOrEmpty(field.DisplayValue) && !locations.Contains(field.DisplayValue))
				{
					locations.Add(field.DisplayValue);
				}
			}

			return string.Join("; ", locations);
		}

		#region IMeasurement Compare and Update
		/// <summary>
		/// Two measurements match only with the same file type and measurement type, and then the
		/// same acquisition time plus the same unit serial number and model. Those come from the
		/// LocationA group for AB direction and from LocationB otherwise. Data is built on demand
		/// for both sides.
		/// </summary>
		public virtual bool Equals(IMeasurement measurementToCompare)
		{
			if (TestFile.FileType != measurementToCompare.TestFile.FileType ||
				MeasurementType != measurementToCompare.MeasurementType) return false;

			if (measurementToCompare.MeasurementData == null || measurementToCompare.MeasurementData.Count <= 0)
				measurementToCompare.BuildMeasurementData();

			if (MeasurementData.Count == 0)
				BuildMeasurementData();

			// If building produced no groups there is nothing to compare, so they are not equal.
			if (MeasurementData.Count == 0)
				return false;

			var locationString = Direction == MeasurementDirection.AB
				? Properties.Resources.LocationA
				: Properties.Resources.LocationB;

			var identificationOfMeasurement = MeasurementData[Properties.Resources.Identification].GroupsList[locationString];
			var identificationOfMeasurementToCompare = measurementToCompare.MeasurementData[Properties.Resources.Identification].GroupsList[locationString];

			var serialOfMeasurement = identificationOfMeasurement.Fields["Unit Serial Number"].Value.ToString();
			var serialOfMeasurementToCompare = identificationOfMeasurementToCompare.Fields["Unit Serial Number"].Value.ToString();

			var modelOfMeasurement = identificationOfMeasurement.Fields["Unit model"].Value.ToString();
			var modelOfMeasurementToCompare =
				identificationOfMeasurementToCompare.Fields["Unit model"].Value.ToString();

			return (AcquisitionDateTime == measurementToCompare.AcquisitionDateTime &&
					serialOfMeasurement == serialOfMeasurementToCompare &&
					modelOfMeasurement == modelOfMeasurementToCompare);
		}

		public virtual void UpdateMatchingIdentifiers()
		{
			// The old collection is emptied before it is replaced, so anything else still holding
			// it sees it empty.
			if (this.MatchingInfo.Count > 0)
			{
				this.MatchingInfo.Clear();
			}

			var identificationFields = this.MeasurementData[Properties.Resources.Identification];
			var measurementIdentificationFields = identificationFields.GroupsList[Properties.Resources.Identifiers];
			// Matching identifiers come from the matching service, computed from this
			// measurement's Identifiers fields.
			var matchingInfo = this.matchingService.GetMeasurementMatchingIdentifiers(measurementIdentificationFields.Fields, true);
			this.MatchingInfo = matchingInfo;

			this.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value = Utilities.GetIdentifiers(this);

			var fileIDFields = this.TestFile.FileWindowInfo?.PlugSpecificFields;
			if (fileIDFields != null && fileIDFields.Count > 0)
			{
				// The file-level identifier summary always comes from the file's first
				// measurement, not from the one being edited.
				this.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value = Utilities.GetIdentifiers(this.TestFile.Measurements[0]);
			}

			BuildResultInformation();
		}
		#endregion

		/// <summary>
		/// OTDR parameters take precedence: the first entry's fiber type is used. Otherwise the
		/// flags decide. Mono-mode only gives SingleMode, multi-mode only gives MultiMode, and both
		/// or neither give Unknown.
		/// </summary>
		public static FiberTypes GetMonoModeMultiModeFiberTypes(OlmMeasurement measure)
		{
			var fiberType = FiberTypes.Unknown;
			if (measure.OtdrParameters != null && measure.OtdrParameters.Count > 0)
				fiberType = measure.OtdrParameters[0].FirstPhysicalFiberCharacteristics.FiberTypes;
			else if (measure.IsMonoMode)
			{
				fiberType = measure.IsMultiMode ? FiberTypes.Unknown : FiberTypes.SingleMode;
			}
			else if (measure.IsMultiMode)
				fiberType = FiberTypes.MultiMode;

			return fiberType;
		}

		public static FiberTypes GetFiberTypeForNone(OlmMeasurement measure, bool isConfig)
		{
			var fiberType = FiberTypes.None;
			// This is called on the measurement before any other check, including for config
			// measurements.
			TestConfigurationConverter.UpdateRequired(measure);
			if (isConfig || measure.WavelengthsUsed == null || measure.WavelengthsUsed.Length <= 0) return fiberType;
			// Only the first wavelength used decides the type. A NaN wavelength leaves None.
			var wavelength = measure.WavelengthsUsed[0];

			if ((fiberType == FiberTypes.None || fiberType == FiberTypes.Unknown)
				&& !double.IsNaN(wavelength))
				fiberType = Wavelength.IsSingleMode(wavelength) ? FiberTypes.SingleMode : FiberTypes.MultiMode;

			return fiberType;
		}

		public static FiberTypes GetFiberTypes(IMeasurement measurement, bool isBidir)
		{
			var fiberTypes = OtdrOlmConversionHelper.GetMeasurementFiberTypes(measurement, isBidir, out var olmMeasurement);
			// Because && binds tighter than ||, None always falls back to GetFiberTypeForNone,
			// while Unknown falls back only for non-config measurements.
			if (fiberTypes == FiberTypes.None || fiberTypes == FiberTypes.Unknown &&
				measurement.MeasurementType != Properties.Resources.MeasurementTypeIOLM_Config)
				fiberTypes = GetFiberTypeForNone(olmMeasurement,
					measurement.MeasurementType == Properties.Resources.MeasurementTypeIOLM_Config);

			return fiberTypes;
		}

		#region Diagnostic
		/// <summary>
		/// Has no effect in this class.
		/// </summary>
		public void ShowDiagnostics()
		{
		}
		#endregion
	}
}
