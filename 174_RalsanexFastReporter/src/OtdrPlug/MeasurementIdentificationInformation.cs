/*
 * Builds the identification field groups shown for OTDR measurements and writes edits of those
 * fields back into the underlying trace objects. Each Build method takes a trace, either a single
 * pulse trace or a bidirectional trace, together with its IMeasurement. It returns Field objects
 * under fixed internal names such as "Job ID", "CABLE_ID" or "Identifiers1", and gathers them into
 * Groups titled with resource strings. For a bidirectional trace the AB and BA halves are read
 * separately: matching values are shown once, and differing values are joined as "AB;BA". The
 * ForTraceAToB and ForTraceBToA families build the same groups from one half only.
 * UpdateIdentificationInformation dispatches on a field name; for most names the new value is
 * pushed into every measurement of the same test file and into its trace, creating JobInformation
 * where it is missing.
 */
namespace Ralsanex.FastReporter.OtdrPlug
{
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Enums;
    using Ralsanex.FastReporter.OtdrPlug.Classes;
    using Ralsanex.Otdr;
    using System;
    using System.IO;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Group = FastReporter.ContractLayer.Group;
    using SinglePulseTrace = Ralsanex.Otdr.SinglePulseTrace;
    using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
    using OtdrBaseFileProcessing = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing;

    /// <summary>
    /// class MeasurementIdentificationInformation
    /// </summary>
    public static class MeasurementIdentificationInformation
    {
        /// <summary>
        /// Returns the custom identifier group by passing two flags and the measurement id to
        /// OtdrCustomIdentifiers.BuildCustomOtdrIdentifier, which does the actual field building.
        /// </summary>
        internal static FastReporter.ContractLayer.Group BuildCustomIdentifiersInformation(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement otdrMeasurement)
        {
            // Both tests must hold: a BDR file whose measurement type is anything other than
            // "OTDR" gives false.
            bool hasAxsRelatedOtdrMeasurement = otdrMeasurement.TestFile.FileType == "BDR" &&
                                                otdrMeasurement.MeasurementType == "OTDR";
            // The success result of TryGet is ignored, so a missing "IsSorGeneratedFromAxs"
            // property leaves whatever value TryGet writes to its out argument.
            otdrMeasurement.CustomProperties.TryGet("IsSorGeneratedFromAxs", out bool isSorGeneratedFromAxs);
            // The id is derived from the measurement by Utilities and is passed through unchanged.
            string measurementId = Utilities.GetMeasurementIdByMeasurement(otdrMeasurement);
            return OtdrCustomIdentifiers.BuildCustomOtdrIdentifier(trace, hasAxsRelatedOtdrMeasurement, measurementId,
                isSorGeneratedFromAxs);
        }

