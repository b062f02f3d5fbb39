using System;
using System.Runtime.Serialization;

using Ralsanex.Catalog.Otdr.Default;
using Ralsanex.Catalog.Otdr.Instrument;
using Ralsanex.Catalog.Otdr.Models.Instrument;
using Ralsanex.Catalog.Otdr.Properties;
using Ralsanex.Catalog.Otdr.Services;
using Ralsanex.Catalog.Optical.Default;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    /// <summary>
    /// Event display and analysis options. Every field is a value type, so MemberwiseClone alone
    /// gives an independent copy.
    /// </summary>
    public class Event : ISerializableInfo, ICloneable
    {
        /// <summary>
        /// Get or set whether the contribution of connector A should be included in Fiber span A end position and in Fiber span B start position.
        /// </summary>
        private bool includeSpanEndLoss;
        /// <summary>
        /// Get or set whether the contribution of connector A should be included in Fiber span A start position and in Fiber span B end position.
        /// </summary>
        private bool includeSpanStartLoss;
        /// <summary>
        /// Get or set whether to always display span A end position, even when it makes an event hidden in the analysis table below.
        /// </summary>
        private bool keepSpanEnd;
        /// <summary>
        /// Get or set whether to always display span A start position, even when it makes an event hidden in the analysis table below.
        /// </summary>
        private bool keepSpanStart;
        /// <summary>
        /// Get or set whether to directly take the threshold crossing point as the fiber end, in reflective events, or consider the distance 0.5 dB below the highest point (default E4W setting).
        /// </summary>
        private bool reflectiveEndOfFiberDetection;
        /// <summary>
        /// Get or set whether fiber sections between events are displyed or not.
        /// </summary>
        private bool showFiberSections;
        /// <summary>
        /// Has no summary comment like the fields above it, but is saved and restored with them.
        /// </summary>
        private bool showCommentToolTip;
        private ViewMode viewMode;

        public Event()
        {
        }

        /// <summary>
        /// Creates a new instance from serialized data.
        /// </summary>
        /// <param name="info">The data extracted from an object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info" /> equals null.</exception>
        [CLSCompliant(false)]
        protected Event(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Reads stop at the first missing key. Fields read before it keep the stored value and
            // the rest keep their defaults, so new keys must go at the end to keep older saved
            // data loading.
            try
            {
                this.includeSpanEndLoss = info.GetBoolean("includeSpanEndLoss");
                this.includeSpanStartLoss = info.GetBoolean("includeSpanStartLoss");
                this.keepSpanEnd = info.GetBoolean("keepSpanEnd");
                this.keepSpanStart = info.GetBoolean("keepSpanStart");
                this.reflectiveEndOfFiberDetection = info.GetBoolean("reflectiveEndOfFiberDetection");
                this.showFiberSections = info.GetBoolean("showFiberSections");
                this.showCommentToolTip = info.GetBoolean("showCommentToolTip");
                // Enums are stored as int; an int with no matching ViewMode member is still cast
                // and kept without a check.
                this.viewMode = (ViewMode)info.GetInt32("viewMode");
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Sets the specified <see cref="Ralsanex.Kernos.ISerializationInfo">ISerializationInfo</see> with data.
        /// </summary>
        /// <param name="info">The data extracted from an object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info" /> equals null.</exception>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Write order does not affect the reader, which looks values up by key name; only the
            // key names must match the constructor.
            info.AddValue("includeSpanEndLoss", this.includeSpanEndLoss);
            info.AddValue("includeSpanStartLoss", this.includeSpanStartLoss);
            info.AddValue("keepSpanEnd", this.keepSpanEnd);
            info.AddValue("keepSpanStart", this.keepSpanStart);
            info.AddValue("reflectiveEndOfFiberDetection", this.reflectiveEndOfFiberDetection);
            info.AddValue("showFiberSections", this.showFiberSections);
            info.AddValue("showCommentToolTip", this.showCommentToolTip);
            info.AddValue("viewMode", (int)this.viewMode);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            Event clone = (Event)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clones the reference members of the current instance.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        public bool IncludeSpanEndLoss
        {
            get
            {
                return includeSpanEndLoss;
            }
            set
            {
                includeSpanEndLoss = value;
            }
        }

        public bool IncludeSpanStartLoss
        {
            get
            {
                return includeSpanStartLoss;
            }
            set
            {
                includeSpanStartLoss = value;
            }
        }

        public bool KeepSpanEnd
        {
            get
            {
                return keepSpanEnd;
            }
            set
            {
                keepSpanEnd = value;
            }
        }

        public bool KeepSpanStart
        {
            get
            {
                return keepSpanStart;
            }
            set
            {
                keepSpanStart = value;
            }
        }

        public bool ReflectiveEndOfFiberDetection
        {
            get
            {
                return reflectiveEndOfFiberDetection;
            }
            set
            {
                reflectiveEndOfFiberDetection = value;
            }
        }

        public bool ShowFiberSections
        {
            get
            {
                return showFiberSections;
            }
            set
            {
                showFiberSections = value;
            }
        }

        public bool ShowCommentToolTip
        {
            get
            {
                return showCommentToolTip;
            }
            set
            {
                showCommentToolTip = value;
            }
        }

        public ViewMode ViewMode
        {
            get
            {
                return viewMode;
            }
            set
            {
                viewMode = value;
            }
        }
    }

    /// <summary>
    /// Acquisition options. It holds one reference member, the launch and receive fiber settings,
    /// which Clone copies deeply, and it raises events for two of its settings.
    /// </summary>
    public class ExtendedAcquisitionParameters : ISerializableInfo, ICloneable
    {
        /// <summary>
        /// Get the specified launch fiber used for an acquisition.
        /// </summary>
        private LaunchAndReceiveFibers launchAndReceiveFibers = new LaunchAndReceiveFibers();

        /// <summary>
        /// Get or set whether a check of the first connector (before the launch fiber) has to be done.
        /// </summary>
        private bool firstConnectorCheck;

        /// <summary>
        /// Get or set whether the application applies instrument settings automatically or not, when the wavelength changes.
        /// </summary>
        private bool applySettingsByWavelength;

        /// <summary>
        /// Get or set whether to automate test sequence in FE mode or in DTS mode.
        /// </summary>
        private bool automateSequence;

        /// <summary>
        /// Get or set whether to use High Resolution mode or Standard mode.
        /// </summary>
        private bool useHighRes;

        /// <summary>
        /// Get or set whether to remain in auto settings mode or not (e.g. After the first acquisition or following comment addition for instance).
        /// </summary>
        private bool remainInAutoSettings;

        /// <summary>
        /// Get or set whether to use the automatic settings mode or not.
        /// </summary>
        private bool autoSettings;

        /// <summary>
        /// Get or set whether the instrument should downrange to the optimized range.
        /// </summary>
        private bool useOptimizedRange;
      
        public event EventHandler ApplySettingsByWavelengthChanged;
        public event EventHandler UseOptimizedRangeChanged;

        /// <summary>
        /// Creates a new instance with default configuration.
        /// </summary>
        public ExtendedAcquisitionParameters()
        {
            // Defaults of these three settings depend on the instrument service's IsChannelUsed,
            // so creating an instance needs Context to already provide an InstrumentService.
            this.autoSettings = Context.Get<InstrumentService>().IsChannelUsed ? true : false;
            this.remainInAutoSettings = Context.Get<InstrumentService>().IsChannelUsed ? true : false;
            this.applySettingsByWavelength = Context.Get<InstrumentService>().IsChannelUsed ? true : false;
        }

        /// <summary>
        /// Creates a new instance from serialized data.
        /// </summary>
        /// <param name="info">The data extracted from an object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info" /> equals null.</exception>
        [CLSCompliant(false)]
        protected ExtendedAcquisitionParameters(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            try
            {
                // If a key is missing, the remaining fields keep C# defaults; the constructor
                // above is not run on this path, so the three channel-dependent defaults are not
                // applied.
                this.applySettingsByWavelength = info.GetBoolean("applySettingsByWavelength");
                this.firstConnectorCheck = info.GetBoolean("firstConnectorCheck");
                // A missing key here also leaves launchAndReceiveFibers null, because the field
                // initializer is skipped only if... in fact initializers do run, so the default
                // instance survives only when this line throws before assigning.
                this.launchAndReceiveFibers = (LaunchAndReceiveFibers)info.GetValue("launchAndReceiveFibers", typeof(LaunchAndReceiveFibers));
                this.remainInAutoSettings = info.GetBoolean("remainInAutoSettings");
                this.useOptimizedRange = info.GetBoolean("useOptimizedRange");
                this.useHighRes = info.GetBoolean("useHighRes");
                this.automateSequence = info.GetBoolean("automateSequence");
                this.autoSettings = info.GetBoolean("autoSettings");
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Sets the specified <see cref="Ralsanex.Kernos.ISerializationInfo">ISerializationInfo</see> with data.
        /// </summary>
        /// <param name="info">The data extracted from an object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info" /> equals null.</exception>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("applySettingsByWavelength", this.applySettingsByWavelength);
            info.AddValue("useHighRes", this.useHighRes);
            info.AddValue("firstConnectorCheck", this.firstConnectorCheck);
            info.AddValue("launchAndReceiveFibers", this.launchAndReceiveFibers);
            info.AddValue("remainInAutoSettings", this.remainInAutoSettings);
            info.AddValue("useOptimizedRange", this.useOptimizedRange);
            info.AddValue("automateSequence", this.automateSequence);
            info.AddValue("autoSettings", this.autoSettings);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            // MemberwiseClone copies event delegates too, so both handler lists are cleared below
            // to stop the copy notifying the original's subscribers.
            ExtendedAcquisitionParameters clone = (ExtendedAcquisitionParameters)MemberwiseClone();
            clone.CloneReferenceMembers();

            clone.ApplySettingsByWavelengthChanged = null;
            clone.UseOptimizedRangeChanged = null;

            return clone;
        }

        /// <summary>
        /// Clones the reference members of the current instance.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Replaces the shared reference with a copy so edits to the copy's fibers do not reach
            // the original; a null reference stays null.
            ICloneable launchAndReceiveReferenceMember = launchAndReceiveFibers;
            if (launchAndReceiveReferenceMember != null)
            {
                launchAndReceiveFibers = launchAndReceiveReferenceMember.Clone() as LaunchAndReceiveFibers;
            }
        }

        public LaunchAndReceiveFibers LaunchAndReceiveFibers
        {
            get
            {
                return launchAndReceiveFibers;
            }
            set
            {
                launchAndReceiveFibers = value;
            }
        }

        public bool FirstConnectorCheck
        {
            get
            {
                return firstConnectorCheck;
            }
            set
            {
                firstConnectorCheck = value;
            }
        }

        public bool ApplySettingsByWavelength
        {
            get
            {
                // Reads true whenever a channel is in use, whatever was stored. The setter still
                // compares against the stored field, so it can raise a change event while the
                // getter's value stays the same.
                return Context.Get<InstrumentService>().IsChannelUsed || applySettingsByWavelength;
            }
            set
            {
                if (applySettingsByWavelength != value)
                {
                    applySettingsByWavelength = value;
                    OnApplySettingsByWavelengthChanged();
                }
            }
        }

        public bool AutomateSequence
        {
            get
            {
                // Reads true on a module D instrument regardless of the stored flag; the stored
                // value is what gets serialized.
                return automateSequence || Context.Get<InstrumentService>().IsModuleD;
            }
            set
            {
                if (automateSequence != value)
                {
                    automateSequence = value;
                }
            }
        }

        public bool UseHighRes
        {
            get
            {
                return useHighRes;
            }
            set
            {
                if (useHighRes != value)
                {
                    useHighRes = value;
                }
            }
        }

        public bool RemainInAutoSettings
        {
            get
            {
                return remainInAutoSettings;
            }
            set
            {
                remainInAutoSettings = value;
            }
        }

        public bool UseOptimizedRange
        {
            get
            {
                return useOptimizedRange;
            }

            set
            {
                if (useOptimizedRange != value)
                {
                    useOptimizedRange = value;
                    OnUseOptimizedRangeChanged();
                }
            }
        }

        public bool AutoSettings
        {
            get
            {
                return autoSettings;
            }

            set
            {
                autoSettings = value;
            }
        }

        /// <summary>
        /// Handlers receive null event data.
        /// </summary>
        protected virtual void OnUseOptimizedRangeChanged()
        {
            if (UseOptimizedRangeChanged != null)
            {
                UseOptimizedRangeChanged(this, null);
            }
        }

        protected virtual void OnApplySettingsByWavelengthChanged()
        {
            if (ApplySettingsByWavelengthChanged != null)
            {
                ApplySettingsByWavelengthChanged(this, null);
            }
        }
    }

    /// <summary>
    /// File names and the save format. The change flags are not serialized, so they read false
    /// after loading.
    /// </summary>
    public class File : ISerializableInfo, ICloneable
    {
        /// <summary>
        /// Get or set the filename of the current file (if you connect to an instrument (Unindirectional A), use this variable to set a filename for your tests).
        /// </summary>
        private string mainFilename;
        private bool mainFileChanged;

        /// <summary>
        /// Get or set the filename of the opened reference file (the file you open from your Windows Explorer or other tool)
        /// </summary>
        private string referenceFilename;
        private bool referenceFileChanged;

        /// <summary>
        /// Get or set the filename of the unidirectional A file opened.
        /// </summary>
        private string unidirectionalAFilename;
        private bool unidirectionalAFileChanged;

        /// <summary>
        /// Get or set the filename of the unidirectional B file opened.
        /// </summary>
        private string unidirectionalBFilename;
        private bool unidirectionalBFileChanged;

        /// <summary>
        /// Get or set the filename of the bidirectional file test.
        /// </summary>
        private string bidirectionalFilename;
        private bool bidirectionalFileChanged;

        /// <summary>
        /// Get or set the format of the file in which all measurements are saved.
        /// <remarks>All files saved during an acquisition will use this format.</remarks>
        /// </summary>
        private FileFormat fileFormat = FileFormat.DorlerexBellcore200;

        public File()
        {
        }

        /// <summary>
        /// Creates a new instance from serialized data.
        /// </summary>
        /// <param name="info">The data extracted from an object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info" /> equals null.</exception>
        [CLSCompliant(false)]
        protected File(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            try
            {
                // If fileFormat is missing, the reads stop at once and every name stays null while
                // fileFormat keeps its Sor default.
                this.fileFormat = (FileFormat)info.GetInt32("fileFormat");
                this.mainFilename = info.GetString("mainFilename");
                this.referenceFilename = info.GetString("referenceFilename");
                this.unidirectionalAFilename = info.GetString("unidirectionalAFilename");
                this.unidirectionalBFilename = info.GetString("unidirectionalBFilename");
                this.bidirectionalFilename = info.GetString("bidirectionalFilename");
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Sets the specified <see cref="Ralsanex.Kernos.ISerializationInfo">ISerializationInfo</see> with data.
        /// </summary>
        /// <param name="info">The data extracted from an object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info" /> equals null.</exception>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("fileFormat", (int)this.fileFormat);
            info.AddValue("mainFilename", this.mainFilename);
            info.AddValue("referenceFilename", this.referenceFilename);
            info.AddValue("unidirectionalAFilename", this.unidirectionalAFilename);
            info.AddValue("unidirectionalBFilename", this.unidirectionalBFilename);
            info.AddValue("bidirectionalFilename", this.bidirectionalFilename);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            // Strings are immutable and the rest are value types, so the member copy is already
            // independent.
            File clone = (File)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// Clones the reference members of the current instance.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        public FileFormat FileFormat
        {
            get
            {
                return fileFormat;
            }
            set
            {
                fileFormat = value;
            }
        }

        public string MainFilename
        {
            get
            {
                return mainFilename;
            }
            set
            {
                mainFilename = value;
            }
        }

        public bool MainFileChanged
        {
            get
            {
                return mainFileChanged;
            }
            set
            {
                mainFileChanged = value;
            }
        }

        public string ReferenceFilename
        {
            get
            {
                return referenceFilename;
            }
            set
            {
                referenceFilename = value;
            }
        }

        public bool ReferenceFileChanged
        {
            get
            {
                return referenceFileChanged;
            }
            set
            {
                referenceFileChanged = value;
            }
        }

        public string UnidirectionalAFilename
        {
            get
            {
                return unidirectionalAFilename;
            }
            set
            {
                unidirectionalAFilename = value;
            }
        }

        public bool UnidirectionalAFileChanged
        {
            get
            {
                return unidirectionalAFileChanged;
            }
            set
            {
                unidirectionalAFileChanged = value;
            }
        }

        public string UnidirectionalBFilename
        {
            get
            {
                return unidirectionalBFilename;
            }
            set
            {
                unidirectionalBFilename = value;
            }
        }

        public bool UnidirectionalBFileChanged
        {
            get
            {
                return unidirectionalBFileChanged;
            }
            set
            {
                unidirectionalBFileChanged = value;
            }
        }

        public string BidirectionalFilename
        {
            get
            {
                return bidirectionalFilename;
            }
            set
            {
                bidirectionalFilename = value;
            }
        }

        public bool BidirectionalFileChanged
        {
            get
            {
                return bidirectionalFileChanged;
            }
            set
            {
                bidirectionalFileChanged = value;
            }
        }
    }

    /// <summary>
    /// Display and acquisition preferences. Clone deep-copies the trace colors and drops most event
    /// subscribers.
    /// </summary>
    public class General : ISerializableInfo, ICloneable
    {
        /// <summary>
        /// Get or set the unit of distance to display in the OTDR application.
        /// </summary>
        private Unit unitDistance = Unit.km;

        /// <summary>
        /// Get or set the selected acquisition pulse width.
        /// </summary>
        public PulseWidth PulseWidth { get; set; }

        /// <summary>
        /// Get or set the acquisition mode (Time or Distance).
        /// </summary>
        private AcquisitionMode acquisitionMode = Configurations.AcquisitionMode.Time;

        /// <summary>
        /// Get or set whether to display the calculation grid or not.
        /// </summary>
        public bool Gridlines { get; set; }

        /// <summary>
        /// Get or set whether to display all traces.
        /// </summary>
        private bool allTracesVisible = true;

        /// <summary>
        /// Get or set whether to display screen in negative grayscale (white background, black foreground) or in positive blackground (black background, white foreground).
        /// </summary>
        private bool invertedColors;

        /// <summary>
        /// Get or set whether to display the preview window or not (after an acquisition, for instance).
        /// </summary>
        public bool DisplayPreviewWindow { get; set; }

        private bool displayCustomColors;

        /// <summary>
        /// Get or set the curve colors.
        /// </summary>
        private TraceColorCollection traceColors;

        /// <summary>
        /// Get or set the display mode to use on the application.
        /// </summary>
        private TraceDisplayMode traceDisplayMode;

        /// <summary>
        /// Get the tab that is selected by default.
        /// </summary>
        public int DefaultTabID { get; set; }

        /// <summary>
        /// Get or set whether to multiplex test channels or not while testing, if available.
        /// </summary>
        public bool AutomateChannels { get; set; }

        /// <summary>
        /// Get or set whether to allow the use of reference measurements or not.
        /// </summary>
        private bool allowUsingReferenceMeasurements;

        /// <summary>
        /// Get or set whether to allow channel multiplexing in the application or not, if available.
        /// </summary>
        public bool AllowAutomateChannels { get; set; }

        /// <summary>
        /// Get or set the last selected acquisition wavelength and/or fiber code (-1 means "All").
        /// </summary>
        private WavelengthMinimumInfo lastSelectedConfigurationWavelength;

        private bool lastSelectedWavelengthConfigurationIsAll = true;

        public event EventHandler LastSelectedConfigurationWavelengthChanged;
        public event EventHandler UnitDistanceChanged;
        public event EventHandler AllTracesVisibleChanged;
        public event EventHandler InvertedColorsChanged;
        public event EventHandler DisplayCustomColorsChanged;
        public event EventHandler TracesColorsChanged;
        public event EventHandler AllowUsingReferenceMeasurementsChanged;
        public event EventHandler TraceDisplayModeChanged;
        public event EventHandler TraceDisplayUpdateRequired;
        public event EventHandler<AcquisitionModeEventArgs> AcquisitionModeChanged;

        /// <summary>
        /// Creates a new instance with default configuration.
        /// </summary>
        public General()
        {
            // Default tab when nothing was saved; the serialization constructor sets the same
            // value first.
            this.DefaultTabID = 2;
            this.traceColors = DefaultValues.TraceColors.Clone() as TraceColorCollection;
        }

        /// <summary>
        /// Creates a new instance from serialized data.
        /// </summary>
        /// <param name="info">The data extracted from an object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info" /> equals null.</exception>
        [CLSCompliant(false)]
        protected General(ISerializationInfo info, StreamingContext context)
        {
            // Set before the reads so a missing defaultTabID key still gives the default.
            this.DefaultTabID = 2;

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            try
            {
                this.unitDistance = (Unit)info.GetInt32("unitDistance");
                this.PulseWidth = (PulseWidth)info.GetInt32("pulseWidth");
                this.Gridlines = info.GetBoolean("gridlines");
                // Goes through the property, which raises InvertedColorsChanged; during
                // construction no handler can be attached yet, so nothing fires.
                this.InvertedColors = info.GetBoolean("invertedColors");
                this.traceDisplayMode = (TraceDisplayMode)info.GetInt32("traceDisplayMode");
                this.acquisitionMode = (AcquisitionMode)info.GetInt32("acquisitionMode");
                this.DefaultTabID = info.GetInt32("defaultTabID");
                this.allTracesVisible = info.GetBoolean("allTracesVisible");
                this.DisplayPreviewWindow = info.GetBoolean("displayPreviewWindow");
                this.allowUsingReferenceMeasurements = info.GetBoolean("allowUsingReferenceMeasurements");
                this.lastSelectedWavelengthConfigurationIsAll = info.GetBoolean("lastSelectedWavelengthConfigurationIsAll");
                this.AutomateChannels = info.GetBoolean("automateChannels");
                this.DisplayCustomColors = info.GetBoolean("displayCustomColors");

                // Read last; any earlier missing key skips it, and the catch block then fills in
                // the default colors. If this key itself fails, the default colors are used too.
                this.TraceColors = info.GetValue("traceColors", typeof(TraceColorCollection)) as TraceColorCollection;
            }
            catch (SerializationException)
            {
                // Only the colors get a fallback; other fields that were not reached keep their
                // initializer or C# defaults.
                if (this.traceColors == null)
                {
                    this.traceColors = DefaultValues.TraceColors.Clone() as TraceColorCollection;
                }
            }
        }

        /// <summary>
        /// Sets the specified <see cref="Ralsanex.Kernos.ISerializationInfo">ISerializationInfo</see> with data.
        /// </summary>
        /// <param name="info">The data extracted from an object.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="info" /> equals null.</exception>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("unitDistance", (int)this.unitDistance);
            info.AddValue("pulseWidth", (int)this.PulseWidth);
            info.AddValue("gridlines", this.Gridlines);
            info.AddValue("invertedColors", this.InvertedColors);
            info.AddValue("traceDisplayMode", (int)this.traceDisplayMode);
            info.AddValue("acquisitionMode", (int)this.acquisitionMode);
            info.AddValue("defaultTabID", this.DefaultTabID);
            info.AddValue("allTracesVisible", this.allTracesVisible);
            info.AddValue("displayPreviewWindow", this.DisplayPreviewWindow);
            info.AddValue("allowUsingReferenceMeasurements", this.allowUsingReferenceMeasurements);
            info.AddValue("lastSelectedWavelengthConfigurationIsAll", this.lastSelectedWavelengthConfigurationIsAll);
            info.AddValue("automateChannels", this.AutomateChannels);
            info.AddValue("displayCustomColors", this.DisplayCustomColors);
            // lastSelectedConfigurationWavelength is not written, so after loading it is null
            // until set again.
            info.AddValue("traceColors", this.TraceColors);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone()
        {
            General clone = (General)MemberwiseClone();
            // Throws if TraceColors is null; the copy gets its own color collection so edits to it
            // do not reach the original.
            clone.traceColors = TraceColors.Clone() as TraceColorCollection;

            clone.LastSelectedConfigurationWavelengthChanged = null;
            clone.UnitDistanceChanged = null;
            clone.AllTracesVisibleChanged = null;
            clone.InvertedColorsChanged = null;
            clone.DisplayCustomColorsChanged = null;
            clone.TracesColorsChanged = null;
            clone.TraceDisplayModeChanged = null;
            clone.AllowUsingReferenceMeasurementsChanged = null;
            // TraceDisplayUpdateRequired is not cleared, so the copy shares that handler list with
            // the original.
            clone.AcquisitionModeChanged = null;

            return clone;
        }

        /// <summary>
        /// Clones the reference members of the current instance.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        public bool LastSelectedWavelengthConfigurationIsAll
        {
            get { return this.lastSelectedWavelengthConfigurationIsAll; }
            set { this.lastSelectedWavelengthConfigurationIsAll = value; }
        }

        public WavelengthMinimumInfo LastSelectedConfigurationWavelength
        {
            get { return this.lastSelectedConfigurationWavelength; }
            set
            {
                // Null is ignored, so once set this value can never return to null through the
                // property.
                if (value != null)
                {
                    // Wavelengths are compared with DoubleCompare rather than ==, so a value
                    // differing only by rounding does not count as a change. A change in fiber
                    // code alone still notifies.
                    if (this.lastSelectedConfigurationWavelength == null ||
                        (!this.lastSelectedConfigurationWavelength.Wavelength.DoubleCompare(value.Wavelength)) ||
                        this.lastSelectedConfigurationWavelength.FiberCode != value.FiberCode)
                    {
                        this.lastSelectedConfigurationWavelength = value;
                        this.OnLastSelectedWavelengthChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Switching between UPC and APC keeps the current fiber code and changes only the
        /// wavelength. For example, current 1310/APC with new 1550/UPC stores 1550/APC. Other code
        /// pairs are stored as given. A null argument throws when a current value exists.
        /// </summary>
        public void SetLastSelectedConfigurationWavelengthWithoutFiberCodeIfPossible(WavelengthMinimumInfo newWavelengthMinimumInfo)
        {
            if (this.LastSelectedConfigurationWavelength != null &&
                ((this.LastSelectedConfigurationWavelength.FiberCode == FiberCode.UPC && newWavelengthMinimumInfo.FiberCode == FiberCode.APC)
                || (this.LastSelectedConfigurationWavelength.FiberCode == FiberCode.APC && newWavelengthMinimumInfo.FiberCode == FiberCode.UPC)))
            {
                newWavelengthMinimumInfo = new WavelengthMinimumInfo(newWavelengthMinimumInfo.Wavelength, this.LastSelectedConfigurationWavelength.FiberCode);
            }
            this.LastSelectedConfigurationWavelength = newWavelengthMinimumInfo;
        }

        protected virtual void OnLastSelectedWavelengthChanged()
        {
            if (this.LastSelectedConfigurationWavelengthChanged != null)
            {
                this.LastSelectedConfigurationWavelengthChanged(this, null);
            }
        }

        [CLSCompliant(false)]
        public Unit UnitDistance
        {
            get { return this.unitDistance; }
            set
            {
                if (this.UnitDistance != value)
                {
                    this.unitDistance = value;
                    this.OnUnitDistanceChanged();
                }
            }
        }

        protected virtual void OnUnitDistanceChanged()
        {
            if (this.UnitDistanceChanged != null)
            {
                this.UnitDistanceChanged(this, null);
            }
        }

        public bool AllowUsingReferenceMeasurements
        {
            get
            {
                return this.allowUsingReferenceMeasurements;
            }
            set
            {
                if (this.allowUsingReferenceMeasurements != value)
                {
                    this.allowUsingReferenceMeasurements = value;
                    this.OnAllowUsingReferenceMeasurementsChanged();
                }
            }
        }

        protected virtual void OnAllowUsingReferenceMeasurementsChanged()
        {
            if (this.AllowUsingReferenceMeasurementsChanged != null)
            {
                this.AllowUsingReferenceMeasurementsChanged(this, null);
            }
        }

        protected virtual void OnAcquisitionModeChanged(AcquisitionModeEventArgs e)
        {
            if (this.AcquisitionModeChanged != null)
            {
                this.AcquisitionModeChanged(this, e);
            }
        }

        public bool AllTracesVisible
        {
            get { return this.allTracesVisible; }
            set
            {
                if (this.allTracesVisible != value)
                {
                    this.allTracesVisible = value;
                    this.OnAllTracesVisibleChanged();
                }
            }
        }

        protected virtual void OnAllTracesVisibleChanged()
        {
            if (this.AllTracesVisibleChanged != null)
            {
                this.AllTracesVisibleChanged(this, null);
            }
        }

        public bool InvertedColors
        {
            get
            {
                return this.invertedColors;
            }
            set
            {
                // Unlike most setters here, this one always raises the event even when the value
                // is unchanged; DisplayCustomColors and TraceColors behave the same way.
                this.invertedColors = value;
                this.OnInvertedColorsChanged();
            }
        }

        protected virtual void OnInvertedColorsChanged()
        {
            if (this.InvertedColorsChanged != null)
            {
                this.InvertedColorsChanged(this, null);
            }
        }

        public bool DisplayCustomColors
        {
            get
            {
                return this.displayCustomColors;
            }
            set
            {
                this.displayCustomColors = value;
                this.OnDisplayCustomColorsChanged();
            }
        }

        protected virtual void OnDisplayCustomColorsChanged()
        {
            if (this.DisplayCustomColorsChanged != null)
            {
                this.DisplayCustomColorsChanged(this, null);
            }
        }

        public TraceColorCollection TraceColors
        {
            get
            {
                return this.traceColors;
            }
            set
            {
                this.traceColors = value;
                this.OnTracesColorsChanged();
            }
        }

        protected virtual void OnTracesColorsChanged()
        {
            if (this.TracesColorsChanged != null)
            {
                this.TracesColorsChanged(this, null);
            }
        }

        public TraceDisplayMode TraceDisplayMode
        {
            get { return this.traceDisplayMode; }
            set
            {
                if (this.traceDisplayMode != value)
                {
                    this.traceDisplayMode = value;
                    this.OnTraceDisplayModeChanged();
                }
            }
        }

        protected virtual void OnTraceDisplayModeChanged()
        {
            if (this.TraceDisplayModeChanged != null)
            {
                this.TraceDisplayModeChanged(this, null);
            }
        }

        public AcquisitionMode AcquisitionMode
        {
            get
            {
                return this.acquisitionMode;
            }
            set
            {
                if (this.acquisitionMode != value)
                {
                    this.acquisitionMode = value;
                    // The event data carries the new mode, so handlers need not read it back.
                    this.OnAcquisitionModeChanged(new AcquisitionModeEventArgs(this.acquisitionMode));
                }
            }
        }

        /// <summary>
        /// Lets callers ask listeners to redraw without changing any setting.
        /// </summary>
        public void FireTraceDisplayUpdateRequired()
        {
            if (this.TraceDisplayUpdateRequired != null)
            {
                this.TraceDisplayUpdateRequired(this, null);
            }
        }
    }

    /// <summary>
    /// Launch and receive fiber offsets. Lengths are in meters and events are counted from 1 by
    /// default. All members are value types, so the member copy in Clone is independent.
    /// </summary>
    public class LaunchAndReceiveFibers : ISerializableInfo, ICloneable
    {
        /// <summary>
        /// Get or set the mode used to offset events.
        /// </summary>
        public LaunchAndReceiveMode Mode { get; set; }

        /// <summary>
        /// Get or set the launch fiber length.
        /// </summary>
        [Unit(Unit.m)]
        public double LaunchLength { get; set; }

        /// <summary>
        /// Get or set the receive fiber length.
        /// </summary>
        [Unit(Unit.m)]
        public double ReceiveLength { get; set; }

        public int LaunchEvent { get; set; }

        public int ReceiveEvent { get; set; }

        public bool LaunchLengthEnable {get; set;}
        public bool ReceiveLengthEnable {get; set;}
        public bool LaunchEventEnable { get; set; }
        public bool ReceiveEventEnable { get; set; }

        public LaunchAndReceiveFibers()
        {
            // Offsets default to length mode with zero-meter fibers.
            Mode = LaunchAndReceiveMode.Length;
            LaunchLength = 0;
            ReceiveLength = 0;
            LaunchEvent = 1;
            ReceiveEvent = 1;
        }

        [CLSCompliant(false)]
        protected LaunchAndReceiveFibers(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            try
            {
                // After a missing key, the rest keep C# defaults (0 and false), not the
                // constructor defaults, because that constructor is not run here; for example
                // LaunchEvent becomes 0 instead of 1.
                this.Mode = (LaunchAndReceiveMode)info.GetInt32("launchAndReceiveMode");
                this.LaunchLength = info.GetDouble("launchLength");
                this.ReceiveLength = info.GetDouble("receiveLength");
                this.LaunchEvent = info.GetInt32("launchEvent");
                this.ReceiveEvent = info.GetInt32("receiveEvent");
                this.LaunchLengthEnable = info.GetBoolean("launchLengthEnable");
                this.ReceiveLengthEnable = info.GetBoolean("receiveLengthEnable");
                this.LaunchEventEnable = info.GetBoolean("launchEventEnable");
                this.ReceiveEventEnable = info.GetBoolean("receiveEventEnable");
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("launchAndReceiveMode", (int)this.Mode);
            info.AddValue("launchLength", this.LaunchLength);
            info.AddValue("receiveLength", this.ReceiveLength);
            info.AddValue("launchEvent", this.LaunchEvent);
            info.AddValue("receiveEvent", this.ReceiveEvent);
            info.AddValue("launchLengthEnable", this.LaunchLengthEnable);
            info.AddValue("receiveLengthEnable", this.ReceiveLengthEnable);
            info.AddValue("launchEventEnable", this.LaunchEventEnable);
            info.AddValue("receiveEventEnable", this.ReceiveEventEnable);
        }

        public virtual object Clone()
        {
            return this.MemberwiseClone() as LaunchAndReceiveFibers;
        }

        protected virtual void CloneReferenceMembers()
        {
        }
    }
}
