/*
 * Extends TracesFile to hold bidirectional traces. Each BidirectionalTrace pairs an A-to-B trace
 * (TraceAB) with a B-to-A trace (TraceBA) for one wavelength. Three TraceInfo collections, the
 * base one plus one per direction, are kept keyed by wavelength: AddTrace fills all three, and
 * SetActiveWavelength selects from each. It also picks the active pair and its two direction
 * traces, and reports direction changes in the caller's event args. Load and AddTrace build the
 * data. Save writes either one file through the base class or one file per wavelength, and
 * ExportAB/ExportBA write a single direction as single-pulse traces. Clone copies the data and
 * points the active fields at the copied traces.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using System.IO;

namespace Ralsanex.Catalog.Otdr
{
    public class TracesFileBidirectional : TracesFile
    {
        /// <summary>
        /// Per-direction trace infos, one per wavelength. They are filled alongside the base
        /// traceInfos by AddTrace.
        /// </summary>
        TraceInfoCollection traceInfosAB;
        TraceInfoCollection traceInfosBA;
        /// <summary>
        /// Chooses between one combined file through base.Save and one file per wavelength. It also
        /// drives how many names GetTargetFiles returns.
        /// </summary>
        bool saveToSingleFile;
        /// <summary>
        /// The direction traces of the active BidirectionalTrace. Both are null when no pair exists
        /// at the active wavelength.
        /// </summary>
        Measure activeTraceAB;
        Measure activeTraceBA;
        TraceInfo activeTraceInfoAB;
        TraceInfo activeTraceInfoBA;

        public TracesFileBidirectional()
        {
            this.TraceInfosAB = new TraceInfoCollection();
            this.TraceInfosBA = new TraceInfoCollection();
        }

        /// <summary>
        /// Selects the pair and the three trace infos for the wavelength, then reports changes
        /// through the ref args. For each direction whose trace object changed (reference
        /// comparison), it adds an entry for the previous trace and one for the new trace, skipping
        /// either side that is null. No entries are added when the same objects stay active, even
        /// if the trace infos changed.
        /// </summary>
        internal override void SetActiveWavelength(double activeWavelength, ref TraceAndTraceInfoEventArgs traceAndTraceInfoEventArgs)
        {
            // The previous values are captured before the fields are overwritten, so the change
            // checks below can compare against them and report the old trace.
            Measure oldTraceAB = this.activeTraceAB;
            Measure oldTraceBA = this.activeTraceBA;
            TraceInfo oldTraceInfoAB = this.activeTraceInfoAB;
            TraceInfo oldTraceInfoBA = this.activeTraceInfoBA;

            // FindByWavelength returns null when no pair has this wavelength; then both direction
            // traces are cleared.
            this.activeTrace = this.otdrData.BidirectionalTraces.FindByWavelength(activeWavelength);
            if (this.activeTrace != null)
            {
                this.activeTraceAB = ((BidirectionalTrace)this.activeTrace).TraceAB;
                this.activeTraceBA = ((BidirectionalTrace)this.activeTrace).TraceBA;
            }
            else
            {
                this.activeTraceAB = null;
                this.activeTraceBA = null;
            }

            // The three info lookups are independent, so any of them can be null for a wavelength
            // that AddTrace never saw.
            this.activeTraceInfo = this.traceInfos.FindByWavelength(activeWavelength);
            this.activeTraceInfoAB = this.traceInfosAB.FindByWavelength(activeWavelength);
            this.activeTraceInfoBA = this.traceInfosBA.FindByWavelength(activeWavelength);

            // Each entry casts the direction trace to SinglePulseTrace and tags it UnidirectionalA
            // for AB or UnidirectionalB for BA.
            if (oldTraceAB != activeTraceAB)
            {
                if (oldTraceAB != null)
                {
                    traceAndTraceInfoEventArgs.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(new TraceAndTraceInfoArgs((SinglePulseTrace)oldTraceAB, oldTraceInfoAB, TraceDirectionMode.UnidirectionalA, TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame));
                }
                if (activeTraceAB != null)
                {
                    traceAndTraceInfoEventArgs.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(new TraceAndTraceInfoArgs((SinglePulseTrace)activeTraceAB, this.activeTraceInfoAB, TraceDirectionMode.UnidirectionalA, TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame));
                }
            }

            if (oldTraceBA != activeTraceBA)
            {
                if (oldTraceBA != null)
                {
                    traceAndTraceInfoEventArgs.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(new TraceAndTraceInfoArgs((SinglePulseTrace)oldTraceBA, oldTraceInfoBA, TraceDirectionMode.UnidirectionalB, TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame));
                }

                if (activeTraceBA != null)
                {
                    traceAndTraceInfoEventArgs.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(new TraceAndTraceInfoArgs((SinglePulseTrace)activeTraceBA, this.activeTraceInfoBA, TraceDirectionMode.UnidirectionalB, TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame));
                }
            }
        }

        /// <summary>
        /// Returns the active BidirectionalTrace typed as Measure, not one of its direction traces.
        /// </summary>
        public override Measure ActiveTrace
        {
            get { return this.activeTrace; }
        }

        public Measure ActiveTraceAB
        {
            get { return activeTraceAB; }
        }

        public Measure ActiveTraceBA
        {
            get { return activeTraceBA; }
        }

        public TraceInfo ActiveTraceInfoAB
        {
            get { return activeTraceInfoAB; }
            private set { this.activeTraceInfoAB = value; }
        }

        public TraceInfo ActiveTraceInfoBA
        {
            get { return activeTraceInfoBA; }
            private set { this.activeTraceInfoBA = value; }
        }

        public TraceInfoCollection TraceInfosAB
        {
            get { return traceInfosAB; }
            private set { this.traceInfosAB = value; }
        }

        public TraceInfoCollection TraceInfosBA
        {
            get { return traceInfosBA; }
            private set { this.traceInfosBA = value; }
        }

        /// <summary>
        /// Direction traces carry their own SoftwareContext, separate from the base context. The
        /// getter falls back to them, and the setter pushes a value to every direction trace.
        /// </summary>
        public override SoftwareContext CurrentSoftwareContext
        {
            get
            {
                // The base context takes priority. Only when it is null is AB tried and then BA,
                // and each fallback is returned as a clone, so callers cannot alter the trace's
                // own context through it.
                SoftwareContext softwareContext = base.CurrentSoftwareContext;

                if (softwareContext == null && this.ActiveTraceAB != null && ((Trace)this.ActiveTraceAB).SoftwareContext != null)
                {
                    softwareContext = (SoftwareContext)((Trace)this.ActiveTraceAB).SoftwareContext.Clone();
                }

                if (softwareContext == null && this.ActiveTraceBA != null && ((Trace)this.ActiveTraceBA).SoftwareContext != null)
                {
                    softwareContext = (SoftwareContext)((Trace)this.ActiveTraceBA).SoftwareContext.Clone();
                }

                return softwareContext;
            }
            // Every direction trace of every pair gets its own clone of the value. Traces that are
            // not active keep their previous EventTableSelectedItemIndex, so only the active AB
            // and BA traces take the new selection. Example: with 1310 nm active, the 1550 nm AB
            // trace gets the new context but keeps its selected event row.
            set
            {
                base.CurrentSoftwareContext = value;
                // With no pairs, only the base context is updated.
                if ((this.otdrData.BidirectionalTraces != null))
                {
                    foreach (var bidirectionalTrace in this.otdrData.BidirectionalTraces)
                    {
                        if (bidirectionalTrace.TraceAB == this.ActiveTraceAB)
                        {
                            bidirectionalTrace.TraceAB.SoftwareContext = (SoftwareContext)value.Clone();
                        }
                        else
                        {
                            SoftwareContext oldContext = bidirectionalTrace.TraceAB.SoftwareContext;
                            bidirectionalTrace.TraceAB.SoftwareContext = (SoftwareContext)value.Clone();
                            if (oldContext != null)
                                bidirectionalTrace.TraceAB.SoftwareContext.EventTableSelectedItemIndex = oldContext.EventTableSelectedItemIndex;
                        }

                        if (bidirectionalTrace.TraceBA == this.ActiveTraceBA)
                        {
                            bidirectionalTrace.TraceBA.SoftwareContext = (SoftwareContext)value.Clone();
                        }
                        else
                        {
                            SoftwareContext oldContext = bidirectionalTrace.TraceBA.SoftwareContext;
                            bidirectionalTrace.TraceBA.SoftwareContext = (SoftwareContext)value.Clone();
                            if (oldContext != null)
                                bidirectionalTrace.TraceBA.SoftwareContext.EventTableSelectedItemIndex = oldContext.EventTableSelectedItemIndex;
                        }
                    }
                }
            }
        }

        public bool SaveToSingleFile
        {
            get { return this.saveToSingleFile; }
            set { this.saveToSingleFile = value; }
        }

        /// <summary>
        /// One pair per wavelength, since AddTrace skips duplicates. Returns zero when no data has
        /// been loaded or added.
        /// </summary>
        public override int WavelengthCount
        {
            get
            {
                if (this.OtdrData == null) return 0;
                return this.OtdrData.BidirectionalTraces.Count;
            }
        }

        /// <summary>
        /// Wavelengths come in collection order, in the same unit as the traces store them. The
        /// result is an empty array when there is no data.
        /// </summary>
        public override double[] Wavelengths
        {
            get
            {
                List<double> result = new List<double>();
                if (this.OtdrData != null)
                {
                    foreach (var traceAB in this.OtdrData.BidirectionalTraces)
                    {
                        result.Add(traceAB.Wavelength);
                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// Load does not clear existing data. AddTrace skips any wavelength already present, so a
        /// pair already held at that wavelength stays and the loaded one is dropped.
        /// </summary>
        public override void Load(string filenameToLoad)
        {
            if (filenameToLoad == null)
                throw new ArgumentNullException("filenameToLoad");

            // The converter reports the detected format through the out argument straight into the
            // fileFormat field.
            FileConverter converter = new FileConverter();
            OtdrData otdrData = converter.Load(filenameToLoad, out this.fileFormat);

            // A file holding no bidirectional pairs is rejected as an unknown file type, even if
            // it contains other traces.
            if (otdrData.BidirectionalTraces.Count == 0)
                throw new UnknownFileTypeException(filenameToLoad);

            // SetFilename is called with the same arguments on each pass, so it records the loaded
            // file name.
            foreach (BidirectionalTrace bidirTrace in otdrData.BidirectionalTraces)
            {
                this.AddTrace(bidirTrace);
                this.SetFilename(0.0d, filenameToLoad);
            }
        }

        /// <summary>
        /// Adds the pair only if its wavelength is new, and makes sure each of the three info
        /// collections has an entry for that wavelength. Existing infos are kept as they are.
        /// Example: adding two pairs at the same wavelength leaves one pair and one info in each
        /// collection.
        /// </summary>
        public void AddTrace(BidirectionalTrace bidirTrace)
        {
            // OtdrData is created on first use, so AddTrace works on an empty instance.
            if (this.otdrData == null) this.otdrData = new OtdrData();

            if (this.otdrData.BidirectionalTraces.FindByWavelength(bidirTrace.Wavelength) == null)
            {
                this.otdrData.BidirectionalTraces.Add(bidirTrace);
            }

            if (this.traceInfos.FindByWavelength(bidirTrace.Wavelength) == null)
            {
                TraceInfo traceInfo = new TraceInfo(bidirTrace.Wavelength);
                this.traceInfos.Add(traceInfo);
            }

            if (this.traceInfosAB.FindByWavelength(bidirTrace.Wavelength) == null)
            {
                TraceInfo traceInfo = new TraceInfo(bidirTrace.Wavelength);
                this.traceInfosAB.Add(traceInfo);
            }

            if (this.traceInfosBA.FindByWavelength(bidirTrace.Wavelength) == null)
            {
                TraceInfo traceInfo = new TraceInfo(bidirTrace.Wavelength);
                this.traceInfosBA.Add(traceInfo);
            }
        }

        /// <summary>
        /// Needs ActiveTraceInfo to be set, that is, SetActiveWavelength must have found an info
        /// for the active wavelength.
        /// </summary>
        public string[] GetTargetFiles()
        {
            return GetTargetFiles(GetFilename(ActiveTraceInfo.Wavelength));
        }

        /// <summary>
        /// Returns one name when saving to a single file or when there is exactly one pair.
        /// Otherwise it returns one name per pair, in the same order Save iterates the pairs. Each
        /// name gets the resource underscore symbol plus the wavelength in nanometres inserted
        /// before the last '.', for example "trace" + symbol + "1550" + ".dat". The name must
        /// contain a '.', because Insert at index -1 throws. With no data and not single-file, the
        /// result is an empty array.
        /// </summary>
        public string[] GetTargetFiles(string filename)
        {
            List<string> result = new List<string>();

            if (this.saveToSingleFile || (this.OtdrData != null && this.OtdrData.BidirectionalTraces.Count == 1))
            {
                result.Add(filename);
            }
            else
            {
                if (this.OtdrData != null)
                {
                    foreach (var bidirTrace in this.OtdrData.BidirectionalTraces)
                    {
                        // Wavelengths are stored in metres and scaled by 1e9. Rounding rather than
                        // truncating turns a value like 1549.9999 into 1550.
                        int wavenanoLength = (int)Math.Round((bidirTrace.Wavelength) * 1e9);
                        result.Add(filename.Insert(filename.LastIndexOf('.'), Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_SYMBOL_UNDERSCORE + wavenanoLength));
                    }
                }
            }

            return result.ToArray();
        }

        public override void Save()
        {
            this.Save(this.GetFilename(activeTraceInfo.Wavelength));
        }

        public override void Save(string filenameToSave)
        {
            this.Save(filenameToSave, FileFormat.Dorlerex);
        }

        /// <summary>
        /// Checks run in this order: data present, format is Dorlerex, name not empty, at least one
        /// pair. Only then does the method branch.
        /// </summary>
        public override void Save(string filenameToSave, FileFormat fileFormatToSaveIn)
        {
            if (this.OtdrData == null) // It should never happend
                throw new InvalidOperationException("There is no OtdrData to save.");

            if (fileFormatToSaveIn != FileFormat.Dorlerex)
                throw new InvalidOperationException(string.Format("Cannot to save in a file format {0}, it must be DORLEREX.", fileFormatToSaveIn));

            if (string.IsNullOrEmpty(filenameToSave))
                throw new InvalidOperationException("File name was not specified.");

            if (this.OtdrData.BidirectionalTraces.Count == 0)
                throw new InvalidOperationException("Cannot save an empty bidirectional trace file; it must contains at least 1 item.");

            // The single-file path hands the whole data set to the base save and skips the
            // per-wavelength splitting, error collection and IsDirty reset below.
            if (this.saveToSingleFile)
            {
                base.Save(filenameToSave, fileFormatToSaveIn);
                return;
            }

            List<SaveTracesFileErrorContent> saveErrors = new List<SaveTracesFileErrorContent>();

            // The names line up with the pairs by position because GetTargetFiles walks the same
            // collection. With exactly one pair, the name is used unchanged with no wavelength
            // suffix.
            string[] filenames = this.GetTargetFiles(filenameToSave);
            int index = 0;
            foreach (var bidrectionalTrace in this.OtdrData.BidirectionalTraces)
            {
                string targetFilename = filenames[index++];

                OtdrData newSingleTracesFile = new OtdrData();
                newSingleTracesFile.BidirectionalTraces.Add(bidrectionalTrace);

                // Each pair is saved in its own OtdrData. A failure is recorded and the loop
                // continues, so the remaining wavelengths are still written. The recorded file
                // name is the base name passed in, not the suffixed one.
                try
                {
                    Save(targetFilename, fileFormatToSaveIn, newSingleTracesFile);
                    this.SetFilename(0.0d, filenameToSave);
                }
                catch (Exception exp)
                {
                    saveErrors.Add(new SaveTracesFileErrorContent(targetFilename, exp));
                }
            }

            // FileFormat is updated even when some files failed. All failures are then thrown
            // together in one SaveTracesFileException.
            this.FileFormat = fileFormatToSaveIn;

            if (saveErrors.Count > 0)
            {
                throw new SaveTracesFileException() { Errors = saveErrors };
            }

            // The dirty flag is cleared only when every per-wavelength file was saved.
            this.IsDirty = false;
        }

        /// <summary>
        /// Writes every pair's AB trace into one file as single-pulse traces, in collection order.
        /// It does not change IsDirty, FileFormat or the stored file name.
        /// </summary>
        public void ExportAB(string filename, FileFormat fileFormat)
        {
            // We need to check that we have a proper OtdrData loaded.
            if (this.OtdrData == null) // It should never happen
                throw new NullReferenceException();

            // It shall save in DORLEREX file
            if (fileFormat != FileFormat.Dorlerex) // It should never happen
                throw new ArgumentException(string.Format("Cannot to save in a file format {0}, it must be DORLEREX.", fileFormat));

            // It must have proper (required) values.
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");

            if (this.OtdrData.BidirectionalTraces.Count == 0)
                throw new InvalidOperationException("Cannot save an empty bidirectional trace file; it must contains at least 1 item.");

            // The new OtdrData holds only the single-pulse list, so the exported file contains no
            // bidirectional pairs.
            OtdrData newOtdrData = new OtdrData();
            foreach (BidirectionalTrace bidirectionalTrace in this.OtdrData.BidirectionalTraces)
            {
                var ab = bidirectionalTrace.TraceAB as SinglePulseTrace;
                newOtdrData.SinglePulseTraces.Add(ab);
            }
            Save(filename, fileFormat, newOtdrData);
        }

        /// <summary>
        /// Same as ExportAB, but collects each pair's BA trace.
        /// </summary>
        public void ExportBA(string filename, FileFormat fileFormat)
        {
            // We need to check that we have a proper OtdrData loaded.
            if (this.OtdrData == null) // It should never happend
                throw new NullReferenceException();

            // It shall save in DORLEREX file
            if (fileFormat != FileFormat.Dorlerex) // It should never happend
                throw new ArgumentException(string.Format("Cannot to save in a file format {0}, it must be DORLEREX.", fileFormat));

            // It must have proper (required) values.
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");

            if (this.OtdrData.BidirectionalTraces.Count == 0)
                throw new InvalidOperationException("Cannot save an empty bidirectional trace file; it must contains at least 1 item.");

            OtdrData newOtdrData = new OtdrData();
            foreach (BidirectionalTrace bidirectionalTrace in this.OtdrData.BidirectionalTraces)
            {
                var ab = bidirectionalTrace.TraceBA as SinglePulseTrace;
                newOtdrData.SinglePulseTraces.Add(ab);
            }
            Save(filename, fileFormat, newOtdrData);
        }

        /// <summary>
        /// MemberwiseClone first copies every field, including saveToSingleFile and references to
        /// shared objects. The data and the three info collections are then replaced with new
        /// instances.
        /// </summary>
        public override object Clone()
        {
            TracesFileBidirectional newTracesFileBidirectional = (TracesFileBidirectional)this.MemberwiseClone();

            newTracesFileBidirectional.OtdrData = ((OpticalData)this.OtdrData).Clone() as OtdrData;
            newTracesFileBidirectional.traceInfos = new TraceInfoCollection(this.TraceInfos);
            newTracesFileBidirectional.TraceInfosAB = new TraceInfoCollection(this.TraceInfosAB);
            newTracesFileBidirectional.TraceInfosBA = new TraceInfoCollection(this.TraceInfosBA);
            // The active pair is found again by wavelength in the cloned data, so the clone's
            // active fields point at its own traces and not at the original's. This requires an
            // active pair, because its wavelength is read through a cast of ActiveTrace.
            BidirectionalTrace clonedActive = (BidirectionalTrace)newTracesFileBidirectional.OtdrData.BidirectionalTraces.FindByWavelength(((BidirectionalTrace)this.ActiveTrace).Wavelength);
            newTracesFileBidirectional.activeTrace = clonedActive;
            newTracesFileBidirectional.activeTraceAB = clonedActive != null ? clonedActive.TraceAB : null;
            newTracesFileBidirectional.activeTraceBA = clonedActive != null ? clonedActive.TraceBA : null;
            // All three active infos must be non-null here, because Clone is called on each of
            // them.
            newTracesFileBidirectional.activeTraceInfo = this.ActiveTraceInfo.Clone() as TraceInfo;
            newTracesFileBidirectional.ActiveTraceInfoAB = this.ActiveTraceInfoAB.Clone() as TraceInfo;
            newTracesFileBidirectional.ActiveTraceInfoBA = this.ActiveTraceInfoBA.Clone() as TraceInfo;

            return newTracesFileBidirectional;
        }
    }
}
