/*
 * Builds the General identification group of an OPM report from an OpticalMeasurement, and writes
 * edited values back into it. BuildGeneralIdentificationCollections puts read-only file name, test
 * date and test time fields first, adds a geolocation link for FIP measurements, and then adds
 * editable job, customer, company and operator fields. UpdateGeneralIdentifiers routes an edited
 * field by its Name to a setter that stores the text in the measurement's Identification. The Name
 * strings given to fields here, plus "Comments" from the identification information builder, must
 * match the switch cases exactly, or an edit is not stored.
 */
using Com.Dorlerex.Models.Core;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System;
using System.Linq;

namespace Ralsanex.FastReporter.Olts.OPM
{
    internal static class OpmGeneralIdentification
    {
        #region Build collection
        /// <summary>
        /// The group lists fields in the order they are added: file name, date, time, GeoLocation
        /// (FIP only), job ID, customer, company, operator A, then operator B.
        /// </summary>
        internal static Group BuildGeneralIdentificationCollections(
            OpticalMeasurement opticalMeasurement,
            string testFileName,
            IApplicationSetting applicationSetting)
        {
            FieldCollection generalIdentificationData = new FieldCollection
            {
                GetGeneralIdentificationFileName(testFileName),
                GetGeneralIdentificationTestDate(opticalMeasurement, applicationSetting),
                GetGeneralIdentificationTestTime(opticalMeasurement, applicationSetting)
            };

            // Both variables refer to the same collection, so the fields added below come after
            // the three already in the initializer.
            FieldCollection fieldCollection = generalIdentificationData;

            // string.Equals is ordinal and case-sensitive, so only a Type of exactly "FIP" gets
            // the latitude/longitude link field.
            if (opticalMeasurement != null && opticalMeasurement.Measurement.Type.Equals("FIP"))
            {
                fieldCollection.Add(GetGeolocationForFip(opticalMeasurement));
            }
                fieldCollection.Add(GetGeneralIdentificationJobId(opticalMeasurement));
                fieldCollection.Add(GetGeneralIdentificationCustomerName(opticalMeasurement));
                fieldCollection.Add(GetGeneralIdentificationCompanyName(opticalMeasurement));
                fieldCollection.Add(GetGeneralIdentificationOperatorA(opticalMeasurement));
                fieldCollection.Add(GetGeneralIdentificationOperatorB(opticalMeasurement));

            return new Group(Common.Properties.Resources.GeneralIdentification, fieldCollection);
        }
        #endregion

        #region Get each value from optical class
        /// <summary>
        /// Latitude goes in value and longitude in value2, and either one is null when
        /// Identification or GeolocationDetails is missing. For a non-FIP measurement this returns
        /// null, but the builder calls it only inside the same type check, so no null field is
        /// added.
        /// </summary>
        private static Field GetGeolocationForFip(OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement != null && opticalMeasurement.Measurement.Type.Equals("FIP"))
            {
                return new LinkField("GeoLocation", Common.Properties.Resources.GeoLocation, 
                    value: opticalMeasurement.Identification?.GeolocationDetails?.Latitude,
                    value2: opticalMeasurement.Identification?.GeolocationDetails?.Longitude) {IsReadOnly = false};
            }
            else { return null; }
        }

        /// <summary>
        /// Each editable getter falls back to an empty string when the measurement, its
        /// Identification or the property is null, so Value is never null. Its Name must match a
        /// case in UpdateGeneralIdentifiers.
        /// </summary>
        private static Field GetGeneralIdentificationOperatorB(OpticalMeasurement opticalMeasurement)
        {
            return new Field("Operator B", Common.Properties.Resources.OperatorB) { Value = opticalMeasurement?.Identification?.OperatorB ?? string.Empty , IsReadOnly = false};
        }

        private static Field GetGeneralIdentificationOperatorA(OpticalMeasurement opticalMeasurement)
        {
            return new Field("Operator A", Common.Properties.Resources.OperatorA) { Value = opticalMeasurement?.Identification?.OperatorA ?? string.Empty, IsReadOnly = false };
        }

        private static Field GetGeneralIdentificationCompanyName(OpticalMeasurement opticalMeasurement)
        {
            return new Field("Company", Common.Properties.Resources.Company) { Value = opticalMeasurement?.Identification?.CompanyName ?? string.Empty, IsReadOnly = false };
        }

