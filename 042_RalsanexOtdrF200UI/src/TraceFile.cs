/*
 * Wraps the OTDR data loaded from one trace file and tracks which wavelength is active, the file
 * name and format, a dirty flag and per-wavelength info. The static Load and Save do the file work
 * through FileConverter. Save writes into a temporary GUID-named file in the target directory and
 * then moves every file it produced onto the target name. The bidirectional subclass works on
 * bidirectional traces instead of single-pulse traces. It can save everything to one file or one
 * file per wavelength, collecting per-file errors. It can also export the A-to-B or B-to-A
 * direction alone. Selecting, cycling and saving all depend on the data having at least one trace,
 * which both Load methods enforce.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.F200.UI.Properties;

namespace Ralsanex.Otdr.F200.UI
{
    public class TraceFile
    {
        private bool isDirty;
        private OtdrData otdrData;
        /// <summary>
        /// Per-wavelength info that feeds GlobalThresholdStatus; the collection itself is never
        /// replaced, only its contents.
        /// </summary>
        private readonly TraceFileInfoCollection infos = new TraceFileInfoCollection();

        /// <summary>
        /// NaN until Load or SelectWavelength sets it; values are in metres, as the Unit attribute
        /// on the property marks.
        /// </summary>
        private double activeWavelength = Double.NaN;
        private FileFormat fileFormat = FileFormat.Dorlerex;
        private string filename = String.Empty;

        public TraceFile()
        {
        }

        [Unit(Unit.m)]
        public double ActiveWavelength
        {
            get
            {
                return activeWavelength;
            }
            set
            {
                activeWavelength = value;
            }
        }

        public virtual Measure ActiveTrace
        {
            get
            {
                // Without data there is no trace to look up; otherwise the trace matching the
                // active wavelength is returned.
                if (otdrData == null)
                {
                    return null;
                }
                return otdrData.SinglePulseTraces.FindByWavelength(activeWavelength);
            }
        }

        public FileFormat FileFormat
        {
            get
            {
                return fileFormat;
            }
            // The setter is protected so subclasses can set the format, but the backing field
            // stays private, which is why the subclass's Load goes through a local variable.
            protected set
            {
                fileFormat = value;
            }
        }

        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }

        /// <summary>
        /// An error in any info returns at once, and a warning is kept unless an error follows. An
        /// empty collection gives Pass.
        /// </summary>
        public virtual MeasureState GlobalThresholdStatus
        {
            get
            {
                MeasureState status = MeasureState.Pass;
                foreach (TraceFileInfo info in infos)
                {
                    if (info.ThresholdStatus == MeasureState.Fail)
                    {
                        return MeasureState.Fail;
                    }
                    else if (info.ThresholdStatus == MeasureState.Warning)
                    {
                        status = MeasureState.Warning;
                    }
                }
                return status;
            }
        }

        public TraceFileInfoCollection Info
        {
            get
            {
                return infos;
            }
        }

        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
            set
            {
                isDirty = value;
            }
        }

        public OtdrData OtdrData
        {
            get
            {
                return otdrData;
            }
            set
            {
                otdrData = value;
            }
        }

        public virtual int WavelengthCount
        {
            get
            {
                if (otdrData == null)
                {
                    return 0;
                }
                return otdrData.SinglePulseTraces.Count;
            }
        }

        public virtual double[] Wavelengths
        {
            get
            {
                // The order follows the trace collection; with no data the array is empty.
                List<double> wavelengths = new List<double>();

                if (otdrData != null)
                {
                    foreach (SinglePulseTrace trace in otdrData.SinglePulseTraces)
                    {
                        wavelengths.Add(trace.Wavelength);
                    }
                }
                return wavelengths.ToArray();
            }
        }

        public static TraceFile Load(string filenameToLoad)
        {
            if (filenameToLoad == null)
            {
                throw new ArgumentNullException("filenameToLoad");
            }

            TraceFile traceFile = new TraceFile();

            FileConverter fileConverter = new FileConverter();
            // The out argument writes the detected format straight into the private field, so
            // later saves without a format reuse the format the file was loaded in.
            traceFile.otdrData = fileConverter.Load(filenameToLoad, out traceFile.fileFormat);
            // A file without single-pulse traces is rejected, which also gives NextWavelength and
            // PreviousWavelength a non-zero count for loaded files.
            if (traceFile.otdrData.SinglePulseTraces.Count == 0)
            {
                throw new UnknownFileTypeException(filenameToLoad);
            }
            traceFile.filename = filenameToLoad;
            // The first trace becomes active, so ActiveTrace is available right after loading.
            traceFile.activeWavelength = traceFile.otdrData.SinglePulseTraces[0].Wavelength;
            return traceFile;
        }

        public static void Save(string filenameToSave, FileFormat fileFormatToSaveIn, OtdrData newOtdrData)
        {
            // DirectoryName is null for a root path, which is rejected here before anything is
            // written.
            string directoryToSaveIn = new FileInfo(filenameToSave).DirectoryName;
            if (directoryToSaveIn == null)
            {
                throw new InvalidOperationException();
            }
            string filenameTemporary = String.Empty;
            try
            {
                if (!Directory.Exists(directoryToSaveIn))
                {
                    Directory.CreateDirectory(directoryToSaveIn);
                }
                // Writing under a fresh GUID name keeps a failed conversion away from any existing
                // file at the target name, and gives the search below a prefix that only this
                // call's output shares.
                filenameTemporary = Path.Combine(directoryToSaveIn, Guid.NewGuid().ToString());
                new FileConverter().Save(newOtdrData, filenameTemporary, fileFormatToSaveIn, true);
                // A Bellcore file holds one wavelength: with several, the converter writes one file each, its
                // wavelength suffix after the given name; each goes to the target name with the same suffix.
                foreach (string written in Directory.GetFiles(directoryToSaveIn, Path.GetFileName(filenameTemporary) + "*"))
                {
                    // The suffix is whatever follows the temporary name. With target "D:\t\f.trc"
                    // and a written file "<guid>_X", this gives "D:\t\f_X.trc". A file named
                    // exactly "<guid>" has an empty suffix and becomes "D:\t\f.trc".
                    string target = Path.ChangeExtension(filenameToSave, null) + Path.GetFileName(written).Substring(Path.GetFileName(filenameTemporary).Length) + Path.GetExtension(filenameToSave);
                    File.Delete(target); // file may be in use and will not overwritten by the previous function
                    File.Move(written, target);
                }
            }
            finally
            {
                // File.Delete does not throw for a missing file, so after a successful move this
                // does nothing; if the converter or a move fails, it removes the file at the exact
                // temporary name.
                if (!String.IsNullOrEmpty(filenameTemporary))
                {
                    File.Delete(filenameTemporary);
                }
            }
        }

        public virtual void NextWavelength()
        {
            if (otdrData == null)
            {
                return;
            }
            SinglePulseTraceCollection traces = otdrData.SinglePulseTraces;
            SinglePulseTrace currentTrace = traces.FindByWavelength(activeWavelength);
            // Wraps around: with three traces and index 2 active, (2 + 1) % 3 = 0 selects the
            // first.
            activeWavelength = traces[(traces.IndexOf(currentTrace) + 1) % traces.Count].Wavelength;
        }

        public virtual void PreviousWavelength()
        {
            if (otdrData == null)
            {
                return;
            }
            SinglePulseTraceCollection traces = otdrData.SinglePulseTraces;
            SinglePulseTrace currentTrace = traces.FindByWavelength(activeWavelength);
            // Adding Count before subtracting keeps the operand non-negative: index 0 of three
            // gives (0 + 3 - 1) % 3 = 2, the last trace.
            activeWavelength = traces[(traces.IndexOf(currentTrace) + traces.Count - 1) % traces.Count].Wavelength;
        }

        public virtual void Save()
        {
            // Saves back to the loaded name in the loaded format.
            this.Save(filename, this.fileFormat);
        }

        public virtual void Save(string filenameToSave)
        {
            this.Save(filenameToSave, this.fileFormat);
        }

        public virtual void Save(string filenameToSave, FileFormat fileFormatToSaveIn)
        {
            if (String.IsNullOrEmpty(filenameToSave))
            {
                throw new InvalidOperationException("File name was not specified.");
            }
            if (otdrData == null)
            {
                throw new InvalidOperationException("There is no OtdrData to save.");
            }
            if (otdrData.SinglePulseTraces.Count == 0)
            {
                throw new InvalidOperationException("Cannot save an empty trace file; it must contains at least 1 item.");
            }
            // The name, format and dirty flag change only after the write returns; if it throws,
            // they keep their old values.
            Save(filenameToSave, fileFormatToSaveIn, otdrData);
            filename = filenameToSave;
            this.fileFormat = fileFormatToSaveIn;
            isDirty = false;
        }

        public virtual void SelectWavelength(double wavelength)
        {
            if (otdrData == null)
            {
                // Fails both when nothing is loaded and when the data has no trace at that
                // wavelength, so the active wavelength always names an existing trace.
                throw new ArgumentException("wavelength");
            }
            if (otdrData.SinglePulseTraces.FindByWavelength(wavelength) == null)
            {
                throw new ArgumentException("wavelength");
            }
            activeWavelength = wavelength;
        }
    }

    public class BidirectionalTraceFile : TraceFile
    {
        /// <summary>
        /// When true, all wavelengths go into one file; otherwise each wavelength gets its own file
        /// named by GetTargetFiles.
        /// </summary>
        private bool saveToSingleFile;
        /// <summary>
        /// Info for the A-to-B and B-to-A directions, looked up by wavelength when exporting to
        /// supply each trace's SoftwareContext.
        /// </summary>
        private readonly TraceFileInfoCollection unidirectionalTraceABInfos = new TraceFileInfoCollection();
        private readonly TraceFileInfoCollection unidirectionalTraceBAInfos = new TraceFileInfoCollection();

        public BidirectionalTraceFile()
        {
        }

        public override Measure ActiveTrace
        {
            get
            {
                if (OtdrData == null)
                {
                    return null;
                }
                return OtdrData.BidirectionalTraces.FindByWavelength(ActiveWavelength);
            }
        }

        public TraceFileInfoCollection InfoUnidirectionalTraceAB
        {
            get
            {
                return unidirectionalTraceABInfos;
            }
        }

        public TraceFileInfoCollection InfoUnidirectionalTraceBA
        {
            get
            {
                return unidirectionalTraceBAInfos;
            }
        }

        public bool SaveToSingleFile
        {
            get
            {
                return saveToSingleFile;
            }
            set
            {
                saveToSingleFile = value;
            }
        }

        public override int WavelengthCount
        {
            get
            {
                if (OtdrData == null)
                {
                    return 0;
                }
                return OtdrData.BidirectionalTraces.Count;
            }
        }

        public override double[] Wavelengths
        {
            get
            {
                List<double> wavelengths = new List<double>();

                if (OtdrData != null)
                {
                    foreach (BidirectionalTrace trace in OtdrData.BidirectionalTraces)
                    {
                        wavelengths.Add(trace.Wavelength);
                    }
                }
                return wavelengths.ToArray();
            }
        }

        /// <summary>
        /// Hides the base Load. It uses the same converter but requires bidirectional traces and
        /// throws InvalidBidirectionalTraceFileException when there are none.
        /// </summary>
        public static new BidirectionalTraceFile Load(string filenameToLoad)
        {
            if (filenameToLoad == null)
            {
                throw new ArgumentNullException("filenameToLoad");
            }

            BidirectionalTraceFile traceFile = new BidirectionalTraceFile();

            FileConverter fileConverter = new FileConverter();
            // A property cannot be passed as out and the base field is private, so the format
            // lands here and is copied through the protected setter.
            FileFormat dummyFileFormat;
            traceFile.OtdrData = fileConverter.Load(filenameToLoad, out dummyFileFormat);
            traceFile.FileFormat = dummyFileFormat;
            // The name is set before the check, but if the check throws, the instance is dropped
            // with the exception.
            traceFile.Filename = filenameToLoad;
            if (traceFile.OtdrData.BidirectionalTraces.Count == 0)
            {
                throw new InvalidBidirectionalTraceFileException(filenameToLoad);
            }
            traceFile.ActiveWavelength = traceFile.OtdrData.BidirectionalTraces[0].Wavelength;
            return traceFile;
        }

        public string[] GetTargetFiles()
        {
            return GetTargetFiles(Filename);
        }

        public string[] GetTargetFiles(string filename)
        {
            List<string> files = new List<string>();

            // One name serves when saving to a single file or when there is only one trace.
            // Without data and without single-file mode, the result is empty.
            if (saveToSingleFile || (OtdrData != null && OtdrData.BidirectionalTraces.Count == 1))
            {
                files.Add(filename);
            }
            else if (OtdrData != null)
            {
                foreach (BidirectionalTrace trace in OtdrData.BidirectionalTraces)
                {
                    // The suffix goes before the last '.', with the wavelength turned from metres
                    // to nanometres and truncated by the int cast; a trace near 1.31e-6 m gives
                    // about 1310. A name without '.' makes LastIndexOf return -1, and Insert then
                    // throws ArgumentOutOfRangeException.
                    files.Add(filename.Insert(filename.LastIndexOf('.'),
                        string.Format(Resources.MultipleSaveFileFormatSuffix, (int)(trace.Wavelength * Math.Pow(10, 9)))));
                }
            }
            return files.ToArray();
        }

        public override void NextWavelength()
        {
            if (OtdrData == null)
            {
                return;
            }
            BidirectionalTraceCollection traces = OtdrData.BidirectionalTraces;
            BidirectionalTrace currentTrace = traces.FindByWavelength(ActiveWavelength);
            ActiveWavelength = traces[(traces.IndexOf(currentTrace) + 1) % traces.Count].Wavelength;
        }

        public override void PreviousWavelength()
        {
            if (OtdrData == null)
            {
                return;
            }
            BidirectionalTraceCollection traces = OtdrData.BidirectionalTraces;
            BidirectionalTrace currentTrace = traces.FindByWavelength(ActiveWavelength);
            ActiveWavelength = traces[(traces.IndexOf(currentTrace) + traces.Count - 1) % traces.Count].Wavelength;
        }

        public override void Save()
        {
            // Goes through Save(string), so the loaded format is ignored and Dorlerex is used.
            Save(Filename);
        }

        /// <summary>
        /// The format is always forced to DORLEREX, whatever format was loaded.
        /// </summary>
        public override void Save(string filenameToSave)
        {
            this.Save(filenameToSave, FileFormat.Dorlerex);
        }

        public override void Save(string filenameToSave, FileFormat fileFormatToSaveIn)
        {
            if (OtdrData == null)
            {
                throw new InvalidOperationException("There is no OtdrData to save.");
            }
            // The format is checked before the file name, so a non-Dorlerex call fails here even
            // when the name is also empty.
            if (fileFormatToSaveIn != FileFormat.Dorlerex)
            {
                throw new InvalidOperationException(String.Format("Cannot to save in a file format {0}, it must be DORLEREX.", fileFormatToSaveIn));
            }
            if (String.IsNullOrEmpty(filenameToSave))
            {
                throw new InvalidOperationException("File name was not specified.");
            }
            if (OtdrData.BidirectionalTraces.Count == 0)
            {
                throw new InvalidOperationException("Cannot save an empty bidirectional trace file; it must contains at least 1 item.");
            }

            if (saveToSingleFile)
            {
                // The base writes the whole data to one file and itself updates the name, format
                // and dirty flag.
                base.Save(filenameToSave, fileFormatToSaveIn);
                return;
            }

            List<SaveBidirectionalTraceFileErrorContent> errorList = new List<SaveBidirectionalTraceFileErrorContent>();
            // Names match traces by position because GetTargetFiles walks the same collection in
            // the same order; with one trace, both give one entry.
            string[] filenames = GetTargetFiles(filenameToSave);
            int i = 0;
            foreach (BidirectionalTrace trace in OtdrData.BidirectionalTraces)
            {
                string filename = filenames[i++];
                // Each trace goes into its own container, so each file holds only that wavelength.
                OtdrData otdrData = new OtdrData();
                otdrData.BidirectionalTraces.Add(trace);

                try
                {
                    TraceFile.Save(filename, fileFormatToSaveIn, otdrData);
                }
                catch (Exception exception)
                {
                    // A failed file is recorded and the loop goes on, so the remaining wavelengths
                    // are still written.
                    errorList.Add(new SaveBidirectionalTraceFileErrorContent(filename, exception));
                }
            }
            // The name and format are updated even when some files failed, but the dirty flag is
            // cleared only when all were written.
            Filename = filenameToSave;
            FileFormat = fileFormatToSaveIn;
            if (errorList.Count > 0)
            {
                SaveBidirectionalTraceFileException saveException = new SaveBidirectionalTraceFileException();
                saveException.Errors = errorList;
                throw saveException;
            }
            IsDirty = false;
        }

        public void ExportAB(string filename, FileFormat fileFormat)
        {
            if (OtdrData == null)
            {
                throw new NullReferenceException();
            }
            else if ((fileFormat & FileFormat.Dorlerex) != FileFormat.Dorlerex)
            {
                throw new ArgumentException(String.Format("Cannot to save in a file format {0}, it must be DORLEREX.", fileFormat));
            }
            else if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }
            else if (OtdrData.BidirectionalTraces.Count == 0)
            {
                throw new InvalidOperationException("Cannot save an empty bidirectional trace file; it must contains at least 1 item.");
            }

            OtdrData otdrData = new OtdrData();
            foreach (BidirectionalTrace trace in OtdrData.BidirectionalTraces)
            {
                // The as cast yields the same object, so the SoftwareContext set below changes the
                // trace inside the loaded data, not a copy.
                SinglePulseTrace ab = trace.TraceAB as SinglePulseTrace;
                TraceFileInfo info = InfoUnidirectionalTraceAB.FindByWavelength(ab.Wavelength);
                // A wavelength without matching info gets a fresh SoftwareContext, replacing
                // whatever the trace carried before.
                if (info == null)
                {
                    ab.SoftwareContext = new SoftwareContext();
                }
                else
                {
                    ab.SoftwareContext = info.SoftwareContext;
                }

                otdrData.SinglePulseTraces.Add(ab);
            }
            // All A-to-B traces go to the static Save in one container, together with the
            // output-splitting it does.
            TraceFile.Save(filename, fileFormat, otdrData);
        }

        public void ExportBA(string filename, FileFormat fileFormat)
        {
            if (OtdrData == null)
            {
                throw new NullReferenceException();
            }
            else if ((fileFormat & FileFormat.Dorlerex) != FileFormat.Dorlerex)
            {
                throw new ArgumentException(String.Format("Cannot to save in a file format {0}, it must be DORLEREX.", fileFormat));
            }
            else if (String.IsNullOrEmpty(filename))
            {
                throw new ArgumentNullException("filename");
            }
            else if (OtdrData.BidirectionalTraces.Count == 0)
            {
                throw new InvalidOperationException("Cannot save an empty bidirectional trace file; it must contains at least 1 item.");
            }

            OtdrData otdrData = new OtdrData();
            foreach (BidirectionalTrace trace in OtdrData.BidirectionalTraces)
            {
                // Mirrors ExportAB for the B-to-A direction, taking SoftwareContext from the
                // B-to-A info and changing the loaded traces in the same way.
                SinglePulseTrace ba = trace.TraceBA as SinglePulseTrace;
                TraceFileInfo info = InfoUnidirectionalTraceBA.FindByWavelength(ba.Wavelength);
                if (info == null)
                {
                    ba.SoftwareContext = new SoftwareContext();
                }
                else
                {
                    ba.SoftwareContext = info.SoftwareContext;
                }

                otdrData.SinglePulseTraces.Add(ba);
            }
            TraceFile.Save(filename, fileFormat, otdrData);
        }

        public override void SelectWavelength(double wavelength)
        {
            if (OtdrData == null)
            {
                throw new ArgumentException("wavelength");
            }
            // Checks against the bidirectional traces, the same collection that ActiveTrace and
            // the wavelength cycling use.
            if (OtdrData.BidirectionalTraces.FindByWavelength(wavelength) == null)
            {
                throw new ArgumentException("wavelength");
            }
            ActiveWavelength = wavelength;
        }
    }
}
