/*
 * Builds the fields shown for a FIP probe measurement's identification, comments and MF index, and
 * wraps each set in a Group. BuildGeneralIdentificationCollections takes a Measure and the
 * application's time settings. From them it assembles, in order, the file name, date, time, an
 * optional geolocation, job, customer, company and operators.
 * BuildMeasurementWindowMeasurementIdFields later reads some of those values back out of a built
 * measurement's MeasurementData using the same field keys, so the keys in both places must agree.
 */
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;
using System;
using System.Dynamic;
using System.IO;

namespace Ralsanex.FastReporter.Probe.Classes
{
    public class GeneralIdentification
    {

        /// <summary>
        /// The field order is fixed: file name, test date, test time, a geolocation only for the
        /// two CmaxV2 measure types, then job, customer, company and the two operators. File name,
        /// date and time are read-only, while the job and people fields are editable.
        /// </summary>
        public static Group BuildGeneralIdentificationCollections(string testFileName, Measure measure, IApplicationSetting applicationSetting)
        {
            var fieldCollection = new FieldCollection
            {
                GetGeneralIdentificationFilename(testFileName),
                GetGeneralIdentificationTestDate(measure, applicationSetting),
                GetGeneralIdentificationTestTime(measure,applicationSetting)
            };           

            var generalIdentificationFields = fieldCollection;

            // The is check also matches subclasses of these types, unlike the exact-type checks in
            // GetGeneralIdentificationGeoLocation.
            if (measure is CmaxV2Measure || measure is CmaxV2MultiMeasures3Images)
            {
                generalIdentificationFields.Add(GetGeneralIdentificationGeoLocation(measure));
            }

            generalIdentificationFields.Add(GetGeneralIdentificationJobId(measure));
            generalIdentificationFields.Add(GetGeneralIdentificationCustomerName(measure));
            generalIdentificationFields.Add(GetGeneralIdentificationCompanyName(measure));
            generalIdentificationFields.Add(GetGeneralIdentificationOperatorA(measure));
            generalIdentificationFields.Add(GetGeneralIdentificationOperatorB(measure));

            return new Group(Resources.GeneralIdentification, generalIdentificationFields);
        }


        private static Field GetGeneralIdentificationFilename(string testFileName)
        {
            // FileInfo.Name keeps only the last path segment, so a path ending in \jobs\a1.cmax2
            // gives a1.cmax2. A null or empty name makes the FileInfo constructor throw.
            return new Field("FileName", Resources.FileName, new FileInfo(testFileName).Name)
            {
                IsReadOnly = true
            };
        }
        private static Field GetGeneralIdentificationTestDate(Measure probeMeasure, IApplicationSetting applicationSetting)
        {
            DateTime dateTime = probeMeasure.Date;
            return new Field("Test date", Resources.TestDate, GetDate(dateTime, applicationSetting))
            {
                IsReadOnly = true
            };
        }
        public static Field GetGeneralIdentificationTestTime(Measure probeMeasure, IApplicationSetting applicationSetting)
        {
            // The time text comes from the shared helper, using the configured time format and
            // time-difference flag, while the date goes through GetDate.
            string dateTime = Common.Utilities.GetLongTime(probeMeasure.Date, applicationSetting.TimeFormat, applicationSetting.ShowTimeDifference);
            return new Field("Test time", Resources.TestTime, dateTime)
            {
                IsReadOnly = true
            };
        }

        public static string GetDate(DateTime dateTime, IApplicationSetting applicationSetting)
        {
            return GetDateFormatForDateFile(dateTime, applicationSetting);
        }

        /// <summary>
        /// Only LocalTime and UniversalTime produce a date; any other TimeFormat value returns an
        /// empty string.
        /// </summary>
        private static string GetDateFormatForDateFile(DateTime dateTime, IApplicationSetting applicationSetting)
        {
            string date = string.Empty;
            switch (applicationSetting.TimeFormat)
            {
                case TimeFormat.LocalTime:
                    date = GetLocalDateFormatForOlmFile(dateTime);
                    break;
                case TimeFormat.UniversalTime:
                    date = GetUniversalDateFormatForOlmFile(dateTime);
                    break;
                default:
                    break;
            }
            return date;
        }
        private static string GetLocalDateFormatForOlmFile(DateTime dateTime)
        {
            // The value is converted to local time before formatting, so near midnight the date
            // shown can differ from the stored date, depending on the machine's offset.
            return dateTime.ToLocalTime().ToShortDateString();
        }
        private static string GetUniversalDateFormatForOlmFile(DateTime dateTime)
        {
            DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
            dateTime = dateTime.ToLocalTime();
            return dateTime.ToUniversalTime().ToShortDateString();
        }

        private static Field GetGeneralIdentificationJobId(Measure probeMeasure)
        {
            // Missing job information leaves the value empty, and the field is editable either
            // way.
            return new Field("Job ID", Resources.JobID)
            {
                Value = probeMeasure.JobInformation != null ? probeMeasure.JobInformation.Id : string.Empty,
                IsReadOnly = false
            };
        }

