/*
 * Assembles the identification groups shown for an OpmData result and writes user edits back into
 * its TestMetadata. GetPxIdentificationGroupInformation adds four groups in order: general
 * identification, additional information, Location A unit details, and five custom identifier
 * slots. UpdateGeneralIdentifier routes an edited field by its name to a setter that creates
 * TestMetadata and JobInformation on demand. UpdateCustomIdentifier maps a field named
 * "IdentifiersN" back to index N of CustomFields, padding the list when it is shorter.
 * BuildCustomIdentifiers can add an entry to the caller's metadata as a side effect, and
 * AddIdentificationInfoToMeasurementWindow reads the Location A fields back by the names assigned
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Optical.PX1OpmConverter.PX1;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Properties;
using Utilities = Ralsanex.FastReporter.Common.Utilities;
using Ralsanex.FastReporter.Common.Classes;

namespace Ralsanex.FastReporter.Olts
{
    public class PxIdentificationInformation
    {
        /// <summary>
        /// These characters are added to the NotAllowedCharList of the unit model and serial number
        /// fields; the same array instance is copied into each field's list.
        /// </summary>
        readonly char[] notAllowedChar = { '?', '|', '<', '>', '*', '/', ':', '"', '\\', '”', '“' };

        public GroupCollection GetPxIdentificationGroupInformation(OpmData opmData, string testFileName, IApplicationSetting applicationSetting, object measurmentId)
        {
            var identificationInformation = new GroupCollection();

            identificationInformation.Add(PxGeneralIdentification.BuildGeneralIdentificationCollections(opmData, testFileName, applicationSetting));
            identificationInformation.Add(PxGeneralIdentification.BuildAdditionalInformation(opmData.TestMetadata));
            identificationInformation.Add(BuildLocationA(opmData));
            // The identifier fields are tagged with the measurement id that
            // Utilities.GetMeasurementIdByFileName derives from the file name and the passed id.
            identificationInformation.Add(BuildCustomIdentifiers(opmData.TestMetadata, Utilities.GetMeasurementIdByFileName(testFileName,measurmentId)));            

            return identificationInformation;
        }

        private Group BuildLocationA(OpmData opmData)
        {
            // Location A
            var fieldCollection = new FieldCollection();
            fieldCollection.Add(GetUnitModelLocationAInfo(opmData));
            fieldCollection.Add(GetUnitSerialLocationAInfo(opmData));
            fieldCollection.Add(GetCalibrationDateInfo(opmData));
            return new Group(Resources.LocationA, fieldCollection);
        }

        private Field GetCalibrationDateInfo(OpmData opmData)
        {
            // A unit with no calibration date leaves the field empty.
            var calibrationTime = opmData.Unit?.LastCalibrationDate;
            // ToUniversalTime runs before ToShortDateString, so the shown date is the UTC calendar
            // date in the current culture's short format, which can differ by a day from the local
            // date.
            return new Field("Calibration date A"
                              , Resources.LastCalibrationDate)
            {
                Value = calibrationTime?.ToUniversalTime().ToShortDateString() ?? string.Empty,
                IsReadOnly = true
            };
        }

        private Field GetUnitModelLocationAInfo(OpmData opmData)
        {
            // A null Unit gives an empty model; the field is read-only, so the character
            // restriction applies only where the value is checked.
            var field = new Field("Unit model"
                              , Resources.UnitModel)
            {
                Value = opmData.Unit != null ? opmData.Unit.ModelName : string.Empty
            };
            field.NotAllowedCharList.AddRange(notAllowedChar);
            field.IsReadOnly = true;
            return field;
        }

        private Field GetUnitSerialLocationAInfo(OpmData opmData)
        {
            var field = new Field("Unit Serial Number"
                              , Resources.UnitSerialNumber)
            {
                Value = opmData.Unit != null ? opmData.Unit.SerialNumber : string.Empty
            };
            field.NotAllowedCharList.AddRange(notAllowedChar);
            field.IsReadOnly = true;

            return field;
        }

        public static Group BuildCustomIdentifiers(TestMetadata testMetaData, string measurementId)
        {
            var fieldCollection = new FieldCollection();

            // When testMetaData is null, the comparison is null == 0, which is false, so nothing
            // is seeded. When the list is empty, one entry named Resources.FiberId and holding
            // testMetaData.Name is added to the caller's metadata, so later calls see a count of
            // 1.
            if (testMetaData?.CustomFields.Count == 0)
            {
                CustomField customField = new CustomField
                {
                    Name = Resources.FiberId,
                    Value = testMetaData.Name
                };
                testMetaData.CustomFields.Add(customField);
            }

            // Exactly five slots are always built, Identifiers0 to Identifiers4. For example, a
            // list of two entries fills slots 0 and 1, and slots 2 to 4 show None with an empty
            // value; entries past index 4 are not shown.
            for (int i = 0; i < 5; i++)
            {
                string fieldName = "Identifiers" + i;
                string customFieldName;
                string customFieldValue;

                if ((testMetaData?.CustomFields.Count ?? 0) <= i)
                {
                    customFieldName = Resources.None;
                    customFieldValue = string.Empty;
                }
                else
                {
                    CustomField customField = testMetaData.CustomFields[i];
                    if (string.IsNullOrEmpty(customField.Name))
                    {
                        customFieldName = Resources.None;
                        customFieldValue = string.Empty;
                    }
                    else
                    {
                        // Only the name is trimmed for display; the value is passed through
                        // unchanged.
                        customFieldName = customField.Name.Trim();
                        customFieldValue = customField.Value;
                    }
                }

                // The "Identifiers" + i name is what UpdateCustomIdentifier parses back into the
                // list index, so the prefix must match there.
                var field = new CustomIdentifierField(fieldName, customFieldName, customFieldValue, isReadOnly: false, fieldWidthPercentage: 1, maxLength: 64, displayIndex: 1, supportsMarqueeScrolling: true, customizeUnitOptions: false)
                {
                    IsReadOnly = false,
                    MaximumSupportedCharacters = 30,
                    MeasurementId = measurementId
                };
                fieldCollection.Add(field);
            }

            return new Group(Resources.Identifiers, fieldCollection);
        }

        internal void UpdateGeneralIdentifier(Field field, OpmData opmData)
        {
            // Field names not listed here, such as "FileName" or "Test date", are ignored, so
            // those fields are never written back to opmData.
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(field, opmData);
                    break;

                case "Operator B":
                    UpdateOperatorB(field, opmData);
                    break;

                case "Customer":
                    UpdateCustomer(field, opmData);
                    break;

                case "Company":
                    UpdateCompany(field, opmData);
                    break;

                case "Operator A":
                    UpdateOperatorA(field, opmData);
                    break;

                case "Comments":
                    UpdateComments(field, opmData);
                    break;
            }
        }

        private void UpdateComments(Field field, OpmData opmData)
        {
            if (opmData.TestMetadata == null)
                opmData.TestMetadata = new TestMetadata();

            if (opmData.TestMetadata.JobInformation == null)
                opmData.TestMetadata.JobInformation = new JobInformation();

            // field.Value must not be null, since ToString is called on it; the same holds for
            // every Update setter below.
            opmData.TestMetadata.JobInformation.Comment = field.Value.ToString();
        }

        public static void UpdateCustomIdentifier(Field field, TestMetadata testMetaData)
        {
            int fieldKey;
            // "Identifiers3" becomes 3; when parsing fails, TryParse leaves fieldKey at 0, so slot
            // 0 is targeted. testMetaData and its CustomFields list must be non-null for the count
            // check that follows.
            int.TryParse(field.Name.Replace("Identifiers", string.Empty), out fieldKey);

            // Padding continues until the list holds an entry at the index. Example: key 3 with
            // one entry adds three "None" entries, making four, so slot 3 exists.
            if (testMetaData.CustomFields.Count <= fieldKey)
            {
                // The loop bound only limits the number of passes; the inner count check stops
                // adding once index fieldKey exists.
                for (int i = 0; i <= fieldKey; i++)
                {
                    if (testMetaData.CustomFields.Count <= fieldKey)
                    {
                        CustomField customField2 = new CustomField
                        {
                            Name = Resources.None,
                            Value = string.Empty
                        };
                        testMetaData.CustomFields.Add(customField2);
                    }
                }
            }

            if (testMetaData.CustomFields != null && testMetaData.CustomFields.Count > fieldKey)
            {
                // The caption selects what is edited: "FieldCaption" changes the entry's name and
                // "Value" changes its value. Any other caption leaves the entry as it is, apart
                // from the padding done above.
                switch (field.Caption)
                {
                    case "FieldCaption":
                        {
                            // An empty name clears both name and value. A None variant, compared
                            // case-insensitively against "None", the localized Resources.None or
                            // "invariant_none", stores the typed text as the name and clears the
                            // value. Any other text renames the entry and keeps its value.
                            if (field.DisplayValue == string.Empty)
                            {
                                testMetaData.CustomFields[fieldKey].Name = string.Empty;
                                testMetaData.CustomFields[fieldKey].Value = string.Empty;
                            }
                            else if (field.DisplayValue.ToLower().Equals("None".ToLower()) ||
                                     field.DisplayValue.ToLower().Equals(Resources.None.ToLower()) ||
                                     field.DisplayValue.ToLower().Equals("invariant_none"))
                            {
                                testMetaData.CustomFields[fieldKey].Name = field.DisplayValue;
                                testMetaData.CustomFields[fieldKey].Value = string.Empty;
                            }
                            else
                            {
                                testMetaData.CustomFields[fieldKey].Name = field.DisplayValue;
                            }
                        }
                        break;
                    case "Value":
                        {
                            testMetaData.CustomFields[fieldKey].Value = field.DisplayValue;
                        }
                        break;
                }
            }
            else
            {
                if (field.Caption != "FieldCaption")
                    return;

                bool ifExisting = false;

                if (testMetaData.CustomFields != null)
                {
                    // The match ignores case and surrounding spaces, so a name already in the list
                    // is not added twice. An entry with a null name never matches.
                    if (testMetaData.CustomFields.Any(customField => customField.Name?.ToLower().Trim() == field.DisplayValue.ToLower().Trim()))
                    {
                        ifExisting = true;
                    }
                }

                if (ifExisting)
                    return;

                CustomField customField = new CustomField
                {
                    Name = field.DisplayValue,
                    Value = string.Empty
                };

                if (testMetaData.CustomFields == null)
                {
                    testMetaData.CustomFields = new List<CustomField>();
                }
                testMetaData.CustomFields.Add(customField);
            }
        }

        private static void UpdateJobId(Field field, OpmData opmData)
        {
            // Both levels are created on demand so the first edit on a result without metadata
            // still has somewhere to store the value.
            if (opmData.TestMetadata == null)
                opmData.TestMetadata = new TestMetadata();

            if (opmData.TestMetadata.JobInformation == null)
                opmData.TestMetadata.JobInformation = new JobInformation();

            opmData.TestMetadata.JobInformation.Id = field.Value.ToString();
        }

        private void UpdateOperatorA(Field field, OpmData opmData)
        {
            if (opmData.TestMetadata == null)
                opmData.TestMetadata = new TestMetadata();

            // Operator lives directly on TestMetadata, so only that level needs creating, unlike
            // the job fields.
            opmData.TestMetadata.Operator = field.Value.ToString();
        }

        private void UpdateOperatorB(Field field, OpmData opmData)
        {
            if (opmData.TestMetadata == null)
                opmData.TestMetadata = new TestMetadata();

            opmData.TestMetadata.OperatorB = field.Value.ToString();
        }

        private void UpdateCustomer(Field field, OpmData opmData)
        {
            if (opmData.TestMetadata == null)
                opmData.TestMetadata = new TestMetadata();

            if (opmData.TestMetadata.JobInformation == null)
                opmData.TestMetadata.JobInformation = new JobInformation();

            opmData.TestMetadata.JobInformation.Customer = field.Value.ToString();
        }

        private void UpdateCompany(Field field, OpmData opmData)
        {
            if (opmData.TestMetadata == null)
                opmData.TestMetadata = new TestMetadata();

            if (opmData.TestMetadata.JobInformation == null)
                opmData.TestMetadata.JobInformation = new JobInformation();

            opmData.TestMetadata.JobInformation.Company = field.Value.ToString();
        }

        public static void AddIdentificationInfoToMeasurementWindow(FieldCollection fields, IMeasurement measurement)
        {
            // The lookups use the "Unit model" and "Unit Serial Number" names and the LocationA
            // group built by BuildLocationA, so a rename there must be repeated here.
            fields.Add(new Field("A_B_MODEL", Resources.A_B_MODEL, measurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit model"].Value));
            fields.Add(new Field("A_B_SERIAL_NUMBER", Resources.A_B_SERIAL_NUMBER, measurement.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA].Fields["Unit Serial Number"].Value));
            // The operators and locations fields are built by
            // MeasurementWindowIdentificationInformation from the same measurement and appended
            // after the model and serial number.
            fields.Add(MeasurementWindowIdentificationInformation.BuildOperatorsField(measurement));
            fields.Add(MeasurementWindowIdentificationInformation.BuildLocationsField(measurement));
        }
    }
}
