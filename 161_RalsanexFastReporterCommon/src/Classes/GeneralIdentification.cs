/*
 * Builds the general identification group for an optical measurement and writes edited values
 * back. BuildGeneralIdentificationCollections gathers one Field each for file name, test date,
 * test time, geolocation and the editable job, customer, company and operator texts, and wraps
 * them in a Group titled by a resource string. The English field names act as keys:
 * UpdateGeneralIdentifiers switches on them to store an edit in the measurement's Identification,
 * and UpdateDocumentation uses them to overwrite matching fields in every listed measurement. A
 * renamed field must therefore be renamed in each of these places.
 */
using System;
using System.IO;
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;

namespace Ralsanex.FastReporter.Common.Classes
{
    /// <summary>
    /// Holds no state; all members are static and act only on their arguments.
    /// </summary>
    public static class GeneralIdentification
    {
        /// <summary>
        /// The initializer order is the order of fields in the group. The date, time and
        /// geolocation getters read opticalMeasurement without a null check, so the measurement and
        /// applicationSetting must be non-null, even though the text getters accept a null
        /// measurement.
        /// </summary>
        internal static Group BuildGeneralIdentificationCollections(OpticalMeasurement opticalMeasurement,
                                                                    string testFileName,
                                                                    IApplicationSetting applicationSetting)
        {
            var generalIdentification = new FieldCollection
                                            {
                                                GetGeneralIdentificationFileName(testFileName),
                                                GetGeneralIdentificationTestDate(
                                                    opticalMeasurement,
                                                    applicationSetting),
                                                GetGeneralIdentificationTestTime(
                                                    opticalMeasurement,
                                                    applicationSetting),
                                                GetGeneralIdentificationGeoLocation(opticalMeasurement),
                                                GetGeneralIdentificationJobId(opticalMeasurement),
                                                GetGeneralIdentificationCustomerName(opticalMeasurement),
                                                GetGeneralIdentificationCompanyName(opticalMeasurement),
                                                GetGeneralIdentificationOperatorA(opticalMeasurement),
                                                GetGeneralIdentificationOperatorB(opticalMeasurement)
                                            };
            return new Group(Resources.GeneralIdentification, generalIdentification);
        }

        private static Field GetGeneralIdentificationOperatorB(OpticalMeasurement opticalMeasurement)
        {
            // A null measurement or a null Identification gives an empty string, so Value is never
            // null. IsReadOnly false marks the field as editable, and the name "Operator B" is
            // what UpdateGeneralIdentifiers, UpdateDocumentation and BuildOperatorsField match.
            return new Field("Operator B", Resources.OperatorB) { Value = opticalMeasurement?.Identification?.OperatorB ?? string.Empty, IsReadOnly = false };
        }

        private static Field GetGeneralIdentificationOperatorA(OpticalMeasurement opticalMeasurement)
        {
            return new Field("Operator A", Resources.OperatorA) { Value = opticalMeasurement?.Identification?.OperatorA ?? string.Empty, IsReadOnly = false };
        }

        private static Field GetGeneralIdentificationCompanyName(OpticalMeasurement opticalMeasurement)
        {
            // The "Company" name is also the key that BuildMeasurementWindowMeasurementIdFields
            // reads from this group.
            return new Field("Company", Resources.Company) { Value = opticalMeasurement?.Identification?.CompanyName ?? string.Empty, IsReadOnly = false };
        }

        private static Field GetGeneralIdentificationCustomerName(OpticalMeasurement opticalMeasurement)
        {
            return new Field("Customer", Resources.Customer) { Value = opticalMeasurement?.Identification?.CustomerName ?? string.Empty, IsReadOnly = false };
        }

        private static Field GetGeneralIdentificationJobId(OpticalMeasurement opticalMeasurement)
        {
            // Job ID joins Customer and Company as the three values
            // BuildMeasurementWindowMeasurementIdFields copies into the window's identifier
            // fields.
            return new Field("Job ID", Resources.JobID) { Value = opticalMeasurement?.Identification?.JobId ?? string.Empty, IsReadOnly = false };
        }

