/*
 * Stores OLM and OTDR measurements as ZIP archives, one main entry per measurement plus optional
 * numbered entries for traces and measurement steps, each in JSON or BSON. The outer class holds
 * one shared JSON storage and does all archive work; two nested OlmMeasurementStorage instances,
 * differing only in root folder, turn file and stream calls into those internal methods. Saving
 * swaps the measurement's bulky collections out, serializes the main entry, restores the
 * collections in a finally block and then, unless AllInOne is set, writes each collection item as
 * its own numbered entry. Loading reads the main entry, then walks numbered entries from index 0
 * until one is missing. Under the OLM root, data that is not a ZIP archive makes the code rewind
 * the stream and hand it to the older OlmStorage reader. A property converter packs sample arrays
 * as little-endian bytes, and a BSON reader/writer pair renames one property name in both
 * directions.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Convert = System.Convert;
using Ralsanex.Otdr;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;

namespace Ralsanex.Olm {
    /// <summary>
    /// Entry point owning the shared serializer state and the two per-root facades, Otdr and Olm;
    /// the internal methods take the root folder as a parameter, so the same code serves both
    /// roots.
    /// </summary>
    public sealed class OtdrOlmStorage {
        /// <summary>
        /// Each bit selects data beyond the main measurement entry. AllInOne is only tested on
        /// save, where it keeps the selected collections inside the main entry instead of writing
        /// numbered entries; loading never tests it.
        /// </summary>
        [Flags]
        public enum Options {
            None             = 0,
            AnalyseData      = 0x00000001,
            DebugData        = 0x00000002,
            ReportingTraces  = 0x00000004,
            AllInOne         = 0x00000008,
            Minimum          = ReportingTraces,
            /// <summary>
            /// The bits are distinct, so + gives the same as |: Normal is 0x1 + 0x4 = 0x5 and Full
            /// is 0x7; Minimum is just the reporting-trace bit, 0x4.
            /// </summary>
            Normal           = AnalyseData + ReportingTraces,
            Full             = AnalyseData + DebugData + ReportingTraces
        }

        
        /// <summary>
        /// Root folder prefixes inside the archive, one per OlmMeasurementStorage. Paths are built
        /// as root + name + extension, e.g. "OLM/OlmMeasurement.json" for the main entry and
        /// "OLM/OlmMeasurement/ReportingTraces/0.bson" for the first reporting trace.
        /// </summary>
        internal const string OtdrMeasurementDirectory = @"OTDR/";
        internal const string OlmMeasurementDirectory = @"OLM/";
        internal const string OlmMeasurementEntryName = @"OlmMeasurement";
        /// <summary>
        /// Numbered-entry subfolders hang under the entry name, so a measurement's main entry and
        /// its collections share the same prefix.
        /// </summary>
        internal const string OlmMeasurementSinglePulseTracesDirectory = OlmMeasurementEntryName + @"/SinglePulseTraces/";
        internal const string OlmMeasurementMeasurementStepsDirectory = OlmMeasurementEntryName + @"/MeasurementSteps/";
        internal const string OlmMeasurementReportingTracesDirectory = OlmMeasurementEntryName + @"/ReportingTraces/";
        /// <summary>
        /// A bidirectional measurement's own entry; its AB and BA measurements are stored as
        /// complete single-measurement trees under these subfolders, e.g.
        /// "OLM/OlmBidirectionalMeasurement/MeasurementAB/OlmMeasurement.json".
        /// </summary>
        internal const string OlmBidirectionalMeasurementEntryName = @"OlmBidirectionalMeasurement";
        internal const string OlmBidirectionalMeasurementABDirectory = OlmBidirectionalMeasurementEntryName + @"/MeasurementAB/";
        internal const string OlmBidirectionalMeasurementBADirectory = OlmBidirectionalMeasurementEntryName + @"/MeasurementBA/";

        /// <summary>
        /// One instance serves every load and save through both root storages, so the binder's
        /// prepared types and the contract resolver set in the constructor apply to every entry,
        /// main or numbered, JSON or BSON.
        /// </summary>
        private readonly OlmStorage.Json.JsonStorage jsonStorage;
        private readonly OlmMeasurementStorage otdr;
        private readonly OlmMeasurementStorage olm;
        /// <summary>
        /// Only decides the format and extension of numbered entries written on save; main entries
        /// are always written as JSON, and loading accepts either format whatever this holds.
        /// </summary>
        private bool allowSaveBson;

        /// <summary>
        /// Default construction allows BSON for numbered entries.
        /// </summary>
        public OtdrOlmStorage()
            : this(true) {
        }

        /// <summary>
        /// The contract resolver must be installed and the type tree prepared before the two
        /// storages exist, since any of their calls may serialize through jsonStorage.
        /// </summary>
        public OtdrOlmStorage(bool allowSaveBson) {
            this.allowSaveBson = allowSaveBson;
            jsonStorage = new OlmStorage.Json.JsonStorage();
            // As OlmStorage's own resolver (OlmStorage.Json.GetSettings): the measurements are read and written by their
            // properties, not by Newtonsoft's ISerializable path (a SerializationInfo constructor they do not have).
            jsonStorage.settings.ContractResolver = new MyContractResolver((OlmStorage.Json.MyJsonSerializationBinder)(object)jsonStorage.settings.SerializationBinder) { IgnoreSerializableAttribute = true, IgnoreSerializableInterface = true };
            // The binder reads an entry's type by its short name among the types it was shown: the measurement's whole
            // type tree is shown before reading, so that an event table's physical events and fiber sections are found.
            jsonStorage.PrepareType(typeof(OlmMeasurement));
            // Both storages keep a reference back to this instance, so they share jsonStorage and
            // the allowSaveBson flag; changing AllowSaveBson affects later saves through either
            // root.
            otdr = new OlmMeasurementStorage(this, OtdrMeasurementDirectory);
            olm = new OlmMeasurementStorage(this, OlmMeasurementDirectory);
        }

        /// <summary>
        /// The same object used by every load and save; changes made through it apply to all later
        /// calls.
        /// </summary>
        public OlmStorage.Json.JsonStorage JsonStorage {
            get {
                return jsonStorage;
            }
        }

        /// <summary>
        /// Read on each numbered entry while saving; setting it has no effect on loading.
        /// </summary>
        public bool AllowSaveBson {
            get {
                return allowSaveBson;
            }
            set {
                allowSaveBson = value;
            }
        }

        /// <summary>
        /// Opens the stream as a ZIP archive with leaveOpen true, so the caller's stream stays
        /// usable and can be rewound here. olmData stays null unless the older OlmStorage reader
        /// ran; the caller gets everything that reader found, while the return value is only its
        /// first measurement.
        /// </summary>
        internal OlmMeasurement InternalLoadOlmMeasurement(String rootFolder, Stream stream, Options options, Boolean throwIfNotPresent, out OlmData olmData) {
            olmData = null;
            long streamPosition = 0;
            try {
                if (stream.CanSeek) {
                    // Saved so that a failure partway through the archive can return the stream to
                    // where the caller had it.
                    streamPosition = stream.Position;
                }
                OlmMeasurement result = null;
                using (ZipArchive zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, true)) {
                    // Called with the caller's throwIfNotPresent, so a missing main entry either
                    // throws from the entry method or yields null.
                    result = InternalLoadOlmMeasurementEntry(zipArchive, rootFolder, options, throwIfNotPresent);
                }
                return result;
            } catch (Exception exception) {
                if (stream.CanSeek) {
                    // Reading the archive may have moved the position; it must be restored before
                    // anything else reads the stream.
                    stream.Position = streamPosition;
                }
                // The base exception's type is matched by full name, so only a
                // System.IO.InvalidDataException, raised by the ZIP reader for data it cannot
                // read, at any depth of inner exceptions, leads to the older reader.
                if (exception.GetBaseException().GetType().FullName == @"System.IO.InvalidDataException") {
                    if (stream.CanSeek && rootFolder == OlmMeasurementDirectory) {
                        // The older reader runs only for the OLM root on a seekable stream.
                        // AnalyseData chooses partial mode 0, otherwise mode 1 is passed.
                        olmData = OlmStorage.Load(stream, (OlmStorage.PartialMode)((options & Options.AnalyseData) == Options.AnalyseData ? 0 : 1));
                        if (olmData.OlmMeasures.Count > 0) {
                            return olmData.OlmMeasures[0];
                        }
                    }
                    // Reached under the OTDR root, on a non-seekable stream, or when the older
                    // reader found no single-direction measurement; the original exception is kept
                    // as the inner one.
                    throw new InvalidDataFormatException(null as String, exception);
                }
                // Any other failure is rethrown unchanged, after the stream has been rewound.
                throw;
            }
        }
        /// <summary>
        /// Reads the main entry, then each collection that options ask for, and returns null, or
        /// throws when throwIfNotPresent is set, if the archive has no main entry under zipFolder.
        /// Numbered entries must be contiguous from 0: with 0.json, 1.bson and 3.json present, only
        /// 0 and 1 are read and the gap hides 3. Items are appended to the collections the main
        /// entry already holds, so an AllInOne archive keeps its embedded items whatever options
        /// say.
        /// </summary>
        internal OlmMeasurement InternalLoadOlmMeasurementEntry(ZipArchive zipArchive, String zipFolder, Options options, Boolean throwIfNotPresent) {
            OlmMeasurement olmMeasurement;
            Boolean isBson = false;
            // JSON wins when both extensions exist for the same entry.
            ZipArchiveEntry entry = zipArchive.GetEntry(zipFolder + OlmMeasurementEntryName + ".json");
            if (entry == null) {
                isBson = true;
                entry = zipArchive.GetEntry(zipFolder + OlmMeasurementEntryName + ".bson");
            }
            if (entry == null) {
                if (throwIfNotPresent) {
                    throw new InvalidDataFormatException();
                }
                return null;
            }
            using (Stream stream = entry.Open()) {
                using (BufferedStream bufferedStream = new BufferedStream(stream)) {
                    if (isBson) {
                        olmMeasurement = (OlmMeasurement)LoadBson(jsonStorage, bufferedStream, typeof(OlmMeasurement));
                    } else {
                        olmMeasurement = (OlmMeasurement)jsonStorage.Load(bufferedStream, typeof(OlmMeasurement));
                    }
                }
            }
            // traceEntry and traceIndex are reused by all three loops; each loop resets the index
            // and stops when a lookup finds neither extension.
            ZipArchiveEntry traceEntry;
            int traceIndex;
            if ((options & Options.ReportingTraces) == Options.ReportingTraces) {
                traceIndex = 0;
                String baseTracePath = zipFolder + OlmMeasurementReportingTracesDirectory;
                do {
                    // Reset every iteration, because the previous index may have been BSON while
                    // this one is JSON.
                    isBson = false;
                    String tracePath = baseTracePath + traceIndex.ToString(CultureInfo.InvariantCulture) + @".json";
                    traceEntry = zipArchive.GetEntry(tracePath);
                    if (traceEntry == null) {
                        isBson = true;
                        tracePath = baseTracePath + traceIndex.ToString(CultureInfo.InvariantCulture) + @".bson";
                        traceEntry = zipArchive.GetEntry(tracePath);
                    }
                    if (traceEntry != null) {
                        using (Stream stream = traceEntry.Open()) {
                            using (BufferedStream bufferedStream = new BufferedStream(stream)) {
                                SinglePulseTrace trace;
                                if (isBson) {
                                    trace = (SinglePulseTrace)LoadBson(jsonStorage, bufferedStream, typeof(SinglePulseTrace));
                                } else {
                                    trace = (SinglePulseTrace)jsonStorage.Load(bufferedStream, typeof(SinglePulseTrace));
                                }
                                // Appended after any reporting traces already deserialized with
                                // the main entry.
                                olmMeasurement.ReportingTraces.Add(trace);
                            }
                        }
                        // Incremented only when an entry was found; a missing index ends the
                        // do-while through its condition.
                        ++traceIndex;
                    }
                } while (traceEntry != null);
            }
            Boolean analyseData = ((options & Options.AnalyseData) == Options.AnalyseData);
            // Under the OTDR root, asking for reporting traces also loads single-pulse traces,
            // matching the save side where the OTDR flag forces them to be written. So
            // Options.Minimum (0x4) under "OTDR/" reads both collections, while under "OLM/" or a
            // bidirectional subfolder it reads only reporting traces.
            if (string.Equals(zipFolder, OtdrMeasurementDirectory, StringComparison.Ordinal)) {
                if ((options & Options.ReportingTraces) == Options.ReportingTraces) {
                    analyseData = true;
                }
            }
            if (analyseData) {
                traceIndex = 0;
                String baseTracePath = zipFolder + OlmMeasurementSinglePulseTracesDirectory;
                do {
                    isBson = false;
                    String tracePath = baseTracePath + traceIndex.ToString(CultureInfo.InvariantCulture) + @".json";
                    traceEntry = zipArchive.GetEntry(tracePath);
                    if (traceEntry == null) {
                        isBson = true;
                        tracePath = baseTracePath + traceIndex.ToString(CultureInfo.InvariantCulture) + @".bson";
                        traceEntry = zipArchive.GetEntry(tracePath);
                    }
                    if (traceEntry != null) {
                        using (Stream stream = traceEntry.Open()) {
                            using (BufferedStream bufferedStream = new BufferedStream(stream)) {
                                SinglePulseTrace trace;
                                if (isBson) {
                                    trace = (SinglePulseTrace)LoadBson(jsonStorage, bufferedStream, typeof(SinglePulseTrace));
                                } else {
                                    trace = (SinglePulseTrace)jsonStorage.Load(bufferedStream, typeof(SinglePulseTrace));
                                }
                                olmMeasurement.SinglePulseTraces.Add(trace);
                            }
                        }
                        ++traceIndex;
                    }
                } while (traceEntry != null);
            }
            // Measurement steps are read only for DebugData and use the same numbering and format
            // rules as the traces.
            if ((options & Options.DebugData) == Options.DebugData) {
                traceIndex = 0;
                String baseTracePath = zipFolder + OlmMeasurementMeasurementStepsDirectory;
                do {
                    isBson = false;
                    String tracePath = baseTracePath + traceIndex.ToString(CultureInfo.InvariantCulture) + @".json";
                    traceEntry = zipArchive.GetEntry(tracePath);
                    if (traceEntry == null) {
                        isBson = true;
                        tracePath = baseTracePath + traceIndex.ToString(CultureInfo.InvariantCulture) + @".bson";
                        traceEntry = zipArchive.GetEntry(tracePath);
                    }
                    if (traceEntry != null) {
                        using (Stream stream = traceEntry.Open()) {
                            using (BufferedStream bufferedStream = new BufferedStream(stream)) {
                                MeasurementStep measurementStep;
                                if (isBson) {
                                    measurementStep = (MeasurementStep)LoadBson(jsonStorage, bufferedStream, typeof(MeasurementStep));
                                } else {
                                    measurementStep = (MeasurementStep)jsonStorage.Load(bufferedStream, typeof(MeasurementStep));
                                }
                                olmMeasurement.MeasurementSteps.Add(measurementStep);
                            }
                        }
                        ++traceIndex;
                    }
                } while (traceEntry != null);
            }
            // Runs last, once every requested collection has been filled; collections that options
            // skipped hold only what the main entry brought.
            olmMeasurement.UpdateTracesInMultiPulseData();
            return olmMeasurement;
        }

        /// <summary>
        /// ZipArchiveMode.Create with leaveOpen true: the archive's central directory is written
        /// when it is disposed at the end of this using, so the stream holds a complete archive
        /// only after this method returns.
        /// </summary>
        internal void InternalSaveOlmMeasurement(String rootFolder, OlmMeasurement olmMeasurement, Stream stream, Options options) {
            using (ZipArchive zipArchive = new ZipArchive(stream, ZipArchiveMode.Create, true)) {
                Boolean isOtdrOlmMeasurement = false;
                // Only the exact "OTDR/" root, compared ordinally, counts as an OTDR measurement;
                // this flag makes reporting traces imply single-pulse traces in the entry writer.
                if (string.Equals(rootFolder, OtdrMeasurementDirectory, StringComparison.Ordinal)) {
                    isOtdrOlmMeasurement = true;
                }
                InternalSaveOlmMeasurementEntry(zipArchive, rootFolder, olmMeasurement, options, isOtdrOlmMeasurement);
            }
        }
        /// <summary>
        /// Writes the main entry with its collections emptied or kept, then the numbered entries.
        /// The main entry is always JSON, whatever allowSaveBson says. The caller's measurement is
        /// changed only for the duration of the main serialization and is back to its original
        /// collections when this returns or throws.
        /// </summary>
        internal void InternalSaveOlmMeasurementEntry(ZipArchive zipArchive, String zipFolder, OlmMeasurement olmMeasurement, Options options, Boolean otdrOlmMeasurement) {
            // Same rule as the loader: for an OTDR measurement, ReportingTraces alone is enough to
            // write single-pulse traces, e.g. Minimum under "OTDR/" writes both reporting and
            // single-pulse traces.
            Boolean analyseData = ((options & Options.AnalyseData) == Options.AnalyseData);
            if (otdrOlmMeasurement) {
                if ((options & Options.ReportingTraces) == Options.ReportingTraces) {
                    analyseData = true;
                }
            }
            ZipArchiveEntry entry = zipArchive.CreateEntry(zipFolder + OlmMeasurementEntryName + ".json", CompressionLevel.Optimal);
            using (Stream stream = entry.Open()) {
                // Original collection references kept so the finally block can put them back even
                // if serialization throws.
                SinglePulseTraceCollection reportingTraces = olmMeasurement.ReportingTraces;
                SinglePulseTraceCollection singlePulseTraces = olmMeasurement.SinglePulseTraces;
                MeasurementStepCollection measurementSteps = olmMeasurement.MeasurementSteps;
                // Stays null when multi-pulse data is left in place, which the finally block tests
                // before restoring.
                List<KeepMultipulseData> keepMultipulseData = null;
                try {
                    // With AllInOne, requested collections stay inside the main entry and the
                    // others are swapped for empty ones. Without it, all three are emptied there,
                    // since each item is written later as its own entry.
                    if ((options & Options.AllInOne) == Options.AllInOne) {
                        if ((options & Options.ReportingTraces) != Options.ReportingTraces) {
                            olmMeasurement.ReportingTraces = new SinglePulseTraceCollection();
                        }
                        if (!analyseData) {
                            olmMeasurement.SinglePulseTraces = new SinglePulseTraceCollection();
                        }
                        if ((options & Options.DebugData) != Options.DebugData) {
                            olmMeasurement.MeasurementSteps = new MeasurementStepCollection();
                        }
                    } else {
                        olmMeasurement.ReportingTraces = new SinglePulseTraceCollection();
                        olmMeasurement.SinglePulseTraces = new SinglePulseTraceCollection();
                        olmMeasurement.MeasurementSteps = new MeasurementStepCollection();
                    }
                    // Only when neither DebugData nor AnalyseData is set, each physical event on
                    // each link element has its two multi-pulse values detached for the main
                    // serialization. Options.Minimum (0x4) triggers this and Normal (0x5) does
                    // not. The test reads the flags directly, not analyseData, so Minimum under
                    // OTDR still detaches them while writing single-pulse traces.
                    if ((options & Options.DebugData) != Options.DebugData && (options & Options.AnalyseData) != Options.AnalyseData) {
                        keepMultipulseData = new List<KeepMultipulseData>();
                        foreach (BaseLinkElement linkElement in olmMeasurement.LinkElements.GetLinkElementsEnumerator()) {
                            foreach (OlmPhysicalEvent obj in linkElement.PhysicalEvents) {
                                // Constructing KeepMultipulseData is what detaches the data; each
                                // element remembers its event so Restore can reattach it.
                                keepMultipulseData.Add(new KeepMultipulseData(obj));
                            }
                        }
                    }
                    // Serialized through the shared storage, so the resolver's sample converter
                    // applies to any collections left embedded.
                    jsonStorage.Save(stream, olmMeasurement, typeof(OlmMeasurement));
                } finally {
                    // Restores run in the same finally whatever path the try took, so the numbered
                    // writers below and the caller see the original collections.
                    olmMeasurement.ReportingTraces = reportingTraces;
                    olmMeasurement.SinglePulseTraces = singlePulseTraces;
                    olmMeasurement.MeasurementSteps = measurementSteps;
                    if (keepMultipulseData != null) {
                        foreach (KeepMultipulseData kmd in keepMultipulseData) {
                            kmd.Restore();
                        }
                    }
                }
            }
            // Numbered entries are written only without AllInOne, from the collections just
            // restored; each collection's index starts again at 0.
            if ((options & Options.AllInOne) != Options.AllInOne) {
                if ((options & Options.ReportingTraces) == Options.ReportingTraces) {
                    Int32 traceIndex = 0;
                    String baseTracePath = zipFolder + OlmMeasurementReportingTracesDirectory;
                    foreach (SinglePulseTrace trace in olmMeasurement.ReportingTraces) {
                        // With allowSaveBson, two reporting traces become
                        // ".../ReportingTraces/0.bson" and "1.bson"; otherwise the same names with
                        // ".json".
                        String tracePath = baseTracePath + traceIndex.ToString(CultureInfo.InvariantCulture) + (allowSaveBson ? ".bson" : ".json");
                        entry = zipArchive.CreateEntry(tracePath, CompressionLevel.Optimal);
                        using (Stream stream = entry.Open()) {
                            if (allowSaveBson) {
                                SaveBson(jsonStorage, stream, trace, typeof(SinglePulseTrace));
                            } else {
                                jsonStorage.Save(stream, trace, typeof(SinglePulseTrace));
                            }
                        }
                        ++traceIndex;
                    }
                }
                // Uses analyseData, so the OTDR forcing from ReportingTraces also applies here.
                if (analyseData) {
                    Int32 traceIndex = 0;
                    String baseTracePath = zipFolder + OlmMeasurementSinglePulseTracesDirectory;
                    foreach (SinglePulseTrace trace in olmMeasurement.SinglePulseTraces) {
                        String tracePath = baseTracePath + traceIndex.ToString(CultureInfo.InvariantCulture) + (allowSaveBson ? ".bson" : ".json");
                        entry = zipArchive.CreateEntry(tracePath, CompressionLevel.Optimal);
                        using (Stream stream = entry.Open()) {
                            if (allowSaveBson) {
                                SaveBson(jsonStorage, stream, trace, typeof(SinglePulseTrace));
                            } else {
                                jsonStorage.Save(stream, trace, typeof(SinglePulseTrace));
                            }
                        }
                        ++traceIndex;
                    }
                }
                if ((options & Options.DebugData) == Options.DebugData) {
                    Int32 traceIndex = 0;
                    String baseTracePath = zipFolder + OlmMeasurementMeasurementStepsDirectory;
                    foreach (MeasurementStep measurementStep in olmMeasurement.MeasurementSteps) {
                        String tracePath = baseTracePath + traceIndex.ToString(CultureInfo.InvariantCulture) + (allowSaveBson ? ".bson" : ".json");
                        entry = zipArchive.CreateEntry(tracePath, CompressionLevel.Optimal);
                        using (Stream stream = entry.Open()) {
                            if (allowSaveBson) {
                                SaveBson(jsonStorage, stream, measurementStep, typeof(MeasurementStep));
                            } else {
                                jsonStorage.Save(stream, measurementStep, typeof(MeasurementStep));
                            }
                        }
                        ++traceIndex;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same outline as the single-measurement loader, for the bidirectional entry. A null
        /// result becomes an InvalidDataFormatException, or null when throwIfNotPresent is false,
        /// except under the OLM root, where null is returned as it is.
        /// </summary>
        internal OlmBidirectionalMeasurement InternalLoadOlmBidirectionalMeasurement(String rootFolder, Stream stream, Options options, Boolean throwIfNotPresent, out OlmData olmData) {
            olmData = null;
            long streamPosition = 0;
            try {
                if (stream.CanSeek) {
                    streamPosition = stream.Position;
                }
                OlmBidirectionalMeasurement result = null;
                using (ZipArchive zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, true)) {
                    result = InternalLoadOlmBidirectionalMeasurementEntry(zipArchive, rootFolder, options, throwIfNotPresent);
                    if (result == null && rootFolder != OlmMeasurementDirectory) {
                        if (throwIfNotPresent) {
                            // Thrown inside the try, so it passes through the catch below, which
                            // rewinds the stream before it propagates.
                            throw new InvalidDataFormatException();
                        } else {
                            return null;
                        }
                    }
                }
                return result;
            } catch (Exception exception) {
                if (stream.CanSeek) {
                    stream.Position = streamPosition;
                }
                if (exception.GetBaseException().GetType().FullName == @"System.IO.InvalidDataException") {
                    if (stream.CanSeek && rootFolder == OlmMeasurementDirectory) {
                        // The older reader's first bidirectional measurement is returned; olmData
                        // carries everything it read.
                        olmData = OlmStorage.Load(stream, (OlmStorage.PartialMode)((options & Options.AnalyseData) == Options.AnalyseData ? 0 : 1));
                        if (olmData.OlmBidirectionalMeasures.Count > 0) {
                            return olmData.OlmBidirectionalMeasures[0];
                        }
                    }
                    throw new InvalidDataFormatException(null as String, exception);
                }
                throw;
            }
        }
        /// <summary>
        /// Reads the bidirectional main entry, then each direction as a full measurement tree with
        /// the same options. A direction whose entry is missing is left null, because
        /// throwIfNotPresent is false for those calls, and whatever the main entry deserialized for
        /// AB and BA is replaced by the subfolder reads.
        /// </summary>
        internal OlmBidirectionalMeasurement InternalLoadOlmBidirectionalMeasurementEntry(ZipArchive zipArchive, String zipFolder, Options options, Boolean throwIfNotPresent) {
            OlmBidirectionalMeasurement olmBidirectionalMeasurement;
            Boolean isBson = false;
            ZipArchiveEntry entry = zipArchive.GetEntry(zipFolder + OlmBidirectionalMeasurementEntryName + ".json");
            if (entry == null) {
                isBson = true;
                entry = zipArchive.GetEntry(zipFolder + OlmBidirectionalMeasurementEntryName + ".bson");
            }
            if (entry == null) {
                if (throwIfNotPresent) {
                    throw new InvalidDataFormatException();
                }
                return null;
            }
            using (Stream stream = entry.Open()) {
                using (BufferedStream bufferedStream = new BufferedStream(stream)) {
                    if (isBson) {
                        olmBidirectionalMeasurement = (OlmBidirectionalMeasurement)LoadBson(jsonStorage, bufferedStream, typeof(OlmBidirectionalMeasurement));
                    } else {
                        olmBidirectionalMeasurement = (OlmBidirectionalMeasurement)jsonStorage.Load(bufferedStream, typeof(OlmBidirectionalMeasurement));
                    }
                }
            }
            if (olmBidirectionalMeasurement != null) {
                // zipFolder + the AB subfolder never equals "OTDR/", so the OTDR reporting-trace
                // rule never applies to a direction.
                olmBidirectionalMeasurement.MeasurementAB = InternalLoadOlmMeasurementEntry(zipArchive, zipFolder + OlmBidirectionalMeasurementABDirectory, options, false);
                olmBidirectionalMeasurement.MeasurementBA = InternalLoadOlmMeasurementEntry(zipArchive, zipFolder + OlmBidirectionalMeasurementBADirectory, options, false);
            }
            return olmBidirectionalMeasurement;
        }

        /// <summary>
        /// Rejects the OTDR root before creating the archive, so nothing is written to the stream
        /// in that case.
        /// </summary>
        internal void InternalSaveOlmBidirectionalMeasurement(String rootFolder, OlmBidirectionalMeasurement olmBidirectionalMeasurement, Stream stream, Options options) {
            if (rootFolder != OlmMeasurementDirectory) {
                throw new NotSupportedException(@"Cannot save OlmBidirectionalMeasurement in OTDR storage");
            }
            using (ZipArchive zipArchive = new ZipArchive(stream, ZipArchiveMode.Create, true)) {
                InternalSaveOlmBidirectionalMeasurementEntry(zipArchive, rootFolder, olmBidirectionalMeasurement, options);
            }
        }
        /// <summary>
        /// Writes the bidirectional main entry, then each non-null direction as a complete
        /// measurement under its subfolder with the OTDR flag false. Without AllInOne the
        /// directions are detached during the main serialization, so the main entry holds only
        /// bidirectional-level data. With AllInOne they are embedded with unrequested collections
        /// emptied and are still written to their subfolders below, and the loader takes the
        /// subfolder copies.
        /// </summary>
        internal void InternalSaveOlmBidirectionalMeasurementEntry(ZipArchive zipArchive, String zipFolder, OlmBidirectionalMeasurement olmBidirectionalMeasurement, Options options) {
            ZipArchiveEntry entry = zipArchive.CreateEntry(zipFolder + OlmBidirectionalMeasurementEntryName + ".json", CompressionLevel.Optimal);
            using (Stream stream = entry.Open()) {
                // Both directions and their three collections are captured before any change, so
                // the finally block can undo every swap, including the detaching of AB and BA.
                OlmMeasurement measurementAB = olmBidirectionalMeasurement.MeasurementAB;
                SinglePulseTraceCollection reportingTracesAB = null;
                SinglePulseTraceCollection singlePulseTracesAB = null;
                MeasurementStepCollection measurementStepsAB = null;
                if (measurementAB != null) {
                    reportingTracesAB = measurementAB.ReportingTraces;
                    singlePulseTracesAB = measurementAB.SinglePulseTraces;
                    measurementStepsAB = measurementAB.MeasurementSteps;
                }
                OlmMeasurement measurementBA = olmBidirectionalMeasurement.MeasurementBA;
                SinglePulseTraceCollection reportingTracesBA = null;
                SinglePulseTraceCollection singlePulseTracesBA = null;
                MeasurementStepCollection measurementStepsBA = null;
                if (measurementBA != null) {
                    reportingTracesBA = measurementBA.ReportingTraces;
                    singlePulseTracesBA = measurementBA.SinglePulseTraces;
                    measurementStepsBA = measurementBA.MeasurementSteps;
                }
                try {
                    // Unlike the single-measurement writer, no multi-pulse data is detached here,
                    // and AnalyseData is tested directly because no OTDR rule applies.
                    if ((options & Options.AllInOne) == Options.AllInOne) {
                        if ((options & Options.ReportingTraces) != Options.ReportingTraces) {
                            if (olmBidirectionalMeasurement.MeasurementAB != null) {
                                olmBidirectionalMeasurement.MeasurementAB.ReportingTraces = new SinglePulseTraceCollection();
                            }
                            if (olmBidirectionalMeasurement.MeasurementBA != null) {
                                olmBidirectionalMeasurement.MeasurementBA.ReportingTraces = new SinglePulseTraceCollection();
                            }
                        }
                        if ((options & Options.AnalyseData) != Options.AnalyseData) {
                            if (olmBidirectionalMeasurement.MeasurementAB != null) {
                                olmBidirectionalMeasurement.MeasurementAB.SinglePulseTraces = new SinglePulseTraceCollection();
                            }
                            if (olmBidirectionalMeasurement.MeasurementBA != null) {
                                olmBidirectionalMeasurement.MeasurementBA.SinglePulseTraces = new SinglePulseTraceCollection();
                            }
                        }
                        if ((options & Options.DebugData) != Options.DebugData) {
                            if (olmBidirectionalMeasurement.MeasurementAB != null) {
                                olmBidirectionalMeasurement.MeasurementAB.MeasurementSteps = new MeasurementStepCollection();
                            }
                            if (olmBidirectionalMeasurement.MeasurementBA != null) {
                                olmBidirectionalMeasurement.MeasurementBA.MeasurementSteps = new MeasurementStepCollection();
                            }
                        }
                    } else {
                        olmBidirectionalMeasurement.MeasurementAB = null;
                        olmBidirectionalMeasurement.MeasurementBA = null;
                    }
                    jsonStorage.Save(stream, olmBidirectionalMeasurement, typeof(OlmMeasurement));
                } finally {
                    // Direction references are restored first, then their collections, so the
                    // caller's object is unchanged even if serialization throws.
                    olmBidirectionalMeasurement.MeasurementAB = measurementAB;
                    olmBidirectionalMeasurement.MeasurementBA = measurementBA;
                    if (measurementAB != null) {
                        measurementAB.ReportingTraces = reportingTracesAB;
                        measurementAB.SinglePulseTraces = singlePulseTracesAB;
                        measurementAB.MeasurementSteps = measurementStepsAB;
                    }
                    if (measurementBA != null) {
                        measurementBA.ReportingTraces = reportingTracesBA;
                        measurementBA.SinglePulseTraces = singlePulseTracesBA;
                        measurementBA.MeasurementSteps = measurementStepsBA;
                    }
                }
            }
            // Runs after the finally, so these are the caller's original directions with their
            // full collections.
            if (olmBidirectionalMeasurement.MeasurementAB != null) {
                InternalSaveOlmMeasurementEntry(zipArchive, zipFolder + OlmBidirectionalMeasurementABDirectory, olmBidirectionalMeasurement.MeasurementAB, options, false);
            }
            if (olmBidirectionalMeasurement.MeasurementBA != null) {
                InternalSaveOlmMeasurementEntry(zipArchive, zipFolder + OlmBidirectionalMeasurementBADirectory, olmBidirectionalMeasurement.MeasurementBA, options, false);
            }
        }

        /// <summary>
        /// Storage under "OTDR/": no older-reader path when loading, and bidirectional saves throw
        /// NotSupportedException.
        /// </summary>
        public OlmMeasurementStorage Otdr {
            get {
                return otdr;
            }
        }
        /// <summary>
        /// Storage under "OLM/": the only root where non-ZIP data is passed to the older OlmStorage
        /// reader.
        /// </summary>
        public OlmMeasurementStorage Olm {
            get {
                return olm;
            }
        }

        /// <summary>
        /// The serializer comes from the shared storage, so BSON entries use the same resolver,
        /// binder and sample converter as JSON ones; MyBsonDataReader renames the type property
        /// back. The reader is not disposed here, and the entry stream's lifetime stays with the
        /// caller.
        /// </summary>
        internal static Object LoadBson(OlmStorage.Json.JsonStorage jsonStorage, Stream stream, Type objectType) {
            JsonSerializer serializer = jsonStorage.CreateSerializer();
            BinaryReader reader = new BinaryReader(stream);
            MyBsonDataReader myBsonReader = new MyBsonDataReader(reader);
            return serializer.Deserialize(myBsonReader, objectType);
        }
        /// <summary>
        /// A null value writes nothing, leaving an empty entry. Flush pushes the buffered BSON into
        /// the entry stream before the caller disposes it.
        /// </summary>
        internal static void SaveBson(OlmStorage.Json.JsonStorage jsonStorage, Stream stream, Object value, Type objectType) {
            JsonSerializer serializer = jsonStorage.CreateSerializer();
            BinaryWriter writer = new BinaryWriter(stream);
            MyBsonDataWriter myBsonWriter = new MyBsonDataWriter(writer);
            if (value != null) {
                serializer.Serialize(myBsonWriter, value, objectType);
                myBsonWriter.Flush();
            }
        }

        /// <summary>
        /// Facade bound to one root folder; every overload funnels into the owner's internal
        /// methods. Overloads without options use Options.Full, and file overloads without
        /// overwrite use false, so an existing file makes the save fail.
        /// </summary>
        public sealed class OlmMeasurementStorage {
            private readonly OtdrOlmStorage otdrOlmStorage;
            private readonly String rootFolder;
            internal OlmMeasurementStorage(OtdrOlmStorage otdrOlmStorage, String rootFolder) {
                this.otdrOlmStorage = otdrOlmStorage;
                this.rootFolder = rootFolder;
            }
            /// <summary>
            /// The file is opened outside IsValid(Stream)'s try block, so a missing or locked file
            /// throws instead of returning false.
            /// </summary>
            public Boolean IsValid(String fileName) {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                        return IsValid(bufferedStream);
                    }
                }
            }
            /// <summary>
            /// Checks only that a single or bidirectional main entry exists under this root, in
            /// either format, without reading its content. Any exception gives false, so data that
            /// only the older OlmStorage reader accepts is reported as invalid here. The finally
            /// block always puts the position back, so the stream can be loaded next.
            /// </summary>
            public Boolean IsValid(Stream stream) {
                long streamPosition = 0;
                try {
                    if (stream.CanSeek) {
                        streamPosition = stream.Position;
                    }
                    using (ZipArchive zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, true)) {
                        ZipArchiveEntry entry = zipArchive.GetEntry(rootFolder + OlmMeasurementEntryName + ".json");
                        if (entry == null) {
                            entry = zipArchive.GetEntry(rootFolder + OlmMeasurementEntryName + ".bson");
                        }
                        if (entry == null) {
                            entry = zipArchive.GetEntry(rootFolder + OlmBidirectionalMeasurementEntryName + ".json");
                        }
                        if (entry == null) {
                            entry = zipArchive.GetEntry(rootFolder + OlmBidirectionalMeasurementEntryName + ".bson");
                        }
                        return entry != null;
                    }
                } catch (Exception) {
                    return false;
                } finally {
                    if (stream.CanSeek) {
                        stream.Position = streamPosition;
                    }
                }
            }

            public OlmMeasurement LoadOlmMeasurement(Stream stream, Options options) {
                OlmData olmData;
                // throwIfNotPresent true: an archive without the main entry throws; the older
                // reader's olmData output is dropped.
                return otdrOlmStorage.InternalLoadOlmMeasurement(rootFolder, stream, options, true, out olmData);
            }
            public void SaveOlmMeasurement(OlmMeasurement olmMeasurement, Stream stream, Options options) {
                otdrOlmStorage.InternalSaveOlmMeasurement(rootFolder, olmMeasurement, stream, options);
            }
            public OlmMeasurement LoadOlmMeasurement(String fileName) {
                return LoadOlmMeasurement(fileName, Options.Full);
            }
            public OlmMeasurement LoadOlmMeasurement(String fileName, Options options) {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                        return LoadOlmMeasurement(bufferedStream, options);
                    }
                }
            }
            public OlmMeasurement LoadOlmMeasurement(Stream stream) {
                return LoadOlmMeasurement(stream, Options.Full);
            }
            public void SaveOlmMeasurement(OlmMeasurement olmMeasurement, String fileName) {
                SaveOlmMeasurement(olmMeasurement, fileName, false);
            }
            public void SaveOlmMeasurement(OlmMeasurement olmMeasurement, String fileName, Boolean overwrite) {
                SaveOlmMeasurement(olmMeasurement, fileName, overwrite, Options.Full);
            }
            public void SaveOlmMeasurement(OlmMeasurement olmMeasurement, Stream stream) {
                SaveOlmMeasurement(olmMeasurement, stream, Options.Full);
            }
            public void SaveOlmMeasurement(OlmMeasurement olmMeasurement, String fileName, Boolean overwrite, Options options) {
                // overwrite picks FileMode.Create, which truncates an existing file, or CreateNew,
                // which throws if the file exists. The buffered stream is flushed first, then
                // Flush(true) asks the OS to write to disk, both while the archive is already
                // complete because the inner save disposed it.
                using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None)) {
                    using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                        SaveOlmMeasurement(olmMeasurement, bufferedStream, options);
                        bufferedStream.Flush();
                        fileStream.Flush(true);
                    }
                }
            }
            public OlmBidirectionalMeasurement LoadOlmBidirectionalMeasurement(String fileName) {
                return LoadOlmBidirectionalMeasurement(fileName, Options.Full);
            }
            public OlmBidirectionalMeasurement LoadOlmBidirectionalMeasurement(String fileName, Options options) {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                        return LoadOlmBidirectionalMeasurement(bufferedStream, options);
                    }
                }
            }
            public OlmBidirectionalMeasurement LoadOlmBidirectionalMeasurement(Stream stream) {
                return LoadOlmBidirectionalMeasurement(stream, Options.Full);
            }
            public void SaveOlmBidirectionalMeasurement(OlmBidirectionalMeasurement olmBidirectionalMeasurement, String fileName) {
                SaveOlmBidirectionalMeasurement(olmBidirectionalMeasurement, fileName, false);
            }
            public void SaveOlmBidirectionalMeasurement(OlmBidirectionalMeasurement olmBidirectionalMeasurement, String fileName, Boolean overwrite) {
                SaveOlmBidirectionalMeasurement(olmBidirectionalMeasurement, fileName, overwrite, Options.Full);
            }
            public void SaveOlmBidirectionalMeasurement(OlmBidirectionalMeasurement olmBidirectionalMeasurement, Stream stream) {
                SaveOlmBidirectionalMeasurement(olmBidirectionalMeasurement, stream, Options.Full);
            }
            public void SaveOlmBidirectionalMeasurement(OlmBidirectionalMeasurement olmBidirectionalMeasurement, String fileName, Boolean overwrite, Options options) {
                // Same open, save and flush order as the single-measurement file save.
                using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None)) {
                    using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                        SaveOlmBidirectionalMeasurement(olmBidirectionalMeasurement, bufferedStream, options);
                        bufferedStream.Flush();
                        fileStream.Flush(true);
                    }
                }
            }
            /// <summary>
            /// throwIfNotPresent true, as for single measurements; the olmData output is dropped.
            /// </summary>
            public OlmBidirectionalMeasurement LoadOlmBidirectionalMeasurement(Stream stream, Options options) {
                OlmData olmData;
                return otdrOlmStorage.InternalLoadOlmBidirectionalMeasurement(rootFolder, stream, options, true, out olmData);
            }
            public void SaveOlmBidirectionalMeasurement(OlmBidirectionalMeasurement olmBidirectionalMeasurement, Stream stream, Options options) {
                otdrOlmStorage.InternalSaveOlmBidirectionalMeasurement(rootFolder, olmBidirectionalMeasurement, stream, options);
            }

            public OlmData Load(String fileName) {
                return Load(fileName, Options.Full);
            }
            public OlmData Load(String fileName, Options options) {
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                    using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                        return Load(bufferedStream, options);
                    }
                }
            }
            public OlmData Load(Stream stream) {
                return Load(stream, Options.Full);
            }
            /// <summary>
            /// Tries a single measurement first, then a bidirectional one, so an archive holding
            /// both yields only the single one. Unlike the measurement loaders, the older reader's
            /// whole OlmData is returned. Non-ZIP data under "OTDR/" or on a non-seekable stream
            /// becomes an InvalidDataFormatException, and finding nothing at all throws one too.
            /// </summary>
            public OlmData Load(Stream stream, Options options) {
                OlmData result = null;
                long streamPosition = 0;
                try {
                    if (stream.CanSeek) {
                        streamPosition = stream.Position;
                    }
                    using (ZipArchive zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, true)) {
                        // throwIfNotPresent false here, so a missing entry returns null and the
                        // next kind can be tried.
                        OlmMeasurement olmMeasurement = otdrOlmStorage.InternalLoadOlmMeasurementEntry(zipArchive, rootFolder, options, false);
                        if (olmMeasurement != null) {
                            result = new OlmData();
                            result.Measures.Add(olmMeasurement);
                        }
                        if (result == null) {
                            OlmBidirectionalMeasurement olmBidirectionalMeasurement = otdrOlmStorage.InternalLoadOlmBidirectionalMeasurementEntry(zipArchive, rootFolder, options, false);
                            if (olmBidirectionalMeasurement != null) {
                                result = new OlmData();
                                result.Measures.Add(olmBidirectionalMeasurement);
                            }
                        }
                    }
                } catch (Exception exception) {
                    if (stream.CanSeek) {
                        stream.Position = streamPosition;
                    }
                    if (exception.GetBaseException().GetType().FullName == @"System.IO.InvalidDataException") {
                        if (stream.CanSeek && rootFolder == OlmMeasurementDirectory) {
                            // Runs after the rewind above; a null from it still reaches the check
                            // below and throws.
                            result = OlmStorage.Load(stream, (OlmStorage.PartialMode)((options & Options.AnalyseData) == Options.AnalyseData ? 0 : 1));
                        } else {
                            throw new InvalidDataFormatException(null as String, exception);
                        }
                    } else {
                        throw;
                    }
                }
                if (result == null) {
                    throw new InvalidDataFormatException();
                }
                return result;
            }
            public void Save(OlmData olmData, String fileName) {
                Save(olmData, fileName, false);
            }
            public void Save(OlmData olmData, String fileName, Boolean overwrite) {
                Save(olmData, fileName, overwrite, Options.Full);
            }
            public void Save(OlmData olmData, String fileName, Boolean overwrite, Options options) {
                // Same open, save and flush order as the other file saves.
                using (FileStream fileStream = new FileStream(fileName, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None)) {
                    using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                        Save(olmData, bufferedStream, options);
                        bufferedStream.Flush();
                        fileStream.Flush(true);
                    }
                }
            }
            public void Save(OlmData olmData, Stream stream) {
                Save(olmData, stream, Options.Full);
            }
            /// <summary>
            /// Only the first measurement is saved, and single measurements take precedence over
            /// bidirectional ones. When both lists are empty nothing is written, not even an empty
            /// archive. A bidirectional measurement on the OTDR storage throws
            /// NotSupportedException.
            /// </summary>
            public void Save(OlmData olmData, Stream stream, Options options) {
                if (olmData.OlmMeasures.Count > 0) {
                    otdrOlmStorage.InternalSaveOlmMeasurement(rootFolder, olmData.OlmMeasures[0], stream, options);
                    return;
                }
                if (olmData.OlmBidirectionalMeasures.Count > 0) {
                    otdrOlmStorage.InternalSaveOlmBidirectionalMeasurement(rootFolder, olmData.OlmBidirectionalMeasures[0], stream, options);
                }
            }
        }
        /// <summary>
        /// Extends the shared resolver only by attaching the byte-packing converter to named sample
        /// arrays. DeclaringType must match exactly, so a Samples property declared on another type
        /// keeps its normal serialization.
        /// </summary>
        internal sealed class MyContractResolver : OlmStorage.Json.MyContractResolver {
            public MyContractResolver(OlmStorage.Json.MyJsonSerializationBinder binder)
                : base(binder) {
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization) {
                // Base resolution first, so every other property setting from the shared resolver
                // is kept and only the converter is added.
                JsonProperty jsonProperty = base.CreateProperty(member, memberSerialization);
                if (string.Equals(member.Name, @"Samples", StringComparison.Ordinal)) {
                    if (member.DeclaringType == typeof(SinglePulseTrace)) {
                        jsonProperty.Converter = new SingleDimensionArrayJsonConverter();
                    }
                } else if (string.Equals(member.Name, @"SummedAdditionalSamples", StringComparison.Ordinal) 
                    || string.Equals(member.Name, @"SummedInternalSamples", StringComparison.Ordinal)
                    || string.Equals(member.Name, @"SummedOffsetSamples", StringComparison.Ordinal)
                    || string.Equals(member.Name, @"SummedSamples", StringComparison.Ordinal)) {
                    if (member.DeclaringType == typeof(AcquisitionData)) {
                        jsonProperty.Converter = new SingleDimensionArrayJsonConverter();
                    }
                }
                return jsonProperty;
            }
        }
        /// <summary>
        /// Writes one-dimensional primitive arrays as one block of raw little-endian bytes instead
        /// of an array of numbers. Newtonsoft emits a byte[] as a base64 string in JSON text and as
        /// binary data in BSON, and ReadJson accepts both forms. E.g. float[] {1f, 2f} becomes 8
        /// bytes.
        /// </summary>
        internal sealed class SingleDimensionArrayJsonConverter : JsonConverter {
            public override Boolean CanConvert(Type objectType) {
                // Byte arrays are excluded, since Newtonsoft already writes byte[] as binary;
                // multidimensional and non-primitive arrays are excluded too.
                if (objectType.IsArray && objectType.GetArrayRank() == 1 && objectType.GetElementType().IsPrimitive && objectType.GetElementType() != typeof(Byte)) {
                    return true;
                }
                return false;
            }
            public override Object ReadJson(JsonReader reader, Type objectType, Object existingValue, JsonSerializer serializer) {
                if (reader.TokenType == JsonToken.Null) {
                    return null;
                }
                Int32 rank = objectType.GetArrayRank();
                if (rank > 1) {
                    throw new NotSupportedException(@"Multidimension array are not supported.");
                }
                Object result = reader.Value;
                // BSON hands binary data over as byte[]; JSON text gives a base64 string, decoded
                // just below. Any other token's Value is returned unchanged.
                Byte[] bytes = result as Byte[];
                if (bytes == null) {
                    String strData = reader.Value as String;
                    if (strData != null) {
                        bytes = Convert.FromBase64String(strData);
                    }
                }
                if (bytes != null) {
                    // Element size sets the count: 800 bytes of doubles at 8 bytes each give an
                    // array of 100.
                    Int32 valueSize = Marshal.SizeOf(objectType.GetElementType());
                    Array samples = Array.CreateInstance(objectType.GetElementType(), bytes.Length / valueSize);
                    // On big-endian hosts each element's bytes are reversed in place before the
                    // raw copy, because the stored form is always little-endian.
                    if (!BitConverter.IsLittleEndian) {
                        int index = 0;
                        while (index < bytes.Length) {
                            Array.Reverse(bytes, index, valueSize);
                            index += valueSize;
                        }
                    }
                    // BlockCopy copies raw memory into the typed array, which is why the byte
                    // order has to match the host first.
                    Buffer.BlockCopy(bytes, 0, samples, 0, bytes.Length);
                    result = samples;
                }
                return result;
            }
            public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer) {
                if (value == null) {
                    writer.WriteNull();
                } else {
                    Array samples = (Array)value;
                    if (samples.Rank > 1) {
                        throw new NotSupportedException(@"Multidimension array are not supported.");
                    }
                    // Total size in bytes, e.g. 12 for int[3].
                    Int32 samplesSize = Buffer.ByteLength(samples);
                    Byte[] bytes = new Byte[samplesSize];
                    Buffer.BlockCopy(samples, 0, bytes, 0, samplesSize);
                    if (!BitConverter.IsLittleEndian) {
                        // Element size derived as total bytes over element count, e.g. 24 / 3 = 8
                        // for double[3]; only needed for the big-endian swap.
                        Int32 valueSize = samplesSize / samples.GetLength(0);
                        Int32 index = 0;
                        while (index < samplesSize) {
                            Array.Reverse(bytes, index, valueSize);
                            index += valueSize;
                        }
                    }
                    // Written as one byte array value, which Newtonsoft renders as base64 in JSON
                    // text and as binary in BSON.
                    writer.WriteValue(bytes);
                }
            }
        }
        /// <summary>
        /// BSON reader whose DateTime values come back with UTC kind, and which renames the one
        /// property name that MyBsonDataWriter changes, so the serializer sees the name it expects.
        /// </summary>
        internal sealed class MyBsonDataReader : BsonDataReader {
            public MyBsonDataReader(BinaryReader reader)
                : base(reader) {
                DateTimeKindHandling = DateTimeKind.Utc;
            }
            public override Boolean Read() {
                Boolean result = base.Read();
                if (result) {
                    if (TokenType == JsonToken.PropertyName) {
                        // Only property-name tokens are checked; a string value equal to the new
                        // name is left alone.
                        if (Equals(Value, OlmStorage.Json.NewPropertyTypeName)) {
                            SetToken(JsonToken.PropertyName, OlmStorage.Json.OriginalPropertyTypeName);
                        }
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Counterpart of MyBsonDataReader: the two renames must stay symmetric, or BSON entries
        /// written here would not read back with their type names.
        /// </summary>
        internal sealed class MyBsonDataWriter : BsonDataWriter {
            public MyBsonDataWriter(BinaryWriter writer)
                : base(writer) {
                DateTimeKindHandling = DateTimeKind.Utc;
            }
            public override void WritePropertyName(String name, Boolean escape) {
                if (string.Equals(name, OlmStorage.Json.OriginalPropertyTypeName, StringComparison.Ordinal)) {
                    name = OlmStorage.Json.NewPropertyTypeName;
                }
                base.WritePropertyName(name, escape);
            }
        }
        /// <summary>
        /// Detaches an event's two multi-pulse values on construction and reattaches them in
        /// Restore. Being a struct, it is copied into the list, but each copy holds the same event
        /// reference and saved values, so Restore on the copy acts on the original event.
        /// </summary>
        internal struct KeepMultipulseData {
            private readonly OlmPhysicalEvent obj;
            private readonly OlmPhysicalEvent.MultiPulse mp;
            private readonly OlmPhysicalEvent.MultiPulse mpBA;
            public KeepMultipulseData(OlmPhysicalEvent obj) {
                this.obj = obj;
                this.mp = obj.MultiPulseData;
                this.mpBA = obj.MultiPulseDataBA;
                obj.MultiPulseData = null;
                obj.MultiPulseDataBA = null;
            }
            public void Restore() {
                obj.MultiPulseData = this.mp;
                obj.MultiPulseDataBA = mpBA;
            }
        }
    }
}