        /// <summary>
        /// Builds the fiber ID field under the key "Identifiers1", which is the same key
        /// UpdateFiberId compares and writes in the Identifiers group. For AB or BA measurements
        /// the ID comes from the trace passed in. For Bidir measurements the code ignores that
        /// trace and reads both halves from measurement.MeasurementReaderObject. Null IDs are shown
        /// as empty text, never as null.
        /// </summary>
        public static FastReporter.ContractLayer.Field BuildGeneralInformationFiberIdCustomIdentifier(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var fiberIdField = new Field("Identifiers1", Resources.FiberId);
            // Only a single pulse trace taken from a bidirectional test file gets a read-only
            // field. The pattern variable is used only as a type test, and every other combination
            // stays editable.
            if (trace is SinglePulseTrace singlePulseTrace &&
                measurement.TestFile.Direction == MeasurementDirection.Bidir)
            {
                fiberIdField.IsReadOnly = true;
            }
            else
            {
                fiberIdField.IsReadOnly = false;
            }

            // For a single-direction measurement the trace must be a Trace, or the cast throws
            // InvalidCastException.
            if (measurement.Direction == MeasurementDirection.AB ||
                measurement.Direction == MeasurementDirection.BA)
            {
                var tracefiberId = ((Trace)trace).FiberInformation.Id;
                fiberIdField.Value = tracefiberId ?? string.Empty;
            }

            // For a Bidir measurement MeasurementReaderObject must be a BidirectionalTrace. Each
            // half's ID is read separately, and a null ID falls back to empty text.
            if (measurement.Direction == MeasurementDirection.Bidir)
            {
                var fiberIdAb = string.Empty;
                var fiberIdBa = string.Empty;

                if (((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.FiberInformation.Id != null)
                {
                    fiberIdAb = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.FiberInformation.Id;
                }


                if (((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.FiberInformation.Id != null)
                {
                    fiberIdBa = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.FiberInformation.Id;
                }


                // string.Equals is ordinal and case-sensitive. For example, AB "F12" with BA "F12"
                // gives "F12", while AB "F12" with BA null gives "F12;", because the null was
                // already turned into empty text.
                if (fiberIdAb.Equals(fiberIdBa))
                {
                    fiberIdField.Value = fiberIdAb;
                }
                else
                {
                    // The AB value always comes first, so the order of the joined text reflects
                    // the direction and not the size of the values.
                    fiberIdField.Value = $"{fiberIdAb};{fiberIdBa}";
                }
            }

            return fiberIdField;
        }

        /// <summary>
        /// Builds the cable ID field under the key "Identifiers0" from CableInformation. It uses
        /// the same read-only rule and the same AB/BA/Bidir selection as the fiber ID builder
        /// above.
        /// </summary>
        public static FastReporter.ContractLayer.Field BuildGeneralInformationCableIdCustomIdentifier(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var cableIdField = new Field("Identifiers0", Resources.CABLE_ID);
            if (trace is SinglePulseTrace singlePulseTrace &&
                measurement.TestFile.Direction == MeasurementDirection.Bidir)
            {
                cableIdField.IsReadOnly = true;
            }
            else
            {
                cableIdField.IsReadOnly = false;
            }

            // Reads CableInformation.Id from the single-direction trace, which must be a Trace for
            // the cast to succeed.
            if (measurement.Direction == MeasurementDirection.AB ||
                measurement.Direction == MeasurementDirection.BA)
            {
                var tracefiberId = ((Trace)trace).CableInformation.Id;
                cableIdField.Value = tracefiberId ?? string.Empty;
            }

            // Both halves come from MeasurementReaderObject. For example, AB "C1" with BA "C2"
            // gives "C1;C2", and two null IDs give an empty value.
            if (measurement.Direction == MeasurementDirection.Bidir)
            {
                var cableIdAb = string.Empty;
                var cableIdBa = string.Empty;

                if (((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.CableInformation.Id != null)
                {
                    cableIdAb = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.CableInformation.Id;
                }


                if (((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.CableInformation.Id != null)
                {
                    cableIdBa = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.CableInformation.Id;
                }


                if (cableIdAb.Equals(cableIdBa))
                {
                    cableIdField.Value = cableIdAb;
                }
                else
                {
                    cableIdField.Value = $"{cableIdAb};{cableIdBa}";
                }
            }

            return cableIdField;
        }

        /// <summary>
        /// Builds the location A field under the key "Identifiers2" from
        /// FiberInformation.LocationA. For a single direction the value comes from the trace
        /// argument; for Bidir both halves are read from MeasurementReaderObject and merged.
        /// </summary>
        public static FastReporter.ContractLayer.Field BuildLocationACustomIdentifier(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var locationAField = new Field("Identifiers2", Resources.LocationA);
            if (trace is SinglePulseTrace singlePulseTrace &&
                measurement.TestFile.Direction == MeasurementDirection.Bidir)
            {
                locationAField.IsReadOnly = true;
            }
            else
            {
                locationAField.IsReadOnly = false;
            }

            if (measurement.Direction == MeasurementDirection.AB ||
                measurement.Direction == MeasurementDirection.BA)
            {
                var tracelocationAField = ((Trace)trace).FiberInformation.LocationA;
                locationAField.Value = tracelocationAField ?? string.Empty;
            }

            if (measurement.Direction == MeasurementDirection.Bidir)
            {
                // The BA half is read before the AB half; the order has no effect, because both
                // are already null-coalesced to empty text before they are compared.
                var locationABa = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.FiberInformation
                    .LocationA ?? string.Empty;
                var locationAAb = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.FiberInformation
                    .LocationA ?? string.Empty;

                // This runs only inside the Bidir branch. Equal locations are shown once;
                // otherwise the result is "AB;BA". For example, AB "Hall" with BA empty gives
                // "Hall;".
                if (locationAAb.Equals(locationABa) || measurement.Direction == MeasurementDirection.BA ||
                    measurement.Direction == MeasurementDirection.AB)
                {
                    locationAField.Value = locationAAb;
                }
                else
                {
                    locationAField.Value = $"{locationAAb};{locationABa}";
                }
            }

            return locationAField;
        }

        /// <summary>
        /// Builds the location B field under the key "Identifiers3". Because of the else-if, a
        /// measurement direction other than AB, BA or Bidir leaves the value unset.
        /// </summary>
        public static FastReporter.ContractLayer.Field BuildLocationBCustomIdentifier(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var locationBField = new Field("Identifiers3", Resources.LocationB);
            if (trace is SinglePulseTrace singlePulseTrace &&
                measurement.TestFile.Direction == MeasurementDirection.Bidir)
            {
                locationBField.IsReadOnly = true;
            }
            else
            {
                locationBField.IsReadOnly = false;
            }

            if (measurement.Direction == MeasurementDirection.AB ||
                measurement.Direction == MeasurementDirection.BA)
            {
                // The cast to Trace throws if the single-direction trace is not a Trace.
                locationBField.Value = ((Trace)trace).FiberInformation.LocationB ?? string.Empty;
            }
            else if (measurement.Direction == MeasurementDirection.Bidir)
            {
                // Each half's LocationB is read and turned into empty text if null, so the Equals
                // call below cannot hit a null receiver.
                var locationbAb = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.FiberInformation
                    .LocationB;
                locationbAb = locationbAb ?? string.Empty;
                var locationbBa = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.FiberInformation
                    .LocationB;
                locationbBa = locationbBa ?? string.Empty;
                // When the two locations match, the BA copy is stored; it is equal to the AB copy,
                // so the shown value is the same either way.
                if (locationbAb.Equals(locationbBa) || measurement.Direction == MeasurementDirection.BA ||
                    measurement.Direction == MeasurementDirection.AB)
                {
                    locationBField.Value = locationbBa;
                }
                else
                {
                    // The joined form keeps the AB value first, in the same order as the other
                    // bidirectional merges in this class.
                    locationBField.Value = $"{locationbAb};{locationbBa}";
                }
            }

            return locationBField;
        }

        /// <summary>
        /// Builds the A-side calibration date under the key "Calibration date A". The field starts
        /// read-only and no branch makes it editable. For a single pulse trace a date is produced
        /// only in the AB direction. A Module7000DInformation unit gives its real last calibration
        /// date with IsValueReal set to true. Any other unit gives a placeholder one month before
        /// today, flagged IsValueReal false, unless the test file is bidirectional. A bidirectional
        /// trace uses TraceAB.UnitA. Any other trace type leaves the value unset.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildLastCalibrationDateAField(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var lastCalibrationDateAField = new Field("Calibration date A", Resources.LastCalibrationDate)
            {
                IsReadOnly = true
            };

            if (trace is SinglePulseTrace singlePulseTrace)
            {
                // In the BA direction the A-side unit is not known from a single trace, so the
                // value is empty.
                if (measurement.Direction == MeasurementDirection.AB)
                {
                    // Only a Module7000DInformation unit carries LastCalibrationDate here; GetDate
                    // formats it for display.
                    if (singlePulseTrace.UnitA is Module7000DInformation module7000DInformation)
                    {
                        var lastCalibrationDate = module7000DInformation.LastCalibrationDate;
                        lastCalibrationDateAField.Value = OtdrBaseFileProcessing.GetDate(lastCalibrationDate);
                        lastCalibrationDateAField.IsValueReal = true;
                        if (measurement.TestFile.Direction != MeasurementDirection.Bidir)
                        {
                            lastCalibrationDateAField.IsReadOnly = true;
                        }
                    }
                    else if (measurement.TestFile.Direction != MeasurementDirection.Bidir)
                    {
                        // DateTime.AddMonths(-1) clamps to the end of a shorter month: a 31st
                        // becomes the 30th, or the last day of February. IsValueReal false marks
                        // the result as a placeholder and not a measured date.
                        lastCalibrationDateAField.Value =
                            OtdrBaseFileProcessing.GetDate(DateTime.Today.AddMonths(-1));
                        lastCalibrationDateAField.IsReadOnly = true;
                        lastCalibrationDateAField.IsValueReal = false;
                    }
                    else
                    {
                        // A single pulse trace from a bidirectional test file gets no placeholder,
                        // only empty text.
                        lastCalibrationDateAField.Value = string.Empty;
                        lastCalibrationDateAField.IsReadOnly = true;
                    }
                }
                else
                {
                    lastCalibrationDateAField.Value = string.Empty;
                }
            }
            else
            {
                // A bidirectional trace always gets a value: the real date when TraceAB.UnitA is a
                // Module7000DInformation, otherwise the one-month-back placeholder.
                if (trace is BidirectionalTrace bidirectionalTrace)
                {
                    if (bidirectionalTrace.TraceAB.UnitA is Module7000DInformation module7000DInformation)
                    {
                        var lastCalibrationDate = module7000DInformation.LastCalibrationDate;
                        lastCalibrationDateAField.Value = OtdrBaseFileProcessing.GetDate(lastCalibrationDate);
                        lastCalibrationDateAField.IsReadOnly = true;
                        lastCalibrationDateAField.IsValueReal = true;
                    }
                    else
                    {
                        lastCalibrationDateAField.Value =
                            OtdrBaseFileProcessing.GetDate(DateTime.Today.AddMonths(-1));
                        lastCalibrationDateAField.IsReadOnly = true;
                        lastCalibrationDateAField.IsValueReal = false;
                    }
                }
            }

            return lastCalibrationDateAField;
        }

        /// <summary>
        /// Builds the B-side calibration date under the key "Calibration date B". It mirrors the
        /// A-side builder, using the BA direction for single pulse traces and TraceBA.UnitA for
        /// bidirectional traces. No branch makes the field editable. A null single-trace unit and
        /// every non-BA direction give empty text.
        /// </summary>
        private static Field BuildLastCalibrationDateBField(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var lastCalibrationDateBField = new Field("Calibration date B", Resources.LastCalibrationDate)
                {IsReadOnly = true};
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                // A single pulse trace measured B to A was taken by the unit at end B, and that
                // unit is stored in the trace's own UnitA. That is why UnitA feeds the B field.
                if (measurement.Direction == MeasurementDirection.BA)
                {
                    if (singlePulseTrace.UnitA != null)
                    {
                        // This null check comes before the type test, so a missing unit ends in
                        // the empty branch below and not in the placeholder path.
                        if (singlePulseTrace.UnitA is Module7000DInformation module7000DInformation)
                        {
                            DateTime module7000DInformationLastCalibrationDate = module7000DInformation.LastCalibrationDate;
                            lastCalibrationDateBField.Value =
                                OtdrBaseFileProcessing.GetDate(module7000DInformationLastCalibrationDate);
                            lastCalibrationDateBField.IsValueReal = true;
                            if (measurement.TestFile.Direction != MeasurementDirection.Bidir)
                            {
                                lastCalibrationDateBField.IsReadOnly = true;
                            }
                        }
                        else if (measurement.TestFile.Direction != MeasurementDirection.Bidir)
                        {
                            // The placeholder is used only when the unit is present but is not a
                            // Module7000DInformation and the file is not bidirectional. AddMonths
                            // clamps the day exactly as on the A side.
                            lastCalibrationDateBField.Value =
                                OtdrBaseFileProcessing.GetDate(DateTime.Today.AddMonths(-1));
                            lastCalibrationDateBField.IsValueReal = false;
                            lastCalibrationDateBField.IsReadOnly = true;
                        }
                        else
                        {
                            // A single pulse trace from a bidirectional test file gets empty text
                            // instead of a placeholder.
                            lastCalibrationDateBField.Value = string.Empty;
                            lastCalibrationDateBField.IsReadOnly = true;
                        }
                    }
                    else
                    {
                        lastCalibrationDateBField.Value = string.Empty;
                        lastCalibrationDateBField.IsReadOnly = true;
                    }
                }
                else
                {
                    lastCalibrationDateBField.Value = string.Empty;
                    lastCalibrationDateBField.IsReadOnly = true;
                }
            }
            else
            {
                if (trace is BidirectionalTrace bidirectionalTrace)
                {
                    // The BA half's UnitA is the instrument at end B for a bidirectional trace.
                    if (bidirectionalTrace.TraceBA.UnitA is Module7000DInformation module7000DInformation)
                    {
                        DateTime lastCalibrationDate = module7000DInformation.LastCalibrationDate;
                        lastCalibrationDateBField.Value = OtdrBaseFileProcessing.GetDate(lastCalibrationDate);
                        lastCalibrationDateBField.IsValueReal = true;
                        lastCalibrationDateBField.IsReadOnly = true;
                    }
                    else
                    {
                        // Like the A side, a bidirectional trace gets the one-month-back
                        // placeholder, flagged IsValueReal false, when the unit is not a
                        // Module7000DInformation.
                        lastCalibrationDateBField.Value =
                            OtdrBaseFileProcessing.GetDate(DateTime.Today.AddMonths(-1));
                        lastCalibrationDateBField.IsReadOnly = true;
                        lastCalibrationDateBField.IsValueReal = false;
                    }
                }
            }

            return lastCalibrationDateBField;
        }

        /// <summary>
        /// A-side calibration date for the AB half shown alone, read from TraceAB.UnitA. Unlike the
        /// general builders, this field is editable and a non-7000D unit gives empty text with no
        /// placeholder date.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildUnitCalibrationDateAFieldForTraceAToB(
            BidirectionalTrace trace)
        {
            var unitCalibrationDateB1Field = new Field("Calibration date A", Resources.LastCalibrationDate);
            var moduleInformation = trace.TraceAB.UnitA as Module7000DInformation;
            unitCalibrationDateB1Field.IsReadOnly = false;
            if (moduleInformation != null)
            {
                var lastCalibrationDate = moduleInformation.LastCalibrationDate;
                unitCalibrationDateB1Field.Value = OtdrBaseFileProcessing.GetDate(lastCalibrationDate);
            }
            else
            {
                unitCalibrationDateB1Field.Value = string.Empty;
            }

            return unitCalibrationDateB1Field;
        }

        /// <summary>
        /// B-side calibration date for the AB half. It reads the same TraceAB.UnitA as the A-side
        /// field above, so both show the same date, but this one is read-only.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildUnitCalibrationDateBFieldForTraceAToB(
            BidirectionalTrace trace)
        {
            var unitCalibrationDateB1Field = new Field("Calibration date B", Resources.LastCalibrationDate);
            // The as-cast yields null for a unit that is not a Module7000DInformation, and that
            // null selects the empty-text branch.
            var module7000DInformation = trace.TraceAB.UnitA as Module7000DInformation;
            unitCalibrationDateB1Field.IsReadOnly = true;
            if (module7000DInformation != null)
            {
                var lastCalibrationDate = module7000DInformation.LastCalibrationDate;
                unitCalibrationDateB1Field.Value = OtdrBaseFileProcessing.GetDate(lastCalibrationDate);
            }
            else
            {
                unitCalibrationDateB1Field.Value = string.Empty;
            }

            return unitCalibrationDateB1Field;
        }


        /// <summary>
        /// A-side calibration date for the BA half, read from TraceBA.UnitA and read-only. A
        /// non-7000D unit gives empty text.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildCalibrationDateAFieldForTraceBToA(
            BidirectionalTrace trace)
        {
            var unitCalibrationDateB1Field = new Field("Calibration date A", Resources.LastCalibrationDate);
            var module7000DInformation = trace.TraceBA.UnitA as Module7000DInformation;
            unitCalibrationDateB1Field.IsReadOnly = true;
            if (module7000DInformation != null)
            {
                var lastCalibrationDate = module7000DInformation.LastCalibrationDate;
                unitCalibrationDateB1Field.Value = OtdrBaseFileProcessing.GetDate(lastCalibrationDate);
            }
            else
            {
                unitCalibrationDateB1Field.Value = string.Empty;
            }

            return unitCalibrationDateB1Field;
        }

        /// <summary>
        /// B-side calibration date for the BA half, also read from TraceBA.UnitA. This one is
        /// editable, which is the opposite of its A-side partner for this half.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildCalibrationDateBFieldForTraceBToA(
            BidirectionalTrace trace)
        {
            var unitCalibrationDateB1Field = new Field("Calibration date B", Resources.LastCalibrationDate);
            var module7000DInformation = trace.TraceBA.UnitA as Module7000DInformation;
            unitCalibrationDateB1Field.IsReadOnly = false;
            if (module7000DInformation != null)
            {
                var lastCalibrationDate = module7000DInformation.LastCalibrationDate;
                unitCalibrationDateB1Field.Value = OtdrBaseFileProcessing.GetDate(lastCalibrationDate);
            }
            else
            {
                unitCalibrationDateB1Field.Value = string.Empty;
            }

            return unitCalibrationDateB1Field;
        }

        /// <summary>
        /// Returns an AdditionalInformation group holding a single "Comments" field. A single pulse
        /// trace gives its combined comment from GetComment. A bidirectional trace merges the
        /// comments of both halves. Any other trace type leaves the comment value unset.
        /// </summary>
        public static FastReporter.ContractLayer.Group BuildAdditionalInformation(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var commentsValues = new FieldCollection();
            var commentsField = new Field("Comments", Resources.Comments)
            {
                IsReadOnly = false
            };
            if (trace is SinglePulseTrace)
            {
                // The comment becomes read-only only when a single-direction trace comes from a
                // bidirectional test file.
                if (measurement.TestFile.Direction == MeasurementDirection.Bidir)
                {
                    commentsField.IsReadOnly = true;
                }

                commentsField.Value = GetComment(trace);
            }
            else
            {
                // Each half goes through GetComment, which casts to SinglePulseTrace, so TraceAB
                // and TraceBA must be of that type.
                if (trace is BidirectionalTrace bidirectionalTrace)
                {
                    string commentsAb = GetComment(bidirectionalTrace.TraceAB);
                    string commentsBa = GetComment(bidirectionalTrace.TraceBA);
                    // GetComment never returns null, so calling Equals here is safe. For example,
                    // "Span ok" with "Span ok" gives "Span ok", while "A" with "B" gives "A;B".
                    if (commentsAb.Equals(commentsBa))
                    {
                        commentsField.Value = commentsAb;
                    }
                    else
                    {
                        commentsField.Value = $"{commentsAb};{commentsBa}";
                    }
                }
            }

            commentsValues.Add(commentsField);
            return new Group(Resources.AdditionalInformation, commentsValues);
        }

        /// <summary>
        /// Combines a trace's own Comment with its JobInformation.Comment and never returns null.
        /// The trace must be a SinglePulseTrace, or the casts throw. An empty job comment leaves
        /// the trace comment alone. A job comment replaces an empty trace comment, and also one
        /// that matches it after trimming. Otherwise both are kept.
        /// </summary>
        public static string GetComment(Ralsanex.Kernos.Optical.Measure trace)
        {
            string tempComment = ((Ralsanex.Otdr.SinglePulseTrace)trace).Comment;
            // JobInformation may be absent, and in that case only the trace's own comment counts.
            if (((Ralsanex.Otdr.SinglePulseTrace)trace).JobInformation != null)
            {
                var jobInformationComment = ((Ralsanex.Otdr.SinglePulseTrace)trace).JobInformation.Comment;
                if (!string.IsNullOrEmpty(jobInformationComment))
                {
                    // For example, trace "Span 3" with job "Rerun" gives "Span 3 ;Rerun", with a
                    // space before the semicolon. Trace " Rerun " with job "Rerun" gives "Rerun",
                    // because trimming makes them equal.
                    tempComment = !string.IsNullOrEmpty(tempComment) && !tempComment.Trim().Equals(jobInformationComment.Trim())
                        ? $"{tempComment} ;{jobInformationComment}"
                        : jobInformationComment;
                }
            }

            // A null trace comment with no job comment ends up as empty text.
            return tempComment ?? string.Empty;
        }

        /// <summary>
        /// Stores the edited comment in two places on one trace: its Comment and its
        /// JobInformation.Comment. JobInformation is created if it is absent. Because both copies
        /// are equal, GetComment later returns the text once instead of "text ;text". field.Value
        /// must be non-null for ToString.
        /// </summary>
        internal static void UpdateComment(FastReporter.ContractLayer.Field field, Trace singlePulseTrace)
        {
            singlePulseTrace.Comment = field.Value.ToString();
            if (singlePulseTrace.JobInformation == null)
            {
                singlePulseTrace.JobInformation = new JobInformation();
            }

            singlePulseTrace.JobInformation.Comment = field.Value.ToString();
        }

        /// <summary>
        /// Assembles the Location B group from three fields in a fixed order: unit model, unit
        /// serial number, then last calibration date B.
        /// </summary>
        public static FastReporter.ContractLayer.Group BuildLocationBGroup(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            FieldCollection FieldCollection = new FieldCollection
            {
                BuildUnitModelBField(trace, measurement),
                BuildUnitSerialNumberBField(trace, measurement),
                BuildLastCalibrationDateBField(trace, measurement)
            };
            return new Group(Resources.LocationB, FieldCollection);
        }

        /// <summary>
        /// Builds the read-only B-side unit serial number. A single pulse trace shows its own UnitA
        /// serial only in the BA direction; otherwise the value is empty. A bidirectional trace
        /// prefers its own UnitB and falls back to TraceBA.UnitA. Any other trace type leaves the
        /// value unset.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildUnitSerialNumberBField(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var unitSerialNumberBField = new Field("Unit Serial Number", Resources.UnitSerialNumber);
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                if (singlePulseTrace.UnitA != null)
                {
                    // The AB direction yields empty text, because then UnitA is the A-side
                    // instrument, which BuildUnitSerialNumberAField shows instead.
                    if (measurement.Direction == MeasurementDirection.BA)
                    {
                        var unitSerialNumberB1 = singlePulseTrace.UnitA.SerialNumber;
                        unitSerialNumberBField.Value = unitSerialNumberB1 ?? string.Empty;
                    }
                    else
                    {
                        unitSerialNumberBField.Value = string.Empty;
                    }
                }
                else
                {
                    unitSerialNumberBField.Value = string.Empty;
                }
            }
            else
            {
                if (trace is BidirectionalTrace bidirectionalTrace)
                {
                    // When UnitB is null the fallback dereferences TraceBA.UnitA without a null
                    // check, so that half must carry a unit.
                    string unitSerialNumberB = bidirectionalTrace.UnitB != null
                        ? bidirectionalTrace.UnitB.SerialNumber
                        : bidirectionalTrace.TraceBA.UnitA.SerialNumber;
                    unitSerialNumberBField.Value = unitSerialNumberB ?? string.Empty;
                }
            }

            unitSerialNumberBField.IsReadOnly = true;
            return unitSerialNumberBField;
        }

