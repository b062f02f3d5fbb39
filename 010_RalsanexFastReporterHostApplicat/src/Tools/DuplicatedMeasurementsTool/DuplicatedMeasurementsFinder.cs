using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool
{
    internal class DuplicatedMeasurementsFinder
        : IDuplicatedMeasurementsFinderService
    {
        /// <summary>
        /// Searches for duplicated measurements in a given measurement objects list.
        /// Measurements from these will be a duplicate if ALL their fields collection specified as the second parameter are equal values.
        /// </summary>
        /// <param name="measurementsToSearch">List of measurements to search for duplicated measurements.</param>
        /// <param name="fieldsToConsider">Field collection to check if the item is duplicated or not.</param>
        /// <returns>A list of duplicated measurements found inside the given measurements list.</returns>
        public List<IMeasurement> SearchDuplicatedMeasurements(
            List<IMeasurement> measurementsToSearch, FieldCollection fieldsToConsider)
        {
            List<IMeasurement> duplicatedMeasurements = new List<IMeasurement>();
            
            // The first measurement's field of application is used as the reference for the whole
            // list; an empty list returns an empty result.
            FieldOfApplication operationMode = FieldOfApplication.None;
            
            // Avoid searching in a mix of OLTS - OTDR measurements
            bool isAListOfSameFieldApplicationMeasurements = true;
            if (measurementsToSearch.Count > 0)
            {
                operationMode = measurementsToSearch[0].FieldOfApplication;
            }
            foreach (IMeasurement measurementToSearch in measurementsToSearch)
            {
                // Iterate all the rest of the measurements after actual evaluated measurement
                for (int eachMeasurementCounter = measurementsToSearch.IndexOf(measurementToSearch) + 1;
                     eachMeasurementCounter < measurementsToSearch.Count;
                     eachMeasurementCounter++)
                {
                    if (operationMode != measurementsToSearch[eachMeasurementCounter].FieldOfApplication)
                    {
                        // A list that mixes fields of application returns null instead of a list,
                        // so callers must check for null.
                        duplicatedMeasurements = null;
                        isAListOfSameFieldApplicationMeasurements = false;
                        break;
                    }
                    if (CheckForDuplicateInfo(measurementToSearch, measurementsToSearch[eachMeasurementCounter], fieldsToConsider)
                        && !duplicatedMeasurements.Contains(measurementToSearch))
                    {
                        // The earlier measurement of each matching pair is added only once,
                        // so the result never holds the last one of a group.
                        duplicatedMeasurements.Add(measurementToSearch);
                    }
                }

                if (!isAListOfSameFieldApplicationMeasurements)
                {
                    break;
                }
            }

            return duplicatedMeasurements;
        }

        /// <summary>
        /// Treats measurements as duplicates when their Identifiers values are equal, and skips
        /// measurements without that field.
        /// </summary>
        public List<IMeasurement> SearchDuplicatedMeasurements(List<IMeasurement> measurementsToSearch)
        {
            var duplicatedMeasurements = new List<IMeasurement>();
            var measurementsWithIdentifierField = measurementsToSearch.Where(measurement => measurement.MeasurementWindowInfo.MeasurementsIdFields.Contains(MeasurementField.Identifiers));

            // The Where is evaluated lazily, so measurements already added during the loop are
            // skipped as it goes on.
            foreach (var measurement in measurementsWithIdentifierField.Where(measurement => !duplicatedMeasurements.Contains(measurement)))
            {
                // Items are compared by list position, not by reference, so a measurement is never
                // matched with itself; a measurement present twice matches its own copy only if it
                // sits at a different first index.
                foreach (var measurementToSearch in measurementsWithIdentifierField.Where(measurementToSearch => measurementsToSearch.IndexOf(measurement) != measurementsToSearch.IndexOf(measurementToSearch)))
                {
                    // Uses Equals on the raw values, so values of different types never match even
                    // when their text is the same.
                    if (measurement.MeasurementWindowInfo.MeasurementsIdFields[MeasurementField.Identifiers].Value.Equals(measurementToSearch.MeasurementWindowInfo.MeasurementsIdFields[MeasurementField.Identifiers].Value))
                    {
                        duplicatedMeasurements.Add(measurement);
                        break;
                    }
                }
            }     
            return duplicatedMeasurements;
        }

        private bool CheckForDuplicateInfo(IMeasurement sourcemesurement,
                IMeasurement measurementToCompare,
                FieldCollection fieldsToConsider)
        {
            // An empty field collection leaves this true, which makes every pair a duplicate.
            bool isDuplicate = true;
            foreach (Field field in fieldsToConsider)
            {
                // Compares values as text. A field missing from either measurement throws, because
                // GetField returns null.
                if (GetField(sourcemesurement, field).Value.ToString() !=
                    GetField(measurementToCompare, field).Value.ToString())
                {
                    isDuplicate = false;
                    break;
                }
            }
            return isDuplicate;
        }


        /// <summary>
        /// Returns the first field with this name across all groups in order, or null when no group
        /// has it.
        /// </summary>
        private Field GetField(IMeasurement mesurement, Field pField)
        {
            Field retField = null;

            foreach (Groups groups in mesurement.MeasurementData)
            {
                foreach (Group group in groups.GroupsList)
                {
                    retField = group.Fields[pField.Name];
                    if (retField != null)
                    {
                        break;
                    }
                }

                if (retField != null)
                {
                    break;
                }
            }

            return retField;
        }
    }
}
