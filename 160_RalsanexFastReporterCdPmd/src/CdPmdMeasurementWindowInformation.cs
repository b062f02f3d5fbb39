/*
 * Builds the row shown for a measurement in the measurement window: status, direction, measurement
 * ID, full file name, test date and time, and a set of ID columns. The source is chosen by type.
 * The file's Seda data is tried first and the measurement's CDMeasure second. With neither, the ID
 * columns are empty and the date falls back to DateTime.MinValue. Helpers also produce the
 * combined Operators and Locations fields, joining their A and B parts with ";". They also produce
 * A/B model and serial-number fields taken from UnitA. The identification code calls these helpers
 * again after an edit.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using System;
using System.Text;

namespace Ralsanex.FastReporter.CdPmd
{
   public static class CdPmdMeasurementWindowInformation
   {
      /// <summary>
      /// Seda data on the file takes precedence, so a measurement with both sources gets its job
      /// columns from the Seda data.
      /// </summary>
      private static FieldCollection BuildMeasurementWindowMeasurementIdFieldsColumns(IMeasurement measurement)
      {
         if (measurement.TestFile.DataReaderObject is Seda.SedaData sedaData)
         {
            return BuildMeasurementWindowMeasurementIdFieldsColumns(measurement, sedaData);
         }

         if (measurement.MeasurementReaderObject is Kernos.Optical.CDMeasure cdMeasure)
         {
            return BuildMeasurementWindowMeasurementIdFieldsColumns(measurement, cdMeasure);
         }

         return new FieldCollection();
      }

      /// <summary>
      /// This produces four columns in a fixed order. When JobInformation is null, the job ID,
      /// customer and company columns are empty strings.
      /// </summary>
      private static FieldCollection BuildMeasurementWindowMeasurementIdFieldsColumns(IMeasurement measurement, Seda.SedaData sedaData)
      {
         FieldCollection measurementIdFieldsColumns = new FieldCollection();
         measurementIdFieldsColumns.Add(new Field("Identifiers", Common.Properties.Resources.Identifiers, Common.Utilities.GetIdentifiers(measurement)));
         measurementIdFieldsColumns.Add(new Field("Job ID", Common.Properties.Resources.JobID, sedaData.JobInformation?.Id ?? string.Empty));
         measurementIdFieldsColumns.Add(new Field("Customer", Common.Properties.Resources.Customer, sedaData.JobInformation?.CustomerName ?? string.Empty));
         measurementIdFieldsColumns.Add(new Field("Company", Common.Properties.Resources.Company, sedaData.JobInformation?.CompanyName ?? string.Empty));

         return measurementIdFieldsColumns;
      }

      private static FieldCollection BuildMeasurementWindowMeasurementIdFieldsColumns(IMeasurement measurement, Kernos.Optical.CDMeasure cdMeasure)
      {
         FieldCollection measurementIdFieldsColumns = new FieldCollection();
         measurementIdFieldsColumns.Add(new Field("Identifiers", Common.Properties.Resources.Identifiers, Common.Utilities.GetIdentifiers(measurement)));
         measurementIdFieldsColumns.Add(new Field("Job ID", Common.Properties.Resources.JobID, cdMeasure.JobInformation?.Id ?? string.Empty));
         measurementIdFieldsColumns.Add(new Field("Customer", Common.Properties.Resources.Customer, cdMeasure.JobInformation?.CustomerName ?? string.Empty));
         measurementIdFieldsColumns.Add(new Field("Company", Common.Properties.Resources.Company, cdMeasure.JobInformation?.CompanyName ?? string.Empty));

         return measurementIdFieldsColumns;
      }

      public static Field BuildOperatorsField(Seda.SedaData sedaData)
      {
         var field = new Field("Operators", Common.Properties.Resources.Operators, GetOperatorsValue(sedaData));

         return field;
      }

      /// <summary>
      /// A is used as is, and B is appended with a ";" separator only when both are non-empty. For
      /// example, A "X" and B "Y" give "X;Y". A null with B "Y" gives "Y", A "X" with B empty gives
      /// "X", and both empty give "".
      /// </summary>
      private static string GetOperatorsValue(Seda.SedaData sedaData)
      {
         StringBuilder operators = new StringBuilder(sedaData.OperatorA ?? string.Empty);
         if (string.IsNullOrEmpty(sedaData.OperatorB))
         {
            return operators.ToString();
         }

         if (operators.Length > 0)
         {
            operators.Append(";");
         }

         operators.Append(sedaData.OperatorB);

         return operators.ToString();
      }

      public static Field BuildLocationsField(Seda.SedaData sedaData)
      {
         var field = new Field("Locations", Common.Properties.Resources.Locations, GetLocationsValue(sedaData));

         return field;
      }

      private static string GetLocationsValue(Seda.SedaData sedaData)
      {
         // When FiberInformation is null, both lookups yield empty values and the result is "".
         StringBuilder locations = new StringBuilder(sedaData.FiberInformation?.LocationA ?? string.Empty);
         if (string.IsNullOrEmpty(sedaData.FiberInformation?.LocationB))
         {
            return locations.ToString();
         }

         if (locations.Length > 0)
         {
            locations.Append(";");
         }

         // FiberInformation is non-null here, because a null one would have made LocationB empty
         // and returned earlier.
         locations.Append(sedaData.FiberInformation.LocationB);

         return locations.ToString();
      }

      /// <summary>
      /// Both the A/B model and the A/B serial number read only UnitA, and show an empty string
      /// when it is null.
      /// </summary>
      public static Field BuildMeasurementWindowABModel(Seda.SedaData sedaData)
      {
         var field = new Field("A_B_MODEL", Common.Properties.Resources.A_B_MODEL, sedaData.UnitA?.ModelName ?? string.Empty);
         return field;
      }

      public static Field BuildMeasurementWindowABSerialNumber(Seda.SedaData sedaData)
      {
         var field = new Field("A_B_SERIAL_NUMBER", Common.Properties.Resources.A_B_SERIAL_NUMBER, sedaData.UnitA?.SerialNumber ?? string.Empty);
         return field;
      }

      public static void UpdateTestDateTimeFormatInMeasurementWindowInfo(IMeasurement measurement)
      {
         // Unlike GetTestDateTime, this update has no CDMeasure fallback. The cast throws when the
         // file's reader object is not Seda data.
         Seda.SedaData sedaData = (Seda.SedaData)measurement.TestFile.DataReaderObject;
         measurement.MeasurementWindowInfo.TestDateTime.Value = CdPmdDateTimeUtilities.GetTime(sedaData.DateTime, measurement.TestFile.FileType, "MEASUREMENTWINDOW").ToString();
      }

      /// <summary>
      /// measurementType and specializedField are passed through unchanged. The constructor takes
      /// its arguments by position, so their order here matters.
      /// </summary>
      public static MeasurementWindowInfo BuildMeasurementWindowInfo(IMeasurement measurement, Field measurementType, FieldCollection specializedField)
      {
         Field status = GetStatusField(measurement);
         Field direction = GetDirectionField(measurement);
         Field measurementId = GetMeasurementIdField(measurement);
         Field fileNameFull = GetFullFileNameField(measurement);
         Field testDateTimeField = GetTestDateTimeField(measurement);

         return new MeasurementWindowInfo(
            status,        // status
            measurementType,// measurementType
            direction,     // direction
            fileNameFull,
            specializedField,
            measurementId,
            testDateTimeField,
            BuildMeasurementWindowMeasurementIdFieldsColumns(measurement));
      }

      private static Field GetStatusField(IMeasurement measurement)
      {
         return new Field("Status", Common.Properties.Resources.Status, CdPmdStatusCalculation.GetStatus(measurement.Status));
      }

      private static Field GetDirectionField(IMeasurement measurement)
      {
         return new Field("Direction", Common.Properties.Resources.Direction, Common.Utilities.GetDirectionString(measurement.Direction));
      }

      private static Field GetMeasurementIdField(IMeasurement measurement)
      {
         // The value is the current number of measurements in the owning file, not the
         // measurement's own index. For example, a file holding three measurements gives 3.
         return new Field("MeasurementID", "MeasurementID", measurement.TestFile.Measurements.Count);
      }

      private static Field GetFullFileNameField(IMeasurement measurement)
      {
         return new Field("FullFileName", "FullFileName", measurement.TestFile.FileName);
      }

      private static Field GetTestDateTimeField(IMeasurement measurement)
      {
         return new Field("TestDateTime", Common.Properties.Resources.TestDateTime, CdPmdDateTimeUtilities.GetTime(GetTestDateTime(measurement), measurement.TestFile.FileType, "MEASUREMENTWINDOW").ToString());
      }

      /// <summary>
      /// This uses the same source order as the ID columns: Seda data first, then CDMeasure. When
      /// neither is present it returns MinValue, which is still formatted into the field.
      /// </summary>
      private static DateTime GetTestDateTime(IMeasurement measurement)
      {
         if (measurement.TestFile.DataReaderObject is Seda.SedaData sedaData)
         {
            return sedaData.DateTime;
         }

         if (measurement.MeasurementReaderObject is Kernos.Optical.CDMeasure cdMeasure)
         {
            return cdMeasure.DateTime;
         }

         return DateTime.MinValue;
      }
   }
}
