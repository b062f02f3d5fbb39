namespace Ralsanex.FastReporter.OtdrOlm
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Text;

	using Ralsanex.FastReporter.Common;
	using Ralsanex.FastReporter.Common.Properties;
	using Ralsanex.FastReporter.Common.Services;
	using Ralsanex.FastReporter.ContractLayer;
	using Ralsanex.FastReporter.ContractLayer.Enums;
	using Ralsanex.FastReporter.ContractLayer.Interfaces;
	using Ralsanex.Olm;
	using Ralsanex.Otdr;
	using Ralsanex.Umm;

	/// <summary>
	/// The OTDR OLM measurement identification information.
	/// </summary>
	public static class OtdrOlmMeasurementIdentificationInformation
	{
		/// <summary>
		/// The build identification groups.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <param name="testFileName">
		/// The test file name.
		/// </param>
		/// <param name="measurementIdValue">
		/// The measurement id value.
		/// </param>
		/// <param name="direction">
		/// The direction.
		/// </param>
		/// <param name="isConfig">
		/// The is config.
		/// </param>
		/// <param name="reportSettings">
		/// The report settings.
		/// </param>
		/// <param name="isFileInMemory">
		/// The is file in memory.
		/// </param>
		/// <returns>
		/// The <see cref="GroupCollection"/>.
		/// </returns>
		public static GroupCollection BuildIdentificationGroups(IMeasure measure, string testFileName, object measurementIdValue, MeasurementDirection direction, IReportSettings reportSettings, bool isConfig = false, bool isFileInMemory = false)
		{
			// Location A and B are built first so both groups exist before the report groups are
			// assembled; the measure's own direction decides which end carries instrument data.
			var locations = BuildLocation(measure, reportSettings.TimeFormat, direction);
			var locationA = locations.Item1;
			var locationB = locations.Item2;
			// In configuration mode this step can write the file's creation time back into an
			// OlmMeasurement, so the test date and test time fields both read the updated value.
			var generalIdentificationGroup = BuildGeneralIdentification(measure, testFileName, isConfig, isFileInMemory, reportSettings);

			var additionalInformationGroup = BuildAdditionalInformationGroup(measure, isConfig);

			// The measurement identifier group is built with 40 as its field-size argument; the
			// identifier is resolved from the file name first, with the passed value as the other
			// source.
			var measurementIdGroup = CustomIdentifiers.BuildCustomIdentifier(measure, isConfig, 40, Utilities.GetMeasurementIdByFileName(testFileName, measurementIdValue));

			// Group order is fixed here and is the order the report shows: general identification,
			// location A, location B, additional information, then measurement identifiers.
			var identificationGroups = new GroupCollection
				{
					generalIdentificationGroup,
					locationA,
					locationB,
					additionalInformationGroup,
					measurementIdGroup
				};
			return identificationGroups;
		}

		/// <summary>
		/// The build test time field.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <param name="testFileName">
		/// The test file name.
		/// </param>
		/// <param name="isConfig">
		/// The is config.
		/// </param>
		/// <param name="reportSettings">
		/// The report settings.
		/// </param>
		/// <returns>
		/// The <see cref="Field"/>.
		/// </returns>
		public static Field BuildTestTimeField(IMeasure measure, string testFileName, bool isConfig, IReportSettings reportSettings)
		{
			// Test time uses the same date source as the test date field, so in configuration mode
			// both come from the file's creation time.
			var time = Utilities.GetLongTime(GetTestDateTime(measure, testFileName, isConfig), reportSettings.TimeFormat, reportSettings.ShowTimeDifference);
			return new Field("Test time", Ralsanex.FastReporter.Common.Properties.Resources.TestTime, time) { IsReadOnly = true };
		}

		/// <summary>
		/// Get the final identifier per measurement
		/// </summary>
		/// <param name="measurement">
		/// The measurement.
		/// </param>
		/// <returns>
		/// The string.
		/// </returns>
		public static StringBuilder GetFinalIdentifierPerMeasurement(IMeasurement measurement)
		{
			// The identifiers display value is split on "; " exactly, so "a; b; c" yields three
			// lines; an empty display value yields one empty entry and an empty result.
			var identifiersPerMeasurement = new List<string>(measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue.Split(new[] { "; " }, StringSplitOptions.None));
			var finalIdPerMeasurement = new StringBuilder(string.Empty);
			foreach (var id in identifiersPerMeasurement)
			{
				finalIdPerMeasurement.Append(id);
				// IndexOf returns the first match, so with duplicate identifiers such as "x; y; x"
				// the first "x" gets no line break after it while the last one does, giving
				// "xy\r\nx"; this only holds for distinct identifiers.
				if (identifiersPerMeasurement.IndexOf(id) != identifiersPerMeasurement.Count - 1)
				{
					finalIdPerMeasurement.Append("\r\n");
				}
			}

			return finalIdPerMeasurement;
		}

		/// <summary>
		/// The build general identification.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <param name="testFileName">
		/// The test file name.
		/// </param>
		/// <param name="isConfig">
		/// The is config.
		/// </param>
		/// <param name="isFileInMemory">
		/// The is file in memory.
		/// </param>
		/// <param name="reportSettings">
		/// The report settings.
		/// </param>
		/// <returns>
		/// The <see cref="Group"/>.
		/// </returns>
		private static Group BuildGeneralIdentification(IMeasure measure, string testFileName, bool isConfig, bool isFileInMemory, IReportSettings reportSettings)
		{
			// Field order here is the display order in the general identification group.
			var fields = new FieldCollection
							{
								BuildFileNameField(testFileName, isFileInMemory),
								BuildTestDateField(measure, testFileName, isConfig, reportSettings.TimeFormat),
								BuildTestTimeField(measure, testFileName, isConfig, reportSettings),
								BuildJobIdField(measure),
								BuildCustomerField(measure),
								BuildCompanyField(measure),
								BuildOperatorAField(measure),
								BuildOperatorBField(measure)
							};

			// Outside configuration mode the job, customer, company and operator fields stay
			// editable; only file name, date and time are read-only.
			if (!isConfig)
			{
				return new Group(Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification, fields);
			}

			// In configuration mode every field is locked, including the job and operator fields
			// that are editable otherwise.
			foreach (var field in fields)
			{
				field.IsReadOnly = true;
			}

			return new Group(Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification, fields);
		}

		/// <summary>
		/// The build location.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <param name="timeFormat">
		/// The time format.
		/// </param>
		/// <param name="direction">
		/// The direction.
		/// </param>
		/// <returns>
		/// The <see cref="ValueTuple"/>.
		/// </returns>
		private static (Group, Group) BuildLocation(IMeasure measure, TimeFormat timeFormat, MeasurementDirection direction)
		{
			Group locationA;
			Group locationB;
			// A single OLM measurement supplies both location groups from one unit, and only the
			// end matching its direction gets values. A bidirectional measurement supplies each
			// end from its own sub-measurement. Any other measure gets two empty groups.
			switch (measure)
			{
				case OlmMeasurement olmMeasure:
					locationA = BuildLocationGroup(olmMeasure, timeFormat, direction, MeasurementDirection.AB);
					locationB = BuildLocationGroup(olmMeasure, timeFormat, direction, MeasurementDirection.BA);
					break;
				case OlmBidirectionalMeasurement bidirOlmMeasure:
					// Passing the same direction twice means neither end is blanked, so both
					// groups show instrument data.
					locationA = BuildLocationGroup(bidirOlmMeasure.MeasurementAB, timeFormat, MeasurementDirection.AB, MeasurementDirection.AB);
					locationB = BuildLocationGroup(bidirOlmMeasure.MeasurementBA, timeFormat, MeasurementDirection.BA, MeasurementDirection.BA);
					break;
				default:
					locationA = new Group(Ralsanex.FastReporter.Common.Properties.Resources.LocationA, new FieldCollection());
					locationB = new Group(Ralsanex.FastReporter.Common.Properties.Resources.LocationB, new FieldCollection());
					break;
			}

			return (locationA, locationB);
		}

		/// <summary>
		/// The build additional information group.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <param name="isConfig">
		/// The is config.
		/// </param>
		/// <returns>
		/// The <see cref="Group"/>.
		/// </returns>
		private static Group BuildAdditionalInformationGroup(IMeasure measure, bool isConfig)
		{
			var fields = new FieldCollection
							{
								new Field("Comments", Ralsanex.FastReporter.Common.Properties.Resources.Comments, measure.JobInformation?.Comment ?? string.Empty)
							};
			if (!isConfig)
			{
				return new Group(Ralsanex.FastReporter.Common.Properties.Resources.AdditionalInformation, fields);
			}

			foreach (var field in fields)
			{
				field.IsReadOnly = true;
			}

			return new Group(Ralsanex.FastReporter.Common.Properties.Resources.AdditionalInformation, fields);
		}

		/// <summary>
		/// The build file name field.
		/// </summary>
		/// <param name="testFileName">
		/// The test file name.
		/// </param>
		/// <param name="isFileInMemory">
		/// The is file in memory.
		/// </param>
		/// <returns>
		/// The <see cref="Field"/>.
		/// </returns>
		private static Field BuildFileNameField(string testFileName, bool isFileInMemory)
		{
			// Path.GetFileName drops the folder part; the field is always read-only.
			var fileNameField = new Field("FileName", Ralsanex.FastReporter.Common.Properties.Resources.FileName, Path.GetFileName(testFileName)) { IsReadOnly = true };

			if (!isFileInMemory)
			{
				return fileNameField;
			}

			var fileName = fileNameField.Value.ToString();
			// The last ".InMemory" and everything after it are removed, for example
			// "Link1.olm.InMemory" becomes "Link1.olm". If the marker is missing, LastIndexOf
			// returns -1 and Remove throws.
			fileNameField.Value = fileName.Remove(fileName.LastIndexOf(".InMemory", StringComparison.Ordinal));

			return fileNameField;
		}

		/// <summary>
		/// The get test date time.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <param name="testFileName">
		/// The test file name.
		/// </param>
		/// <param name="isConfig">
		/// The is config.
		/// </param>
		/// <returns>
		/// The <see cref="DateTime"/>.
		/// </returns>
		private static DateTime GetTestDateTime(IMeasure measure, string testFileName, bool isConfig)
		{
			if (!isConfig)
			{
				// Outside configuration mode the date comes from the measurement itself;
				// unsupported measure types give DateTime.MinValue.
				return measure switch
				{
					OlmMeasurement olmMeasure => olmMeasure.DateTime,
					OlmBidirectionalMeasurement bidirectionalMeasure => bidirectionalMeasure.DateTime,
					_ => DateTime.MinValue
				};
			}

			// In configuration mode the file's creation time stands in for the test date. FileInfo
			// reports local time, and a file that does not exist gives the FileInfo default rather
			// than throwing.
			var fileInfo = new FileInfo(testFileName);
			var dateTime = fileInfo.CreationTime;
			if (measure is OlmMeasurement measureFromTest)
			{
				// This side effect stores the creation time in UTC on the measurement, and it runs
				// on every call, once for the date field and again for the time field.
				measureFromTest.DateTime = dateTime.ToUniversalTime();
			}

			// The local creation time is returned, not the UTC copy stored on the measurement.
			return dateTime;
		}

		/// <summary>
		/// The get operator a value.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <returns>
		/// The <see cref="string"/>.
		/// </returns>
		private static string GetOperatorAValue(IMeasure measure)
		{
			return measure switch
			{
				OlmMeasurement olmMeasure => olmMeasure.OperatorA ?? string.Empty,
				OlmBidirectionalMeasurement bidirectionalMeasure => bidirectionalMeasure.OperatorA ?? string.Empty,
				_ => string.Empty,
			};
		}

		/// <summary>
		/// The get operator b value.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <returns>
		/// The <see cref="string"/>.
		/// </returns>
		private static string GetOperatorBValue(IMeasure measure)
		{
			return measure switch
			{
				OlmMeasurement olmMeasure => olmMeasure.OperatorB ?? string.Empty,
				OlmBidirectionalMeasurement bidirectionalMeasure => bidirectionalMeasure.OperatorB ?? string.Empty,
				_ => string.Empty,
			};
		}

		/// <summary>
		/// The build location group.
		/// </summary>
		/// <param name="olmMeasurement">
		/// The olm measurement.
		/// </param>
		/// <param name="timeFormat">
		/// The time format.
		/// </param>
		/// <param name="measurementDirection">
		/// The measurement direction.
		/// </param>
		/// <param name="locationDirection">
		/// The location direction.
		/// </param>
		/// <returns>
		/// The <see cref="Group"/>.
		/// </returns>
		private static Group BuildLocationGroup(OlmMeasurement olmMeasurement, TimeFormat timeFormat, MeasurementDirection measurementDirection, MeasurementDirection locationDirection)
		{
			// Values are blanked when this location is not the end the measurement was taken from,
			// so the unit details appear under only one location.
			var doIgnoreValues = !(measurementDirection == locationDirection);
			var fields = new FieldCollection
							{
								BuildModelNumberField(olmMeasurement, doIgnoreValues),
								BuildSerialNumberField(olmMeasurement, doIgnoreValues),
								BuildCalibrationDateField(olmMeasurement, doIgnoreValues, timeFormat, locationDirection)
							};
			return new Group(locationDirection == MeasurementDirection.AB ? Ralsanex.FastReporter.Common.Properties.Resources.LocationA : Ralsanex.FastReporter.Common.Properties.Resources.LocationB, fields);
		}

		/// <summary>
		/// The build model number field.
		/// </summary>
		/// <param name="olmMeasurement">
		/// The otdr measurement.
		/// </param>
		/// <param name="isEmpty">
		/// The is empty.
		/// </param>
		/// <returns>
		/// The <see cref="Field"/>.
		/// </returns>
		private static Field BuildModelNumberField(OlmMeasurement olmMeasurement, bool isEmpty)
		{
			// Both ends read UnitA, so location B shows UnitA's details whenever it is the
			// measuring end.
			return new Field("Unit model", Ralsanex.FastReporter.Common.Properties.Resources.UnitModel) { Value = isEmpty || olmMeasurement.UnitA == null ? string.Empty : olmMeasurement.UnitA.ModelName, IsReadOnly = true };
		}

		/// <summary>
		/// The build serial number field.
		/// </summary>
		/// <param name="olmMeasurement">
		/// The otdr measurement.
		/// </param>
		/// <param name="isEmpty">
		/// The is empty.
		/// </param>
		/// <returns>
		/// The <see cref="Field"/>.
		/// </returns>
		private static Field BuildSerialNumberField(OlmMeasurement olmMeasurement, bool isEmpty)
		{
			return new Field("Unit Serial Number", Ralsanex.FastReporter.Common.Properties.Resources.UnitSerialNumber) { Value = isEmpty || olmMeasurement.UnitA == null ? string.Empty : olmMeasurement.UnitA.SerialNumber, IsReadOnly = true };
		}

		/// <summary>
		/// The build calibration date field.
		/// </summary>
		/// <param name="olmMeasurement">
		/// The otdr measurement.
		/// </param>
		/// <param name="isEmpty">
		/// The is empty.
		/// </param>
		/// <param name="timeFormat">
		/// The time format.
		/// </param>
		/// <param name="direction">
		/// The direction.
		/// </param>
		/// <returns>
		/// The <see cref="Field"/>.
		/// </returns>
		private static Field BuildCalibrationDateField(OlmMeasurement olmMeasurement, bool isEmpty, TimeFormat timeFormat, MeasurementDirection direction)
		{
			// The field key depends on the location direction, but the caption is the same for
			// both ends.
			var name = direction == MeasurementDirection.AB ? "Calibration date A" : "Calibration date B";
			var value = string.Empty;
			// A calibration date is shown only when UnitA is a Module7000DInformation; any other
			// unit type leaves the value empty.
			if (!isEmpty && olmMeasurement.UnitA is Module7000DInformation unitInfo)
			{
				value = FormatDateString(unitInfo.LastCalibrationDate, timeFormat);
			}

			return new Field(name, Ralsanex.FastReporter.Common.Properties.Resources.LastCalibrationDate) { Value = value, IsReadOnly = true };
		}

		/// <summary>
		/// The build test date field.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <param name="testFileName">
		/// The test file name.
		/// </param>
		/// <param name="isConfig">
		/// The is config.
		/// </param>
		/// <param name="timeFormat">
		/// The time format.
		/// </param>
		/// <returns>
		/// The <see cref="Field"/>.
		/// </returns>
		private static Field BuildTestDateField(IMeasure measure, string testFileName, bool isConfig, TimeFormat timeFormat)
		{
			var testDate = GetTestDateTime(measure, testFileName, isConfig);
			return new Field("Test date", Ralsanex.FastReporter.Common.Properties.Resources.TestDate, FormatDateString(testDate, timeFormat)) { IsReadOnly = true };
		}

		/// <summary>
		/// The format date string.
		/// </summary>
		/// <param name="dateTimeValue">
		/// The date time value.
		/// </param>
		/// <param name="timeFormat">
		/// The time format.
		/// </param>
		/// <returns>
		/// The <see cref="string"/>.
		/// </returns>
		private static string FormatDateString(DateTime dateTimeValue, TimeFormat timeFormat)
		{
			// The local and UTC conversions depend on the DateTime Kind: an Unspecified value is
			// treated as UTC by ToLocalTime and as local by ToUniversalTime. Any other format
			// prints the value unchanged.
			return timeFormat switch
			{
				TimeFormat.LocalTime => dateTimeValue.ToLocalTime().ToShortDateString(),
				TimeFormat.UniversalTime => dateTimeValue.ToUniversalTime().ToShortDateString(),
				_ => dateTimeValue.ToShortDateString()
			};
		}

		/// <summary>
		/// The build job id field.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <returns>
		/// The <see cref="Field"/>.
		/// </returns>
		private static Field BuildJobIdField(IMeasure measure)
		{
			return new Field("Job ID", Ralsanex.FastReporter.Common.Properties.Resources.JobID)
			{
				Value = measure.JobInformation?.Id ?? string.Empty
			};
		}

		/// <summary>
		/// The build customer field.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <returns>
		/// The <see cref="Field"/>.
		/// </returns>
		private static Field BuildCustomerField(IMeasure measure)
		{
			return new Field("Customer", Ralsanex.FastReporter.Common.Properties.Resources.Customer)
			{
				Value = measure.JobInformation?.CustomerName ?? string.Empty
			};
		}

		/// <summary>
		/// The build company field.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <returns>
		/// The <see cref="Field"/>.
		/// </returns>
		private static Field BuildCompanyField(IMeasure measure)
		{
			return new Field("Company", Ralsanex.FastReporter.Common.Properties.Resources.Company)
			{
				Value = measure.JobInformation?.CompanyName ?? string.Empty
			};
		}

		/// <summary>
		/// The build operator a field.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <returns>
		/// The <see cref="Field"/>.
		/// </returns>
		private static Field BuildOperatorAField(IMeasure measure)
		{
			return new Field("Operator A", Ralsanex.FastReporter.Common.Properties.Resources.OperatorA)
			{
				Value = GetOperatorAValue(measure)

			};
		}

		/// <summary>
		/// The build operator b field.
		/// </summary>
		/// <param name="measure">
		/// The measure.
		/// </param>
		/// <returns>
		/// The <see cref="Field"/>.
		/// </returns>
		private static Field BuildOperatorBField(IMeasure measure)
		{
			return new Field("Operator B", Ralsanex.FastReporter.Common.Properties.Resources.OperatorB)
			{
				Value = GetOperatorBValue(measure)
			};
		}

		/// <summary>
		/// The get operators.
		/// </summary>
		/// <param name="measurement">
		/// The measurement.
		/// </param>
		/// <returns>
		/// The <see cref="string"/>.
		/// </returns>
		public static string GetOperators(IMeasurement measurement)
		{
			var operators = string.Empty;

			// The "Operator A" and "Operator B" keys must match those used in BuildOperatorAField
			// and BuildOperatorBField, and the identification data must already exist for this
			// lookup to work.
			var operatorA = measurement
				.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
				.GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Operator A"]
				.DisplayValue;
			var operatorB = measurement
				.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification]
				.GroupsList[Ralsanex.FastReporter.Common.Properties.Resources.GeneralIdentification].Fields["Operator B"]
				.DisplayValue;

			var operatorList = new List<string>();
			if (!string.IsNullOrEmpty(operatorA))
			{
				operatorList.Add(operatorA);
			}

			// When both operators have the same name it is listed once.
			if (!string.IsNullOrEmpty(operatorB) && !operatorList.Contains(operatorB))
			{
				operatorList.Add(operatorB);
			}

			// Each name is followed by "; " and the trailing separator is then trimmed, so "Ann"
			// and "Bob" give "Ann; Bob". Trim also strips leading or trailing ';' and spaces from
			// the names themselves.
			operators = operatorList.Aggregate(operators, (current, str) => current + str + "; ");
			operators = operators.Trim("; ".ToCharArray());
			return operators;
		}
	}
}
