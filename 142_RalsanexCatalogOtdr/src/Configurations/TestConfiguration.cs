/*
 * Holds developer and test options: display toggles with their own change events, a simulation
 * template, and loop, delay and crash settings for test actions. Display toggles raise events only
 * when the value actually changes, always with null EventArgs; the Action* settings raise none.
 * DisplayMoreDigits also writes the static OtdrFormatter digit count, so whichever instance
 * applies it last decides how distances are formatted everywhere. Serialization stores every flag
 * and number except actionExecutedOnOk and the template, so both reset on reload. Clone detaches
 * all eight events and deep-copies the template.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    public class TestConfiguration : ISerializableInfo, ICloneable
    {
        /// <summary>
        /// All eight events are raised with null EventArgs and are cleared on clones.
        /// </summary>
        public event EventHandler RefreshRateVisibleChanged;
        public event EventHandler GraphTraceCanBeOffsetedByMouseChanged;
        public event EventHandler UseRawDataChanged;
        public event EventHandler AllowMultipleFilesChanged;
        public event EventHandler DisplayMoreDigitsChanged;
        public event EventHandler DisplayTreeViewChanged;
        public event EventHandler TemplateSimulationChanged;
        public event EventHandler CS2146ModeChanged;

        private bool refreshRateVisible = false;
        private bool graphTraceCanBeOffsetedByMouse = false;
        private bool useRawData = false;
        private bool allowMultipleFiles = false;
        private bool displayMoreDigits = false;
        private bool displayTreeView = false;
        private bool cs2146Mode = false;

        /// <summary>
        /// Not serialized; Clone deep-copies it when it is non-null.
        /// </summary>
        private OtdrData templateSimulation = null;

        /// <summary>
        /// Neither written by GetObjectData nor read back, so it is false after every load.
        /// </summary>
        private bool actionExecutedOnOk = false;
        private bool actionExecutedWhenLaunchApplication = false;
        private bool actionCrashApplicationAfter = false;
        /// <summary>
        /// Used for new objects, and also kept when deserialization stops before this key.
        /// </summary>
        private ulong actionCrashDelay = 1000;
        private bool actionDisplayAllMessageBox = false;
        private bool actionLoopTestActivated = false;
        private ulong actionLoopNumberOfIteration = 10;
        private ulong actionDelayBetweenEachIteration = 0;
        private bool actionLoopOnAcquisition = false;
        private bool actionLoopOnReport = false;
        private bool actionLoopOnSave = false;
        private bool actionLoopOnAnalysis = false;
        private ulong actionCustomFileNameIncrement = 0;
        private bool actionStopAcquisitionAfterDelay = false;
        private ulong actionDelayBeforeStopAcquisition = 10000;
        private bool actionOnAcquisitionAutomaticalySaveMeasure = false;
        /// <summary>
        /// The three optional fields are read last. A stream saved before they existed still loads
        /// every earlier setting and leaves these at false, 0 and 2000.
        /// </summary>
        [OptionalField]
        private bool actionSleepBetweenLoopIteration = false;
        [OptionalField]
        private int actionLoopNumberOfAcquisition = 0;
        [OptionalField]
        private int actionDelayBeforeSleep = 2000;

        /// <summary>
        /// Set only by the serialization constructor; a new instance leaves it at 0.
        /// </summary>
        private int originalDistanceFormatterNumberOfDigit;

        public TestConfiguration()
        {
        }

        #region Serialization + Clone
        [CLSCompliant(false)]
        protected TestConfiguration(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Deserialisation attributs
            try
            {
                // Reading stops at the first missing key, and the exception is swallowed; fields
                // after it keep their initializers.
                this.refreshRateVisible = info.GetBoolean("refreshRateVisible");
                this.graphTraceCanBeOffsetedByMouse = info.GetBoolean("graphTraceCanBeOffsetedByMouse");
                this.useRawData = info.GetBoolean("useRawData");
                this.allowMultipleFiles = info.GetBoolean("allowMultipleFiles");
                this.displayMoreDigits = info.GetBoolean("displayMoreDigits");
                this.displayTreeView = info.GetBoolean("displayTreeView");
                this.cs2146Mode = info.GetBoolean("cs2146Mode");
                this.actionExecutedWhenLaunchApplication = info.GetBoolean("actionExecutedWhenLaunchApplication");
                this.actionCrashApplicationAfter = info.GetBoolean("actionCrashApplicationAfter");
                this.actionCrashDelay = info.GetUInt64("actionCrashDelay");
                this.actionDisplayAllMessageBox = info.GetBoolean("actionDisplayAllMessageBox");
                this.actionLoopTestActivated = info.GetBoolean("actionLoopTestActivated");
                this.actionLoopNumberOfIteration = info.GetUInt64("actionLoopNumberOfIteration");
                this.actionDelayBetweenEachIteration = info.GetUInt64("actionDelayBetweenEachIteration");
                this.actionLoopOnAcquisition  = info.GetBoolean("actionLoopOnAcquisition");
                this.actionLoopOnReport = info.GetBoolean("actionLoopOnReport");
                this.actionLoopOnSave = info.GetBoolean("actionLoopOnSave");
                this.actionLoopOnAnalysis = info.GetBoolean("actionLoopOnAnalysis");
                this.actionCustomFileNameIncrement = info.GetUInt64("actionCustomFileNameIncrement");
                this.actionStopAcquisitionAfterDelay = info.GetBoolean("actionStopAcquisitionAfterDelay");
                this.actionDelayBeforeStopAcquisition = info.GetUInt64("actionDelayBeforeStopAcquisition");
                this.actionOnAcquisitionAutomaticalySaveMeasure = info.GetBoolean("actionOnAcquisitionAutomaticalySaveMeasure");
                this.actionSleepBetweenLoopIteration = info.GetBoolean("actionSleepBetweenLoopIteration");
                this.actionLoopNumberOfAcquisition = info.GetInt32("actionLoopNumberOfAcquisition");
                this.actionDelayBeforeSleep = info.GetInt32("actionDelayBeforeSleep");
            }
            catch (SerializationException)
            {
            }

            // Captured after the fields are read but before the display setting is applied, so it
            // holds the digit count in force when loading began.
            this.originalDistanceFormatterNumberOfDigit = OtdrFormatter.DistanceFormatterNumberOfDigit;

            // The formatter changes only when the loaded flag is true. Loading a false flag leaves
            // the current static digit count as it was rather than setting 4.
            if (this.displayMoreDigits)
            {
                this.ApplyIsDisplayMoreDigits();
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            
            // Key names must match the ones read in the serialization constructor.
            info.AddValue("refreshRateVisible", this.refreshRateVisible);
            info.AddValue("graphTraceCanBeOffsetedByMouse", this.graphTraceCanBeOffsetedByMouse);
            info.AddValue("useRawData", this.useRawData);
            info.AddValue("allowMultipleFiles", this.allowMultipleFiles);
            info.AddValue("displayMoreDigits", this.displayMoreDigits);
            info.AddValue("displayTreeView", this.displayTreeView);
            info.AddValue("cs2146Mode", this.cs2146Mode);
            info.AddValue("actionExecutedWhenLaunchApplication", this.actionExecutedWhenLaunchApplication);
            info.AddValue("actionCrashApplicationAfter", this.actionCrashApplicationAfter);
            info.AddValue("actionCrashDelay", this.actionCrashDelay);
            info.AddValue("actionDisplayAllMessageBox", this.actionDisplayAllMessageBox);
            info.AddValue("actionLoopTestActivated", this.actionLoopTestActivated);
            info.AddValue("actionLoopNumberOfIteration", this.actionLoopNumberOfIteration);
            info.AddValue("actionDelayBetweenEachIteration", this.actionDelayBetweenEachIteration);
            info.AddValue("actionLoopOnAcquisition", this.actionLoopOnAcquisition);
            info.AddValue("actionLoopOnReport", this.actionLoopOnReport);
            info.AddValue("actionLoopOnSave", this.actionLoopOnSave);
            info.AddValue("actionLoopOnAnalysis", this.actionLoopOnAnalysis);
            info.AddValue("actionCustomFileNameIncrement", this.actionCustomFileNameIncrement);
            info.AddValue("actionStopAcquisitionAfterDelay", this.actionStopAcquisitionAfterDelay);
            info.AddValue("actionDelayBeforeStopAcquisition", this.actionDelayBeforeStopAcquisition);
            info.AddValue("actionOnAcquisitionAutomaticalySaveMeasure", this.actionOnAcquisitionAutomaticalySaveMeasure);
            // The optional fields are written like the rest, so data saved now carries all three.
            info.AddValue("actionSleepBetweenLoopIteration", this.actionSleepBetweenLoopIteration);
            info.AddValue("actionLoopNumberOfAcquisition", this.actionLoopNumberOfAcquisition);
            info.AddValue("actionDelayBeforeSleep", this.actionDelayBeforeSleep);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214")]
        public virtual object Clone()
        {
            // MemberwiseClone copies the event delegate fields. Clearing them keeps the clone's
            // setters from notifying handlers attached to the original.
            TestConfiguration result = (TestConfiguration)this.MemberwiseClone();
            result.RefreshRateVisibleChanged = null;
            result.GraphTraceCanBeOffsetedByMouseChanged = null;
            result.UseRawDataChanged = null;
            result.AllowMultipleFilesChanged = null;
            result.DisplayMoreDigitsChanged = null;
            result.DisplayTreeViewChanged = null;
            result.TemplateSimulationChanged = null;
            result.CS2146ModeChanged = null;
            // Called on the clone, so the template copy replaces only the clone's reference and
            // the original keeps its own template.
            result.CloneReferenceMembers();
            return result;
        }

        protected virtual void CloneReferenceMembers()
        {
            // A null template stays null in the copy.
            if (this.templateSimulation != null)
            {
                this.templateSimulation = (OtdrData)this.templateSimulation.Clone();
            }
        }
        #endregion
        
        public bool RefreshRateVisible
        {
            set 
            {
                // Raises the event only on a real change; assigning the current value does
                // nothing. The other display setters follow the same rule.
                if (this.refreshRateVisible != value)
                {
                    this.refreshRateVisible = value;
                    this.OnRefreshRateVisibleChanged();
                }
            }
            get { return this.refreshRateVisible; }
        }
        virtual protected void OnRefreshRateVisibleChanged()
        {
            if (this.RefreshRateVisibleChanged != null)
            {
                // Passes null as EventArgs, as every raiser in this class does.
                this.RefreshRateVisibleChanged(this, null);
            }
        }
        
        public bool GraphTraceCanBeOffsetedByMouse
        {
            set {
                if (this.graphTraceCanBeOffsetedByMouse != value) 
                {
                    this.graphTraceCanBeOffsetedByMouse = value;
                    this.OnGraphTraceCanBeOffsetedByMouseChanged();
                }
            }
            get { return this.graphTraceCanBeOffsetedByMouse; }
        }
        virtual protected void OnGraphTraceCanBeOffsetedByMouseChanged()
        {
            if (this.GraphTraceCanBeOffsetedByMouseChanged != null)
            {
                this.GraphTraceCanBeOffsetedByMouseChanged(this, null);
            }
        }

        public bool UseRawData
        {
            set
            {
                if (this.useRawData != value)
                {
                    this.useRawData = value;
                    this.OnUseRawDataChanged();
                }
            }
            get { return this.useRawData; }
        }
        virtual protected void OnUseRawDataChanged()
        {
            if (this.UseRawDataChanged != null)
            {
                this.UseRawDataChanged(this, null);
            }
        }

        public bool AllowMultipleFiles
        {
            set
            {
                if (this.allowMultipleFiles != value)
                {
                    this.allowMultipleFiles = value;
                    this.OnAllowMultipleFilesChanged();
                }
            }
            get { return this.allowMultipleFiles; }
        }
        virtual protected void OnAllowMultipleFilesChanged()
        {
            if (this.AllowMultipleFilesChanged != null)
            {
                this.AllowMultipleFilesChanged(this, null);
            }
        }

        public bool DisplayMoreDigits
        {
            set
            {
                if (this.displayMoreDigits != value)
                {
                    this.displayMoreDigits = value;
                    // The formatter is updated before the event, so handlers that redraw already
                    // see the new digit count.
                    this.ApplyIsDisplayMoreDigits();
                    this.OnDisplayMoreDigitsChanged();
                }
            }
            get { return this.displayMoreDigits; }
        }
        /// <summary>
        /// Maps the flag to the static digit count: true gives 5 and false gives 4. The count
        /// belongs to OtdrFormatter, not to this object, so two instances with different flags
        /// overwrite each other and the last one applied wins.
        /// </summary>
        private void ApplyIsDisplayMoreDigits()
        {
            if (this.displayMoreDigits)
            {
                OtdrFormatter.DistanceFormatterNumberOfDigit = 5;
            }
            else
            {
                OtdrFormatter.DistanceFormatterNumberOfDigit = 4;
            }
         }
        virtual protected void OnDisplayMoreDigitsChanged()
        {
            if (this.DisplayMoreDigitsChanged != null)
            {
                this.DisplayMoreDigitsChanged(this, null);
            }
        }

        public bool DisplayTreeView
        {
            set
            {
                if (this.displayTreeView != value)
                {
                    this.displayTreeView = value;
                    this.OnDisplayTreeViewChanged();
                }
            }
            get { return this.displayTreeView; }
        }
        /// <summary>
        /// Raises CS2146ModeChanged only when the value changes, through OnCS2146ModeChanged.
        /// </summary>
        public bool CS2146Mode
        {
            set
            {
                if (this.cs2146Mode != value)
                {
                    this.cs2146Mode = value;
                    this.OnCS2146ModeChanged();
                }
            }
            get { return this.cs2146Mode; }
        }
        virtual protected void OnDisplayTreeViewChanged()
        {
            if (this.DisplayTreeViewChanged != null)
            {
                this.DisplayTreeViewChanged(this, null);
            }
        }
        virtual protected void OnCS2146ModeChanged()
        {
            if (this.CS2146ModeChanged != null)
            {
                this.CS2146ModeChanged(this, null);
            }
        }

        #region Crash et Loop Info
        /// <summary>
        /// The Action* settings store values without raising any event, so consumers must read them
        /// when needed. The comparison only skips an identical write.
        /// </summary>
        public bool ActionExecutedOnOk
        {
            set 
            {
                if (this.actionExecutedOnOk != value)
                {
                    this.actionExecutedOnOk = value;
                }
            }
            get { return this.actionExecutedOnOk; }
        }
        public bool ActionExecutedWhenLaunchApplication
        {
            set
            {
                if (this.actionExecutedWhenLaunchApplication != value)
                {
                    this.actionExecutedWhenLaunchApplication = value;
                }
            }
            get { return this.actionExecutedWhenLaunchApplication; }
        }
        public bool ActionCrashApplicationAfter
        {
            set
            {
                if (this.actionCrashApplicationAfter != value)
                {
                    this.actionCrashApplicationAfter = value;
                }
            }
            get { return this.actionCrashApplicationAfter; }
        }
        /// <summary>
        /// Marked non-CLS-compliant because ulong is not a CLS type; the same applies to the other
        /// ulong settings.
        /// </summary>
        [CLSCompliant(false)]
        public ulong ActionCrashDelay
        {
            set
            {
                if (this.actionCrashDelay != value)
                {
                    this.actionCrashDelay = value;
                }
            }
            get { return this.actionCrashDelay; }
        }
        public bool ActionDisplayAllMessageBox
        {
            set
            {
                if (this.actionDisplayAllMessageBox != value)
                {
                    this.actionDisplayAllMessageBox = value;
                }
            }
            get { return this.actionDisplayAllMessageBox; }
        }

        public bool ActionLoopTestActivated
        {
            set
            {
                if (this.actionLoopTestActivated != value)
                {
                    this.actionLoopTestActivated = value;
                }
            }
            get { return this.actionLoopTestActivated; }
        }
        [CLSCompliant(false)]
        public ulong ActionLoopNumberOfIteration
        {
            set
            {
                if (this.actionLoopNumberOfIteration != value)
                {
                    this.actionLoopNumberOfIteration = value;
                }
            }
            get { return this.actionLoopNumberOfIteration; }
        }
        [CLSCompliant(false)]
        public ulong ActionDelayBetweenEachIteration
        {
            set
            {
                if (this.actionDelayBetweenEachIteration != value)
                {
                    this.actionDelayBetweenEachIteration = value;
                }
            }
            get { return this.actionDelayBetweenEachIteration; }
        }
        public bool ActionLoopOnAcquisition
        {
            set
            {
                if (this.actionLoopOnAcquisition != value)
                {
                    this.actionLoopOnAcquisition = value;
                }
            }

            get { return this.actionLoopOnAcquisition; }
        }
        public bool ActionLoopOnReport
        {
            set
            {
                if (this.actionLoopOnReport != value)
                {
                    this.actionLoopOnReport = value;
                }
            }
            get { return this.actionLoopOnReport; }
        }
        public bool ActionLoopOnSave
        {
            set
            {
                if (this.actionLoopOnSave != value)
                {
                    this.actionLoopOnSave = value;
                }
            }
            get { return this.actionLoopOnSave; }
        }
        public bool ActionLoopOnAnalysis
        {
            set
            {
                if (this.actionLoopOnAnalysis != value)
                {
                    this.actionLoopOnAnalysis = value;
                }
            }
            get { return this.actionLoopOnAnalysis; }
        }
        [CLSCompliant(false)]
        public ulong ActionCustomFileNameIncrement
        {
            set
            {
                if (this.actionCustomFileNameIncrement != value)
                {
                    this.actionCustomFileNameIncrement = value;
                }
            }

            get { return this.actionCustomFileNameIncrement;}
        }

        public bool ActionStopAcquisitionAfterDelay
        {
            set
            {
                if (this.actionStopAcquisitionAfterDelay != value)
                {
                    this.actionStopAcquisitionAfterDelay = value;
                }
            }
            get { return this.actionStopAcquisitionAfterDelay; }
        }
        [CLSCompliant(false)]
        public ulong ActionDelayBeforeStopAcquisition
        {
            set
            {
                if (this.actionDelayBeforeStopAcquisition != value)
                {
                    this.actionDelayBeforeStopAcquisition = value;
                }
            }
            get { return this.actionDelayBeforeStopAcquisition; }
        }
        public bool ActionOnAcquisitionAutomaticalySaveMeasure
        {
            set
            {
                if (this.actionOnAcquisitionAutomaticalySaveMeasure != value)
                {
                    this.actionOnAcquisitionAutomaticalySaveMeasure = value;
                }
            }
            get { return this.actionOnAcquisitionAutomaticalySaveMeasure; }
        }
        #endregion

        /// <summary>
        /// Not serialized, so the template is lost on reload and has to be set again.
        /// </summary>
        public OtdrData TemplateSimulation
        {
            get
            {
                return this.templateSimulation;
            }
            set
            {
                // Compares with != before storing. Assigning a different object raises
                // TemplateSimulationChanged, and assigning the same reference again does not.
                if (this.templateSimulation != value)
                {
                    this.templateSimulation = value;
                    
                    this.OnTemplateSimulationChanged();
                }
            }
        }

        public enum LoopTestType
        {
            Acquisition,
            Report,
            SaveFile,
            Analysis
        }

        /// <summary>
        /// These three setters assign without comparing first; since none of them raises an event,
        /// the result is the same as in the other Action* setters.
        /// </summary>
        public bool ActionSleepBetweenLoopIteration
        {
            set
            {
                this.actionSleepBetweenLoopIteration = value;
            }
            get { return this.actionSleepBetweenLoopIteration; }
        }

        public int ActionLoopNumberOfAcquisition
        {
            set
            {
                    this.actionLoopNumberOfAcquisition = value;
            }
            get { return this.actionLoopNumberOfAcquisition; }
        }

        public int ActionDelayBeforeSleep
        {
            set
            {
                    this.actionDelayBeforeSleep = value;
            }
            get { return this.actionDelayBeforeSleep; }
        }

        /// <summary>
        /// Raised only from the TemplateSimulation setter when the value differs.
        /// </summary>
        protected virtual void OnTemplateSimulationChanged()
        {
            if (this.TemplateSimulationChanged != null)
            {
                this.TemplateSimulationChanged(this, null);
            }
        }
    }
}