        private static Field GetGeneralIdentificationGeoLocation(Measure probeMeasure)
        {
            // Without a GeoPosition, the link field gets null latitude and longitude.
            var geoLocation = probeMeasure.GeoPosition == null
                ? new LinkField("GeoLocation", Resources.GeoLocation, null, null)
                : new LinkField("GeoLocation", Resources.GeoLocation, probeMeasure.GeoPosition.Latitude,
                    probeMeasure.GeoPosition.Longitude);
            geoLocation.DisplayIndex = 3;

            // The field is editable only on a physical PC, and only when the exact runtime type is
            // CmaxV2MultiMeasures3Images or a CmaxV2Measure with IsLegacy set. A subclass of
            // either type stays read-only, because GetType is compared for equality.
            if (HostApplication.PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                if (probeMeasure.GetType() == typeof(CmaxV2MultiMeasures3Images) || (probeMeasure.GetType() == typeof(CmaxV2Measure) && ((CmaxV2Measure)probeMeasure).IsLegacy))
                {
                    geoLocation.IsReadOnly = false;
                }
                else
                {
                    geoLocation.IsReadOnly = true;
                }
            }
            else
            {
                geoLocation.IsReadOnly = true;
            }
            return geoLocation;
        }

        private static Field GetGeneralIdentificationCustomerName(Measure probeMeasure)
        {
            return new Field("Customer", Resources.Customer)
            {
                Value = (probeMeasure.JobInformation != null) ? probeMeasure.JobInformation.CustomerName : string.Empty,
                IsReadOnly = false
            };
        }

        private static Field GetGeneralIdentificationCompanyName(Measure probeMeasure)
        {
            return new Field("Company", Resources.Company)
            {
                Value = (probeMeasure.JobInformation != null && probeMeasure.JobInformation.CompanyName != null) ? probeMeasure.JobInformation.CompanyName : string.Empty,
                IsReadOnly = false
            };
        }
        private static Field GetGeneralIdentificationOperatorA(Measure measure)
        {
            return new Field("Operator A", Resources.OperatorA)
            {
                Value = measure != null ? Convert.ToString(measure.OperatorA) : string.Empty,
                IsReadOnly = false
            };
        }
        private static Field GetGeneralIdentificationOperatorB(Measure measure)
        {
            return new Field("Operator B", Resources.OperatorB)
            {
                Value = measure != null ? Convert.ToString(measure.OperatorB) : string.Empty,
                IsReadOnly = false
            };
        }

        /// <summary>
        /// Wraps the given index in a single field. The literal MFIndex serves as the field key,
        /// the field label and the group name.
        /// </summary>
        public static Group BuildMpoIndex(string mpoIndex)
        {
            Field mpoIndexField = new Field("MFIndex", "MFIndex")
            {
                Value = mpoIndex
            };
            FieldCollection mpoIndexFieldCollection = new FieldCollection();
            mpoIndexFieldCollection.Add(mpoIndexField);
            var fields = mpoIndexFieldCollection;
            return new Group("MFIndex", fields);
        }

        /// <summary>
        /// The group holds only the Comments field built by
        /// GetGeneralIdentificationAdditionalInformation.
        /// </summary>
        public static Group BuildAdditionalInformation(Measure measure)
        {
            var additionalInfo = new FieldCollection
            {
                GetGeneralIdentificationAdditionalInformation(measure)
            };
            var fields = additionalInfo;
            return new Group(Resources.AdditionalInformation, fields);
        }

        /// <summary>
        /// Expects MeasurementData to already hold the Identification page with its General
        /// identification group. It copies Job ID, Customer and Company by the keys
        /// BuildGeneralIdentificationCollections gives them, so renaming a key there breaks these
        /// lookups.
        /// </summary>
        public static FieldCollection BuildMeasurementWindowMeasurementIdFields(IMeasurement measurement)
        {
            var fields = new FieldCollection();

            // The identifiers come from the shared helper rather than from a stored field.
            var identifiers = new Field("Identifiers", Resources.Identifiers, Common.Utilities.GetIdentifiers(measurement));
            fields.Add(identifiers);
            fields.Add(new Field("Job ID", Resources.JobID, measurement.MeasurementData[Resources.Identification]
                .GroupsList[Resources.GeneralIdentification].Fields["Job ID"].Value));
            fields.Add(new Field("Customer", Resources.Customer, measurement.MeasurementData[Resources.Identification]
                .GroupsList[Resources.GeneralIdentification].Fields["Customer"].Value));
            fields.Add(new Field("Company", Resources.Company, measurement.MeasurementData[Resources.Identification]
                .GroupsList[Resources.GeneralIdentification].Fields["Company"].Value));

            return fields;
        }

        /// <summary>
        /// Comments become read-only when the fiber information type is the literal Image, the same
        /// text as ProbeConstants.IMAGE. A null measure gives an empty field that is editable.
        /// </summary>
        private static Field GetGeneralIdentificationAdditionalInformation(Measure measure)
        {
            return new Field("Comments", Resources.Comments)
            {
                Value = measure != null ? measure.Comment : string.Empty,
                IsReadOnly = (measure != null && measure.FiberInformation != null && measure.FiberInformation.Type == "Image")
            };
        }
    }
}
