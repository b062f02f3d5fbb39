/*
 * Builds the "General identification" and "Additional information" groups of report fields from an
 * OpmData result, and a short identifier field list for a measurement window.
 * BuildGeneralIdentificationCollections calls one helper per field in a fixed order. The file
 * name, test date and test time fields are read-only. The job, customer, company and operator
 * fields are editable and fall back to an empty string when TestMetadata or JobInformation is
 * null. BuildMeasurementWindowMeasurementIdFields reads values back out of a stored measurement by
 * the same field names these helpers assign, so those names must stay in step.
 */
using System;
using System.IO;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Olts.OPM;
using Ralsanex.Olts.Cidm;
using Ralsanex.Optical.PX1OpmConverter.PX1;
using Utilities = Ralsanex.FastReporter.Common.Utilities;

namespace Ralsanex.FastReporter.Olts
{
    /// <summary>
    /// Class that handles general identification collection of px1 results files
    /// </summary>
    public static class PxGeneralIdentification
    {
        /// <summary>
        /// GeneralIdentification fields
        /// </summary>
        public static Group BuildGeneralIdentificationCollections(OpmData opmData, string testFileName, IApplicationSetting applicationSetting)
        {
            // The field names chosen in the helpers ("Job ID", "Customer", "Company") are the keys
            // later looked up by BuildMeasurementWindowMeasurementIdFields and matched by name
            // when edits are written back, so renaming one here breaks both.
            var fieldCollection = new FieldCollection();
            fieldCollection.Add(GetGeneralIdentificationFileName(testFileName));
            // opmData itself must not be null, because the date, time and metadata helpers all
            // dereference it; only TestMetadata below it may be null.
            fieldCollection.Add(GetGeneralIdentificationTestDate(opmData, applicationSetting));
            fieldCollection.Add(GetGeneralIdentificationTestTime(opmData, applicationSetting));
            // TestMetadata may be null here, since each metadata helper reads it through ?. and
            // substitutes an empty string.
            fieldCollection.Add(GetGeneralIdentificationJobId(opmData.TestMetadata));
            fieldCollection.Add(GetGeneralIdentificationCustomerName(opmData.TestMetadata));
            fieldCollection.Add(GetGeneralIdentificationCompanyName(opmData.TestMetadata));
            fieldCollection.Add(GetGeneralIdentificationOperatorA(opmData.TestMetadata));
            fieldCollection.Add(GetGeneralIdentificationOperatorB(opmData.TestMetadata));

            return new Group(Resources.GeneralIdentification, fieldCollection);
        }

        /// <summary>
        /// Filename field property.
        /// </summary>
        private static Field GetGeneralIdentificationFileName(string testFileName)
        {
            // FileInfo.Name keeps only the last path segment, so a path ending in run1.px1 yields
            // "run1.px1". A null or empty testFileName makes the FileInfo constructor throw.
            return new Field(
                              name: "FileName",
                              caption: Resources.FileName,
                              value: new FileInfo(testFileName).Name)
            {
                IsReadOnly = true
            };
        }


        /// <summary>
        /// Test date field property.
        /// </summary>
        public static Field GetGeneralIdentificationTestDate(OpmData opmData, IApplicationSetting applicationSetting)
        {
            // Date formatting is delegated to OpmFileProcessing.GetDate, which takes the
            // application settings so the displayed date follows them.
            return new Field("Test date"
                              , Resources.TestDate
                              , OpmFileProcessing.GetDate(opmData.DateTime, applicationSetting))
            {
                IsReadOnly = true
            };
        }


