using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ralsanex.Catalog.Optical;
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Model.TestConfiguration;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Catalog.Otdr.Services;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Globalization.Properties;
using Ralsanex.Otdr.Threshold;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Catalog.Otdr
{
    /// <summary>
    /// Provides a class for traces file management.
    /// </summary>
    public class TracesFile : ICloneable
    {
        #region Members

        /// <summary>
        /// This maps formatted wavelength keys to file names. Key 0 holds the name of the file as a
        /// whole.
        /// </summary>
        protected Dictionary<String, String> filenameList;

        /// <summary>
        /// Collection of TraceInfo
        /// </summary>
        protected TraceInfoCollection traceInfos;

        /// <summary>
        /// It embedes the Traces formated in a proper format.
        /// </summary>
        protected OtdrData otdrData;

        /// <summary>
        /// It defines the active trace. The Active trace in the main used to Display and define result.
        /// </summary>
        protected Measure activeTrace;

        /// <summary>
        /// It defines the active TraceInfo. There is a trace info per SPTrace.
        /// </summary>
        protected TraceInfo activeTraceInfo;

        /// <summary>
        /// The is dirty field
        /// </summary>
        private Boolean isDirty;

        /// <summary>
        /// This is Sor until Load or a save with an explicit format replaces it.
        /// </summary>
        protected FileFormat fileFormat = FileFormat.DorlerexBellcore200;

        /// <summary>
        /// Has the file already been saved at least once
        /// </summary>
        private Boolean itHasAlreadyBeenSaved;

        /// <summary>
        /// Version of Application that have write the loaded file
        /// </summary>
        private string saveSoftwareVersion;

        #endregion

        /// <summary>
        /// Event, that occurs when the file corresponding to this object is dirty changed.
        /// </summary>
        public event EventHandler IsDirtyChanged;

        #region Constructors

        /// <summary>
        /// Standard , empty constructor.
        /// </summary>
        public TracesFile()
            : base()
        {
            this.TraceInfos = new TraceInfoCollection();

            // The map starts empty, so GetFilename and Save() look up against an empty map until a
            // name is set.
            this.filenameList = new Dictionary<String, String>();

            this.CanChangeFileName = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set active trace and trace info using the wavelength.
        /// </summary>
        /// <param name="activeWavelength">wavelength to search</param>
        /// <param name="traceAndTraceInfoEventArgs"></param>
        internal virtual void SetActiveWavelength(double activeWavelength, ref TraceAndTraceInfoEventArgs traceAndTraceInfoEventArgs)
        {
            var oldActiveTrace = this.activeTrace;
            var oldActiveTraceInfo = this.activeTraceInfo;

            if (this.OtdrData != null)
            {
                // The trace is looked up by selected wavelength and the trace info by wavelength.
                // Either can be null when no entry matches.
                this.activeTrace = this.OtdrData.SinglePulseTraces.FindBySelectedWavelength(activeWavelength);
            }
            else
            {
                this.activeTrace = null;
            }

            this.activeTraceInfo = this.TraceInfos.FindByWavelength(activeWavelength);

            // When the active trace does not change, nothing is added to the event arguments, even
            // if the trace info changed.
            if (oldActiveTrace == this.activeTrace)
            {
                return;
            }

            // Both the old and the new active trace are reported so listeners can redraw each one.
            // AddInCollectionIfNotThere prevents duplicates when several calls share the same
            // arguments.
            if (oldActiveTrace != null)
            {
                traceAndTraceInfoEventArgs.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(new TraceAndTraceInfoArgs((SinglePulseTrace)oldActiveTrace, oldActiveTraceInfo, TraceDirectionMode.UnidirectionalA, TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame));
            }

            if (this.activeTrace != null)
            {
                traceAndTraceInfoEventArgs.TraceAndTraceInfoCollection.AddInCollectionIfNotThere(new TraceAndTraceInfoArgs((SinglePulseTrace)this.activeTrace, this.activeTraceInfo, TraceDirectionMode.UnidirectionalA, TraceAndTraceInfoArgs.LaunchEventActionEnum.ChangedButTheTraceIsTheSame));
            }
        }

        #endregion

        /// <summary>
        /// It defines the active trace and the unit.
        /// The Active trace in the main used to Display and define result.
        /// </summary>
        [CLSCompliant(false)]
        public virtual Measure ActiveTrace
        {
            get
            {
                return this.activeTrace;
            }
            private set
            {
                this.activeTrace = value;
            }
        }

        [CLSCompliant(false)]
        public Dictionary<String, String> FilenameList
        {
            get
            {
                return this.filenameList;
            }
            set
            {
                this.filenameList = value;
            }
        }

        /// <summary>
        /// It defines the actif TraceInfo.
        /// There is a trace info per SPTrace.
        /// </summary>
        [CLSCompliant(false)]
        public TraceInfo ActiveTraceInfo
        {
            get
            {
                return this.activeTraceInfo;
            }
            private set
            {
                this.activeTraceInfo = value;
            }
        }

        /// <summary>
        /// The active software context must contain the informations about:
        /// - TraceA/B
        /// - TraceB/A
        /// - SPTraceA1 to AN
        /// - SPTraceB1 to BN
        /// - AcquisitionA to N
        /// - etc...
        /// Each traces is able to save the software context. We retrieve
        /// at least one trace having a valid context, and we clone it.
        /// </summary>
        public virtual SoftwareContext CurrentSoftwareContext
        {
            get
            {
                // we clone and not returns otherwise we will updates the validation objects.
                SoftwareContext returnValue = null;

                if (this.OtdrData != null)
                {
                    // The active trace's context wins and ends the search. Otherwise the first
                    // trace, in collection order, that has a context is used. Clones are returned
                    // so callers cannot change the stored contexts.
                    foreach (var singlePulseTrace in this.OtdrData.SinglePulseTraces)
                    {
                        if (singlePulseTrace == this.activeTrace && singlePulseTrace.SoftwareContext != null)
                        {
                            // Highest priority is the ActiveTrace
                            returnValue = singlePulseTrace.SoftwareContext.Clone() as SoftwareContext;
                            break;
                        }

                        if (returnValue == null && singlePulseTrace.SoftwareContext != null)
                        {
                            // Get preference over at the SPTrace A, not the active one.
                            returnValue = singlePulseTrace.SoftwareContext.Clone() as SoftwareContext;
                        }
                    }
                }

                return returnValue;
            }
            set
            {
                if (this.OtdrData != null)
                {
                    if (value != null)
                    {
                        foreach (var singlePulseTrace in this.OtdrData.SinglePulseTraces)
                        {
                            // Every trace receives its own clone of the new context. Traces that
                            // already had a context keep their EventTableSelectedItemIndex.
                            if (singlePulseTrace == this.activeTrace || singlePulseTrace.SoftwareContext == null)
                            {
                                // If the trace is active or that this trace do not have any previous context, the SoftwareContext is like the new value.
                                singlePulseTrace.SoftwareContext = value.Clone() as SoftwareContext;
                            }
                            else
                            {
                                // keep the values about the overview.
                                int eventTableSelectedItemIndex = singlePulseTrace.SoftwareContext.EventTableSelectedItemIndex;

                                singlePulseTrace.SoftwareContext = value.Clone() as SoftwareContext;

                                singlePulseTrace.SoftwareContext.EventTableSelectedItemIndex =
                                    eventTableSelectedItemIndex;
                            }
                        }
                    }
                }
            }
        }

        [CLSCompliant(false)]
        public FileFormat FileFormat
        {
            get
            {
                return this.fileFormat;
            }
            protected set
            {
                this.fileFormat = value;
            }
        }

        public bool CanChangeFileName { get; private set; }

        /// <summary>
        /// Gets and sets the report filename.
        /// </summary>
        public String ReportFileName { get; set; }

        /// <summary>
        /// Gets and sets the brief json filename.
        /// </summary>
        public String BriefJsonFileName { get; set; }

        #region IMethods

        public string GetFilename(double wavelength)
        {
            return IdentificationService.TryGetWavelengthDictionaryValue(wavelength, filenameList, true);
        }

        public void SetFilename(double wavelength, string newFilename)
        {
            this.SetFilename(wavelength, newFilename, true);
        }

        public void SetFilename(double wavelength, string newFilename, bool canChangeFileName)
        {
            // The CanChangeFileName flag from the latest call replaces the previous one for the
            // whole file, not just for this wavelength.
            this.CanChangeFileName = canChangeFileName;

            // Keys come from FormatWavelengthDictionaryKey, so GetFilename finds the name only
            // when given the same wavelength value. Setting a name twice replaces the first.
            var tmpKey = IdentificationService.FormatWavelengthDictionaryKey(wavelength);
            if (filenameList.ContainsKey(tmpKey))
            {
                filenameList[tmpKey] = newFilename;
            }
            else
            {
                filenameList.Add(tmpKey, newFilename);
            }
        }

        #endregion


        /// <summary>
        /// It returns the global status of the Thresholds on both directions.
        /// </summary>
        public virtual MeasureState GlobalThresholdStatus
        {
            get
            {
                // The result is the state of the last check run. Invalid or Unrealizable is
                // returned as soon as any check produces it. With no traces the result is
                // Computable.
                MeasureState returnValue = MeasureState.Computable;

                if (this.OtdrData != null)
                {
                    // Each bidirectional trace is checked first as a whole and then through its AB
                    // and BA single-pulse traces. After that, every single-pulse trace is checked.
                    foreach (BidirectionalTrace bitrace in this.OtdrData.BidirectionalTraces)
                    {
                        BasicThresholdCollection thresholds = new BasicThresholdCollection();
                        thresholds.Add(bitrace.Thresholds);
                        var thresholdaValidator = new ThresholdsValidator(thresholds, bitrace.Wavelength, bitrace);
                        returnValue = thresholdaValidator.Validate(bitrace);

                        if (returnValue == MeasureState.Invalid || returnValue == MeasureState.Unrealizable)
                        {
                            return returnValue;
                        }

                        SinglePulseTrace spTraceAB = (SinglePulseTrace)bitrace.TraceAB;
                        BasicThresholdCollection thresholds1 = new BasicThresholdCollection();
                        thresholds1.Add(spTraceAB.Thresholds);
                        var thresholdaValidator1 = new ThresholdsValidator(thresholds1, spTraceAB.Wavelength, spTraceAB);
                        returnValue = thresholdaValidator1.Validate(spTraceAB);

                        if (returnValue == MeasureState.Invalid || returnValue == MeasureState.Unrealizable)
                        {
                            return returnValue;
                        }

                        SinglePulseTrace spTraceBA = (SinglePulseTrace)bitrace.TraceBA;
                        BasicThresholdCollection thresholds2 = new BasicThresholdCollection();
                        thresholds2.Add(spTraceBA.Thresholds);
                        var thresholdaValidator2 = new ThresholdsValidator(thresholds2, spTraceBA.Wavelength, spTraceBA);
                        returnValue = thresholdaValidator2.Validate(spTraceBA);

                        if (returnValue == MeasureState.Invalid || returnValue == MeasureState.Unrealizable)
                        {
                            return returnValue;
                        }
                    }

                    foreach (SinglePulseTrace singlepulse in this.OtdrData.SinglePulseTraces)
                    {
                        BasicThresholdCollection thresholds = new BasicThresholdCollection();
                        thresholds.Add(singlepulse.Thresholds);
                        var thresholdaValidator = new ThresholdsValidator(thresholds, singlepulse.Wavelength, singlepulse);
                        returnValue = thresholdaValidator.Validate(singlepulse);

                        if (returnValue == MeasureState.Invalid || returnValue == MeasureState.Unrealizable)
                        {
                            return returnValue;
                        }
                    }
                }

                return returnValue;
            }
        }

        /// <summary>
        /// It defines the active traceInfo and the unit.
        /// There is a trace info per SPTrace.
        /// </summary>
        [CLSCompliant(false)]
        public TraceInfoCollection TraceInfos
        {
            get
            {
                return this.traceInfos;
            }
            private set
            {
                this.traceInfos = value;
            }
        }

        /// <summary>
        /// Is the otdr trace is modified 
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return this.isDirty;
            }
            set
            {
                // Changes are ignored while a post-process event is modifying the file.
                if (this.isDirty != value && !PostProcessModifyingEvent)
                {
                    this.isDirty = value;
                    if (this.IsDirtyChanged != null)
                    {
                        this.IsDirtyChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool PostProcessModifyingEvent { get; set; }

        /// <summary>
        /// Check if the file has already been saved one time at least.
        /// This property will be used by the popup to check if we need to display the "AreYouSureThisFilenameIsOkToUse"
        /// </summary>
        public bool ItHasAlreadyBeenSaved
        {
            get
            {
                return this.itHasAlreadyBeenSaved;
            }
            set
            {
                this.itHasAlreadyBeenSaved = value;
            }
        }

        /// <summary>
        /// It embedes the Traces formated in a otdr format.
        /// (NOTE: do not use this methode to initialize properties -> use <see cref="Load(String)"/>)
        /// </summary>
        [CLSCompliant(false)]
        public OtdrData OtdrData
        {
            get
            {
                return this.otdrData;
            }
            set
            {
                this.otdrData = value;
            }
        }

        /// <summary>
        /// Defines the count of <see cref="SinglePulseTrace"/> inside <see cref="OtdrData.SinglePulseTraces"/>.
        /// </summary>
        public virtual int WavelengthCount
        {
            get
            {
                if (this.OtdrData == null)
                {
                    return 0;
                }

                return this.OtdrData.SinglePulseTraces.Count;
            }
        }

        /// <summary>
        /// Defines the count of <see cref="TraceInfo"/> that are visibles inside <see cref="TraceInfos"/>.
        /// </summary>
        public virtual int WavelengthVisible
        {
            get
            {
                if (this.OtdrData == null)
                {
                    return 0;
                }

                // This returns 0 when there is no data, even if trace infos exist.
                return TraceInfos.Where(ti => ti.Visible).Count();
            }
        }

        /// <summary>
        /// Return all wavelengths present in the file.
        /// </summary>
        /// <value>The wavelengths.</value>
        public virtual Double[] Wavelengths
        {
            get
            {
                List<Double> wavelengths = new List<Double>();
                if (this.OtdrData != null)
                {
                    foreach (SinglePulseTrace sptrace in this.OtdrData.SinglePulseTraces)
                    {
                        // Values are rounded to 12 decimals. This keeps the 1e-11 steps used to
                        // tell duplicate wavelengths apart while dropping noise below that.
                        wavelengths.Add(Math.Round((double)sptrace.SelectedWavelength, 12));
                    }
                }

                return wavelengths.ToArray();
            }
        }

        /// <summary>
        /// Return all wavelengths present in the file with their information.
        /// </summary>
        /// <value>The wavelengths information.</value>
        public virtual List<WavelengthMinimumInfo> WavelengthsMinimumInfo
        {
            get
            {
                var @return = new List<WavelengthMinimumInfo>();

                if (this.OtdrData != null)
                {
                    foreach (var singlePulseTrace in this.OtdrData.SinglePulseTraces)
                    {
                        @return.Add(new WavelengthMinimumInfo(
                                singlePulseTrace.Wavelength,
                                singlePulseTrace.FirstPhysicalFiberCharacteristics.FiberCode)
                        );
                    }
                }

                return @return;
            }
        }

        #region IMethods

        /// <summary>
        /// Load the traces contained in a <see cref="FileFormat.Sor"/> or <see cref="FileFormat.Sor2"/> or <see cref="FileFormat.Tce"/> or <see cref="FileFormat.Trc"/> file
        /// and initialize the <see cref="TracesFile.OtdrData"/> while preserving the already loaded <see cref="SinglePulseTrace"/> by this method call.
        /// </summary>
        /// <param name="filenameToLoad">The file to load.</param>
        /// <exception cref="ArgumentNullException">filenameToLoad is null.</exception>
        /// <exception cref="UnknownFileTypeException">The file content is not a <see cref="FileFormat.Sor"/> or <see cref="FileFormat.Sor2"/> or <see cref="FileFormat.Tce"/> or <see cref="FileFormat.Trc"/> file format.</exception>
        public virtual void Load(string filenameToLoad)
        {
            if (filenameToLoad == null)
            {
                throw new ArgumentNullException("filenameToLoad");
            }

            var iFileConverter = new FileConverter();
            // The format read from the file is stored in fileFormat. Later saves that pass no
            // format use it.
            var newOtdrData = iFileConverter.Load(filenameToLoad, out this.fileFormat);
            this.saveSoftwareVersion = newOtdrData.SaveSoftwareVersion;

            // OFT files and files without any single-pulse trace are rejected. By this point
            // fileFormat and saveSoftwareVersion have already changed.
            if ((this.fileFormat & FileFormat.OFT) == FileFormat.OFT || newOtdrData.SinglePulseTraces.Count == 0)
            {
                throw new UnknownFileTypeException(filenameToLoad);
            }

            // Traces are added with the duplicate flag set. A wavelength already loaded gets
            // nudged instead of replaced, so earlier traces are preserved and none of them becomes
            // active.
            foreach (var singlePulseTrace in  newOtdrData.SinglePulseTraces)
            {
                this.AddTrace(singlePulseTrace, null, false, true);
            }

            // otdrData is set by the adds above, because at least one trace is guaranteed here.
            foreach (var pmMeasure  in  ((OpticalData)newOtdrData).PMMeasures)
            {
                ((OpticalData)otdrData).PMMeasures.Add(pmMeasure);
            }

            // Key 0 holds the loaded name without its directory.
            SetFilename(0, Path.GetFileName(filenameToLoad));
        }

        /// <summary>
        /// Main method used to add or modify a trace witch is already defined in the tracesfile.
        /// </summary>
        /// <param name="singlePulseTraceToAdd">Trace that we need to replace or to add.</param>
        /// <param name="setAsActive">Indicate if the trace that we add will be the new active one.</param>
        /// <returns>The traceInfo associated to the new trace.</returns>
        public TraceInfo AddOrModifyTrace(SinglePulseTrace singlePulseTraceToAdd, Boolean setAsActive)
        {
            return this.AddOrModifyTrace(singlePulseTraceToAdd, null, setAsActive);
        }

        /// <summary>
        /// Main method used to add or modify a trace witch is already defined in the tracesfile.
        /// </summary>
        /// <param name="singlePulseTraceToAdd">Trace that we need to replace or to add.</param>
        /// <param name="traceInfoToUse">TraceInfo that we need to use to replace or add.</param>
        /// <param name="setAsActive">Indicate if the trace that we add will be the new active one.</param>
        /// <returns>The traceInfo associated to the new trace.</returns>
        public TraceInfo AddOrModifyTrace(SinglePulseTrace singlePulseTraceToAdd, TraceInfo traceInfoToUse, Boolean setAsActive)
        {
            return this.AddTrace(singlePulseTraceToAdd, traceInfoToUse, setAsActive, false);
        }

        /// <summary>
        /// Main method used to add or modify a trace witch is already defined in the tracesfile.
        /// </summary>
        /// <param name="singlePulseTraceToAdd">Trace that we need to replace or to add.</param>
        /// <param name="traceInfoToUse">TraceInfo that we need to use to replace or add.</param>
        /// <param name="setAsActive">Indicate if the trace that we add will be the new active one.</param>
        /// <param name="addItEvenIfSameWavelenthIsAlreadyExist">Indicate if we need to add the trace even if a trace with the same wavelength already exists.</param>
        /// <returns>The traceInfo associated to the new trace.</returns>
        public TraceInfo AddOrModifyTrace(SinglePulseTrace singlePulseTraceToAdd, TraceInfo traceInfoToUse, Boolean setAsActive, Boolean addItEvenIfSameWavelenthIsAlreadyExist)
        {
            return this.AddTrace(singlePulseTraceToAdd, traceInfoToUse, setAsActive, addItEvenIfSameWavelenthIsAlreadyExist);
        }

        /// <summary>
        /// Main method used to add or modify a trace witch is already defined in the tracesfile.
        /// </summary>
        /// <param name="singlePulseTraceToAdd">Trace that we need to replace or to add.</param>
        /// <param name="traceInfoToUse">TraceInfo that we need to use to replace or add.</param>
        /// <param name="setAsActive">Indicate if the trace that we add will be the new active one.</param>
        /// <param name="addItEvenIfSameWavelenthIsAlreadyExist">Indicate if we need to add the trace even if a trace with the same wavelength already exists.</param>
        private TraceInfo AddTrace(SinglePulseTrace singlePulseTraceToAdd, TraceInfo traceInfoToUse, Boolean setAsActive, Boolean addItEvenIfSameWavelenthIsAlreadyExist)
        {
            // The data is created on the first add and carries the software version read by the
            // last Load.
            if (this.otdrData == null)
            {
                this.otdrData = new OtdrData { SaveSoftwareVersion = this.saveSoftwareVersion };
            }

            // Get parameter for the index
            int wavelengthIndex = -1;
            if (addItEvenIfSameWavelenthIsAlreadyExist)
            {
                // It is better to finalize the final integer to do not request the instrument and the calcul for tunable machine.
                // It is used to distingish the different trace even if the wavelengths are the same.
                Boolean findWavelengthExist = false;
                // This loop nudges the wavelength by 1e-11 until neither the exact-wavelength
                // lookup nor the nominal-wavelength lookup finds it. Two traces at the same
                // wavelength then get distinct keys. On this path wavelengthIndex stays -1, so the
                // trace is always appended and never replaces an existing one.
                do
                {
                    // For tunable traces the search and the nudge apply to the first acquisition's
                    // exact wavelength. For other traces they apply to Wavelength.
                    double searchWavelength = singlePulseTraceToAdd.TunableWavelength == true ?
                                              singlePulseTraceToAdd.AcquisitionDatas[0].ExactWavelength :
                                              singlePulseTraceToAdd.Wavelength;

                    findWavelengthExist = otdrData.SinglePulseTraces.FindIndexByExactWavelength(searchWavelength) != -1;
                    findWavelengthExist = findWavelengthExist || otdrData.SinglePulseTraces.FindIndexByWavelength(searchWavelength) != -1;
                    if (findWavelengthExist)
                    {
                        if (singlePulseTraceToAdd.TunableWavelength == true)
                        {
                            singlePulseTraceToAdd.AcquisitionDatas[0].ExactWavelength += 0.00000000001d;
                        }
                        else
                        {
                            singlePulseTraceToAdd.Wavelength += 0.00000000001d; // 11 decimal
                        }
                    }
                } while (findWavelengthExist);
            }
            else if (singlePulseTraceToAdd.TunableWavelength == true)
            {
                // Look first to findIndexExactWavelength
                wavelengthIndex = this.otdrData.SinglePulseTraces.FindIndexByExactWavelength(singlePulseTraceToAdd.ExactWavelength);
            }
            else
            {
                wavelengthIndex = this.otdrData.SinglePulseTraces.FindIndexByWavelength(singlePulseTraceToAdd.Wavelength);
            }

            // Add or replace the tracesingle pulse at the index position 
            if (wavelengthIndex == -1)
            {
                //not found
                this.otdrData.SinglePulseTraces.Add(singlePulseTraceToAdd);
            }
            else
            {
                // default to setAsActive.
                if (this.activeTrace == this.otdrData.SinglePulseTraces[wavelengthIndex])
                {
                    setAsActive = true;
                }

                this.otdrData.SinglePulseTraces[wavelengthIndex] = singlePulseTraceToAdd;
            }

            // Add or replace the TraceInfo
            TraceInfo returnValue = null;

            // Add or replace the TraceInfo if exist in the SR or Us.
            if (traceInfoToUse != null)
            {
                // Replacing the trace info for the active wavelength forces setAsActive, which
                // keeps the active trace and its info together. On this path returnValue stays
                // null, so the active info becomes null and the method returns null.
                if (this.activeTraceInfo != null && Mathematics.DoubleCompare(this.activeTraceInfo.Wavelength, (double)singlePulseTraceToAdd.SelectedWavelength) == true)
                {
                    setAsActive = true;
                }

                // At most one trace info is kept per selected wavelength: the old one is removed
                // before the supplied one is added.
                this.traceInfos.Remove(this.traceInfos.FindByWavelength((double)singlePulseTraceToAdd.SelectedWavelength));
                this.traceInfos.Add(traceInfoToUse);
            }
            else
            {
                // Without a supplied trace info, an existing one for this wavelength is reused.
                // Otherwise a new one is created, so every trace has a trace info.
                returnValue = this.traceInfos.FindByWavelength((double)singlePulseTraceToAdd.SelectedWavelength);
                if (returnValue == null)
                {
                    returnValue = new TraceInfo((double)singlePulseTraceToAdd.SelectedWavelength);
                    this.traceInfos.Add(returnValue);
                }
            }

            if (setAsActive == true)
            {
                this.activeTrace = singlePulseTraceToAdd;
                this.activeTraceInfo = returnValue;
            }

            return returnValue;
        }


        ///<summary>
        ///Saves the traces of the <paramref name="newOtdrData"/> with the file name <paramref name="filenameToSave"/> using the file format specified by <paramref name="fileFormatToSaveIn"/>.
        ///</summary>      
        ///<param name="filenameToSave">The file name to use when saving.</param>
        ///<param name="fileFormatToSaveIn">The file format to use when saving.</param>
        /// <param name="newOtdrData">The new OtdrData that will be used for saving</param>
        ///<exception cref="InvalidOperationException">The directory of <paramref name="filenameToSave"/> cannot be determined.</exception> 
        public static void Save(String filenameToSave, FileFormat fileFormatToSaveIn, OtdrData newOtdrData)
        {
            // FileInfo throws on a null or malformed path before any directory is created.
            var fileInfo = new FileInfo(filenameToSave);
            var directoryName = fileInfo.DirectoryName;

            if (directoryName == null)
            {
                throw new InvalidOperationException();
            }

            // The directory is created first so the converter can write into it.
            if (!Directory.Exists(directoryName))
            {
                // create before save the report and the file
                Directory.CreateDirectory(directoryName);
            }

            var fileConverter = new FileConverter();
            fileConverter.Save(newOtdrData, filenameToSave, fileFormatToSaveIn, true);
        }

        ///<summary>
        ///Saves the traces with their original file name using the file format used to originally open the traces.
        ///This method works like <see cref="Save(String)"/> method using the <see cref="TracesFile.fileFormat"/> member and the filename of the active wavelength.
        ///</summary>        
        ///<exception cref="InvalidOperationException">There is no filename or OtdrData to save; meaning the <see cref="TracesFile"/> has not been loaded or a new one has not been created.</exception>        
        public virtual void Save()
        {
            // ActiveTraceInfo.Wavelength is in metres and is converted to nanometres before the
            // lookup. This throws when there is no active trace info.
            var filenameUsedForAWavelength = IdentificationService.TryGetWavelengthDictionaryValue(Convert.ToUnit(ActiveTraceInfo.Wavelength, Unit.m, Unit.nm), filenameList, false);
            this.Save(filenameUsedForAWavelength, fileFormat);
        }

        ///<summary>
        ///Saves the traces with a <paramref name="filenameToSave">new </paramref> file name.
        ///This method simply calls the <see cref="Save(String)"/> method using the <see cref="TracesFile.fileFormat"/> member as the file format to use when saving.
        ///</summary>
        ///<param name="filenameToSave">The new file name to use when saving.</param>        
        ///<exception cref="InvalidOperationException">There is no OtdrData to save; meaning the <see cref="TracesFile"/> has not been loaded or a new one has not been created.</exception>  
        public virtual void Save(String filenameToSave)
        {
            this.Save(filenameToSave, this.fileFormat);
        }

        /// <summary>
        /// Saves the traces with the new file name <paramref name="filenameToSave"/> using the file format specified by <paramref name="fileFormatToSaveIn"/>.
        /// </summary>
        /// <param name="filenameToSave">The new file name to use when saving.</param>
        /// <param name="fileFormatToSaveIn">The new file format to use when saving.</param>
        /// <exception cref="InvalidOperationException">There is no filename or OtdrData to save; meaning the <see cref="TracesFile"/> has not been loaded 
        /// or a new one has not been created.</exception>
        public virtual void Save(String filenameToSave, FileFormat fileFormatToSaveIn)
        {
            // An empty name, missing data or zero traces throws before anything is written to
            // disk.
            if (String.IsNullOrEmpty(filenameToSave) == true)
            {
                throw new InvalidOperationException("File name was not specified.");
            }

            if (this.otdrData == null)
            {
                throw new InvalidOperationException("There is no OtdrData to save.");
            }

            if (this.otdrData.SinglePulseTraces.Count == 0)
            {
                throw new InvalidOperationException("Cannot save an empty trace file; it must contains at least 1 item.");
            }

            var fileInfo = new FileInfo(filenameToSave);
            var directoryName = fileInfo.DirectoryName;
            var filenameWithoutExtension = Path.GetFileNameWithoutExtension(fileInfo.Name);
            // A fresh GUID prefix keeps the temporary files from colliding with existing files and
            // with other saves into the same directory.
            var randomGuid = Guid.NewGuid();
            var filenameWithoutExtensionRandomStep1 = randomGuid.ToString(null, CultureInfo.InvariantCulture);
            var filenameWithoutExtensionRandomStep2 = Resources.INVARIANT_SYMBOL_ASTERISK;
            var filenameWithoutExtensionRandomStep3 = filenameWithoutExtensionRandomStep1 +
                                                      filenameWithoutExtensionRandomStep2; // Allow to get/manipule all file like 123456_55_10_*

            // FileInfo.DirectoryName is null for a root path. That is rejected before any file is
            // created.
            if (directoryName == null)
            {
                throw new InvalidOperationException();
            }

            try
            {
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }

                // The path handed to the static Save ends in the GUID, not the requested name. The
                // loop below renames each file it produces.
                directoryName = Path.Combine(directoryName, filenameWithoutExtensionRandomStep1);
                Save(directoryName, fileFormatToSaveIn, this.otdrData);
                // Save writes its output under the GUID-based name, so every file it produces
                // matches the "GUID*" pattern. Only those files are picked up here, which keeps
                // other files already in the directory out of the rename loop.
                var temporaryFullFilenameOfTraces = Directory.GetFiles(fileInfo.DirectoryName, filenameWithoutExtensionRandomStep3);
                foreach (var filenameOfATemporaryTrace in temporaryFullFilenameOfTraces)
                {
                    // Format the final filename of the trace.
                    var currentTraceFilename = Path.GetFileName(filenameOfATemporaryTrace);
                    // The temporary name is split on '_' and the second piece is treated as the
                    // wavelength text. A name without an underscore keeps its name and is stored
                    // only under key 0.
                    var currentTraceFilenameSplitted = currentTraceFilename.Split('_');
                    // The GUID prefix is replaced by the name the caller asked for. Everything
                    // after it, including the wavelength suffix, is kept.
                    var finalTraceFullFilename = currentTraceFilename.Replace(filenameWithoutExtensionRandomStep1,
                                                                              filenameWithoutExtension);
                    if (currentTraceFilenameSplitted != null && currentTraceFilenameSplitted.Length > 1)
                    {
                        var currentFilenameWavelengthValue = currentTraceFilenameSplitted[1];

                        var autoNamingWavelengthsInFilename = GetWavelengthsInFilename();

                        // The name is rewritten only when the test naming setup supplies a
                        // wavelength value that differs from the one in the temporary name. An
                        // empty value from GetWavelengthsInFilename leaves the name unchanged.
                        if (!string.IsNullOrEmpty(autoNamingWavelengthsInFilename) &&
                            !string.Equals(autoNamingWavelengthsInFilename, currentFilenameWavelengthValue))
                        {
                            // It means the actual wavelength value of the temporary file doesn't match the wavelength list.
                            // The wavelength need to be replaced by the on in the WL list
                            var filenameWithoutAutomaticalyComputedWavelengthSetting = finalTraceFullFilename.
                                TrimEnd(currentFilenameWavelengthValue.ToCharArray());
                            // TrimEnd removes any trailing characters that appear in the
                            // wavelength text, not the exact suffix. Trailing underscores are then
                            // removed as well.
                            filenameWithoutAutomaticalyComputedWavelengthSetting =
                                filenameWithoutAutomaticalyComputedWavelengthSetting.TrimEnd('_');
                            // The wavelength list from the naming setup is swapped for this file's
                            // own wavelength. Each saved file therefore carries only its own
                            // wavelength in its name.
                            finalTraceFullFilename =
                                filenameWithoutAutomaticalyComputedWavelengthSetting.Replace(
                                    autoNamingWavelengthsInFilename, currentFilenameWavelengthValue);
                        }
                    }

                    // The final name is given the directory and the extension of the requested
                    // file. The extension is appended after the wavelength, so it is not lost by
                    // the trimming above.
                    finalTraceFullFilename = Path.Combine(fileInfo.DirectoryName, finalTraceFullFilename) + fileInfo.Extension;
                    // Key 0 always holds the name the caller passed. This is the same key Load
                    // uses for the loaded file name.
                    SetFilename(0, filenameToSave);

                    // Udpate filename info
                    if (currentTraceFilenameSplitted != null && currentTraceFilenameSplitted.Length > 1)
                    {
                        // Get the true value from kernos and not unit platform
                        var wavelengthNanometer = Convert.ToUnit(	System.Convert.ToDouble(currentTraceFilenameSplitted[1]), Unit.nm,
						Unit.m);
                        SetFilename(wavelengthNanometer, finalTraceFullFilename);
                    }

                    // Clean up old trace
                    File.Delete(finalTraceFullFilename);
                    File.Move(filenameOfATemporaryTrace, finalTraceFullFilename);
                }

				// The format, the dirty flag and the saved flag are updated only after every file
				// has been moved. If any step throws, they keep their old values.
				this.fileFormat = fileFormatToSaveIn;
				this.IsDirty = false;
				this.itHasAlreadyBeenSaved = true;
            }
            finally
            {
                // This block clean module trace file
                var ModuleFilename = Directory.GetFiles(fileInfo.DirectoryName,filenameWithoutExtensionRandomStep3);
                foreach (var filepath in ModuleFilename)
                {
                    File.Delete(filepath);
                }

                BenchmarkUtil.Stop("Save Report");
            }
        }

        /// <summary>
        /// This method find the wavelengths value store in Autonaming
        /// </summary>
        /// <returns>string</returns>
        private string GetWavelengthsInFilename()
        {
            string autoNamingWavelengthsInFilename = String.Empty; ;
            // Only the first custom ID configuration of the Test repository is read. This throws
            // if the list is empty.
            var autoNamingConfig = Context.Get<IdentificationService>().GetRepository(new ApplyMode[] { ApplyMode.Test }).CustomIdConfigurationList[0];

            foreach (AutoNamingCustomIDConfiguration autoNamingCustomIdConfiguration in autoNamingConfig.AutoNamingCustomIDConfigurations)
            {
                // Only the entry with ID 12 is used. If it is excluded from file names or has no
                // value, the result is empty.
                if (autoNamingCustomIdConfiguration.ID == 12)
                {
                    if (!autoNamingCustomIdConfiguration.IncludeInFileNameGeneration ||
                        String.IsNullOrEmpty(autoNamingCustomIdConfiguration.CustomIDConfiguration.Value))
                    {
                        break;
                    }

                    // Every character except digits, '.' and ',' is removed. This leaves the
                    // wavelength list to compare with the wavelength piece of the file name.
                    autoNamingWavelengthsInFilename =
                        Regex.Replace(autoNamingCustomIdConfiguration.CustomIDConfiguration.Value, @"[^0-9.,]", "");
                    break;
                }
            }

            return autoNamingWavelengthsInFilename;
        }

        #endregion

        #region ICloneable Members

        public virtual object Clone()
        {
            // MemberwiseClone copies the field references, so every member that is rebuilt below
            // stops being shared with the original.
            var returnValue = (TracesFile)this.MemberwiseClone();

            // Clone compleate members.
            returnValue.TraceInfos = new TraceInfoCollection(TraceInfos);

            if (this.ActiveTraceInfo != null)
            {
                returnValue.ActiveTraceInfo = this.ActiveTraceInfo.Clone() as TraceInfo;
            }

            Measure newActiveTrace = null;

            // add so that the items are nonexisting...
            var traces = new SinglePulseTraceCollection();
            // Each trace is cloned, and the clone of the active trace is remembered so the copy's
            // active trace points into its own collection. This throws when OtdrData is null.
            foreach (var sptrace in returnValue.OtdrData.SinglePulseTraces)
            {
                var newSptrace = sptrace.Clone() as SinglePulseTrace;
                if (sptrace == returnValue.ActiveTrace)
                {
                    newActiveTrace = newSptrace;
                }
                traces.Add(newSptrace);
            }
            
            // ... and be added again. If not, the changes (if any) are appended, not replaced
            returnValue.OtdrData = this.OtdrData.Clone() as OtdrData;
            returnValue.otdrData.SinglePulseTraces.Clear();
            foreach (var sptrace in traces)
            {
                returnValue.otdrData.SinglePulseTraces.Add(sptrace);
            }

            traces.Clear();

            if (this.ActiveTrace != null)
            {
                returnValue.ActiveTrace = newActiveTrace;
            }

            return returnValue;
        }

        #endregion
    }
}
