/*
 * Builds the Identification section of a report from a file's Seda data and pushes a user's edit
 * of one of its fields back into the file. When building, it collects four groups in a fixed
 * order: general information, the Location A unit fields, the editable Comments field and the
 * custom identifiers. When updating, it first applies the edited field to the Seda data. It then
 * walks every measurement of the file, writing the value into that measurement's stored
 * Identification groups. For operator and some identifier edits, it also rebuilds the combined
 * Operators or Locations text shown in the measurement window.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using System.IO;
using System.Text;

namespace Ralsanex.FastReporter.CdPmd
{
   public static class CdPmdIdentificationInformation
   {
      /// <summary>
      /// Only the custom-identifiers builder receives measurementId. The general builder gets the
      /// file name and type instead.
      /// </summary>
      public static Groups BuildIdentificationInformation(Seda.SedaData sedaData, string fileName, string fileType, object measurementId)
      {
         GroupCollection groups = new GroupCollection();
         groups.Add(CdPmdGeneralIdentificationInformation.BuildGeneralInformation(sedaData, fileName, fileType));
         groups.Add(BuildLocationA(sedaData));
         groups.Add(BuildAdditionalInformation(sedaData));
         groups.Add(CdPmdCustomIdentifiersInformation.BuildCustomIdentifiers(sedaData, fileName, measurementId));

         return new Groups(Common.Properties.Resources.Identification, groups);
      }

      private static Group BuildAdditionalInformation(Seda.SedaData sedaData)
      {
         FieldCollection fields = new FieldCollection();
         fields.Add(BuildAdditionalInformationComments(sedaData));

         return new Group(Common.Properties.Resources.AdditionalInformation, fields);
      }

      private static Field BuildAdditionalInformationComments(Seda.SedaData sedaData)
      {
         // This is the only editable field built here. Its name "Comments" is matched in
         // UpdateMeasurementIdentificationInformation, so changing it would stop edits from
         // reaching the measurements. A null comment is shown as an empty string.
         return new Field("Comments", Common.Properties.Resources.Comments)
         {
            Value = sedaData.Comment ?? string.Empty,
            IsReadOnly = false,
         };
      }

      /// <summary>
      /// All three fields come from UnitA and are read-only. When UnitA is null, each of them shows
      /// an empty string instead of failing.
      /// </summary>
      private static Group BuildLocationA(Seda.SedaData sedaData)
      {
         FieldCollection fields = new FieldCollection();
         fields.Add(BuildUnitModelA(sedaData));
         fields.Add(BuildUnitSerialNumberA(sedaData));
         fields.Add(BuildUnitCalibrationDateA(sedaData));

         return new Group(Common.Properties.Resources.LocationA, fields);
      }

      private static Field BuildUnitModelA(Seda.SedaData sedaData)
      {
         return new Field("Unit model", Common.Properties.Resources.UnitModel)
         {
            Value = sedaData.UnitA?.ModelName ?? string.Empty,
            IsReadOnly = true
         };
      }

      private static Field BuildUnitSerialNumberA(Seda.SedaData sedaData)
      {
         return new Field("Unit Serial Number", Common.Properties.Resources.UnitSerialNumber)
         {
            Value = sedaData.UnitA?.SerialNumber ?? string.Empty,
            IsReadOnly = true
         };
      }

      private static Field BuildUnitCalibrationDateA(Seda.SedaData sedaData)
      {
         // The calibration date is nullable. When it is present, it is formatted with the current
         // culture's short date pattern; when it is missing, the field is an empty string.
         var field = new Field("Calibration date A", Common.Properties.Resources.LastCalibrationDate)
         {
            Value = sedaData.UnitA?.LastCalibrationDate?.ToShortDateString() ?? string.Empty,
            IsReadOnly = true
         };

         return field;
      }

      /// <summary>
      /// The modified date is read from the file's last write time on disk, not from the Seda data.
      /// It is then reformatted for the file window.
      /// </summary>
      public static void UpdateDateModifiedFormatInFileWindowInfo(ITestFile testFile)
      {
         FileInfo fileInfo = new FileInfo(testFile.FileName);
         StringBuilder timeValue = CdPmdDateTimeUtilities.GetTime(fileInfo.LastWriteTime, testFile.FileType, "FILEWINDOW");
         testFile.FileWindowInfo.DateModified.Value = timeValue.ToString();
      }

      public static void UpdateIdentificationInformation(ITestFile testFile, Field field)
      {
         // The direct cast throws if the reader object is some other type, so this path applies
         // only to files opened through Seda data.
         Seda.SedaData sedaData = (Seda.SedaData)testFile.DataReaderObject;

         // The per-measurement updates below rebuild the Operators and Locations text from this
         // same Seda data. These two calls therefore have to run before the loop for that text to
         // reflect the edit.
         CdPmdGeneralIdentificationInformation.UpdateGeneralIdentificationInformation(sedaData, field);
         CdPmdCustomIdentifiersInformation.UpdateCustomIdentifiers(sedaData, field);

         foreach (var measurement in testFile.Measurements)
         {
            UpdateMeasurementIdentificationInformation(measurement, field);
         }
      }

      private static void UpdateMeasurementIdentificationInformation(IMeasurement measurement, Field field)
      {
         // Matching is by field name. Any name not listed here changes nothing on the
         // measurements. Identifiers2 and Identifiers3 also refresh the Locations window field
         // before updating the identifiers, while Identifiers0 and Identifiers1 only update the
         // identifiers.
         switch (field.Name)
         {
            case "Job ID":
            case "Customer":
            case "Company":
               CdPmdGeneralIdentificationInformation.UpdateGeneralIdentificationInformation(measurement, field);
               break;
            case "Operator A":
            case "Operator B":
               UpdateOperators(measurement, field);
               break;
            case "Comments":
               UpdateMeasurementDataField(measurement, field, Common.Properties.Resources.AdditionalInformation);
               break;

            case "Identifiers2":
            case "Identifiers3":
               UpdateLocations(measurement);
               CdPmdCustomIdentifiersInformation.UpdateCustomIdentifiers(measurement, field);
               break;
            case "Identifiers0":
            case "Identifiers1":
               CdPmdCustomIdentifiersInformation.UpdateCustomIdentifiers(measurement, field);
               break;
         }
      }

      private static void UpdateOperators(IMeasurement measurement, Field field)
      {
         // The single operator value is stored under the General Identification group. The
         // combined Operators window field is then recomputed from the file's Seda data rather
         // than from this field alone.
         UpdateMeasurementDataField(measurement, field, Common.Properties.Resources.GeneralIdentification);

         Field operatorsField = CdPmdMeasurementWindowInformation.BuildOperatorsField((Seda.SedaData)measurement.TestFile.DataReaderObject);
         // The indexer lookup by name needs an Operators field to already exist among the
         // measurement's plug-specific window fields.
         measurement.MeasurementWindowInfo.PlugSpecificFields[operatorsField.Name].Value = operatorsField.Value;
      }

      private static void UpdateLocations(IMeasurement measurement)
      {
         Field locationsField = CdPmdMeasurementWindowInformation.BuildLocationsField((Seda.SedaData)measurement.TestFile.DataReaderObject);
         measurement.MeasurementWindowInfo.PlugSpecificFields[locationsField.Name].Value = locationsField.Value;
      }

      internal static void UpdateMeasurementDataField(IMeasurement measurement, Field field, string groupName)
      {
         // Each lookup in this chain must succeed: the Identification entry, the named group and a
         // field with the edited field's name. Because of this, measurement data has to have been
         // built with the same group and field names.
         measurement.MeasurementData[Common.Properties.Resources.Identification].GroupsList[groupName].Fields[field.Name].Value = field.Value;
      }
   }
}