        /// <summary>
        /// Builds the read-only B-side unit model. It uses the same selection rules as the serial
        /// number builder above, but reads ModelName instead.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildUnitModelBField(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var unitModelBField = new Field("Unit model", Resources.UnitModel);
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                if (singlePulseTrace.UnitA != null)
                {
                    if (measurement.Direction == MeasurementDirection.BA)
                    {
                        var unitModelB1 = singlePulseTrace.UnitA.ModelName;
                        unitModelBField.Value = unitModelB1 ?? string.Empty;
                    }
                    else
                    {
                        unitModelBField.Value = string.Empty;
                    }
                }
                else
                {
                    unitModelBField.Value = string.Empty;
                }
            }
            else
            {
                if (trace is BidirectionalTrace bidirectionalTrace)
                {
                    // The bidirectional trace's UnitB takes precedence; TraceBA.UnitA is used only
                    // when UnitB is null, and it is not null-checked.
                    string unitModelB = bidirectionalTrace.UnitB != null
                        ? bidirectionalTrace.UnitB.ModelName
                        : bidirectionalTrace.TraceBA.UnitA.ModelName;
                    unitModelBField.Value = unitModelB ?? string.Empty;
                }
            }

            unitModelBField.IsReadOnly = true;
            return unitModelBField;
        }

        /// <summary>
        /// Builds the "Operator B" field, editable by default. A single-direction or "JOB" test
        /// file reads OperatorB from the trace, which must then be a SinglePulseTrace. A
        /// bidirectional test file chooses by measurement direction. A test file direction outside
        /// these cases leaves the value unset.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildOperatorBField(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var operatorBField = new Field("Operator B", Resources.OperatorB) {IsReadOnly = false};
            // The "JOB" file type takes this path whatever its direction, and it is cast straight
            // to SinglePulseTrace.
            if ((measurement.TestFile.Direction == MeasurementDirection.AB ||
                 measurement.TestFile.Direction == MeasurementDirection.BA) ||
                measurement.TestFile.FileType == "JOB")
            {
                var operatorB1 = ((SinglePulseTrace)trace).OperatorB;
                operatorBField.Value = operatorB1 ?? string.Empty;
            }
            else if (measurement.TestFile.Direction == MeasurementDirection.Bidir)
            {
                // Only the directions handled below get a value; any other measurement direction
                // leaves the field unset.
                switch (measurement.Direction)
                {
                    case MeasurementDirection.Bidir:
                        operatorBField.Value = string.Empty;
                        // Each half's OperatorB is used only when that half has JobInformation;
                        // otherwise that half counts as null.
                        var bidirectionalOperatorBAb = ((BidirectionalTrace)trace).TraceAB.JobInformation != null
                            ? ((BidirectionalTrace)trace).TraceAB.OperatorB
                            : null;
                        var bidirectionalOperatorBBa = ((BidirectionalTrace)trace).TraceBA.JobInformation != null
                            ? ((BidirectionalTrace)trace).TraceBA.OperatorB
                            : null;
                        // If either half is null the field stays empty, even when the other half
                        // has an operator. For example, AB "Lee" with BA lacking JobInformation
                        // gives empty text, not "Lee".
                        if (bidirectionalOperatorBAb != null && bidirectionalOperatorBBa != null)
                        {
                            if (bidirectionalOperatorBAb.Equals(bidirectionalOperatorBBa))
                            {
                                operatorBField.Value = bidirectionalOperatorBAb;
                            }
                            else
                            {
                                // Differing operators are joined in the order AB then BA, for
                                // example "Lee;Kim".
                                operatorBField.Value = $"{bidirectionalOperatorBAb};{bidirectionalOperatorBBa}";
                            }
                        }

                        break;
                    // A single-direction trace from a bidirectional file is read-only and shows
                    // OperatorB only when JobInformation exists.
                    case MeasurementDirection.AB:
                        operatorBField.IsReadOnly = true;
                        if (((SinglePulseTrace)trace).JobInformation != null)
                        {
                            var operatorA = ((SinglePulseTrace)trace).OperatorB;
                            operatorBField.Value = operatorA ?? string.Empty;
                        }
                        else
                        {
                            operatorBField.Value = string.Empty;
                        }

                        break;
                    case MeasurementDirection.BA:
                        operatorBField.IsReadOnly = true;
                        if (((SinglePulseTrace)trace).JobInformation != null)
                        {
                            var operatorA = ((SinglePulseTrace)trace).OperatorB;
                            operatorBField.Value = operatorA ?? string.Empty;
                        }
                        else
                        {
                            operatorBField.Value = string.Empty;
                        }

                        break;
                }
            }

            return operatorBField;
        }

        /// <summary>
        /// Assembles the Location A group from three fields in a fixed order: unit model, unit
        /// serial number, then last calibration date A.
        /// </summary>
        public static FastReporter.ContractLayer.Group BuildLocationAGroup(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            FieldCollection FieldCollection = new FieldCollection
            {
                BuildUnitModelAField(trace, measurement),
                BuildUnitSerialNumberAField(trace, measurement),
                BuildLastCalibrationDateAField(trace, measurement)
            };
            return new Group(Resources.LocationA, FieldCollection);
        }

        /// <summary>
        /// Builds the read-only A-side unit model. A single pulse trace shows it only in the AB
        /// direction. A bidirectional trace prefers its own UnitA and falls back to TraceAB.UnitA.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildUnitModelAField(Ralsanex.Kernos.Optical.Measure trace,
            IMeasurement measurement)
        {
            var unitModelAField = new Field("Unit model", Resources.UnitModel);
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                if (measurement.Direction == MeasurementDirection.AB)
                {

                    // The null-conditional makes a missing UnitA give empty text here, unlike the
                    // B-side builders, which test UnitA explicitly.
                    var unitModelA = singlePulseTrace.UnitA?.ModelName;
                    unitModelAField.Value = unitModelA ?? string.Empty;
                }
                else
                {
                    unitModelAField.Value = string.Empty;
                }
            }
            else
            {
                if (trace is BidirectionalTrace bidirectionalTrace)
                {
                    // The fallback TraceAB.UnitA is dereferenced without a null check.
                    string unitModelA = bidirectionalTrace.UnitA != null
                        ? bidirectionalTrace.UnitA.ModelName
                        : bidirectionalTrace.TraceAB.UnitA.ModelName;
                    unitModelAField.Value = unitModelA ?? string.Empty;
                }
            }


            unitModelAField.IsReadOnly = true;
            return unitModelAField;
        }

        /// <summary>
        /// Builds the read-only A-side unit serial number. It uses the same direction and fallback
        /// rules as the A-side unit model.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildUnitSerialNumberAField(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var unitSerialNumberAField = new Field("Unit Serial Number", Resources.UnitSerialNumber);
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                if (measurement.Direction == MeasurementDirection.AB)
                {

                    // A null UnitA or a null serial both end up as empty text.
                    var unitSerialNumberAB1 = singlePulseTrace.UnitA?.SerialNumber;
                    unitSerialNumberAField.Value = unitSerialNumberAB1 ?? string.Empty;
                }
                else
                {
                    unitSerialNumberAField.Value = string.Empty;
                }
            }
            else
            {
                if (trace is BidirectionalTrace bidirectionalTrace)
                {
                    string unitSerialNumberA = bidirectionalTrace.UnitA != null
                        ? bidirectionalTrace.UnitA.SerialNumber
                        : bidirectionalTrace.TraceAB.UnitA.SerialNumber;
                    unitSerialNumberAField.Value = unitSerialNumberA ?? string.Empty;
                }
            }


            unitSerialNumberAField.IsReadOnly = true;
            return unitSerialNumberAField;
        }

        /// <summary>
        /// Builds the "Operator A" field, editable by default. It follows the same branches as
        /// BuildOperatorBField, using an if/else chain instead of a switch, and reads OperatorA.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildOperatorAField(Ralsanex.Kernos.Optical.Measure trace,
            IMeasurement measurement)
        {
            var operatorAField = new Field("Operator A", Resources.OperatorA)
            {
                IsReadOnly = false
            };
            // A single-direction or "JOB" test file reads OperatorA directly, with the trace cast
            // to SinglePulseTrace.
            if ((measurement.TestFile.Direction == MeasurementDirection.AB ||
                 measurement.TestFile.Direction == MeasurementDirection.BA) ||
                measurement.TestFile.FileType == "JOB")
            {
                var operatorA = ((SinglePulseTrace)trace).OperatorA;
                operatorAField.Value = operatorA ?? string.Empty;
            }
            else if (measurement.TestFile.Direction == MeasurementDirection.Bidir)
            {
                // For a Bidir measurement both halves must have JobInformation and a non-null
                // operator; otherwise the field stays empty.
                if (measurement.Direction == MeasurementDirection.Bidir)
                {
                    operatorAField.Value = string.Empty;
                    var operatorAAb = ((BidirectionalTrace)trace).TraceAB.JobInformation != null
                        ? ((BidirectionalTrace)trace).TraceAB.OperatorA
                        : null;
                    var operatorABa = ((BidirectionalTrace)trace).TraceBA.JobInformation != null
                        ? ((BidirectionalTrace)trace).TraceBA.OperatorA
                        : null;
                    // Example: AB "Lee" with BA "Lee" gives "Lee"; AB "Lee" with BA "Kim" gives
                    // "Lee;Kim".
                    if (operatorAAb != null && operatorABa != null)
                    {
                        if (operatorAAb.Equals(operatorABa))
                        {
                            operatorAField.Value = operatorAAb;
                        }
                        else
                        {
                            operatorAField.Value = $"{operatorAAb};{operatorABa}";
                        }
                    }
                }
                else if (measurement.Direction == MeasurementDirection.AB)
                {
                    // A single direction taken from a bidirectional file is read-only. Its value
                    // is empty without JobInformation.
                    operatorAField.IsReadOnly = true;
                    if (((SinglePulseTrace)trace).JobInformation != null)
                    {
                        var operatorA = ((SinglePulseTrace)trace).OperatorA;
                        operatorAField.Value = operatorA ?? string.Empty;
                    }
                    else
                    {
                        operatorAField.Value = string.Empty;
                    }
                }
                else if (measurement.Direction == MeasurementDirection.BA)
                {
                    operatorAField.IsReadOnly = true;
                    if (((SinglePulseTrace)trace).JobInformation != null)
                    {
                        var operatorA = ((SinglePulseTrace)trace).OperatorA;
                        operatorAField.Value = operatorA ?? string.Empty;
                    }
                    else
                    {
                        operatorAField.Value = string.Empty;
                    }
                }
            }

            return operatorAField;
        }

        /// <summary>
        /// Assembles the General Identification group. Its eight fields, in order, are file name,
        /// test date, test time, job ID, customer, company, operator A and operator B.
        /// UpdateOperatorA and UpdateOperatorB compare new values against the operator entries of
        /// this group.
        /// </summary>
        internal static FastReporter.ContractLayer.Group BuildGeneralInformation(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            FieldCollection FieldCollection = new FieldCollection
            {
                BuildGeneralInformationFileName(measurement),
                BuildGeneralInformationTestDate(trace),
                BuildGeneralInformationTestTime(trace, measurement),
                BuildGeneralInformationJobId(trace, measurement),
                BuildGeneralInformationCustomer(trace, measurement),
                BuildGeneralInformationCompany(trace, measurement),
                BuildOperatorAField(trace, measurement),
                BuildOperatorBField(trace, measurement)
            };

            return new Group(Resources.GeneralIdentification, FieldCollection);
        }

        /// <summary>
        /// Builds the "Company" field from JobInformation.CompanyName. A single pulse trace becomes
        /// read-only when its test file is bidirectional. A bidirectional trace merges both halves.
        /// Any other trace type leaves the value unset.
        /// </summary>
        public static FastReporter.ContractLayer.Field BuildGeneralInformationCompany(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var companyField = new Field("Company", Resources.Company) {IsReadOnly = false};
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                if (measurement.TestFile.Direction == MeasurementDirection.Bidir)
                {
                    companyField.IsReadOnly = true;
                }

                // A single trace without JobInformation gives empty text, and so does a null
                // company name.
                if (singlePulseTrace.JobInformation != null)
                {
                    var jobInformationCompanyName = singlePulseTrace.JobInformation.CompanyName;
                    companyField.Value = jobInformationCompanyName ?? string.Empty;
                }
                else
                {
                    companyField.Value = string.Empty;
                }
            }
            else
            {
                if (trace is BidirectionalTrace bidirectionalTrace)
                {
                    var jobInformationCompanyNameAb = string.Empty;
                    var jobInformationCompanyNameBa = string.Empty;

                    // A half counts as empty when it has no JobInformation or no company name,
                    // which keeps the merge below free of nulls.
                    if (bidirectionalTrace.TraceAB.JobInformation != null &&
                        bidirectionalTrace.TraceAB.JobInformation.CompanyName != null)
                    {
                        jobInformationCompanyNameAb = bidirectionalTrace.TraceAB.JobInformation.CompanyName;
                    }

                    if (bidirectionalTrace.TraceBA.JobInformation != null &&
                        bidirectionalTrace.TraceBA.JobInformation.CompanyName != null)
                    {
                        jobInformationCompanyNameBa = bidirectionalTrace.TraceBA.JobInformation.CompanyName;
                    }

                    // For example, AB "Acme" with BA empty gives "Acme;". Two empty halves give
                    // empty text.
                    if (jobInformationCompanyNameAb.Equals(jobInformationCompanyNameBa))
                    {
                        companyField.Value = jobInformationCompanyNameAb;
                    }
                    else
                    {
                        companyField.Value = $"{jobInformationCompanyNameAb};{jobInformationCompanyNameBa}";
                    }
                }
            }

            return companyField;
        }

        /// <summary>
        /// Builds the "Customer" field from JobInformation.CustomerName. It uses the same read-only
        /// and bidirectional merge rules as the company field.
        /// </summary>
        public static FastReporter.ContractLayer.Field BuildGeneralInformationCustomer(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var customerField = new Field("Customer", Resources.Customer) {IsReadOnly = false};
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                if (measurement.TestFile.Direction == MeasurementDirection.Bidir)
                {
                    customerField.IsReadOnly = true;
                }

                if (singlePulseTrace.JobInformation != null)
                {
                    var jobInformationCustomerName = singlePulseTrace.JobInformation.CustomerName;
                    customerField.Value = jobInformationCustomerName ?? string.Empty;
                }
                else
                {
                    customerField.Value = string.Empty;
                }
            }
            else
            {
                // Each half falls back to empty text when JobInformation or its CustomerName is
                // null; then the usual equal-or-"AB;BA" merge applies.
                if (trace is BidirectionalTrace bidirectionalTrace)
                {
                    var jobInformationCustomerNameAb = string.Empty;
                    var jobInformationCustomerNameBa = string.Empty;

                    if (bidirectionalTrace.TraceAB.JobInformation != null &&
                        bidirectionalTrace.TraceAB.JobInformation.CustomerName != null)
                    {
                        jobInformationCustomerNameAb = bidirectionalTrace.TraceAB.JobInformation.CustomerName;
                    }

                    if (bidirectionalTrace.TraceBA.JobInformation != null &&
                        bidirectionalTrace.TraceBA.JobInformation.CustomerName != null)
                    {
                        jobInformationCustomerNameBa = bidirectionalTrace.TraceBA.JobInformation.CustomerName;
                    }

                    if (jobInformationCustomerNameAb.Equals(jobInformationCustomerNameBa))
                    {
                        customerField.Value = jobInformationCustomerNameAb;
                    }
                    else
                    {
                        customerField.Value = $"{jobInformationCustomerNameAb};{jobInformationCustomerNameBa}";
                    }
                }
            }

            return customerField;
        }

        /// <summary>
        /// Builds the editable "Job ID" field from JobInformation.Id. A single pulse trace from a
        /// bidirectional file becomes read-only. A bidirectional trace merges both halves.
        /// </summary>
        public static FastReporter.ContractLayer.Field BuildGeneralInformationJobId(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            var jobId = new Field("Job ID", Resources.JobID) {IsReadOnly = false};
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                if (measurement.TestFile.Direction == MeasurementDirection.Bidir)
                {
                    jobId.IsReadOnly = true;
                }

                if (singlePulseTrace.JobInformation != null)
                {
                    var jobInformationId = singlePulseTrace.JobInformation.Id;
                    jobId.Value = jobInformationId ?? string.Empty;
                }
                else
                {
                    jobId.Value = string.Empty;
                }
            }
            else
            {
                // Missing JobInformation or a null Id in a half counts as empty text. For example,
                // AB "J7" with BA "J7" gives "J7", and AB "J7" with BA missing gives "J7;".
                if (trace is BidirectionalTrace bidirectionalTrace)
                {
                    string JobInformationIdAb = string.Empty;
                    string JobInformationIdBa = string.Empty;

                    if (bidirectionalTrace.TraceAB.JobInformation != null &&
                        bidirectionalTrace.TraceAB.JobInformation.Id != null)
                    {
                        JobInformationIdAb = bidirectionalTrace.TraceAB.JobInformation.Id;
                        jobId.IsReadOnly = false;
                    }

                    if (bidirectionalTrace.TraceBA.JobInformation != null &&
                        bidirectionalTrace.TraceBA.JobInformation.Id != null)
                    {
                        JobInformationIdBa = bidirectionalTrace.TraceBA.JobInformation.Id;
                    }

                    if (JobInformationIdAb.Equals(JobInformationIdBa))
                    {
                        jobId.Value = JobInformationIdAb;
                    }
                    else
                    {
                        jobId.Value = $"{JobInformationIdAb};{JobInformationIdBa}";
                    }
                }
            }

            return jobId;
        }

        /// <summary>
        /// Formats the read-only test time through OtdrBaseFileProcessing.GetTime. It passes the
        /// measurement type and the "IDENTIFICATIONWINDOW" context along with the trace date.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationTestTime(
            Ralsanex.Kernos.Optical.Measure trace, IMeasurement measurement)
        {
            // The current time is the fallback when the trace is neither a single pulse trace nor
            // a bidirectional trace.
            DateTime testDate = DateTime.Now;
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                testDate = singlePulseTrace.Date;
            }
            else
            {
                if (trace is BidirectionalTrace bidirectionalTrace)
                {
                    testDate = bidirectionalTrace.Date;
                }
            }

            // GetTime gets measurement.MeasurementType here, whereas the per-direction variants
            // pass TestFile.FileType. Its result is converted with ToString before it is stored.
            var testDateTimeSb = OtdrBaseFileProcessing.GetTime(testDate, measurement.MeasurementType, "IDENTIFICATIONWINDOW");
            var generalInformationTestTime = new Field("Test time", Resources.TestTime, testDateTimeSb.ToString())
            {
                IsReadOnly = true
            };
            return generalInformationTestTime;
        }

        /// <summary>
        /// Builds the read-only test date from the trace date, formatted by GetDate. It uses the
        /// same fallback to the current time as the test time field.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationTestDate(
            Ralsanex.Kernos.Optical.Measure trace)
        {
            DateTime testDate;
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                testDate = singlePulseTrace.Date;
            }
            else
            {
                // Any trace other than the two known types falls back to DateTime.Now.
                testDate = trace is BidirectionalTrace bidirectionalTrace ? bidirectionalTrace.Date : DateTime.Now;
            }
            var generalInformationTestDate = new Field("Test date", Resources.TestDate, OtdrBaseFileProcessing.GetDate(testDate))
            {
                IsReadOnly = true
            };
            return generalInformationTestDate;
        }

        /// <summary>
        /// Shows only the file name of the test file, without its directory. For example, a path
        /// like runs\trace1.sor gives trace1.sor.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationFileName(IMeasurement measurement)
        {
            return new Field("FileName", Resources.FileName, Path.GetFileName(measurement.TestFile.FileName))
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Returns the comment group for the AB half shown alone. The comment comes from GetComment
        /// on TraceAB, and IsReadOnly keeps the Field default.
        /// </summary>
        public static FastReporter.ContractLayer.Group BuildAdditionalInformationForTraceAToB(
            BidirectionalTrace trace)
        {
            var fields = new FieldCollection();
            var commentsField = new Field("Comments", Resources.Comments)
            {
                Value = GetComment(trace.TraceAB)
            };
            fields.Add(commentsField);
            return new Group(Resources.AdditionalInformation, fields);
        }

        /// <summary>
        /// Assembles the Location B group for the AB half from five fields in order: location B,
        /// operator B, unit model, unit serial number and calibration date B. Every field is
        /// sourced from TraceAB.
        /// </summary>
        public static FastReporter.ContractLayer.Group BuildLocationBGroupForTraceAToB(
            BidirectionalTrace trace, IMeasurement measurement)
        {
            var fieldCollection = new FieldCollection
            {
                BuildLocationBFieldForTraceAToB(measurement),
                BuildOperatorBFieldForTraceAToB(trace),
                BuildUnitModelBFieldForTraceAToB(trace),
                BuildUnitSerialNumberBFieldForTraceAToB(trace),
                BuildUnitCalibrationDateBFieldForTraceAToB(trace)
            };
            return new Group(Resources.LocationB, fieldCollection);
        }

        /// <summary>
        /// The serial comes from TraceAB.UnitA, and UnitA must be non-null or the read throws.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildUnitSerialNumberBFieldForTraceAToB(
            BidirectionalTrace trace)
        {
            var unitSerialnoBField = new Field("Unit Serial Number", Resources.UnitSerialNumber);
            string unitSerialNumberB = trace.TraceAB.UnitA.SerialNumber;
            unitSerialnoBField.Value = unitSerialNumberB ?? string.Empty;
            unitSerialnoBField.IsReadOnly = true;
            return unitSerialnoBField;
        }

        /// <summary>
        /// The model comes from TraceAB.UnitA, the same unit the A-side model field reads.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildUnitModelBFieldForTraceAToB(BidirectionalTrace trace)
        {
            var unitModelBField = new Field("Unit model", Resources.UnitModel);
            string unitModelB = trace.TraceAB.UnitA.ModelName;
            unitModelBField.Value = unitModelB ?? string.Empty;
            unitModelBField.IsReadOnly = true;
            return unitModelBField;
        }

        /// <summary>
        /// Keyed "Operator B" so that UpdateIdentificationInformation routes edits to
        /// UpdateOperatorB, but labelled with the generic Resources.Operator. The value is empty
        /// without JobInformation.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildOperatorBFieldForTraceAToB(BidirectionalTrace trace)
        {
            var operatorBField = new Field("Operator B", Resources.Operator);
            if (trace.TraceAB.JobInformation != null)
            {
                var operatorB = trace.TraceAB.OperatorB;
                operatorBField.Value = operatorB ?? string.Empty;
            }
            else
            {
                operatorBField.Value = string.Empty;
            }

            return operatorBField;
        }

        /// <summary>
        /// Keyed "Location B" for the update dispatcher. The value is read from
        /// measurement.MeasurementReaderObject, which must be a BidirectionalTrace, and not from a
        /// trace parameter.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildLocationBFieldForTraceAToB(IMeasurement measurement)
        {
            var locationBField = new Field("Location B", Resources.Location);
            string locationB = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.FiberInformation
                .LocationB;
            locationBField.Value = locationB ?? string.Empty;
            return locationBField;
        }

        /// <summary>
        /// Assembles the Location A group for the AB half from five fields in order: location A,
        /// operator A, unit model, unit serial number and calibration date A.
        /// </summary>
        public static FastReporter.ContractLayer.Group BuildLocationAGroupForTraceAToB(
            BidirectionalTrace trace, IMeasurement measurement)
        {
            var fieldCollection = new FieldCollection
            {
                BuildLocationAFieldForTraceAToB(measurement),
                BuildOperatorAFieldForTraceAToB(trace),
                BuildUnitModelAFieldForTraceAToB(trace),
                BuildUnitSerialNumberAFieldForTraceAToB(trace),
                BuildUnitCalibrationDateAFieldForTraceAToB(trace)
            };
            return new Group(Resources.LocationA, fieldCollection);
        }

        /// <summary>
        /// Read-only unit model taken from TraceAB.UnitA, which must be non-null.
        /// </summary>
        private static Field BuildUnitModelAFieldForTraceAToB(BidirectionalTrace trace)
        {
            var unitModelAField = new Field("Unit model", Resources.UnitModel);
            string unitModelA = trace.TraceAB.UnitA.ModelName;
            unitModelAField.Value = unitModelA ?? string.Empty;
            unitModelAField.IsReadOnly = true;
            return unitModelAField;
        }

        /// <summary>
        /// Read-only unit serial number taken from TraceAB.UnitA; a null serial gives empty text.
        /// </summary>
        private static Field BuildUnitSerialNumberAFieldForTraceAToB(BidirectionalTrace trace)
        {
            var unitSerialnoAField = new Field("Unit Serial Number", Resources.UnitSerialNumber);
            string unitSerialNumberA = trace.TraceAB.UnitA.SerialNumber;
            unitSerialnoAField.Value = unitSerialNumberA ?? string.Empty;
            unitSerialnoAField.IsReadOnly = true;
            return unitSerialnoAField;
        }

        /// <summary>
        /// Keyed "Operator A" for the dispatcher. It reads TraceAB.OperatorA only when the AB half
        /// has JobInformation.
        /// </summary>
        private static Field BuildOperatorAFieldForTraceAToB(BidirectionalTrace trace)
        {
            var operatorAField = new Field("Operator A", Resources.Operator);
            if (trace.TraceAB.JobInformation != null)
            {
                var operatorA = trace.TraceAB.OperatorA;
                operatorAField.Value = operatorA ?? string.Empty;
            }
            else
            {
                operatorAField.Value = string.Empty;
            }

            return operatorAField;
        }

        /// <summary>
        /// Location A for the AB half, read through MeasurementReaderObject, which must be a
        /// BidirectionalTrace.
        /// </summary>
        private static Field BuildLocationAFieldForTraceAToB(IMeasurement measurement)
        {
            var locationAField = new Field("Location A", Resources.Location);
            string locationA = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.FiberInformation
                .LocationA;
            locationAField.Value = locationA ?? string.Empty;
            return locationAField;
        }

        /// <summary>
        /// Assembles the General Identification group for the AB half. Its eight fields, in order,
        /// are file name, date, time, job ID, cable ID, fiber ID, customer and company. Unlike
        /// BuildGeneralInformation it has no operators, and it adds cable and fiber IDs under the
        /// keys "CABLE_ID" and "Fiber ID", which the update dispatcher recognises.
        /// </summary>
        public static FastReporter.ContractLayer.Group BuildGeneralInformationForTraceAToB(
            BidirectionalTrace trace, IMeasurement measurement)
        {
            var fields = new FieldCollection
            {
                BuildGeneralInformationFileNameForTraceAToB(measurement),
                BuildGeneralInformationTestDateForTraceAToB(trace),
                BuildGeneralInformationTestTimeForTraceAToB(trace, measurement),
                BuildGeneralInformationJobIdForTraceAToB(trace),
                BuildGeneralInformationCableIdForTraceAToB(measurement),
                BuildGeneralInformationFiberIdForTraceAToB(measurement),
                BuildGeneralInformationCustomerForTraceAToB(trace),
                BuildGeneralInformationCompanyForTraceAToB(trace)
            };
            return new Group(Resources.GeneralIdentification, fields);
        }

        /// <summary>
        /// Company name of the AB half; it is empty when that half has no JobInformation.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationCompanyForTraceAToB(
            BidirectionalTrace trace)
        {
            var companyField = new Field("Company", Resources.Company);
            if (trace.TraceAB.JobInformation != null)
            {
                var jobInformationCompanyName = trace.TraceAB.JobInformation.CompanyName;
                companyField.Value = jobInformationCompanyName ?? string.Empty;
            }
            else
            {
                companyField.Value = string.Empty;
            }

            return companyField;
        }

        /// <summary>
        /// Customer name of the AB half; it is empty when that half has no JobInformation.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationCustomerForTraceAToB(
            BidirectionalTrace trace)
        {
            var customerField = new Field("Customer", Resources.Customer);
            if (trace.TraceAB.JobInformation != null)
            {
                var jobInformationCustomerName = trace.TraceAB.JobInformation.CustomerName;
                customerField.Value = jobInformationCustomerName ?? string.Empty;
            }
            else
            {
                customerField.Value = string.Empty;
            }

            return customerField;
        }

        /// <summary>
        /// Fiber ID of the AB half, read from MeasurementReaderObject, which must be a
        /// BidirectionalTrace.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationFiberIdForTraceAToB(
            IMeasurement measurement)
        {
            var fiberIdField = new Field("Fiber ID", Resources.FiberId);
            string fiberId = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.FiberInformation.Id;
            fiberIdField.Value = fiberId ?? string.Empty;
            return fiberIdField;
        }

        /// <summary>
        /// Keyed "CABLE_ID" and labelled with Resources.CableId. The cable ID comes from the AB
        /// half of MeasurementReaderObject.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationCableIdForTraceAToB(
            IMeasurement measurement)
        {
            var cableIdField = new Field("CABLE_ID", Resources.CableId);
            string cableId = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceAB.CableInformation.Id;
            cableIdField.Value = cableId ?? string.Empty;
            return cableIdField;
        }

        /// <summary>
        /// Job ID of the AB half. It is explicitly editable, unlike the test date and time fields.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationJobIdForTraceAToB(
            BidirectionalTrace trace)
        {
            var jobId = new Field("Job ID", Resources.JobID);
            if (trace.TraceAB.JobInformation != null)
            {
                var jobInformationId = trace.TraceAB.JobInformation.Id;
                jobId.Value = jobInformationId ?? string.Empty;
            }
            else
            {
                jobId.Value = string.Empty;
            }

            jobId.IsReadOnly = false;
            return jobId;
        }

        private static FastReporter.ContractLayer.Field BuildGeneralInformationTestTimeForTraceAToB(
            BidirectionalTrace trace, IMeasurement measurement)
        {
            // Passes TestFile.FileType to GetTime instead of MeasurementType, together with the AB
            // half's own date.
            var testDateTimeSb = OtdrBaseFileProcessing.GetTime(trace.TraceAB.Date, measurement.TestFile.FileType, "IDENTIFICATIONWINDOW");
            var generalInformationTestTime = new Field("Test time", Resources.TestTime, testDateTimeSb.ToString())
            {
                IsReadOnly = true
            };
            return generalInformationTestTime;
        }

        /// <summary>
        /// Uses the AB half's own date, so the two directions of one bidirectional file can show
        /// different dates.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationTestDateForTraceAToB(
            BidirectionalTrace trace)
        {
            var generalInformationTestDate = new Field("Test date", Resources.TestDate,
                OtdrBaseFileProcessing.GetDate(trace.TraceAB.Date))
            {
                IsReadOnly = true
            };
            return generalInformationTestDate;
        }

        /// <summary>
        /// File name for the AB half. It prefers OtdrFile.FileNameAToB and falls back to the test
        /// file's own name.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationFileNameForTraceAToB(
            IMeasurement measurement)
        {
            // The as-cast gives null for a test file that is not an OtdrFile; that null, like an
            // empty name, selects the fallback below.
            string fileName = (measurement.TestFile as OtdrFile)?.FileNameAToB;
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = measurement.TestFile.FileName;
            }

            return new Field("FileName", Resources.FileName, Path.GetFileName(fileName))
            {
                IsReadOnly = true
            };
        }


        /// <summary>
        /// Returns the comment group for the BA half shown alone, built with GetComment on TraceBA.
        /// </summary>
        public static FastReporter.ContractLayer.Group BuildAdditionalInformationForTraceBToA(
            BidirectionalTrace trace)
        {
            var fields = new FieldCollection();
            var commentsField = new Field("Comments", Resources.Comments)
            {
                Value = GetComment(trace.TraceBA)
            };
            fields.Add(commentsField);
            return new Group(Resources.AdditionalInformation, fields);
        }

        /// <summary>
        /// Assembles the Location B group for the BA half: location B, operator B, unit model, unit
        /// serial number and calibration date B, each read from TraceBA.
        /// </summary>
        public static FastReporter.ContractLayer.Group BuildLocationBGroupForTraceBToA(
            BidirectionalTrace trace, IMeasurement measurement)
        {
            var fieldCollection = new FieldCollection
            {
                BuildLocationBFieldForTraceBToA(measurement),
                BuildOperatorBFieldForTraceBToA(trace),
                BuildUnitModelBFieldForTraceBToA(trace),
                BuildUnitSerialNumberBFieldForTraceBToA(trace),
                BuildCalibrationDateBFieldForTraceBToA(trace)
            };
            return new Group(Resources.LocationB, fieldCollection);
        }

        /// <summary>
        /// Read-only unit serial number from TraceBA.UnitA, which must be non-null.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildUnitSerialNumberBFieldForTraceBToA(
            BidirectionalTrace trace)
        {
            var unitSerialnoBField = new Field("Unit Serial Number", Resources.UnitSerialNumber);
            string unitSerialNumberB = trace.TraceBA.UnitA.SerialNumber;
            unitSerialnoBField.Value = unitSerialNumberB ?? string.Empty;
            unitSerialnoBField.IsReadOnly = true;
            return unitSerialnoBField;
        }

        /// <summary>
        /// Read-only unit model from TraceBA.UnitA.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildUnitModelBFieldForTraceBToA(BidirectionalTrace trace)
        {
            var unitModelBField = new Field("Unit model", Resources.UnitModel);
            string unitModelB = trace.TraceBA.UnitA.ModelName;
            unitModelBField.Value = unitModelB ?? string.Empty;
            unitModelBField.IsReadOnly = true;
            return unitModelBField;
        }

        /// <summary>
        /// Operator B of the BA half, shown only when that half has JobInformation.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildOperatorBFieldForTraceBToA(BidirectionalTrace trace)
        {
            var operatorBField = new Field("Operator B", Resources.Operator);
            if (trace.TraceBA.JobInformation != null)
            {
                var operatorB = trace.TraceBA.OperatorB;
                operatorBField.Value = operatorB ?? string.Empty;
            }
            else
            {
                operatorBField.Value = string.Empty;
            }

            return operatorBField;
        }

        /// <summary>
        /// Location B of the BA half, read through MeasurementReaderObject as a BidirectionalTrace.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildLocationBFieldForTraceBToA(IMeasurement measurement)
        {
            var locationBField = new Field("Location B", Resources.Location);
            string locationB = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.FiberInformation
                .LocationB;
            locationBField.Value = locationB ?? string.Empty;
            return locationBField;
        }

        /// <summary>
        /// Assembles the Location A group for the BA half: location A, operator A, unit model, unit
        /// serial number and calibration date A.
        /// </summary>
        public static FastReporter.ContractLayer.Group BuildLocationAGroupForTraceBToA(
            BidirectionalTrace trace, IMeasurement measurement)
        {
            var fieldCollection = new FieldCollection
            {
                BuildLocationAFieldForTraceBToA(measurement),
                BuildOperatorAFieldForTraceBToA(trace),
                BuildUnitModelAFieldForTraceBToA(trace),
                BuildUnitSerialNumberAFieldForTraceBToA(trace),
                BuildCalibrationDateAFieldForTraceBToA(trace)
            };
            return new Group(Resources.LocationA, fieldCollection);
        }

        /// <summary>
        /// Unit model from TraceBA.UnitA, the same unit the B-side model of this half reads.
        /// </summary>
        private static Field BuildUnitModelAFieldForTraceBToA(BidirectionalTrace trace)
        {
            var unitModelAField = new Field("Unit model", Resources.UnitModel);
            string unitModelA = trace.TraceBA.UnitA.ModelName;
            unitModelAField.Value = unitModelA ?? string.Empty;
            unitModelAField.IsReadOnly = true;
            return unitModelAField;
        }

        /// <summary>
        /// Unit serial number from TraceBA.UnitA; a null serial gives empty text.
        /// </summary>
        private static Field BuildUnitSerialNumberAFieldForTraceBToA(BidirectionalTrace trace)
        {
            var unitSerialnoAField = new Field("Unit Serial Number", Resources.UnitSerialNumber);
            string unitSerialNumberA = trace.TraceBA.UnitA.SerialNumber;
            unitSerialnoAField.Value = unitSerialNumberA ?? string.Empty;
            unitSerialnoAField.IsReadOnly = true;
            return unitSerialnoAField;
        }

        /// <summary>
        /// Operator A of the BA half, gated on its JobInformation.
        /// </summary>
        private static Field BuildOperatorAFieldForTraceBToA(BidirectionalTrace trace)
        {
            var operatorAField = new Field("Operator A", Resources.Operator);
            if (trace.TraceBA.JobInformation != null)
            {
                var operatorA = trace.TraceBA.OperatorA;
                operatorAField.Value = operatorA ?? string.Empty;
            }
            else
            {
                operatorAField.Value = string.Empty;
            }

            return operatorAField;
        }

        /// <summary>
        /// Location A of the BA half, read through MeasurementReaderObject.
        /// </summary>
        private static Field BuildLocationAFieldForTraceBToA(IMeasurement measurement)
        {
            var locationAField = new Field("Location A", Resources.Location);
            string locationA = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.FiberInformation
                .LocationA;
            locationAField.Value = locationA ?? string.Empty;
            return locationAField;
        }

        /// <summary>
        /// Assembles the General Identification group for the BA half, using the same eight fields
        /// in the same order as the AB variant.
        /// </summary>
        public static FastReporter.ContractLayer.Group BuildGeneralInformationForTraceBToA(
            BidirectionalTrace trace, IMeasurement measurement)
        {
            var fields = new FieldCollection
            {
                BuildGeneralInformationFileNameForTraceBToA(measurement),
                BuildGeneralInformationTestDateForTraceBToA(trace),
                BuildGeneralInformationTestTimeForTraceBToA(trace, measurement),
                BuildGeneralInformationJobIdForTraceBToA(trace),
                BuildGeneralInformationCableIdForTraceBToA(measurement),
                BuildGeneralInformationFiberIdForTraceBToA(measurement),
                BuildGeneralInformationCustomerForTraceBToA(trace),
                BuildGeneralInformationCompanyForTraceBToA(trace)
            };
            return new Group(Resources.GeneralIdentification, fields);
        }

        /// <summary>
        /// Company name of the BA half; it is empty without JobInformation.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationCompanyForTraceBToA(
            BidirectionalTrace trace)
        {
            var companyField = new Field("Company", Resources.Company);
            if (trace.TraceBA.JobInformation != null)
            {
                var jobInformationCompanyName = trace.TraceBA.JobInformation.CompanyName;
                companyField.Value = jobInformationCompanyName ?? string.Empty;
            }
            else
            {
                companyField.Value = string.Empty;
            }

            return companyField;
        }

        /// <summary>
        /// Customer name of the BA half; it is empty without JobInformation.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationCustomerForTraceBToA(
            BidirectionalTrace trace)
        {
            var customerField = new Field("Customer", Resources.Customer);
            if (trace.TraceBA.JobInformation != null)
            {
                var jobInformationCustomerName = trace.TraceBA.JobInformation.CustomerName;
                customerField.Value = jobInformationCustomerName ?? string.Empty;
            }
            else
            {
                customerField.Value = string.Empty;
            }

            return customerField;
        }

        /// <summary>
        /// Fiber ID of the BA half, read from MeasurementReaderObject as a BidirectionalTrace.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationFiberIdForTraceBToA(
            IMeasurement measurement)
        {
            var fiberIdField = new Field("Fiber ID", Resources.FiberId);
            string fiberId = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.FiberInformation.Id;
            fiberIdField.Value = fiberId ?? string.Empty;
            return fiberIdField;
        }

        /// <summary>
        /// Cable ID of the BA half, keyed "CABLE_ID" for the update dispatcher.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationCableIdForTraceBToA(
            IMeasurement measurement)
        {
            var cableIdField = new Field("CABLE_ID", Resources.CableId);
            string cableId = ((BidirectionalTrace)measurement.MeasurementReaderObject).TraceBA.CableInformation.Id;
            cableIdField.Value = cableId ?? string.Empty;
            return cableIdField;
        }

        /// <summary>
        /// Job ID of the BA half, explicitly editable.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationJobIdForTraceBToA(
            BidirectionalTrace trace)
        {
            var jobId = new Field("Job ID", Resources.JobID);
            if (trace.TraceBA.JobInformation != null)
            {
                var jobInformationId = trace.TraceBA.JobInformation.Id;
                jobId.Value = jobInformationId ?? string.Empty;
            }
            else
            {
                jobId.Value = string.Empty;
            }

            jobId.IsReadOnly = false;
            return jobId;
        }

        private static FastReporter.ContractLayer.Field BuildGeneralInformationTestTimeForTraceBToA(
            BidirectionalTrace trace, IMeasurement measurement)
        {
            // Uses TraceBA.Date with the test file type and the "IDENTIFICATIONWINDOW" context.
            var testDateTimeSb = OtdrBaseFileProcessing.GetTime(trace.TraceBA.Date, measurement.TestFile.FileType, "IDENTIFICATIONWINDOW");
            var generalInformationTestTime = new Field("Test time", Resources.TestTime, testDateTimeSb.ToString())
            {
                IsReadOnly = true
            };
            return generalInformationTestTime;
        }

        /// <summary>
        /// Read-only test date taken from the BA half's own date.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationTestDateForTraceBToA(
            BidirectionalTrace trace)
        {
            var generalInformationTestDate = new Field("Test date", Resources.TestDate,
                OtdrBaseFileProcessing.GetDate(trace.TraceBA.Date))
            {
                IsReadOnly = true
            };
            return generalInformationTestDate;
        }

        /// <summary>
        /// File name for the BA half. It prefers OtdrFile.FileNameBToA and falls back to the test
        /// file name when that name is empty or the file is not an OtdrFile.
        /// </summary>
        private static FastReporter.ContractLayer.Field BuildGeneralInformationFileNameForTraceBToA(
            IMeasurement measurement)
        {
            string fileName = (measurement.TestFile as OtdrFile)?.FileNameBToA;
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = measurement.TestFile.FileName;
            }

            return new Field("FileName", Resources.FileName, Path.GetFileName(fileName))
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Routes an edited field to the matching Update method by its internal name. Names that
        /// are not listed, such as "Test date", "Unit model" or "Identifiers1", are ignored without
        /// any change. Each key here must match the name a Build method gave the field.
        /// </summary>
        public static void UpdateIdentificationInformation
            (FastReporter.ContractLayer.Field field, IMeasurement measurement)
        {
            switch (field.Name)
            {
                case "Job ID":
                    UpdateJobId(field, measurement);
                    break;
                case "CABLE_ID":
                    UpdateCableId(field, measurement);
                    break;
                case "Fiber ID":
                    UpdateFiberId(field, measurement);
                    break;
                case "Customer":
                    UpdateCustomer(field, measurement);
                    break;
                case "Company":
                    UpdateCompany(field, measurement);
                    break;
                case "Location A":
                    UpdateLocationA(field, measurement);
                    break;
                case "Operator A":
                    UpdateOperatorA(field, measurement);
                    break;
                case "Location B":
                    UpdateLocationB(field, measurement);
                    break;
                case "Operator B":
                    UpdateOperatorB(field, measurement);
                    break;
                case "Comments":
                    UpdateComments(field, measurement);
                    break;
            }
        }


        /// <summary>
        /// Stores an edited comment. Unlike the other updates, this one touches only this
        /// measurement and not the other measurements of the test file. It writes the value into
        /// the measurement's Comments field, then into its trace.
        /// </summary>
        private static void UpdateComments(FastReporter.ContractLayer.Field field, IMeasurement measurement1)
        {
            // The reader object is cast to Measure before it is type-tested, so any other object
            // type throws here.
            Ralsanex.Kernos.Optical.Measure Measure = (Ralsanex.Kernos.Optical.Measure)measurement1.MeasurementReaderObject;
            // The stored Comments entry is overwritten every time, with no check for an unchanged
            // value.
            measurement1.MeasurementData[Resources.Identification].GroupsList[Resources.AdditionalInformation].Fields["Comments"].Value = field.Value;
            if (Measure is SinglePulseTrace)
            {
                UpdateComment(field, (Ralsanex.Otdr.SinglePulseTrace)measurement1.MeasurementReaderObject);
            }
            else
            {
                if (Measure is BidirectionalTrace)
                {
                    // Both halves of a bidirectional trace receive the same text, so the merged
                    // comment later shows it once.
                    UpdateComment(field, ((BidirectionalTrace)measurement1.MeasurementReaderObject).TraceAB);
                    UpdateComment(field, ((BidirectionalTrace)measurement1.MeasurementReaderObject).TraceBA);
                }
            }
        }

        /// <summary>
        /// Pushes a new Operator B into every measurement of the same test file, including this
        /// one. Nothing happens when the value already stored in this measurement's General
        /// Identification "Operator B" entry equals the new one, compared as strings. Both Values
        /// must be non-null for ToString.
        /// </summary>
        private static void UpdateOperatorB(Ralsanex.FastReporter.ContractLayer.Field field, IMeasurement measurement1)
        {
            if (measurement1.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                .Fields["Operator B"].Value.ToString() != field.Value.ToString())
            {
                // For every measurement of the file, the code updates the Location B group entry,
                // the window's plug-specific entry and the trace itself. It indexes these entries
                // in each measurement without checking that they exist.
                foreach (var item in measurement1.TestFile.Measurements)
                {
                    item.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB]
                        .Fields["Operator B"].Value = field.Value;
                    item.MeasurementWindowInfo.PlugSpecificFields["Operator B"].Value = field.Value;
                    Ralsanex.Kernos.Optical.Measure Measure = (Ralsanex.Kernos.Optical.Measure)item.MeasurementReaderObject;
                    if (Measure is SinglePulseTrace)
                    {
                        ((Ralsanex.Otdr.SinglePulseTrace)item.MeasurementReaderObject).OperatorB =
                                field.Value.ToString();
                        // continue skips the bidirectional test, because a single pulse trace is
                        // already handled.
                        continue;
                    }
                    // A bidirectional trace gets the same operator on both halves, so a later
                    // merge shows one value instead of "AB;BA".
                    if (Measure is BidirectionalTrace)
                    {
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.OperatorB =
                                field.Value.ToString();
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.OperatorB =
                                field.Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a new Location B into every measurement of the file when it differs from the
        /// stored General Identification "Location B" entry. The value goes to each item's Location
        /// B group entry, its plug-specific entry and FiberInformation.LocationB of its trace.
        /// </summary>
        private static void UpdateLocationB(FastReporter.ContractLayer.Field field, IMeasurement measurement1)
        {
            if (measurement1.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                .Fields["Location B"].Value.ToString() != field.Value.ToString())
            {
                foreach (var item in measurement1.TestFile.Measurements)
                {
                    Ralsanex.Kernos.Optical.Measure Measure = (Ralsanex.Kernos.Optical.Measure)item.MeasurementReaderObject;
                    item.MeasurementData[Resources.Identification].GroupsList[Resources.LocationB]
                        .Fields["Location B"].Value = field.Value;
                    item.MeasurementWindowInfo.PlugSpecificFields["Location B"].Value = field.Value;
                    // Single-direction traces get the location directly; bidirectional traces get
                    // it on both halves. Other types only have their field entries updated.
                    if (Measure is SinglePulseTrace)
                    {
                        ((SinglePulseTrace)item.MeasurementReaderObject).FiberInformation.LocationB =
                            field.Value.ToString();
                    }
                    else if (Measure is BidirectionalTrace)
                    {
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.FiberInformation.LocationB =
                            field.Value.ToString();
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.FiberInformation.LocationB =
                            field.Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a new Operator A into every measurement of the file. The change test uses the
        /// General Identification "Operator A" entry, but the values are written into the Location
        /// A group entry, the plug-specific entry and the trace.
        /// </summary>
        private static void UpdateOperatorA(FastReporter.ContractLayer.Field field, IMeasurement measurement1)
        {
            if (measurement1.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                .Fields["Operator A"].Value.ToString() !=
                field.Value.ToString())
            {
                foreach (var item in measurement1.TestFile.Measurements)
                {
                    Ralsanex.Kernos.Optical.Measure Measure = (Ralsanex.Kernos.Optical.Measure)item.MeasurementReaderObject;
                    item.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA]
                        .Fields["Operator A"].Value = field.Value;
                    // The plug-specific window entry is updated before the trace, so both field
                    // copies change even if the reader object is neither trace type.
                    item.MeasurementWindowInfo.PlugSpecificFields["Operator A"].Value = field.Value;
                    if (Measure is SinglePulseTrace)
                    {
                        ((SinglePulseTrace)item.MeasurementReaderObject).OperatorA =
                            field.Value.ToString();
                        continue;
                    }
                    if (Measure is BidirectionalTrace)
                    {
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.OperatorA =
                            field.Value.ToString();
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.OperatorA =
                            field.Value.ToString();
                    }

                }
            }
        }

        /// <summary>
        /// Pushes a new Location A into every measurement of the same test file. It writes the
        /// Location A group entry, the plug-specific entry and FiberInformation.LocationA of the
        /// trace or of both halves.
        /// </summary>
        private static void UpdateLocationA(FastReporter.ContractLayer.Field field, IMeasurement measurement1)
        {
            if (measurement1.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                .Fields["Location A"].Value.ToString() !=
                field.Value.ToString())
            {
                foreach (var item in measurement1.TestFile.Measurements)
                {
                    Ralsanex.Kernos.Optical.Measure Measure = (Ralsanex.Kernos.Optical.Measure)item.MeasurementReaderObject;
                    item.MeasurementData[Resources.Identification].GroupsList[Resources.LocationA]
                        .Fields["Location A"].Value = field.Value;
                    item.MeasurementWindowInfo.PlugSpecificFields["Location A"].Value = field.Value;
                    if (Measure is SinglePulseTrace)
                    {
                        ((SinglePulseTrace)item.MeasurementReaderObject).FiberInformation.LocationA =
                            field.Value.ToString();
                    }
                    else if (Measure is BidirectionalTrace)
                    {
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.FiberInformation.LocationA =
                            field.Value.ToString();
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.FiberInformation.LocationA =
                            field.Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a new company name into every measurement of the file when it differs from the
        /// stored value. It writes the General Identification entry, the window's
        /// MeasurementsIdFields entry and JobInformation.CompanyName.
        /// </summary>
        private static void UpdateCompany(FastReporter.ContractLayer.Field field, IMeasurement measurement1)
        {
            if (measurement1.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                .Fields["Company"].Value.ToString() != field.Value.ToString())
            {
                foreach (var item in measurement1.TestFile.Measurements)
                {
                    Ralsanex.Kernos.Optical.Measure Measure = (Ralsanex.Kernos.Optical.Measure)item.MeasurementReaderObject;
                    item.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                        .Fields["Company"].Value = field.Value;
                    item.MeasurementWindowInfo.MeasurementsIdFields["Company"].Value = field.Value;
                    if (Measure is SinglePulseTrace)
                    {
                        // Creating JobInformation here lets the next assignment succeed on traces
                        // that were read without job data.
                        if (((SinglePulseTrace)item.MeasurementReaderObject).JobInformation == null)
                        {
                            ((SinglePulseTrace)item.MeasurementReaderObject).JobInformation = new JobInformation();
                        }

                        ((SinglePulseTrace)item.MeasurementReaderObject).JobInformation.CompanyName =
                            field.Value.ToString();
                    }
                    else if (Measure is BidirectionalTrace)
                    {
                        // Each half is checked separately, because one half may have
                        // JobInformation while the other does not.
                        if (((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.JobInformation == null)
                        {
                            ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.JobInformation =
                                new JobInformation();
                        }

                        if (((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.JobInformation == null)
                        {
                            ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.JobInformation =
                                new JobInformation();
                        }

                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.JobInformation.CompanyName =
                            field.Value.ToString();
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.JobInformation.CompanyName =
                            field.Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a new customer name into every measurement of the file. It uses the same steps as
        /// UpdateCompany but writes CustomerName.
        /// </summary>
        private static void UpdateCustomer(FastReporter.ContractLayer.Field field, IMeasurement measurement1)
        {
            if (measurement1.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                .Fields["Customer"].Value.ToString() !=
                field.Value.ToString())
            {
                foreach (var item in measurement1.TestFile.Measurements)
                {
                    Ralsanex.Kernos.Optical.Measure Measure = (Ralsanex.Kernos.Optical.Measure)item.MeasurementReaderObject;
                    item.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                        .Fields["Customer"].Value = field.Value;
                    item.MeasurementWindowInfo.MeasurementsIdFields["Customer"].Value = field.Value;
                    if (Measure is SinglePulseTrace)
                    {
                        if (((SinglePulseTrace)item.MeasurementReaderObject).JobInformation == null)
                        {
                            ((SinglePulseTrace)item.MeasurementReaderObject).JobInformation = new JobInformation();
                        }

                        ((SinglePulseTrace)item.MeasurementReaderObject).JobInformation.CustomerName =
                            field.Value.ToString();
                    }
                    else if (Measure is BidirectionalTrace)
                    {
                        // JobInformation is created per half where it is missing, before
                        // CustomerName is written to both halves.
                        if (((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.JobInformation == null)
                        {
                            ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.JobInformation =
                                new JobInformation();
                        }

                        if (((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.JobInformation == null)
                        {
                            ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.JobInformation =
                                new JobInformation();
                        }

                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.JobInformation.CustomerName =
                            field.Value.ToString();
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.JobInformation.CustomerName =
                            field.Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a new fiber ID into every measurement of the file. The change test and every
        /// field write use the Identifiers group entry "Identifiers1", even though the edit arrives
        /// under the name "Fiber ID".
        /// </summary>
        private static void UpdateFiberId(FastReporter.ContractLayer.Field field,
            IMeasurement measurement1)
        {
            if (measurement1.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers]
                .Fields["Identifiers1"].Value.ToString() !=
                field.Value.ToString())
            {
                foreach (var item in measurement1.TestFile.Measurements)
                {
                    item.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers]
                        .Fields["Identifiers1"].Value = field.Value;
                    // For an "OTDR" test file the reader object must be a Trace. Its
                    // FiberInformation.Id is set, and then every measurement of that item's test
                    // file has its "Identifiers1" entry and its identifiers text refreshed.
                    if (item.TestFile.FileType == "OTDR")
                    {
                        ((Trace)item.MeasurementReaderObject).FiberInformation.Id =
                            field.Value.ToString();
                        foreach (var measurement in item.TestFile.Measurements)
                        {
                            measurement.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers]
                                .Fields["Identifiers1"].Value = field.Value;
                            // Every inner measurement receives identifiers text computed from the
                            // outer item, not from itself. The text is computed after that item's
                            // fiber ID is stored.
                            measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                                Utilities.GetIdentifiers(item);
                        }

                        // continue keeps an OTDR item out of the BDR branch below.
                        continue;
                    }

                    if (item.TestFile.FileType == "BDR")
                    {
                        // Only a Bidir item in a BDR file has its trace IDs changed, on both
                        // halves. An AB or BA item there only has its field entries refreshed.
                        if (item.Direction == MeasurementDirection.Bidir)
                        {
                            ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.FiberInformation.Id =
                                field.Value.ToString();
                            ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.FiberInformation.Id =
                                field.Value.ToString();
                        }

                        // The identifiers text is recomputed after the trace IDs are stored.
                        item.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                            Utilities.GetIdentifiers(item);
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a new cable ID into every measurement of the file when it differs from the stored
        /// General Identification "CABLE_ID" entry. It writes that entry and CableInformation.Id of
        /// the trace or of both halves. No window entry is updated.
        /// </summary>
        private static void UpdateCableId(FastReporter.ContractLayer.Field field, IMeasurement measurement1)
        {
            if (measurement1.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                .Fields["CABLE_ID"].Value.ToString() !=
                field.Value.ToString())
            {
                foreach (var item in measurement1.TestFile.Measurements)
                {
                    Ralsanex.Kernos.Optical.Measure Measure = (Ralsanex.Kernos.Optical.Measure)item.MeasurementReaderObject;
                    item.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                        .Fields["CABLE_ID"].Value = field.Value;
                    if (Measure is SinglePulseTrace)
                    {
                        ((SinglePulseTrace)item.MeasurementReaderObject).CableInformation.Id =
                            field.Value.ToString();
                    }
                    else if (Measure is BidirectionalTrace)
                    {
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.CableInformation.Id =
                            field.Value.ToString();
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.CableInformation.Id =
                            field.Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a new job ID into every measurement of the file. It writes the General
        /// Identification entry, the window's MeasurementsIdFields "Job ID" entry and
        /// JobInformation.Id, creating JobInformation where it is missing.
        /// </summary>
        private static void UpdateJobId(FastReporter.ContractLayer.Field field, IMeasurement measurement1)
        {
            if (measurement1.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                .Fields["Job ID"].Value.ToString() !=
                field.Value.ToString())
            {
                foreach (var item in measurement1.TestFile.Measurements)
                {
                    Ralsanex.Kernos.Optical.Measure Measure = (Ralsanex.Kernos.Optical.Measure)item.MeasurementReaderObject;
                    item.MeasurementData[Resources.Identification].GroupsList[Resources.GeneralIdentification]
                        .Fields["Job ID"].Value = field.Value;
                    item.MeasurementWindowInfo.MeasurementsIdFields["Job ID"].Value =
                        field.Value;
                    if (Measure is SinglePulseTrace)
                    {
                        // A single pulse trace without job data gets an empty JobInformation
                        // first, so that the Id assignment below has an object to write to.
                        if (((SinglePulseTrace)item.MeasurementReaderObject).JobInformation == null)
                        {
                            ((SinglePulseTrace)item.MeasurementReaderObject).JobInformation = new JobInformation();
                        }

                        ((SinglePulseTrace)item.MeasurementReaderObject).JobInformation.Id = field.Value.ToString();
                    }
                    else if (Measure is BidirectionalTrace)
                    {
                        // Both halves of a bidirectional trace are given JobInformation if needed,
                        // and then the same Id is written to each.
                        if (((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.JobInformation == null)
                        {
                            ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.JobInformation =
                                new JobInformation();
                        }

                        if (((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.JobInformation == null)
                        {
                            ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.JobInformation =
                                new JobInformation();
                        }

                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceAB.JobInformation.Id =
                            field.Value.ToString();
                        ((BidirectionalTrace)item.MeasurementReaderObject).TraceBA.JobInformation.Id =
                            field.Value.ToString();
                    }
                }
            }
        }
    }
}
