/*
 * Builds and maintains the group of custom identifiers shown for an OTDR measurement, and keeps it
 * in step with the cable ID, fiber ID and location fields held on the trace itself. When the group
 * is built, an empty identifier list is first seeded from those trace fields. A single trace uses
 * its own values. A bidirectional trace merges its A-to-B and B-to-A values, or takes the A-to-B
 * list when that one is filled. CustomIdentifiers.BuildCustomIdentifier then produces the group,
 * which is locked for BDR files. On an edit, UpdateCustomIdentifiersField either pushes a fiber ID
 * to every measurement in the file, or writes the value to the trace, copies recognised names back
 * into the trace fields, rebuilds the group and refreshes the identifier and location summaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Field = Ralsanex.FastReporter.ContractLayer.Field;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.OtdrPlug.Classes
{
    public static class OtdrCustomIdentifiers
    {
        /// <summary>
        /// Seeds the trace's identifier lists before BuildCustomIdentifier runs, so the built group
        /// holds the seeded entries. Any measure that is not a SinglePulseTrace takes the
        /// bidirectional path, and that path changes nothing unless the measure is a
        /// BidirectionalTrace. For BDR files every field in the group is made read-only, with a
        /// caption that cannot be edited.
        /// </summary>
        internal static Group BuildCustomOtdrIdentifier(
            Measure measure2,
            bool isBdr,
            string measurementId,
            bool isSorGeneratedFromAxs)
        {
            if (measure2 is SinglePulseTrace)
            {
                GetIdentifiersFromLegacy(measure2, isSorGeneratedFromAxs);
            }
            else
            {
                GetBidirIdentifiersFromLegacy(measure2);
            }

            var group = CustomIdentifiers.BuildCustomIdentifier(measure2, false, 40, measurementId);

            if (!isBdr)
                return group;

            // Cast requires every field in the group to be a CustomIdentifierField; any other
            // field type throws InvalidCastException here.
            foreach (var cif in group.Fields.Cast<CustomIdentifierField>())
            {
                cif.IsCaptionEditable = false;
                cif.IsReadOnly = true;
            }

            return group;
        }

        /// <summary>
        /// The identifier is updated first and the trace fields second, so UpdateLegacyIdentifiers
        /// copies the value that was just written.
        /// </summary>
        private static void UpdateCustomOtdrIdentifier(
            Field field,
            string customIdentifierFieldIndex,
            Measure measure)
        {
            CustomIdentifiers.UpdateIdentifier(field, customIdentifierFieldIndex, measure);
            UpdateLegacyIdentifiers(measure);
        }

        /// <summary>
        /// The trace fields become four identifiers at levels 6 to 9: cable ID, fiber ID, location
        /// A and location B. Empty cable and fiber information objects are created first, so
        /// reading their Id and location properties cannot hit a null object.
        /// </summary>
        private static void GetIdentifiersFromLegacy(
            Measure traceMeasure,
            bool isSorGeneratedFromAxs)
        {
            if (traceMeasure.CustomIDList == null)
            {
                traceMeasure.CustomIDList = new CustomIDCollection();
            }

            // A list that already has entries is left alone, so seeding happens at most once per
            // trace. SOR data generated from AXS is never seeded, even when its list is empty.
            if (traceMeasure.CustomIDList.Count != 0 || isSorGeneratedFromAxs)
                return;

            if (traceMeasure.CableInformation == null) traceMeasure.CableInformation = new CableInformation();
            if (traceMeasure.FiberInformation == null) traceMeasure.FiberInformation = new FiberInformation();
            AddCustomIdentifier(traceMeasure, Resources.CABLE_ID, traceMeasure.CableInformation.Id, 6);
            AddCustomIdentifier(traceMeasure, Resources.FiberId, traceMeasure.FiberInformation.Id, 7);
            AddCustomIdentifier(traceMeasure, Resources.LocationA, traceMeasure.FiberInformation.LocationA, 8);
            AddCustomIdentifier(traceMeasure, Resources.LocationB, traceMeasure.FiberInformation.LocationB, 9);
        }

        /// <summary>
        /// Seeding happens only while the bidirectional identifier list is empty. If the A-to-B
        /// trace already has identifiers, its identifier and configuration lists are assigned to
        /// the bidirectional trace. Otherwise each identifier value is merged from both directions.
        /// The B-to-A trace's own identifier list is never read.
        /// </summary>
        private static void GetBidirIdentifiersFromLegacy(Measure traceMeasure)
        {
            if (traceMeasure is BidirectionalTrace bidirMeasure)
            {
                if (bidirMeasure.CustomIDList == null)
                {
                    bidirMeasure.CustomIDList = new CustomIDCollection();
                }

                if (bidirMeasure.CustomIDList.Count == 0)
                {
                    // A null or empty A-to-B list both count as "no identifiers", and the legacy
                    // fields of both directions are then used.
                    if (bidirMeasure.TraceAB.CustomIDList == null || bidirMeasure.TraceAB.CustomIDList.Count == 0)
                    {
                        if (bidirMeasure.TraceAB.CableInformation == null)
                        {
                            bidirMeasure.TraceAB.CableInformation = new CableInformation();
                        }

                        if (bidirMeasure.TraceAB.FiberInformation == null)
                        {
                            bidirMeasure.TraceAB.FiberInformation = new FiberInformation();
                        }

                        if (bidirMeasure.TraceBA.CableInformation == null)
                        {
                            bidirMeasure.TraceBA.CableInformation = new CableInformation();
                        }

                        if (bidirMeasure.TraceBA.FiberInformation == null)
                        {
                            bidirMeasure.TraceBA.FiberInformation = new FiberInformation();
                        }

                        AddCustomIdentifier(traceMeasure, ServiceRepository.ResourceManager.GetString("CABLE_ID"),
                            ConcatenateStrings(bidirMeasure.TraceAB.CableInformation.Id, bidirMeasure.TraceBA.CableInformation.Id),
                            6);
                        AddCustomIdentifier(traceMeasure, Resources.FiberId,
                            ConcatenateStrings(bidirMeasure.TraceAB.FiberInformation.Id, bidirMeasure.TraceBA.FiberInformation.Id), 7);
                        AddCustomIdentifier(traceMeasure, ServiceRepository.ResourceManager.GetString("LocationA"),
                            ConcatenateStrings(bidirMeasure.TraceAB.FiberInformation.LocationA,
                                bidirMeasure.TraceBA.FiberInformation.LocationA), 8);
                        AddCustomIdentifier(traceMeasure, ServiceRepository.ResourceManager.GetString("LocationB"),
                            ConcatenateStrings(bidirMeasure.TraceAB.FiberInformation.LocationB,
                                bidirMeasure.TraceBA.FiberInformation.LocationB), 9);
                    }
                    else
                    {
                        bidirMeasure.CustomIDList = bidirMeasure.TraceAB.CustomIDList;
                        bidirMeasure.CustomIDConfigurationList = bidirMeasure.TraceAB.CustomIDConfigurationList;
                    }
                }
            }
        }

        /// <summary>
        /// Merges one value from each direction. If either value is null or empty, the other is
        /// returned unchanged, so two nulls give null. Values that are equal after trimming give
        /// value1 untrimmed, so ("C1 ", "C1") gives "C1 ". Values that differ are trimmed and
        /// joined with a semicolon, so ("A", " B ") gives "A;B".
        /// </summary>
        private static string ConcatenateStrings(string value1, string value2)
        {
            if (string.IsNullOrEmpty(value1))
            {
                return value2;
            }

            if (string.IsNullOrEmpty(value2))
            {
                return value1;
            }

            if (value1.Trim() == value2.Trim())
            {
                return value1;
            }

            if (value1.Trim() != value2.Trim())
            {
                return value1.Trim() + ";" + value2.Trim();
            }
            else
            {
                return value1;
            }
        }

        /// <summary>
        /// Appends one entry to the identifier list and one to the configuration list, both with
        /// the same name and value. Only the configuration entry carries the level, so the two
        /// lists grow together on each call.
        /// </summary>
        private static void AddCustomIdentifier(Measure traceMeasure, string customIdName, string customIdValue, int level)
        {
            CustomID customID = new CustomID();
            CustomIDConfiguration customIDConfiguration = new CustomIDConfiguration();
            customIDConfiguration.Name = customID.Name = customIdName;
            customIDConfiguration.Value = customID.Value = customIdValue;
            customIDConfiguration.Level = level;
            traceMeasure.CustomIDList.Add(customID);
            traceMeasure.CustomIDConfigurationList.Add(customIDConfiguration);
        }

        internal static void UpdateCustomIdentifiersField(Field field, IMeasurement currentMeasurement)
        {
            // A change to the fiber ID is pushed to every measurement in the file that has an
            // identifier captioned "fiber id" or the localised fiber ID caption. The match ignores
            // case, and the loop stops at the first match in each measurement.
            if (Resources.FiberId.ToLower() == field.Caption.ToLower() || field.Caption.ToLower() == "fiber id")
            {
                // Loops over every measurement in the test file, including the one being edited.
                foreach (IMeasurement sorOtdrMeasurement in currentMeasurement.TestFile.Measurements)
                {
                    if (sorOtdrMeasurement.MeasurementData != null && sorOtdrMeasurement.MeasurementData.Count > 0)
                    {
                        // Only the first identifier whose caption is "fiber id" or the localised
                        // fiber ID caption, ignoring case, gets the new value. Each measurement
                        // receives the change through its own UpdateMeasurements, addressed by
                        // that measurement's own field name.
                        foreach (CustomIdentifierField fieldData in sorOtdrMeasurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                                     .GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields)
                        {
                            if (fieldData.Caption.ToLower() == "fiber id" || fieldData.Caption.ToLower() == Resources.FiberId.ToLower())
                            {
                                ContractLayer.Field updatedFiledValue =
                                    new ContractLayer.Field(fieldData.Name, "Value", field.Value);
                                sorOtdrMeasurement.UpdateMeasurements(updatedFiledValue);
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // The order matters. The value is written to the trace first. The group is then
                // rebuilt from the updated trace. GetLocations reads the rebuilt group, so it must
                // run after that assignment.
                UpdateCustomIdentifiers(field, currentMeasurement);
                currentMeasurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                    Utilities.GetIdentifiers(currentMeasurement);
                ServiceRepository.MeasurementSelectionService.MeasurementsToRefresh.Add(currentMeasurement);

                // The fields are locked only when the file type is "BDR" and the measurement type
                // is "OTDR". Both comparisons are exact and case-sensitive.
                var isBdr = currentMeasurement.TestFile.FileType == "BDR" && currentMeasurement.MeasurementType == "OTDR";

                // The result of TryGet is ignored, so the flag keeps whatever value TryGet leaves
                // in the out variable.
                currentMeasurement.CustomProperties.TryGet<bool>("IsSorGeneratedFromAxs", out bool isSorGeneratedFromAxs);

                currentMeasurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")]
                    .GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")] =
                    BuildCustomOtdrIdentifier((Measure)currentMeasurement.MeasurementReaderObject, isBdr, Utilities.GetMeasurementIdByMeasurement(currentMeasurement), isSorGeneratedFromAxs);
                currentMeasurement.MeasurementWindowInfo.PlugSpecificFields["Locations"].Value = GetLocations(currentMeasurement);
                ServiceRepository.MeasurementSelectionService.MeasurementsToRefresh.Add(currentMeasurement);
                currentMeasurement.UpdateMatchingIdentifiers();
            }
        }

        /// <summary>
        /// The field name minus every occurrence of "Identifiers" gives the index. For example,
        /// "Identifiers3" becomes "3".
        /// </summary>
        private static void UpdateCustomIdentifiers(Field field, IMeasurement currentMeasurement)
        {
            var customIdentifierFieldIndex = field.Name;
            customIdentifierFieldIndex = customIdentifierFieldIndex.Replace("Identifiers", string.Empty);
            var measure = (Measure)currentMeasurement.MeasurementReaderObject;
            UpdateCustomOtdrIdentifier(field, customIdentifierFieldIndex, measure);
        }

        /// <summary>
        /// Collects the distinct, non-empty display values of fields with a location caption, in
        /// group order. Caption matches are exact and case-sensitive. The values are then joined
        /// with "; ". For example, "Site1", "Site2", "Site1" gives "Site1; Site2". The final trim
        /// removes every semicolon and space at either end, including any that belong to the first
        /// or last location. No matching fields gives an empty string.
        /// </summary>
        private static string GetLocations(IMeasurement currentMeasurement)
        {
            var locations = string.Empty;
            List<string> locationList = new List<string>();

            foreach (Field field in currentMeasurement.MeasurementData[ServiceRepository.ResourceManager.GetString("Identification")].GroupsList[ServiceRepository.ResourceManager.GetString("Identifiers")].Fields)
            {
                if (field.Caption == "Location A" || field.Caption == "Location B" || field.Caption == ServiceRepository.ResourceManager.GetString("Location")
                    || field.Caption == ServiceRepository.ResourceManager.GetString("LocationA") || field.Caption == ServiceRepository.ResourceManager.GetString("LocationB")
                    || field.Caption == ServiceRepository.ResourceManager.GetString("Location"))
                {
                    if (!string.IsNullOrEmpty(field.DisplayValue) && !locationList.Contains(field.DisplayValue))
                    {
                        locationList.Add(field.DisplayValue);
                    }
                }
            }
            foreach (string location in locationList)
            {
                locations = locations + location + "; ";
            }
            locations = locations.Trim("; ".ToCharArray());
            return locations;
        }

        /// <summary>
        /// Copies recognised identifiers back into the trace's cable and fiber information. Name
        /// matching ignores case. Only the first matching branch applies to each identifier.
        /// "location" is treated as location A. Identifiers with empty values are skipped, so
        /// clearing an identifier leaves the old trace value in place. When two identifiers map to
        /// the same field, the later one wins. A missing information object is created holding only
        /// the value being set.
        /// </summary>
        public static void UpdateLegacyIdentifiers(Measure singleTrace)
        {
            foreach (CustomID customId in singleTrace.CustomIDList)
            {
                if (!string.IsNullOrEmpty(customId.Value))
                {
                    if (customId.Name.ToLower().Equals("cable id", StringComparison.OrdinalIgnoreCase) ||
                        customId.Name.ToLower().Equals(Resources.CABLE_ID, StringComparison.OrdinalIgnoreCase))
                    {
                        if (singleTrace.CableInformation == null)
                        {
                            singleTrace.CableInformation = new CableInformation() { Id = customId.Value };
                        }
                        else
                        {
                            singleTrace.CableInformation.Id = customId.Value;
                        }
                    }
                    else if (customId.Name.ToLower().Equals("fiber id", StringComparison.OrdinalIgnoreCase) ||
                             customId.Name.Equals(Resources.FiberId, StringComparison.OrdinalIgnoreCase))
                    {
                        if (singleTrace.FiberInformation == null)
                        {
                            singleTrace.FiberInformation = new FiberInformation() { Id = customId.Value };
                        }
                        else
                        {
                            singleTrace.FiberInformation.Id = customId.Value;
                        }
                    }
                    else if (customId.Name.ToLower().Equals("location", StringComparison.OrdinalIgnoreCase) ||
                             (customId.Name.ToLower().Equals("location a", StringComparison.OrdinalIgnoreCase)) ||
                             customId.Name.Equals(Resources.LocationA, StringComparison.OrdinalIgnoreCase))
                    {
                        if (singleTrace.FiberInformation == null)
                        {
                            singleTrace.FiberInformation = new FiberInformation() { LocationA = customId.Value };
                        }
                        else
                        {
                            singleTrace.FiberInformation.LocationA = customId.Value;
                        }
                    }
                    else if ((customId.Name.ToLower().Equals("location b", StringComparison.OrdinalIgnoreCase)) ||
                             customId.Name.Equals(Resources.LocationB, StringComparison.OrdinalIgnoreCase))
                    {
                        if (singleTrace.FiberInformation == null)
                        {
                            singleTrace.FiberInformation = new FiberInformation() { LocationB = customId.Value };
                        }
                        else
                        {
                            singleTrace.FiberInformation.LocationB = customId.Value;
                        }
                    }
                }
            }
        }
    }
}