        /// <summary>
        /// Test time field property.
        /// </summary>
        public static Field GetGeneralIdentificationTestTime(OpmData opmData, IApplicationSetting applicationSetting)
        {
            // The value, despite the variable name, is the time text that Utilities.GetLongTime
            // produces from the configured time format and the ShowTimeDifference flag; the
            // caption passed to Field is Resources.TestTime.
            var caption = Utilities.GetLongTime(opmData.DateTime, applicationSetting.TimeFormat, applicationSetting.ShowTimeDifference);
            return new Field("Test time"
                              , Resources.TestTime
                              , caption)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Job Id field property.
        /// </summary>
        private static Field GetGeneralIdentificationJobId(TestMetadata testMetaData)
        {
            // Each ?. step falls back to an empty string, so a missing TestMetadata or
            // JobInformation shows an empty editable field rather than a null value.
            return new Field("Job ID", Resources.JobID) { Value = testMetaData?.JobInformation?.Id ?? string.Empty, IsReadOnly = false };
        }


        /// <summary>
        /// GeoLocation field property.
        /// </summary>
        private static Field GetGeneralIdentificationGeoLocation(GeoPosition geoPosition)
        {
            Field field;
            if (geoPosition == null)
            {
                // With no position, a link field is still created, with null coordinates, so
                // callers always get a field.
                field = new LinkField(
                    name: "GeoLocation",
                    caption: Resources.GeoLocation,
                    latitude: null,
                    longitude: null);
            }
            else
            {
                // double.Parse uses the current culture and throws when the latitude or longitude
                // text is null or not a number in that culture.
                field = new LinkField(
                    name: "GeoLocation",
                    caption: Resources.GeoLocation, 
                    latitude: double.Parse(geoPosition.Latitude),
                    longitude: double.Parse(geoPosition.Longitude));
            }
            field.DisplayIndex = 3;
            field.IsReadOnly = false;
            return field;
        }


        /// <summary>
        /// Customer name field property.
        /// </summary>
        private static Field GetGeneralIdentificationCustomerName(TestMetadata testMetaData)
        {
            return new Field("Customer"
                              , Resources.Customer)
            {
                Value = testMetaData?.JobInformation?.Customer ?? string.Empty,
                IsReadOnly = false
            };
        }


        /// <summary>
        /// Company name field property.
        /// </summary>
        private static Field GetGeneralIdentificationCompanyName(TestMetadata testMetaData)
        {
            return new Field("Company"
                              , Resources.Company)
            {
                Value = testMetaData?.JobInformation?.Company ?? string.Empty,
                IsReadOnly = false
            };
        }


        ///<summary>
        ///Operator A field property.
        ///</summary>
        private static Field GetGeneralIdentificationOperatorA(TestMetadata testMetaData)
        {
            // As with the job fields, a null TestMetadata gives an empty string here.
            return new Field("Operator A"
                              , Resources.OperatorA)
            {
                Value = testMetaData?.Operator ?? string.Empty,
                IsReadOnly = false
            };
        }


        ///<summary>
        ///Operator B field property.
        ///</summary>
        private static Field GetGeneralIdentificationOperatorB(TestMetadata testMetaData)
        {
            return new Field("Operator B"
                              , Resources.OperatorB)
            {
                Value = testMetaData?.OperatorB ?? string.Empty,
                IsReadOnly = false
            };
        }


        ///<summary>
        ///Additional Information metod
        ///</summary>
        internal static Group BuildAdditionalInformation(TestMetadata testMetaData)
        {
            // The additional information group holds exactly one field, the comments field built
            // below.
            var fieldCollection = new FieldCollection();
            fieldCollection.Add(GetGeneralIdentificationAdditionalInformation(testMetaData));
            return new Group(Resources.AdditionalInformation, fieldCollection);
        }

        /// <summary>
        /// Returns four fields: the identifiers summary from Utilities.GetIdentifiers, then Job ID,
        /// Customer and Company copied from the measurement's stored general identification group.
        /// That group must already exist under Resources.Identification with those field names, as
        /// built by BuildGeneralIdentificationCollections.
        /// </summary>
        public static FieldCollection BuildMeasurementWindowMeasurementIdFields(IMeasurement measurement)
        {
            var fieldCollection = new FieldCollection();

            var field = new Field("Identifiers", Resources.Identifiers, Utilities.GetIdentifiers(measurement));
            fieldCollection.Add(field);

            fieldCollection.Add(new Field("Job ID",
                                           Resources.JobID,
                                           measurement.MeasurementData[Resources.Identification].GroupsList[ Resources.GeneralIdentification].Fields["Job ID"].Value));

            fieldCollection.Add(new Field("Customer",
                                           Resources.Customer,
                                           measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Customer"].Value));

            fieldCollection.Add(new Field("Company",
                                           Resources.Company,
                                           measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields["Company"].Value));
           

            return fieldCollection;
        }

        ///<summary>
        ///Comments field property.
        ///</summary>
        private static Field GetGeneralIdentificationAdditionalInformation(TestMetadata testMetaData)
        {
            // Unlike the other editable fields, IsReadOnly is not set here, so this field keeps
            // Field's default for that property.
            return new Field("Comments"
                              , Resources.Comments)
            {
                Value = testMetaData?.JobInformation?.Comment ?? string.Empty
            };
        }
    }
}
