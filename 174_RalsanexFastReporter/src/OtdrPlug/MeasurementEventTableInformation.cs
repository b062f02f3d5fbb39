/*
 * Turns OTDR traces into report tables. The Build*Structure methods add typed columns, each with a
 * precision, a unit and a threshold list, to empty tables. The Fill* methods then walk a trace's
 * event table and add one row per event, sub event or fiber section. Rows are addressed by the
 * same column strings the builders used, so a table must be built before it is filled.
 * Single-pulse and bidirectional traces take separate paths: Get* helpers first gather each item's
 * values into ref locals, which are then copied into a new row, while GetEventName maps type and
 * status flags to a display label.
 */
using System;
using System.Data;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.SignalProcessing.Events;
using FiberSection = Ralsanex.Otdr.FiberSection;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Measurement Event table information.
    /// </summary>
    internal static class MeasurementEventTableInformation
    {
        /// <summary>
        /// Created once when the class is first used and shared by every method. Its precision
        /// values size the numeric columns, and its PulseBaseLine setting decides how BuildPulse
        /// formats the pulse width.
        /// </summary>
        private static readonly OtdrProperties OtdrProperties = OtdrProperties.CreateInstance();

        /// <summary>
        /// Builds the bi directional measurement section table structure.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="connectorLossThresholdItemCollection">The connector loss threshold item collection.</param>
        /// <param name="bdrSpliceLossThresholdItemCollection">The BDR splice loss threshold item collection.</param>
        /// <param name="attenuationThresholdItemCollection">The attenuation threshold item collection.</param>
        /// <param name="lengthThresholdItemCollection">The length threshold item collection.</param>
        public static void BuildBiDirectionalMeasurementSectionTableStructure(
            ResultDataTable dataTable,
            ThresholdItemCollection connectorLossThresholdItemCollection,
            ThresholdItemCollection bdrSpliceLossThresholdItemCollection,
            ThresholdItemCollection attenuationThresholdItemCollection,
            ThresholdItemCollection lengthThresholdItemCollection)
        {
            // The unit text is read from the current report settings when the table is built. Only
            // the length column uses it; the loss and attenuation columns carry fixed dB and dB/km
            // units.
            String distanceUnit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);

            // One collection gathers the bidirectional connector and splice loss items, looked up
            // by resource key, and is attached to all three loss columns. A null input collection
            // is simply skipped, leaving fewer items or none.
            ThresholdItemCollection lossCollection = new ThresholdItemCollection();
            if (connectorLossThresholdItemCollection != null)
            {
                lossCollection.Add(connectorLossThresholdItemCollection[Resource.BidirConnectorLoss]);
            }
            if (bdrSpliceLossThresholdItemCollection != null)
            {
                lossCollection.Add(bdrSpliceLossThresholdItemCollection[Resource.BidirSpliceLoss]);
            }
            // FillBiDirectionalMeasurementSectionRow indexes rows by these exact column strings,
            // including the trailing semicolon in the B->A position name, so renaming a column
            // here needs the matching change there.
            dataTable.Columns.Add(BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Event ID", typeof(int), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Section ID", typeof(int), 0, string.Empty, null));
            // Only the length and average attenuation columns carry their own threshold
            // collections. The per-direction length, attenuation and position columns get none.
            dataTable.Columns.Add(BuildDataColumn(Resource.Length, typeof(double), OtdrProperties.DistanceAndLengthPrecisionValue, distanceUnit, lengthThresholdItemCollection));
            dataTable.Columns.Add(BuildDataColumn("Avg. Loss", typeof(double), OtdrProperties.LossPrecisionValue, "dB", lossCollection));
            dataTable.Columns.Add(BuildDataColumn("Avg.Att. Loss", typeof(double), OtdrProperties.AttenuationPrecisionValue, "dB/km", attenuationThresholdItemCollection));
            dataTable.Columns.Add(BuildDataColumn("LossAToB", typeof(double), OtdrProperties.LossPrecisionValue, "dB", lossCollection));
            dataTable.Columns.Add(BuildDataColumn("LossBToA", typeof(double), OtdrProperties.LossPrecisionValue, "dB", lossCollection));
            dataTable.Columns.Add(BuildDataColumn("Length A->B", typeof(double), OtdrProperties.DistanceAndLengthPrecisionValue, "dB", null));
            dataTable.Columns.Add(BuildDataColumn("Length B->A", typeof(double), OtdrProperties.DistanceAndLengthPrecisionValue, "dB", null));
            dataTable.Columns.Add(BuildDataColumn("Att. A->B", typeof(double), OtdrProperties.AttenuationPrecisionValue, "dB", null));
            dataTable.Columns.Add(BuildDataColumn("Att. B->A", typeof(double), OtdrProperties.AttenuationPrecisionValue, "dB", null));
            // This column holds the section object itself rather than a display value, so code
            // reading the table can reach the full section from a row.
            dataTable.Columns.Add(BuildDataColumn("Event_Object", typeof(Ralsanex.Otdr.Event), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Position", typeof(double), OtdrProperties.AttenuationPrecisionValue, "dB", null));
            dataTable.Columns.Add(BuildDataColumn("Position A->B", typeof(double), OtdrProperties.AttenuationPrecisionValue, "dB", null));
            dataTable.Columns.Add(BuildDataColumn("Position B->A;", typeof(double), OtdrProperties.AttenuationPrecisionValue, "dB", null));
            // Filled from the bidirectional section's Comment property.
            dataTable.Columns.Add(BuildDataColumn(Ralsanex.FastReporter.Common.Properties.Resources.Comments, typeof(string), 0, string.Empty, null));
        }

        /// <summary>
        /// Builds the measurement events table structure.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="connectorLossThresholdItemCollection">The connector loss threshold item collection.</param>
        /// <param name="spliceLossThresholdItemCollection">The splice loss threshold item collection.</param>
        /// <param name="reflectanceThresholdItemCollection">The reflectance threshold item collection.</param>
        public static void BuildMeasurementEventsTableStructure(
            DataTable dataTable,
            ThresholdItemCollection connectorLossThresholdItemCollection,
            ThresholdItemCollection spliceLossThresholdItemCollection,
            ThresholdItemCollection reflectanceThresholdItemCollection)
        {
            // As in the other builders, the unit is resolved from report settings at build time
            // and applied only to the position column.
            String distanceUnit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);
            // Uses the unidirectional connector and splice keys, unlike the bidirectional
            // builders. The combined list is attached only to the loss column.
            ThresholdItemCollection lossCollection = new ThresholdItemCollection();
            if (connectorLossThresholdItemCollection != null)
            {
                lossCollection.Add(connectorLossThresholdItemCollection[Resource.UniDirConnectorLoss]);
            }

            if (spliceLossThresholdItemCollection != null)
            {
                lossCollection.Add(spliceLossThresholdItemCollection[Resource.UniDirSpliceLoss]);
            }

            // Every column that FillMeasurementEventRow writes must exist here, including
            // Is_Saturated, which that method writes on every row.
            dataTable.Columns.Add(BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Event ID", typeof(int), 0, string.Empty, null));
            // The type column holds the enum value produced by GetEventName, not its text.
            dataTable.Columns.Add(BuildDataColumn("Event Type", typeof(OtdrEnums.EventTypeName), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn(Resource.Position, typeof(double), OtdrProperties.DistanceAndLengthPrecisionValue, distanceUnit, null));
            dataTable.Columns.Add(BuildDataColumn(Resource.Loss, typeof(double), OtdrProperties.LossPrecisionValue, "dB", lossCollection));
            dataTable.Columns.Add(BuildDataColumn(Resource.Reflectance, typeof(double), OtdrProperties.ReflectancePrecisionValue, "dB", reflectanceThresholdItemCollection));
            dataTable.Columns.Add(BuildDataColumn(Resource.Span_Type, typeof(string), OtdrProperties.ReflectancePrecisionValue, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn(Ralsanex.FastReporter.Common.Properties.Resources.Comments, typeof(string), 0, string.Empty, null));
            // Status keeps the raw EventStatus value, while Span_Type holds the same status
            // rendered as text by ToString.
            dataTable.Columns.Add(BuildDataColumn("Status", typeof(EventStatus), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Modify By User", typeof(bool), 0, string.Empty, null));
            // Holds the Event object itself so the row can be traced back to the source event.
            dataTable.Columns.Add(BuildDataColumn("Event_Object", typeof(Ralsanex.Otdr.Event), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Is_Saturated", typeof(bool), 0, string.Empty, null));
        }

        /// <summary>
        /// Builds the measurement sub event table structure.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="connectorLossThresholdItemCollection">The connector loss threshold item collection.</param>
        /// <param name="spliceLossThresholdItemCollection">The splice loss threshold item collection.</param>
        /// <param name="reflectanceThresholdItemCollection">The reflectance threshold item collection.</param>
        public static void BuildMeasurementSubEventsTableStructure(
            ResultDataTable dataTable,
            ThresholdItemCollection connectorLossThresholdItemCollection,
            ThresholdItemCollection spliceLossThresholdItemCollection,
            ThresholdItemCollection reflectanceThresholdItemCollection)
        {
            // The distance unit applies to the sub event position column; loss and reflectance
            // stay in dB.
            String distanceUnit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);
            // Same unidirectional loss list as the events table, so event and sub event loss
            // columns are judged against the same items.
            ThresholdItemCollection lossCollection = new ThresholdItemCollection();
            if (connectorLossThresholdItemCollection != null)
            {
                lossCollection.Add(connectorLossThresholdItemCollection[Resource.UniDirConnectorLoss]);
            }

            if (spliceLossThresholdItemCollection != null)
            {
                lossCollection.Add(spliceLossThresholdItemCollection[Resource.UniDirSpliceLoss]);
            }
            // FillMeasurementSubEventRow fills rows here using these same strings.
            dataTable.Columns.Add(BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Event ID", typeof(int), 0, string.Empty, null));
            // Sub Event ID restarts at 1 under each parent event, so a sub event is identified by
            // Event ID together with Sub Event ID.
            dataTable.Columns.Add(BuildDataColumn("Sub Event ID", typeof(int), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn(Resource.Loss, typeof(double), OtdrProperties.LossPrecisionValue, "dB", lossCollection));
            dataTable.Columns.Add(BuildDataColumn(Resource.Position, typeof(double), OtdrProperties.DistanceAndLengthPrecisionValue, distanceUnit, null));
            dataTable.Columns.Add(BuildDataColumn(Resource.Reflectance, typeof(double), OtdrProperties.ReflectancePrecisionValue, "dB", reflectanceThresholdItemCollection));
            dataTable.Columns.Add(BuildDataColumn("Type", typeof(OtdrEnums.EventTypeName), 0, string.Empty, null));
            // Holds the SubEvent object, a different type from the Event stored in the event
            // tables.
            dataTable.Columns.Add(BuildDataColumn("Event_Object", typeof(Ralsanex.Otdr.SubEvent), 0, string.Empty, null));
        }

        /// <summary>
        /// Builds the measurement section table structure.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="attenuationThresholdItemCollection">The attenuation threshold item collection.</param>
        /// <param name="minimumFiberSectionLengthThresholdCollection">The minimum fiber section length threshold collection.</param>
        public static void BuildMeasurementSectionsTableStructure(
            DataTable dataTable,
            ThresholdItemCollection attenuationThresholdItemCollection,
            ThresholdItemCollection minimumFiberSectionLengthThresholdCollection)
        {
            // Sections have no loss threshold list. Length is checked against the minimum-length
            // collection, and attenuation in dB/km against the attenuation collection.
            String distanceUnit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);

            // Filled by FillMeasurementSectionRow. Length receives the converted section length,
            // and Position receives the section's own converted Position.
            dataTable.Columns.Add(BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null));
            // Event ID here links a section to the event row written just before it.
            dataTable.Columns.Add(BuildDataColumn("Event ID", typeof(int), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Section ID", typeof(int), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn(Resource.Length, typeof(double), OtdrProperties.DistanceAndLengthPrecisionValue, distanceUnit, minimumFiberSectionLengthThresholdCollection));
            dataTable.Columns.Add(BuildDataColumn(Resource.Loss, typeof(double), OtdrProperties.LossPrecisionValue, "dB", null));
            dataTable.Columns.Add(BuildDataColumn(Resource.Attenuation, typeof(double), OtdrProperties.AttenuationPrecisionValue, "dB/km", attenuationThresholdItemCollection));
            dataTable.Columns.Add(BuildDataColumn(Ralsanex.FastReporter.Common.Properties.Resources.Comments, typeof(string), 0, string.Empty, null));
            // Set from the section's Changed flag.
            dataTable.Columns.Add(BuildDataColumn("Modify By User", typeof(bool), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Event_Object", typeof(Ralsanex.Otdr.Event), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Position", typeof(double), OtdrProperties.AttenuationPrecisionValue, "dB", null));
        }

        /// <summary>
        /// Fills the measurement table.
        /// </summary>
        /// <param name="trace">The trace.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="measurementEventsTable">The measurement events table.</param>
        /// <param name="measurementSubEventsTable">The measurement sub events table.</param>
        /// <param name="measurementSectionsTable">The measurement sections table.</param>
        /// <param name="biDirectionalEventTable">The bi directional event table.</param>
        /// <param name="biDirectionalSectionTable">The bi directional section table.</param>
        public static void FillMeasurementTable(Measure trace, IMeasurement measurement, DataTable measurementEventsTable, DataTable measurementSubEventsTable, DataTable measurementSectionsTable, DataTable biDirectionalEventTable, DataTable biDirectionalSectionTable)
        {
            // Event and section counters both start at 1 and advance independently. Section rows
            // store eventId - 1 so that they point at the preceding event.
            int eventId = 1;
            int sectionId = 1;
            // These locals are reused for every item. In the single-pulse path, each helper
            // overwrites all of its outputs before the row is filled, so no value carries over
            // from one event to the next.
            double? position = double.NaN;
            double? sectionPosition = double.NaN;
            OtdrEnums.EventTypeName eventType = OtdrEnums.EventTypeName.Unknown;
            double? eventLoss = double.NaN;
            double? reflectance = double.NaN;
            double? eventAvgLoss = double.NaN;
            double? sectionLoss = double.NaN;
            double? attenuation = double.NaN;
            double? aToBPosition = double.NaN;
            double? bToAPosition = double.NaN;
            double? sectionalAToBLoss = double.NaN;
            double? sectionalBToALoss = double.NaN;
            double? sectionalAToBLength = double.NaN;
            double? sectionalBToALength = double.NaN;
            double? sectionalAToBAtt = double.NaN;
            double? sectionalBToAAtt = double.NaN;
            string spanType = string.Empty;
            string eventComments = string.Empty;
            string sectionComments = string.Empty;
            var eventStatus = EventStatus.None;
            var addedByUser = false;
            // A single-pulse trace fills the three unidirectional tables, and a bidirectional
            // trace fills only the two bidirectional tables. Any other Measure adds no rows.
            if (trace is SinglePulseTrace singlepulseTrace)
            {
                foreach (Ralsanex.Otdr.Event physicalEvent in singlepulseTrace.EventTable)
                {
                    // Physical events become event rows. Every other entry in a single-pulse event
                    // table is treated as a fiber section.
                    if (physicalEvent is Ralsanex.Otdr.PhysicalEvent phyEvent)
                    {
                        GetMeasurementEventData(ref position, ref eventType, ref eventLoss, ref reflectance, ref spanType, ref eventComments, phyEvent, ref eventStatus, ref addedByUser);
                        // Each row is added as soon as it is built, so row order in the table
                        // follows the order of the trace's event table.
                        measurementEventsTable.Rows.Add(FillMeasurementEventRow(eventId, position, eventType, eventLoss, reflectance, spanType, eventComments, eventStatus, addedByUser, measurementEventsTable, measurement, phyEvent));
                        // Sub events are written with the parent's current eventId, which is why
                        // eventId is advanced only after them.
                        if (phyEvent.SubEvents.Count > 0)
                        {
                            int iSubEventId = 1;
                            foreach (SubEvent subEvent in phyEvent.SubEvents)
                            {
                                // isMergedEvent is passed as false, so a sub event never gets a
                                // merged label. Its position is converted inside
                                // FillMeasurementSubEventRow, while loss and reflectance are
                                // passed in unchanged.
                                measurementSubEventsTable.Rows.Add(FillMeasurementSubEventRow(eventId, iSubEventId, subEvent.Loss, subEvent.Position,
                                       subEvent.Reflectance, GetEventName(subEvent.Status, subEvent.Type, false), measurementSubEventsTable, measurement, subEvent));
                                iSubEventId++;
                            }
                        }
                        // eventId counts only physical events; sections never advance it.
                        eventId += 1;
                    }
                    else
                    {
                        // Example of the id pairing: event 1 is written and eventId becomes 2, so
                        // the next section row stores Event ID 1 and Section ID 1.
                        var fiberSection = physicalEvent as FiberSection;
                        GetMeasurementSectionData(ref sectionPosition, ref sectionLoss, ref attenuation, ref sectionComments, fiberSection, ref addedByUser);
                        measurementSectionsTable.Rows.Add(FillMeasurementSectionRow(eventId, sectionId, sectionPosition, sectionLoss, attenuation, sectionComments, addedByUser, measurementSectionsTable, measurement, fiberSection));
                        sectionId += 1;
                    }
                }
            }
            else if (trace is BidirectionalTrace bdrTrace)
            {
                foreach (Ralsanex.Otdr.Event physicalEvent in bdrTrace.EventTable)
                {
                    // Entries that are neither bidirectional physical events nor bidirectional
                    // fiber sections are skipped, adding no row and changing no id.
                    if (physicalEvent is BidirectionalPhysicalEvent bdrEvent)
                    {
                        // The bidirectional trace is passed in so that the B->A position can be
                        // mapped onto the A->B axis.
                        GetBiDirectionalMeasurementEventData(ref position, ref eventType, ref eventAvgLoss, ref spanType, bdrEvent, ref eventComments, ref eventStatus, ref addedByUser, ref aToBPosition, ref bToAPosition, ref reflectance, bdrTrace);
                        biDirectionalEventTable.Rows.Add(FillBiDirectionalMeasurementEventRow(eventId, position, eventType, eventAvgLoss, spanType, biDirectionalEventTable, measurement, eventComments, eventStatus, addedByUser, reflectance, aToBPosition, bToAPosition, bdrTrace, bdrEvent));
                        eventId += 1;
                    }
                    else if (physicalEvent is BidirectionalFiberSection bdrFiberSection)
                    {
                        // Gathers the average values together with each direction's loss, length
                        // and attenuation, taken from the section's EventAB and EventBA parts.
                        GetBiDirectionalMeasurementSectionData(ref sectionPosition, ref sectionLoss, ref attenuation, ref sectionalAToBLoss, ref sectionalBToALoss, bdrFiberSection, ref sectionalAToBLength, ref sectionalBToALength, ref sectionalAToBAtt, ref sectionalBToAAtt);
                        biDirectionalSectionTable.Rows.Add(FillBiDirectionalMeasurementSectionRow(eventId, sectionId, sectionPosition, sectionLoss, attenuation, sectionalAToBLoss, sectionalBToALoss, biDirectionalSectionTable, measurement, sectionalAToBLength, sectionalBToALength, sectionalAToBAtt, sectionalBToAAtt, bdrFiberSection));
                        sectionId += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the bi directional measurement section row.
        /// </summary>
        /// <param name="eventId">The event id.</param>
        /// <param name="sectionId">The section id.</param>
        /// <param name="sectionPosition">The section position.</param>
        /// <param name="sectionAvgLoss">The section avg loss.</param>
        /// <param name="sectionAvgAttenuation">The section avg attenuation.</param>
        /// <param name="aToBLoss">To B loss.</param>
        /// <param name="bToALoss">To A loss.</param>
        /// <param name="biDirectionalSectionTable">The bi directional section table.</param>
        /// <param name="measurementDouble">The measurement.</param>
        /// <param name="sectionalAToBLength">Length of the sectional to B.</param>
        /// <param name="sectionalBToALength">Length of the sectional to A.</param>
        /// <param name="sectionalAToBAtt">To B att.</param>
        /// <param name="sectionalBToAAtt">To A att.</param>
        /// <param name="physicalEvent">The physical event.</param>
        /// <returns>
        ///  Data row.
        /// </returns>
        private static DataRow FillBiDirectionalMeasurementSectionRow(
            int eventId,
            int sectionId,
            double? sectionPosition,
            double? sectionAvgLoss,
            double? sectionAvgAttenuation,
            double? aToBLoss,
            double? bToALoss,
            DataTable biDirectionalSectionTable,
            IMeasurement measurementDouble,
            double? sectionalAToBLength,
            double? sectionalBToALength,
            double? sectionalAToBAtt,
            double? sectionalBToAAtt,
            BidirectionalFiberSection physicalEvent)
        {
            // Builds one row of the bidirectional section table; the caller adds it to the table.
            DataRow dataRow = biDirectionalSectionTable.NewRow();
            dataRow["MeasurementID"] = measurementDouble.MeasurementWindowInfo.MeasurementId.Value;
            // eventId has already been advanced past the last event, so subtracting 1 ties this
            // section to the event row just before it. A section that comes before any event gets
            // 0.
            dataRow["Event ID"] = eventId - 1;
            dataRow["Section ID"] = sectionId;
            // Despite its name, sectionPosition carries the section length already converted to
            // the report distance unit, so it goes into the Length column.
            dataRow[Resource.Length] = sectionPosition;
            dataRow["Avg. Loss"] = sectionAvgLoss;
            dataRow["Avg.Att. Loss"] = sectionAvgAttenuation;
            dataRow["LossAToB"] = aToBLoss;
            dataRow["LossBToA"] = bToALoss;
            dataRow["Length A->B"] = sectionalAToBLength;
            dataRow["Length B->A"] = sectionalBToALength;
            dataRow["Att. A->B"] = sectionalAToBAtt;
            dataRow["Att. B->A"] = sectionalBToAAtt;
            dataRow["Event_Object"] = physicalEvent;
            // Each position is converted with TransformValueByMeters into the report distance
            // unit. The B->A part is first mapped onto the A->B axis, so all three positions share
            // one origin.
            dataRow["Position"] = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.Position, ServiceRepository.ReportSettings.DistanceUnit);
            dataRow["Position A->B"] = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.EventAB.Position, ServiceRepository.ReportSettings.DistanceUnit);
            // Unlike the event path, which receives the trace as an argument, this path takes the
            // trace from the measurement's reader object.
            dataRow["Position B->A;"] = OtdrBaseFileProcessing.TransformValueByMeters(BidirectionalAnalysis.ConvertBAPositionToABPosition(physicalEvent.EventBA.Position, measurementDouble.MeasurementReaderObject as BidirectionalTrace), ServiceRepository.ReportSettings.DistanceUnit);
            dataRow[Ralsanex.FastReporter.Common.Properties.Resources.Comments] = physicalEvent.Comment;
            return dataRow;
        }

        /// <summary>
        /// Fills the bi directional measurement event row.
        /// </summary>
        /// <param name="eventId">The event id.</param>
        /// <param name="eventPosition">Position of the event.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="eventAvgLoss">The event avg loss.</param>
        /// <param name="spanType">Type of the span.</param>
        /// <param name="biDirectionalEventTable">The bi directional event table.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="eventComments">The event comments.</param>
        /// <param name="eventStatus">The event status.</param>
        /// <param name="addedByUser">if set to <c>true</c> [added by user].</param>
        /// <param name="reflectance">The reflectance.</param>
        /// <param name="aToBPosition">To B position.</param>
        /// <param name="bToAPosition">To A position.</param>
        /// <param name="bdrTrace">The BDR trace.</param>
        /// <param name="physicalEvent">The physical event.</param>
        /// <returns>Data row.</returns>
        private static DataRow FillBiDirectionalMeasurementEventRow(
            int eventId,
            double? eventPosition,
            OtdrEnums.EventTypeName eventType,
            double? eventAvgLoss,
            string spanType,
            DataTable biDirectionalEventTable,
            IMeasurement measurement,
            string eventComments,
            EventStatus eventStatus,
            bool addedByUser,
            double? reflectance,
            double? aToBPosition,
            double? bToAPosition,
            BidirectionalTrace bdrTrace,
            BidirectionalPhysicalEvent physicalEvent)
        {
            // Builds one row of the bidirectional event table; the caller adds it.
            DataRow row = biDirectionalEventTable.NewRow();
            row["MeasurementID"] = measurement.MeasurementWindowInfo.MeasurementId.Value;
            row["Event ID"] = eventId;
            row["Event Type"] = eventType;
            // eventPosition arrives converted but not rounded, unlike the single-pulse path, which
            // rounds to four decimals.
            row[Resource.Position] = eventPosition;
            row["Avg. Loss"] = eventAvgLoss;
            row[Ralsanex.FastReporter.Common.Properties.Resources.Comments] = eventComments;
            row["Status"] = eventStatus;
            row["Modify By User"] = addedByUser;
            row[Resource.Span_Type] = spanType;
            row[Resource.Reflectance] = reflectance;
            // Both direction positions arrive already converted, and the B->A value is already on
            // the A->B axis.
            row["Position A->B"] = aToBPosition;
            row["Position B->A;"] = bToAPosition;
            row["Event_Object"] = physicalEvent;
            // The per-direction columns below are filled only when an event object is given.
            if (physicalEvent != null)
            {
                // The bidirectional event table is built without Is_Saturated, so the first row
                // filled adds it as a plain column with no precision, unit or thresholds. Later
                // rows find the column present, and every row stores false.
                if (!row.Table.Columns.Contains("Is_Saturated"))
                    row.Table.Columns.Add("Is_Saturated");
                row["Is_Saturated"] = false;

                // The A->B part is looked up on the A->B trace. When a matching physical event is
                // found there, its reflectance, loss and type are used.
                PhysicalEvent aBEvent = BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)bdrTrace.TraceAB, (PhysicalEvent)physicalEvent.EventAB);
                if (aBEvent != null)
                {
                    row["Refl. A->B"] = aBEvent.Reflectance;
                    row["LossAToB"] = aBEvent.Loss;
                    // Here the merged flag is true when the matched event has sub events, unlike
                    // sub event rows, which always pass false.
                    row["Type_A_B"] = GetEventName(aBEvent.Status, aBEvent.Type, aBEvent.SubEvents.Count > 0);
                }
                else
                {
                    // Otherwise the values come straight from the bidirectional event's own A->B
                    // part.
                    row["Refl. A->B"] = ((PhysicalEvent)physicalEvent.EventAB).Reflectance;
                    row["LossAToB"] = ((PhysicalEvent)physicalEvent.EventAB).Loss;
                    row["Type_A_B"] = GetEventName(((PhysicalEvent)physicalEvent.EventAB).Status, ((PhysicalEvent)physicalEvent.EventAB).Type, ((PhysicalEvent)physicalEvent.EventAB).SubEvents.Count > 0);
                }

                // The same lookup is repeated for the B->A direction against the B->A trace.
                PhysicalEvent bAEvent = BidirectionalAnalysis.IsPhysicalEventPresentOnTrace((SinglePulseTrace)bdrTrace.TraceBA, (PhysicalEvent)physicalEvent.EventBA);
                if (bAEvent != null)
                {
                    row["Refl. B->A;"] = bAEvent.Reflectance;
                    row["LossBToA"] = bAEvent.Loss;
                    row["Type_B_A"] = GetEventName(bAEvent.Status, bAEvent.Type, bAEvent.SubEvents.Count > 0);
                }
                else
                {
                    // Falls back to the bidirectional event's own B->A part when no match is found
                    // on the B->A trace.
                    row["Refl. B->A;"] = ((PhysicalEvent)physicalEvent.EventBA).Reflectance;
                    row["LossBToA"] = ((PhysicalEvent)physicalEvent.EventBA).Loss;
                    row["Type_B_A"] = GetEventName(((PhysicalEvent)physicalEvent.EventBA).Status, ((PhysicalEvent)physicalEvent.EventBA).Type, ((PhysicalEvent)physicalEvent.EventBA).SubEvents.Count > 0);
                }
            }
            else
                row["Is_Saturated"] = false;
            return row;
        }

        /// <summary>
        /// Fills the measurement sub event row.
        /// </summary>
        /// <param name="eventId">The event id.</param>
        /// <param name="subEventId">The sub event id.</param>
        /// <param name="loss">The loss.</param>
        /// <param name="position">The position.</param>
        /// <param name="reflectance">The reflectance.</param>
        /// <param name="type">The type.</param>
        /// <param name="dataTable">The data table.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="physicalEvent">The physical event.</param>
        /// <returns>Data row.</returns>
        private static DataRow FillMeasurementSubEventRow(int eventId, int subEventId, double loss, double position, double reflectance, OtdrEnums.EventTypeName type, DataTable dataTable, IMeasurement measurement, SubEvent physicalEvent)
        {
            // Builds one sub event row. Loss and reflectance are stored exactly as given, and only
            // the position is converted.
            DataRow dataRow = dataTable.NewRow();
            dataRow["MeasurementID"] = measurement.MeasurementWindowInfo.MeasurementId.Value;
            dataRow["Event ID"] = eventId;
            dataRow["Sub Event ID"] = subEventId;
            // The sub event position is converted to the report distance unit without the
            // four-decimal rounding applied to event positions.
            double positionValue = OtdrBaseFileProcessing.TransformValueByMeters(position, ServiceRepository.ReportSettings.DistanceUnit);
            dataRow[Resource.Position] = positionValue;
            dataRow[Resource.Loss] = loss;
            dataRow[Resource.Reflectance] = reflectance;
            dataRow["Type"] = type;
            dataRow["Event_Object"] = physicalEvent;
            return dataRow;
        }

        /// <summary>
        /// Gets the measurement section data.
        /// </summary>
        /// <param name="sectionPosition">The section position.</param>
        /// <param name="sectionLoss">The section loss.</param>
        /// <param name="attenuation">The attenuation.</param>
        /// <param name="sectionComments">The section comments.</param>
        /// <param name="fiberSection">The fiber section.</param>
        /// <param name="addedbyUser">if set to <c>true</c> [added by user].</param>
        private static void GetMeasurementSectionData(ref double? sectionPosition, ref double? sectionLoss, ref double? attenuation, ref string sectionComments, FiberSection fiberSection, ref bool addedbyUser)
        {
            // Used by both the single-pulse path and the per-direction path; it fills every ref
            // output from one fiber section.
            sectionLoss = fiberSection.Loss;
            // The section length, not its start position, is converted into sectionPosition; the
            // caller writes it into the Length column.
            sectionPosition = OtdrBaseFileProcessing.TransformValueByMeters(fiberSection.Length, ServiceRepository.ReportSettings.DistanceUnit);
            attenuation = (fiberSection.Attenuation * 1000); // ralsanex is considering attenuation as dB/m -multiplied by 1000.
            sectionComments = fiberSection.Comment;
            // Sections are marked as user-modified only through Changed. Unlike events, they have
            // no status flag test.
            addedbyUser = fiberSection.Changed;
        }

        /// <summary>
        /// Gets the bi directional measurement section data.
        /// </summary>
        /// <param name="sectionPosition">The section position.</param>
        /// <param name="sectionAvgLoss">The section avg loss.</param>
        /// <param name="sectionAvgAttenuation">The section avg attenuation.</param>
        /// <param name="sectionalAToBLoss">To B loss.</param>
        /// <param name="sectionalBToALoss">To A loss.</param>
        /// <param name="fiberSection">The fiber section.</param>
        /// <param name="sectionalAToBLength">Length of the sectional to B.</param>
        /// <param name="sectionalBToALength">Length of the sectional to A.</param>
        /// <param name="sectionalAToBAtt">To B att.</param>
        /// <param name="sectionalBToAAtt">To A att.</param>
        private static void GetBiDirectionalMeasurementSectionData(
            ref double? sectionPosition,
            ref double? sectionAvgLoss,
            ref double? sectionAvgAttenuation,
            ref double? sectionalAToBLoss,
            ref double? sectionalBToALoss,
            BidirectionalFiberSection fiberSection,
            ref double? sectionalAToBLength,
            ref double? sectionalBToALength,
            ref double? sectionalAToBAtt,
            ref double? sectionalBToAAtt)
        {
            // Length is converted for display, but the attenuation below is computed from the
            // unconverted length.
            sectionPosition = OtdrBaseFileProcessing.TransformValueByMeters(fiberSection.Length, ServiceRepository.ReportSettings.DistanceUnit);
            sectionAvgLoss = ((FiberSection)fiberSection).Loss;
            // Average attenuation is computed from the average loss and length rather than read
            // from the section. For example, 0.7 dB over a length of 2000 gives 1000 × 0.7 / 2000
            // = 0.35. Because this is double division, a zero length yields infinity or NaN
            // instead of an exception.
            sectionAvgAttenuation = (1000.0 * ((FiberSection)fiberSection).Loss) / fiberSection.Length;
            // Each direction's values come from the section's EventAB and EventBA parts cast to
            // FiberSection; a part of any other type makes the cast throw InvalidCastException.
            sectionalAToBLoss = ((FiberSection)fiberSection.EventAB).Loss;
            sectionalBToALoss = ((FiberSection)fiberSection.EventBA).Loss;
            sectionalAToBLength = OtdrBaseFileProcessing.TransformValueByMeters(((FiberSection)fiberSection.EventAB).Length, ServiceRepository.ReportSettings.DistanceUnit);
            sectionalBToALength = OtdrBaseFileProcessing.TransformValueByMeters(((FiberSection)fiberSection.EventBA).Length, ServiceRepository.ReportSettings.DistanceUnit);
            // Per-direction attenuation is scaled by 1000, as in GetMeasurementSectionData, rather
            // than computed from loss and length like the average.
            sectionalAToBAtt = ((FiberSection)fiberSection.EventAB).Attenuation * 1000;
            sectionalBToAAtt = ((FiberSection)fiberSection.EventBA).Attenuation * 1000;
        }

        /// <summary>
        /// Gets the measurement event data.
        /// </summary>
        /// <param name="eventPosition">The event position.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="eventLoss">The event loss.</param>
        /// <param name="reflectance">The reflectance.</param>
        /// <param name="spanType">Type of the span.</param>
        /// <param name="eventComments">The event comments.</param>
        /// <param name="physicalEvent">The physical event.</param>
        /// <param name="eventStatus">The event status.</param>
        /// <param name="addedByUser">if set to <c>true</c> [added by user].</param>
        private static void GetMeasurementEventData(ref double? eventPosition, ref OtdrEnums.EventTypeName eventType, ref double? eventLoss, ref double? reflectance, ref string spanType, ref string eventComments, PhysicalEvent physicalEvent, ref EventStatus eventStatus, ref bool addedByUser)
        {
            // Position is converted to the report distance unit and then rounded to four decimals;
            // for example, a converted 1.234567 becomes 1.2346.
            eventPosition = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.Position, ServiceRepository.ReportSettings.DistanceUnit);
            eventPosition = System.Math.Round((double)eventPosition, 4);
            // A physical event that has sub events counts as merged when its label is chosen.
            eventType = GetEventName(physicalEvent.Status, physicalEvent.Type, physicalEvent.SubEvents.Count > 0);
            eventLoss = physicalEvent.Loss;
            reflectance = physicalEvent.Reflectance;
            eventComments = physicalEvent.Comment;
            // spanType is the status value rendered as text, while eventStatus below keeps the
            // value itself.
            spanType = physicalEvent.Status.ToString();
            eventStatus = physicalEvent.Status;
            addedByUser = physicalEvent.Changed;
            // An event counts as user-modified when Changed is set or its status carries the Added
            // or IsAutoGenerated flag. The flag test can only turn the value on, never off.
            if ((physicalEvent.Status & EventStatus.Added) == EventStatus.Added || (physicalEvent.Status & EventStatus.IsAutoGenerated) == EventStatus.IsAutoGenerated)
            {
                if (!addedByUser)
                {
                    addedByUser = true;
                }
            }
        }

        /// <summary>
        /// Gets the bi directional measurement event data.
        /// </summary>
        /// <param name="eventPosition">The event position.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="eventAvgLoss">The event avg loss.</param>
        /// <param name="spanType">Type of the span.</param>
        /// <param name="physicalEvent">The physical event.</param>
        /// <param name="eventComments">The event comments.</param>
        /// <param name="eventStatus">The event status.</param>
        /// <param name="addedByUser">if set to <c>true</c> [added by user].</param>
        /// <param name="aToBPosition">To B position.</param>
        /// <param name="bToAPosition">To A position.</param>
        /// <param name="reflctance">The reflctance.</param>
        /// <param name="bdrTrace">The BDR trace.</param>
        private static void GetBiDirectionalMeasurementEventData(
            ref double? eventPosition,
            ref OtdrEnums.EventTypeName eventType,
            ref double? eventAvgLoss,
            ref string spanType,
            BidirectionalPhysicalEvent physicalEvent,
            ref string eventComments,
            ref EventStatus eventStatus,
            ref bool addedByUser,
            ref double? aToBPosition,
            ref double? bToAPosition,
            ref double? reflctance,
            BidirectionalTrace bdrTrace)
        {
            // Reads the bidirectional event directly for Position and Changed, and cast to
            // PhysicalEvent for status, type, loss and comment.
            eventPosition = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.Position, ServiceRepository.ReportSettings.DistanceUnit);
            eventType = GetEventName(((PhysicalEvent)physicalEvent).Status, ((PhysicalEvent)physicalEvent).Type, ((PhysicalEvent)physicalEvent).SubEvents.Count > 0);
            eventAvgLoss = ((PhysicalEvent)physicalEvent).Loss;
            spanType = ((PhysicalEvent)physicalEvent).Status.ToString();
            aToBPosition = OtdrBaseFileProcessing.TransformValueByMeters(((PhysicalEvent)physicalEvent.EventAB).Position, ServiceRepository.ReportSettings.DistanceUnit);
            // The B->A position is mapped onto the A->B axis with the bidirectional trace before
            // conversion, so both direction positions can be compared directly.
            bToAPosition = OtdrBaseFileProcessing.TransformValueByMeters(BidirectionalAnalysis.ConvertBAPositionToABPosition(((PhysicalEvent)physicalEvent.EventBA).Position, bdrTrace), ServiceRepository.ReportSettings.DistanceUnit);
            eventStatus = ((PhysicalEvent)physicalEvent).Status;
            addedByUser = physicalEvent.Changed;

            // Applies the same user-modified rule as the single-pulse helper: the flags are
            // checked only when Changed is false.
            if (!addedByUser)
            {
                if ((((PhysicalEvent)physicalEvent).Status & EventStatus.Added) == EventStatus.Added || (((PhysicalEvent)physicalEvent).Status & EventStatus.IsAutoGenerated) == EventStatus.IsAutoGenerated)
                {
                    addedByUser = true;
                }
            }
            eventComments = ((PhysicalEvent)physicalEvent).Comment;
            spanType = ((PhysicalEvent)physicalEvent).Status.ToString();
        }

        /// <summary>
        /// Fills the measurement sections row.
        /// </summary>
        /// <param name="eventId">The event id.</param>
        /// <param name="sectionId">The section id.</param>
        /// <param name="sectionPosition">The section position.</param>
        /// <param name="sectionLoss">The section loss.</param>
        /// <param name="attenuation">The attenuation.</param>
        /// <param name="sectionComments">The section comments.</param>
        /// <param name="addedByUser">if set to <c>true</c> [added by user].</param>
        /// <param name="dataTable">The data table.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="physicalEvent">The physical event.</param>
        /// <returns>Data row.</returns>
        private static DataRow FillMeasurementSectionRow(int eventId, int sectionId, double? sectionPosition, double? sectionLoss, double? attenuation, string sectionComments, bool addedByUser, DataTable dataTable, IMeasurement measurement, Ralsanex.Otdr.Event physicalEvent)
        {
            // Builds one row of the single-pulse or per-direction section table; the caller adds
            // it.
            DataRow dataRow = dataTable.NewRow();
            dataRow["MeasurementID"] = measurement.MeasurementWindowInfo.MeasurementId.Value;
            // Example: when a section comes before any event, eventId is still 1, so this stores
            // Event ID 0.
            dataRow["Event ID"] = eventId - 1;
            dataRow["Section ID"] = sectionId;
            dataRow[Resource.Length] = sectionPosition;
            dataRow[Resource.Loss] = sectionLoss;
            dataRow[Resource.Attenuation] = attenuation;
            dataRow[Ralsanex.FastReporter.Common.Properties.Resources.Comments] = sectionComments;
            dataRow["Modify By User"] = addedByUser;
            dataRow["Event_Object"] = physicalEvent;
            // Position is the section's own Position converted to the report unit, kept separate
            // from the converted length stored in the Length column.
            dataRow["Position"] = OtdrBaseFileProcessing.TransformValueByMeters(physicalEvent.Position, ServiceRepository.ReportSettings.DistanceUnit);
            return dataRow;
        }

        /// <summary>
        /// Fills the measurement event row.
        /// </summary>
        /// <param name="eventId">The event id.</param>
        /// <param name="eventPosition">The event position.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="eventLoss">The event loss.</param>
        /// <param name="reflectance">The reflectance.</param>
        /// <param name="spanType">Type of the span.</param>
        /// <param name="eventComments">The event comments.</param>
        /// <param name="eventStatus">The event status.</param>
        /// <param name="addedByUser">if set to <c>true</c> [added by user].</param>
        /// <param name="dataTable">The data table.</param>
        /// <param name="measurement">The measurement.</param>
        /// <param name="physicalEvent">The physical event.</param>
        /// <returns>Data row.</returns>
        private static DataRow FillMeasurementEventRow(int eventId, double? eventPosition, OtdrEnums.EventTypeName eventType, double? eventLoss, double? reflectance, string spanType, string eventComments, EventStatus eventStatus, bool addedByUser, DataTable dataTable, IMeasurement measurement, Ralsanex.Otdr.Event physicalEvent)
        {
            // Builds one event row; the caller adds it to the table.
            DataRow dataRow = dataTable.NewRow();
            dataRow["MeasurementID"] = measurement.MeasurementWindowInfo.MeasurementId.Value;
            dataRow["Event ID"] = eventId;
            dataRow["Event Type"] = eventType;
            dataRow[Resource.Position] = eventPosition;
            dataRow[Resource.Loss] = eventLoss;
            dataRow[Resource.Reflectance] = reflectance;

            dataRow[Resource.Span_Type] = spanType;
            dataRow[Ralsanex.FastReporter.Common.Properties.Resources.Comments] = eventComments;
            dataRow["Status"] = eventStatus;
            dataRow["Modify By User"] = addedByUser;
            dataRow["Event_Object"] = physicalEvent;

            // Only physical events can be saturated, which is read from the Saturated flag in
            // their status. Any other event type stores false.
            if (physicalEvent is PhysicalEvent pEvent)
            {
                bool isSaturated = (pEvent.Status & EventStatus.Saturated) == EventStatus.Saturated;
                dataRow["Is_Saturated"] = isSaturated;
            }
            else
                dataRow["Is_Saturated"] = false;
            return dataRow;
        }

        /// <summary>
        /// Gets the name associated with an Event.
        /// </summary>
        /// <param name="eventStatus">The event that will be checked.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <param name="isMergedEvent">if set to <c>true</c> [is merged event].</param>
        /// <returns>
        /// The name associated with an Event.
        /// </returns>
        private static OtdrEnums.EventTypeName GetEventName(EventStatus eventStatus, EventType eventType, bool isMergedEvent)
        {
            // The merged check comes first, followed by the flags in fixed priority: launch level
            // beats coupler, which beats splitter. Reordering the checks changes the label for
            // events that carry several flags.
            switch (eventType)
            {
                // Reflective events end with the echo checks: possible echo is tested before echo,
                // and an event with none of the flags falls back to ReflectiveFault.
                case EventType.Reflection:
                    if (isMergedEvent)
                    {
                        return OtdrEnums.EventTypeName.MergedReflective;
                    }
                    if ((eventStatus & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                    {
                        return OtdrEnums.EventTypeName.LaunchLevelReflective;
                    }
                    if ((eventStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort)
                    {
                        return OtdrEnums.EventTypeName.Coupler;
                    }
                    if ((eventStatus & EventStatus.Splitter) == EventStatus.Splitter)
                    {
                        return OtdrEnums.EventTypeName.Splitter;
                    }
                    // An event carrying both echo flags is labelled PossibleEcho because that
                    // check comes first.
                    if ((eventStatus & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
                    {
                        return OtdrEnums.EventTypeName.PossibleEcho;
                    }
                    if ((eventStatus & EventStatus.Echo) == EventStatus.Echo)
                    {
                        return OtdrEnums.EventTypeName.Echo;
                    }
                    return OtdrEnums.EventTypeName.ReflectiveFault;

                // Negative splices use the non-reflective merged and launch labels and have no
                // echo checks. With no matching flag they become NonReflectiveFault.
                case EventType.NegativeSplice:
                    if (isMergedEvent)
                    {
                        return OtdrEnums.EventTypeName.MergedNonReflective;
                    }
                    if ((eventStatus & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                    {
                        return OtdrEnums.EventTypeName.LaunchLevelNonReflective;
                    }
                    if ((eventStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort)
                    {
                        return OtdrEnums.EventTypeName.Coupler;
                    }
                    if ((eventStatus & EventStatus.Splitter) == EventStatus.Splitter)
                    {
                        return OtdrEnums.EventTypeName.Splitter;
                    }
                    return OtdrEnums.EventTypeName.NonReflectiveFault;

                // Every other event type shares one path: the merged check and the flag checks
                // come first, and only then does the type decide the label.
                default:
                    if (isMergedEvent)
                    {
                        // Merged events of these types get the plain Merged label, with no
                        // reflective or non-reflective qualifier.
                        return OtdrEnums.EventTypeName.Merged;
                    }
                    // In this branch a launch level flag maps to LaunchLevelNonReflective, the same
                    // name the loss-event branch uses.
                    if ((eventStatus & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
                    {
                        return OtdrEnums.EventTypeName.LaunchLevelNonReflective;
                    }
                    if ((eventStatus & EventStatus.CouplerPort) == EventStatus.CouplerPort)
                    {
                        return OtdrEnums.EventTypeName.Coupler;
                    }
                    if ((eventStatus & EventStatus.Splitter) == EventStatus.Splitter)
                    {
                        return OtdrEnums.EventTypeName.Splitter;
                    }
                    // Only three remaining types have labels here. Any other type leaves the
                    // switch and returns Unknown.
                    switch (eventType)
                    {
                        case EventType.PositiveSplice:
                            return OtdrEnums.EventTypeName.PositiveFault;

                        // An end-of-fiber event is labelled EndOfAnalysis.
                        case EventType.EndOfFiber:
                            return OtdrEnums.EventTypeName.EndOfAnalysis;

                        case EventType.ContinuousFiber:
                            return OtdrEnums.EventTypeName.ContinuousFiber;
                    }
                    break;
            }
            // Reached only from the default branch, when no flag and no listed type matched.
            return OtdrEnums.EventTypeName.Unknown;
        }

        /// <summary>
        /// Builds the bi directional measurement event table structure.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        /// <param name="connectorLossThresholdItemCollection">The connector loss threshold item collection.</param>
        /// <param name="bdrSpliceLossThresholdItemCollection">The BDR splice loss threshold item collection.</param>
        /// <param name="bdrReflectanceThresholdItemCollection">The BDR reflectance threshold item collection.</param>
        public static void BuildBiDirectionalMeasurementEventsTableStructure(DataTable dataTable, ThresholdItemCollection connectorLossThresholdItemCollection, ThresholdItemCollection bdrSpliceLossThresholdItemCollection, ThresholdItemCollection bdrReflectanceThresholdItemCollection)
        {
            // The unit text is read from report settings and applied to the position column.
            String distanceUnit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);
            ThresholdItemCollection lossCollection = new ThresholdItemCollection();
            // Reflectance thresholds get their own collection, filled from the reflectance
            // threshold key when one is supplied, so the reflectance column is judged separately
            // from loss.
            ThresholdItemCollection bdrReflectanceCollection = new ThresholdItemCollection();
            if (connectorLossThresholdItemCollection != null)
            {
                lossCollection.Add(connectorLossThresholdItemCollection[Resource.BidirConnectorLoss]);
            }
            if (bdrSpliceLossThresholdItemCollection != null)
            {
                lossCollection.Add(bdrSpliceLossThresholdItemCollection[Resource.BidirSpliceLoss]);
            }
            if (bdrReflectanceThresholdItemCollection != null)
            {
                bdrReflectanceCollection.Add(bdrReflectanceThresholdItemCollection[Resource.ReflectanceThreshold]);
            }
            // Is_Saturated is not declared here; FillBiDirectionalMeasurementEventRow adds it the
            // first time it fills a row.
            dataTable.Columns.Add(BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Event ID", typeof(int), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Event Type", typeof(OtdrEnums.EventTypeName), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn(Resource.Position, typeof(double), OtdrProperties.DistanceAndLengthPrecisionValue, distanceUnit, null));
            // The average loss column is judged against the bidirectional connector and splice
            // loss items.
            dataTable.Columns.Add(BuildDataColumn("Avg. Loss", typeof(double), OtdrProperties.LossPrecisionValue, "dB", lossCollection));
            dataTable.Columns.Add(BuildDataColumn(Resource.Reflectance, typeof(double), OtdrProperties.ReflectancePrecisionValue, "dB", bdrReflectanceCollection));
            dataTable.Columns.Add(BuildDataColumn(Resource.Span_Type, typeof(string), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn(Ralsanex.FastReporter.Common.Properties.Resources.Comments, typeof(string), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Status", typeof(EventStatus), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Modify By User", typeof(bool), 0, string.Empty, null));
            // The per-direction loss, position, reflectance and type columns carry no thresholds;
            // only the average loss and reflectance columns do.
            dataTable.Columns.Add(BuildDataColumn("LossAToB", typeof(double), OtdrProperties.LossPrecisionValue, "dB", null));
            dataTable.Columns.Add(BuildDataColumn("LossBToA", typeof(double), OtdrProperties.LossPrecisionValue, "dB", null));
            dataTable.Columns.Add(BuildDataColumn("Position A->B", typeof(double), OtdrProperties.DistanceAndLengthPrecisionValue, "dB", null));
            dataTable.Columns.Add(BuildDataColumn("Position B->A;", typeof(double), OtdrProperties.DistanceAndLengthPrecisionValue, "dB", null));
            // Filled from the matched direction event, or from the bidirectional event's own part
            // when no match is found.
            dataTable.Columns.Add(BuildDataColumn("Refl. A->B", typeof(double), OtdrProperties.ReflectancePrecisionValue, "dB", null));
            dataTable.Columns.Add(BuildDataColumn("Refl. B->A;", typeof(double), OtdrProperties.ReflectancePrecisionValue, "dB", null));
            dataTable.Columns.Add(BuildDataColumn("Event_Object", typeof(Ralsanex.Otdr.Event), 0, string.Empty, null));
            // The per-direction type columns pass a null unit, while other unitless columns pass
            // an empty string.
            dataTable.Columns.Add(BuildDataColumn("Type_A_B", typeof(OtdrEnums.EventTypeName), 0, null, null));
            dataTable.Columns.Add(BuildDataColumn("Type_B_A", typeof(OtdrEnums.EventTypeName), 0, null, null));
        }

        /// <summary>
        /// Builds the measurement details table structure.
        /// </summary>
        /// <param name="dataTable">The data table.</param>
        public static void BuildMeasurementDetailsTableStructure(DataTable dataTable)
        {
            // The table holds one row per measurement. The first column stores the measurement
            // object itself, and the others hold display values.
            dataTable.Columns.Add(BuildDataColumn("Measurement_Object", typeof(object), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("MeasurementID", typeof(int), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn(Ralsanex.FastReporter.Common.Properties.Resources.Identifiers, typeof(string), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn(Resource.EventTable_Pass_FailColumn, typeof(string), 0, string.Empty, null));
            // Wavelength is typed double with the unit nm; the fill methods write a field's
            // DisplayValue here.
            dataTable.Columns.Add(BuildDataColumn(Resource.WaveLength, typeof(double), 0, "nm", null));
            dataTable.Columns.Add(BuildDataColumn(Resource.EventTable_DirectionColumn, typeof(MeasurementDirection), 0, string.Empty, null));
            // Holds a FiberCode value, which for bidirectional traces may combine both directions'
            // codes.
            dataTable.Columns.Add(BuildDataColumn("Fiber Code", typeof(FiberCode), 0, string.Empty, null));
            dataTable.Columns.Add(BuildDataColumn("Pulse", typeof(string), 0, string.Empty, null));
        }

        /// <summary>
        /// Fills the measurement details table.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="measurementDetailsTable">The measurement details table.</param>
        /// <param name="otdrTrace">The otdr trace.</param>
        public static void FllMeasurementDetailsTable(IMeasurement measurement, DataTable measurementDetailsTable, Measure otdrTrace)
        {
            // Builds and adds the details row for a whole measurement.
            DataRow dataRow = measurementDetailsTable.NewRow();
            dataRow["Measurement_Object"] = measurement;
            dataRow["MeasurementID"] = measurement.MeasurementWindowInfo.MeasurementId.Value;
            // The identifier text is read from the measurement's id fields under the Identifiers
            // key.
            dataRow[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            dataRow[Resource.EventTable_Pass_FailColumn] = measurement.Status;
            // Wavelength comes from the test parameter group of the Summary data.
            dataRow[Resource.WaveLength] = measurement.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Wavelength"].DisplayValue;
            // A single-pulse trace reports the measurement's own direction and a bidirectional
            // trace is marked Bidir; any other trace leaves the cell unset.
            if (otdrTrace is SinglePulseTrace)
            {
                dataRow[Resource.EventTable_DirectionColumn] = measurement.Direction;
            }
            else if (otdrTrace is BidirectionalTrace)
            {
                dataRow[Resource.EventTable_DirectionColumn] = MeasurementDirection.Bidir;
            }
            // The fiber code defaults to Unknown and stays Unknown for traces of any other type.
            FiberCode fiberCode = FiberCode.Unknown;
            if (otdrTrace is SinglePulseTrace sTrace)
            {
                fiberCode = sTrace.FirstPhysicalFiberCharacteristics.FiberCode;
            }
            else if (otdrTrace is BidirectionalTrace bTrace)
            {
                FiberCode fiberCode1 = ((SinglePulseTrace)bTrace.TraceAB).FirstPhysicalFiberCharacteristics.FiberCode;
                FiberCode fiberCode2 = ((SinglePulseTrace)bTrace.TraceBA).FirstPhysicalFiberCharacteristics.FiberCode;
                // For a bidirectional trace the two directions' codes are compared. Equal codes
                // are kept as they are; otherwise their bitwise AND keeps only the bits both
                // share.
                if (fiberCode1 == fiberCode2)
                {
                    fiberCode = fiberCode1;
                }
                else
                {
                    fiberCode = fiberCode1 & fiberCode2;
                }
            }
            dataRow["Fiber Code"] = fiberCode;
            // Pulse holds formatted text built by BuildPulse, so it sits in a string column.
            dataRow["Pulse"] = BuildPulse(otdrTrace);
            measurementDetailsTable.Rows.Add(dataRow);
        }

        /// <summary>
        /// Builds the pulse.
        /// </summary>
        /// <param name="trace">The trace.</param>
        /// <returns>Pulse value.</returns>
        private static string BuildPulse(Measure trace)
        {
            // NaN remains only if the trace is neither single-pulse nor bidirectional.
            double pulse = double.NaN;
            string units = string.Empty;
            if (trace is SinglePulseTrace sTrace)
            {
                // The pulse width is scaled by 10^9; with baseline 0 the result is labelled in ns
                // or µs.
                pulse = sTrace.Pulse * Math.Pow(10, 9);
            }
            else if (trace is BidirectionalTrace bTrace)
            {
                // A bidirectional trace reports only its A->B pulse.
                pulse = ((SinglePulseTrace)bTrace.TraceAB).Pulse * Math.Pow(10, 9);
            }
            // PulseBaseLine 0 shows time. Values of 1000 or more are divided by 1000 and shown in
            // µs, so 1000 becomes 1 µs while 500 stays 500 ns.
            if (OtdrProperties.PulseBaseLine == 0)
            {
                if (((double)pulse / ((double)1000)) >= 1)
                {
                    units = "µs";
                    pulse = (double)pulse / ((double)1000);
                }
                else
                {
                    units = "ns";
                }
            }
            else if (OtdrProperties.PulseBaseLine == 1)
            {
                // PulseBaseLine 1 converts the scaled pulse to a distance shown in meters. Any
                // other baseline leaves the scaled value with no unit text.
                pulse = OtdrBaseFileProcessing.ConvertPulseToDistance(pulse);
                units = "m";
            }
            // ToString uses the current culture, so the decimal separator follows the machine's
            // settings, and the value is not rounded.
            return pulse.ToString() + " " + units;
        }

        /// <summary>
        /// Builds the data column.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="significantDigit">The significant digit.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="thresholdItems">The threshold items.</param>
        /// <returns>Data Column.</returns>
        private static ResultDataColumn BuildDataColumn(string caption, Type dataType, int significantDigit, string unit, ThresholdItemCollection thresholdItems)
        {
            // In an unchecked context, narrowing to ushort would wrap a negative digit count.
            // Callers pass 0 or the OtdrProperties precision values.
            return (new ResultDataColumn(caption, dataType, (ushort)significantDigit, unit, thresholdItems));
        }

        /// <summary>
        /// Fills the measurement details table for trace a to b.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="traceAtoBMeasurementDetailsTable">The trace ato b measurement details table.</param>
        public static void FillMeasurementDetailsTableForTraceAToB(IMeasurement measurement, DataTable traceAtoBMeasurementDetailsTable)
        {
            // Direction is fixed to AB, and the wavelength and pulse come from the Trace A To B
            // Summary data instead of the shared Summary.
            DataRow dataRow = traceAtoBMeasurementDetailsTable.NewRow();
            dataRow["Measurement_Object"] = measurement;
            dataRow["MeasurementID"] = measurement.MeasurementWindowInfo.MeasurementId.Value;
            dataRow[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            dataRow[Resource.EventTable_Pass_FailColumn] = measurement.Status;
            dataRow[Resource.WaveLength] = measurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.TestParameter].Fields["Wavelength"].DisplayValue;
            dataRow[Resource.EventTable_DirectionColumn] = MeasurementDirection.AB;
            // Casts the reader object to BidirectionalTrace and its A->B trace to
            // SinglePulseTrace; either cast throws InvalidCastException when the measurement is
            // not bidirectional.
            dataRow["Fiber Code"] = ((SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB).FirstPhysicalFiberCharacteristics.FiberCode;
            // The pulse text is the field's Value followed directly by its Unit with no space,
            // unlike BuildPulse, which inserts one.
            dataRow["Pulse"] = measurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.TestParameter].Fields["Pulse"].Value + measurement.MeasurementData["Trace A To B Summary"].GroupsList[Resource.TestParameter].Fields["Pulse"].Unit;
            traceAtoBMeasurementDetailsTable.Rows.Add(dataRow);
        }

        /// <summary>
        /// Fills the measurement table for traces.
        /// </summary>
        /// <param name="trace">The trace.</param>
        /// <param name="measurementDirection">The measurement direction.</param>
        /// <param name="eventDataTable">The event data table.</param>
        /// <param name="sectionDataTable">The section data table.</param>
        /// <param name="subEventDataTable">The sub event data table.</param>
        /// <param name="measurement">The measurement.</param>
        public static void FillMeasurementTableForTraces(BidirectionalTrace trace, MeasurementDirection measurementDirection, DataTable eventDataTable, DataTable sectionDataTable, DataTable subEventDataTable, IMeasurement measurement)
        {
            // Fills unidirectional-style event, sub event and section tables from one direction of
            // a bidirectional trace, keeping only items that lie inside the span's start and end.
            int eventId = 1;
            int sectionId = 1;
            double? position = double.NaN;
            double? sectionPosition = double.NaN;
            OtdrEnums.EventTypeName eventType = OtdrEnums.EventTypeName.Unknown;
            double? eventLoss = double.NaN;
            double? reflectance = double.NaN;
            double? sectionLoss = double.NaN;
            double? attenuation = double.NaN;
            string spanType = string.Empty;
            string eventComments = string.Empty;
            string sectionComments = string.Empty;
            var eventStatus = EventStatus.None;
            var addedByUser = false;
            // events stays null for any direction other than AB or BA, and in that case no rows
            // are added.
            EventCollection events = null;
            double cumulative = 0;
            if (measurementDirection == MeasurementDirection.AB)
            {
                events = trace.TraceAB.EventTable;
            }
            else if (measurementDirection == MeasurementDirection.BA)
            {
                events = trace.TraceBA.EventTable;
            }
            // Both span bounds default to 0. If the span end is missing, EndPosition stays 0, so
            // only items positioned between StartPosition and 0 pass the bounds test.
            double EndPosition = 0;
            double StartPosition = 0;
            if (events != null)
            {
                if (events.SpanEndEvent != null)
                {
                    EndPosition = events.SpanEndEvent.Position;
                }
            }
            if (events != null)
            {
                if (events.SpanStartEvent != null)
                {
                    StartPosition = events.SpanStartEvent.Position;
                    // cumulative starts at the span start, so adding section lengths tracks where
                    // each section ends.
                    cumulative = StartPosition;
                }
            }
            if (events != null)
            {
                foreach (Ralsanex.Otdr.Event physicalEvent in events)
                {
                    if (physicalEvent is Ralsanex.Otdr.PhysicalEvent)
                    {
                        var phyEvent = physicalEvent as Ralsanex.Otdr.PhysicalEvent;
                        // An event is kept only if its position lies inside the span, bounds
                        // included; eventId advances only for kept events.
                        if (phyEvent.Position <= EndPosition && phyEvent.Position >= StartPosition)
                        {
                            // Uses the same single-pulse helpers as FillMeasurementTable, so
                            // positions are rounded to four decimals here too.
                            GetMeasurementEventData(ref position, ref eventType, ref eventLoss, ref reflectance, ref spanType, ref eventComments, phyEvent, ref eventStatus, ref addedByUser);
                            eventDataTable.Rows.Add(FillMeasurementEventRow(eventId, position, eventType, eventLoss, reflectance, spanType, eventComments, eventStatus, addedByUser, eventDataTable, measurement, physicalEvent));
                            if (phyEvent.SubEvents.Count > 0)
                            {
                                int subEventId = 1;
                                foreach (SubEvent subEvent in phyEvent.SubEvents)
                                {
                                    // Sub events of a kept event are written in full, without
                                    // their own span test, under the parent's eventId.
                                    subEventDataTable.Rows.Add(FillMeasurementSubEventRow(eventId, subEventId, subEvent.Loss, subEvent.Position,
                                           subEvent.Reflectance, GetEventName(subEvent.Status, subEvent.Type, false), subEventDataTable, measurement, subEvent));
                                    subEventId++;
                                }
                            }
                            eventId += 1;
                        }
                    }
                    else
                    {
                        // Non-physical entries are treated as fiber sections, as in
                        // FillMeasurementTable.
                        var fiberSection = physicalEvent as FiberSection;
                        // A section is kept only if its start lies inside the span and its running
                        // end also does.
                        if (fiberSection.Position <= EndPosition && fiberSection.Position >= StartPosition)
                        {
                            // cumulative is the running sum of in-span section lengths starting
                            // from StartPosition. Example: with StartPosition 100 and sections of
                            // 50 and 80, the sums are 150 and then 230, each kept if within EndPosition.
                            cumulative += fiberSection.Length;
                            // Rounding both bounds and the running end to four decimals lets a sum
                            // of lengths that differs from a bound only by floating-point error
                            // still compare as equal.
                            double roundedUpEndPosition = Math.Round(EndPosition, 4);
                            double roundedUpStartPosition = Math.Round(StartPosition, 4);
                            // cumulative has already been advanced, so a section that starts
                            // inside the span but ends past it is dropped, while its length still
                            // counts toward later sums.
                            if (Math.Round(cumulative, 4) <= roundedUpEndPosition && Math.Round(cumulative, 4) >= roundedUpStartPosition)
                            {
                                GetMeasurementSectionData(ref sectionPosition, ref sectionLoss, ref attenuation, ref sectionComments, fiberSection, ref addedByUser);
                                sectionDataTable.Rows.Add(FillMeasurementSectionRow(eventId, sectionId, sectionPosition, sectionLoss, attenuation, sectionComments, addedByUser, sectionDataTable, measurement, fiberSection));
                                // sectionId advances only for kept sections, so section ids stay
                                // consecutive within the span.
                                sectionId += 1;
                            }
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Fills the measurement details table for trace BTO A.
        /// </summary>
        /// <param name="traceBtoAMeasurementDetailsTable">The trace b to a measurement details table.</param>
        /// <param name="measurement">The measurement.</param>
        public static void FillMeasurementDetailsTableForTraceBToA(DataTable traceBtoAMeasurementDetailsTable, IMeasurement measurement)
        {
            // Mirrors the A->B details fill, using the Trace B To A Summary data, direction BA and
            // the B->A trace's fiber code.
            DataRow dataRow = traceBtoAMeasurementDetailsTable.NewRow();
            dataRow["Measurement_Object"] = measurement;
            dataRow["MeasurementID"] = measurement.MeasurementWindowInfo.MeasurementId.Value;
            dataRow[Ralsanex.FastReporter.Common.Properties.Resources.Identifiers] = measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].DisplayValue;
            dataRow[Resource.EventTable_Pass_FailColumn] = measurement.Status;
            dataRow[Resource.WaveLength] = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.TestParameter].Fields["Wavelength"].DisplayValue;
            dataRow[Resource.EventTable_DirectionColumn] = MeasurementDirection.BA;
            // Throws InvalidCastException if the reader object is not a BidirectionalTrace or its
            // B->A trace is not a SinglePulseTrace.
            dataRow["Fiber Code"] = ((SinglePulseTrace)((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA).FirstPhysicalFiberCharacteristics.FiberCode;
            // The B->A pulse text is the field's Value followed directly by its Unit, as for A->B.
            dataRow["Pulse"] = measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.TestParameter].Fields["Pulse"].Value + measurement.MeasurementData["Trace B To A Summary"].GroupsList[Resource.TestParameter].Fields["Pulse"].Unit;
            traceBtoAMeasurementDetailsTable.Rows.Add(dataRow);
        }
    }
}