        /// <summary>
        /// The text comes from Utilities.GetLongTime with the setting's TimeFormat and
        /// ShowTimeDifference flag. The field is read-only, and UpdateGeneralIdentifiers has no
        /// case for it.
        /// </summary>
        public static Field GetGeneralIdentificationTestTime(OpticalMeasurement opticalMeasurement,
                                                              IApplicationSetting applicationSetting)
        {
            var value = Utilities.GetLongTime(
                opticalMeasurement.TestDateTime,
                applicationSetting.TimeFormat,
                applicationSetting.ShowTimeDifference);

            return new Field("Test time", Resources.TestTime, value) { IsReadOnly = true };
        }

        /// <summary>
        /// GetDate picks local or universal formatting from the same TimeFormat setting that is
        /// passed to the time field.
        /// </summary>
        public static Field GetGeneralIdentificationTestDate(OpticalMeasurement opticalMeasurement,
                                                              IApplicationSetting applicationSetting)
        {
            return new Field(
                "Test date",
                Resources.TestDate,
                GetDate(opticalMeasurement.TestDateTime, applicationSetting)) { IsReadOnly = true };
        }

        private static Field GetGeneralIdentificationFileName(string testFileName)
        {
            // Only the last path segment is shown; for example "/data/run1.trc" gives "run1.trc".
            // A null or empty name becomes an empty string without calling Path.GetFileName.
            return new Field(
                "FileName",
                Resources.FileName,
                !string.IsNullOrEmpty(testFileName) ? Path.GetFileName(testFileName) : string.Empty) { IsReadOnly = true };
        }

        private static string GetDate(DateTime dateTime, IApplicationSetting applicationSetting)
        {
            return GetDateFormatForDateFile(dateTime, applicationSetting);
        }

        private static string GetDateFormatForDateFile(DateTime dateTime, IApplicationSetting applicationSetting)
        {
            // Any TimeFormat other than LocalTime or UniversalTime yields an empty date string,
            // not an exception.
            switch (applicationSetting.TimeFormat)
            {
                case TimeFormat.LocalTime:
                    {
                        return GetLocalDateFormatForOpmFile(dateTime);
                    }

                case TimeFormat.UniversalTime:
                    {
                        return GetUniversalDateFormatForOpmFile(dateTime);
                    }

                default:
                    {
                        return string.Empty;
                    }
            }
        }

        private static string GetLocalDateFormatForOpmFile(DateTime dateTime)
        {
            // ToLocalTime treats an Unspecified value as UTC and leaves a Local value unchanged.
            // The result uses the current culture's short date pattern.
            return dateTime.ToLocalTime().ToShortDateString();
        }

        /// <summary>
        /// Converting to local time and then back to UTC before formatting means the date shown is
        /// the UTC calendar day, whatever the input's Kind.
        /// </summary>
        private static string GetUniversalDateFormatForOpmFile(DateTime dateTime)
        {
            DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
            dateTime = dateTime.ToLocalTime();
            return dateTime.ToUniversalTime().ToShortDateString();
        }

        /// <summary>
        /// Fields are matched by Name, not caption. Names with no case here, such as the read-only
        /// file name, date and time, are ignored. "Comments" comes from the additional information
        /// group built in IdentificationInformation.
        /// </summary>
        public static void UpdateGeneralIdentifiers(Field field, OpticalMeasurement opticalMeasurement)
        {
            switch (field.Name)
            {
                case "Job ID":
                    {
                        UpdateJobId(field, opticalMeasurement);
                        break;
                    }

                case "Customer":
                    {
                        UpdateCustomer(field, opticalMeasurement);
                        break;
                    }

                case "Company":
                    {
                        UpdateCompany(field, opticalMeasurement);
                        break;
                    }

                case "Operator A":
                    {
                        UpdateOperatorA(field, opticalMeasurement);
                        break;
                    }

                case "Operator B":
                    {
                        UpdateOperatorB(field, opticalMeasurement);
                        break;
                    }

                case "Comments":
                    {
                        UpdateComments(field, opticalMeasurement);
                        break;
                    }
            }
        }