        private static Field GetGeneralIdentificationCustomerName(OpticalMeasurement opticalMeasurement)
        {
            return new Field("Customer", Common.Properties.Resources.Customer) { Value = opticalMeasurement?.Identification?.CustomerName ?? string.Empty, IsReadOnly = false };
        }

        private static Field GetGeneralIdentificationJobId(OpticalMeasurement opticalMeasurement)
        {
            return new Field("Job ID", Common.Properties.Resources.JobID) { Value = opticalMeasurement?.Identification?.JobId ?? string.Empty, IsReadOnly = false };
        }

        /// <summary>
        /// FileInfo.Name keeps only the last path segment, so a path ending in run1.opm gives
        /// "run1.opm".
        /// </summary>
        private static Field GetGeneralIdentificationFileName(string testFileName)
        {
            return new Field("FileName", Common.Properties.Resources.FileName, new System.IO.FileInfo(testFileName).Name) {IsReadOnly = true };
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Date formatting under the application settings is left to OpmFileProcessing.GetDate. The
        /// field is read-only and has no update case.
        /// </summary>
        public static Field GetGeneralIdentificationTestDate(OpticalMeasurement opticalMeasurement, IApplicationSetting applicationSetting)
        {
            return new Field("Test date", Common.Properties.Resources.TestDate, OpmFileProcessing.GetDate(dateTime: opticalMeasurement.TestDateTime, applicationSetting)) { IsReadOnly = true };
        }

        public static Field GetGeneralIdentificationTestTime(OpticalMeasurement opticalMeasurement, IApplicationSetting applicationSetting)
        {
            // Date and time both come from the one TestDateTime value; the time is formatted with
            // the configured TimeFormat and the ShowTimeDifference flag.
            var dateTime = Utilities.GetLongTime(opticalMeasurement.TestDateTime, applicationSetting.TimeFormat, applicationSetting.ShowTimeDifference);
            return new Field("Test time", Common.Properties.Resources.TestTime, dateTime) { IsReadOnly = true };
        }
        #endregion

        #region Update

        /// <summary>
        /// Each setter creates an empty Identification when the measurement has none, so an edit on
        /// a file without identification data is still stored. field.Value must be non-null because
        /// it is converted with ToString.
        /// </summary>
        private static void UpdateJobId(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement.Identification == null) opticalMeasurement.Identification = new Identification();
            opticalMeasurement.Identification.JobId = field.Value.ToString();
        }
        private static void UpdateOperatorA(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement.Identification == null) opticalMeasurement.Identification = new Identification();
            opticalMeasurement.Identification.OperatorA = field.Value.ToString();
        }
        private static void UpdateOperatorB(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement.Identification == null) opticalMeasurement.Identification = new Identification();
            opticalMeasurement.Identification.OperatorB = field.Value.ToString();
        }
        private static void UpdateCustomer(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement.Identification == null) opticalMeasurement.Identification = new Identification();
            opticalMeasurement.Identification.CustomerName = field.Value.ToString();
        }
        private static void UpdateCompany(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement.Identification == null) opticalMeasurement.Identification = new Identification();
            opticalMeasurement.Identification.CompanyName = field.Value.ToString();
        }

        private static void UpdateComments(Field field, OpticalMeasurement opticalMeasurement)
        {
            if (opticalMeasurement.Identification == null) opticalMeasurement.Identification = new Identification();
            opticalMeasurement.Identification.Comment = field.Value.ToString();
        }


        /// <summary>
        /// Dispatch uses the exact, case-sensitive field Name. Names with no case, such as
        /// FileName, Test date, Test time or GeoLocation, leave the measurement unchanged.
        /// </summary>
        public static void UpdateGeneralIdentifiers(Field field, OpticalMeasurement opticalMeasurement)
        {
            switch (field.Name)
            {
                case "Job ID": UpdateJobId(field, opticalMeasurement); break;
                case "Customer": UpdateCustomer(field, opticalMeasurement); break;
                case "Company": UpdateCompany(field, opticalMeasurement); break;
                case "Operator A": UpdateOperatorA(field, opticalMeasurement); break;
                case "Operator B": UpdateOperatorB(field, opticalMeasurement); break;
                case "Comments": UpdateComments(field, opticalMeasurement); break;
            }
        }
        #endregion
    }
}