        /// <summary>
        /// Job ID, Customer and Company are written to both the window's MeasurementsIdFields and
        /// the general identification group. The operator cases write only the group, then rebuild
        /// the combined Operators field; this needs MeasurementWindowInfo to be a DockWindowInfo,
        /// or the cast throws InvalidCastException. An empty list changes nothing.
        /// </summary>
        public static void UpdateDocumentation(Field field, System.Collections.Generic.List<IMeasurement> measurements)
        {
            foreach (var measurement in measurements)
            {
                switch (field.Name)
                {
                    case "Job ID":
                    {
                        // identifiers
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value = field.Value;
                        // content
                        measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification].Fields[
                            "Job ID"].Value = field.Value;
                        break;
                    }

                    case "Customer":
                    {
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value =
                                    field.Value;
                            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                                       .Fields["Customer"].Value = field.Value;
                            break;
                    }

                    case "Company":
                    {
                        measurement.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value =
                                    field.Value;
                            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                                       .Fields["Company"].Value = field.Value;
                            break;
                    }

                    case "Operator A":
                    {
                            // The group field is set before BuildOperatorsField runs because that
                            // method reads Operator A and Operator B from this group. In the other
                            // order, the Operators text would still show the old name.
                            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                                       .Fields["Operator A"].Value = field.Value;
                            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["Operators"] =
                                MeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                            break;
                    }

                    case "Operator B":
                    {
                            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                                       .Fields["Operator B"].Value = field.Value;
                            ((DockWindowInfo)measurement.MeasurementWindowInfo).PlugSpecificFields["Operators"] =
                                MeasurementWindowIdentificationInformation.BuildOperatorsField(measurement);
                            break;
                    }

                    case "Comments":
                    {
                            // Comments sit in the additional information group, where
                            // IdentificationInformation places them, and no window field is
                            // refreshed for them.
                            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.AdditionalInformation]
                                       .Fields["Comments"].Value = field.Value;
                            break;
                        }
                }
            }
        }

        private static Field GetGeneralIdentificationGeoLocation(OpticalMeasurement opticalMeasurement)
        {
            // Unlike the text getters, this reads opticalMeasurement directly, so it must be
            // non-null. A missing Identification or GeolocationDetails passes null coordinates.
            // DisplayIndex 3 equals the field's zero-based position in the collection built above.
            return new LinkField("GeoLocation", Resources.GeoLocation,
                                 opticalMeasurement.Identification?.GeolocationDetails?.Latitude,
                                 opticalMeasurement.Identification?.GeolocationDetails?.Longitude) { DisplayIndex = 3, IsReadOnly = true };
        }

        private static void UpdateJobId(Field field, OpticalMeasurement opticalMeasurement)
        {
            // An Identification is created on demand so that an edit to a measurement without one
            // still has somewhere to go. field.Value must be non-null because ToString is called
            // on it; a Value of 42, for example, is stored as "42".
            if (opticalMeasurement.Identification == null)
            {
                opticalMeasurement.Identification = new Identification();
            }

            opticalMeasurement.Identification.JobId = field.Value.ToString();
        }

        private static void UpdateOperatorA(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement.Identification == null)
            {
                opticalMeasurement.Identification = new Identification();
            }

            opticalMeasurement.Identification.OperatorA = field.Value.ToString();
        }

        private static void UpdateOperatorB(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement.Identification == null)
            {
                opticalMeasurement.Identification = new Identification();
            }

            opticalMeasurement.Identification.OperatorB = field.Value.ToString();
        }

        private static void UpdateCustomer(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement.Identification == null)
            {
                opticalMeasurement.Identification = new Identification();
            }

            opticalMeasurement.Identification.CustomerName = field.Value.ToString();
        }

        private static void UpdateCompany(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement.Identification == null)
            {
                opticalMeasurement.Identification = new Identification();
            }

            opticalMeasurement.Identification.CompanyName = field.Value.ToString();
        }

        private static void UpdateComments(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement.Identification == null)
            {
                opticalMeasurement.Identification = new Identification();
            }

            // Comment is the property that GetGeneralIdentificationAdditionalInformation reads
            // when the Comments field is rebuilt.
            opticalMeasurement.Identification.Comment = field.Value.ToString();
        }
    }
}
