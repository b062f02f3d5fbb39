/*
 * Lets the view edit working copies of the active trace's fiber characteristics (IOR, helix
 * factor, RBS) and event detection thresholds, then writes them back to the trace when asked. The
 * constructor picks one direction's single-pulse trace, clones its settings, and reads the
 * permission flags for it and for the opposite direction. The view calls the SetDirty methods as
 * the user edits; each raises flags that notify the observer and the Dirty event once.
 * ApplyConfiguration then copies only the permitted, dirty values into the trace and regenerates
 * the bidirectional trace. It can offer to copy the fiber values to the other direction, and
 * always finishes by marking the file dirty, reloading the view and clearing the flags.
 */
using System;

using Ralsanex.Kernos.Diagnostic;
using Ralsanex.Kernos.Diagnostic.Presenter;
using Ralsanex.Kernos.Diagnostic.Test;
using Ralsanex.Kernos.Framework;
using Ralsanex.Kernos.Framework.Configuration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Data;
using Ralsanex.Kernos.Graphics;
using Ralsanex.Kernos.Helper;
using Ralsanex.Kernos.IO;
using Ralsanex.Kernos.Math.LinearAlgebra;
using Ralsanex.Kernos.Net;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.Configuration;
using Ralsanex.Kernos.Optical.PowerMeter;
using Ralsanex.Kernos.Optical.PowerMeter.Test;
using Ralsanex.Kernos.Optical.PowerMeter.Test.Endoscope;
using Ralsanex.Kernos.Optical.VisualFaultLocator;
using Ralsanex.Kernos.Optical.Visualizer;
using Ralsanex.Kernos.Optical.Visualizer.Configuration;
using Ralsanex.Kernos.Optical.Visualizer.Test;
using Ralsanex.Kernos.Optical.VisualFaultLocator.Test;
using Ralsanex.Kernos.Plugin;
using Ralsanex.Kernos.Plugin.Configuration;
using Ralsanex.Kernos.Service;
using Ralsanex.Kernos.Service.Configuration;
using Ralsanex.Kernos.Service.Security;
using Ralsanex.Kernos.Service.Session;
using Ralsanex.Kernos.Service.Setup;
using Ralsanex.Kernos.Service.VFL;
using Ralsanex.Kernos.UI;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.Diagnostics;
using Ralsanex.Kernos.UI.Framework.KeyboardShortcut;
using Ralsanex.Kernos.UI.Framework.Service;
using Ralsanex.Kernos.Windows.Forms;

using Ralsanex.Otdr;
using Ralsanex.Otdr.Configuration;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Presenter;
using Ralsanex.Otdr.F200.UI.Service;
using Ralsanex.Otdr.F200.UI.View;
using static Ralsanex.Otdr.FileConverter;
using Ralsanex.Otdr.SignalProcessing;
using Ralsanex.Otdr.Windows.Forms;
using Ralsanex.Otdr.Windows.Forms.Wizard;

namespace Ralsanex.Otdr.F200.UI {
    /// <summary>
    /// Defines the connection between the graphical component and the trace configuration
    /// </summary>
    public class TraceAnalysisSettingsPresenter : ITraceAnalysisSettingsPresenter {
        #region Attributes
        /// <summary>
        /// Label of the direction being edited; it stays empty for a plain single-pulse trace and
        /// is used only in the message that offers to copy settings to the other direction.
        /// </summary>
        private string direction = string.Empty;
        /// <summary>
        /// Null until the DirtyObserver setter assigns it; every SetDirty method skips the observer
        /// while it is null.
        /// </summary>
        private IDirtyObserver dirtyObserver = null;
        /// <summary>
        /// Label of the opposite direction, filled in the same branch as direction.
        /// </summary>
        private string otherDirection = string.Empty;
        /// <summary>
        /// Lock for the Dirty add/remove accessors and for the handler snapshot taken in OnDirty.
        /// </summary>
        private object syncRoot = new object();
        /// <summary>
        /// Read once in the constructor and used as the caption of every message box shown by
        /// ApplyConfiguration.
        /// </summary>
        private string applicationTitle = string.Empty;

        //Dirty events
        private EventHandler dirty;
        /// <summary>
        /// Covers Ior and HelixFactor edits; ApplyToSinglePulseTrace copies those fields and
        /// recalculates event positions only when this is set.
        /// </summary>
        private bool isDirtyDistances = false;
        /// <summary>
        /// Threshold edits; when this is set and Analyze is granted, ApplyToSinglePulseTrace runs a
        /// full event analysis instead of the partial recalculations.
        /// </summary>
        private bool isDirtyAnalysis = false;
        /// <summary>
        /// RBS edits; this leads to reflectance recalculation when applied.
        /// </summary>
        private bool isDirtyRbs = false;

        //Fiber settings
        private PhysicalFiberCharacteristics physicalFiberCharacteristics;
        /// <summary>
        /// Working copy the view edits; ReturnToFactorySettings may replace it with a new default
        /// instance.
        /// </summary>
        private EventDetectionThresholds eventDetectionThresholds;
        /// <summary>
        /// The trace being edited: the active trace itself, or one direction of a bidirectional
        /// trace.
        /// </summary>
        private SinglePulseTrace singlePulseTrace;
        /// <summary>
        /// Set only when the active trace is bidirectional; otherwise it stays null and its
        /// permission is computed from null.
        /// </summary>
        private SinglePulseTrace singlePulseTraceOtherDirection;

        //Services
        private TraceManager traceManager;
        /// <summary>
        /// View told to reload its configuration after applying and after a factory reset; it also
        /// supplies the page ID passed to the dirty observer.
        /// </summary>
        private ITraceAnalysisSettingsView view;
        /// <summary>
        /// Used to reach the configuration storage service when a full analysis is run.
        /// </summary>
        private IWorkContext workContext;
        /// <summary>
        /// Permission flags of singlePulseTrace; the Lock properties and ApplyToSinglePulseTrace
        /// test its bits.
        /// </summary>
        private OtdrTracePermission otdrTracePermission;
        /// <summary>
        /// Permission flags of the opposite direction; they decide whether the user is asked to
        /// copy settings and which fields ApplyToOtherDirection may change.
        /// </summary>
        private OtdrTracePermission otdrTracePermissionOtherDirection;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the Trace Analysis Settings Presenter class
        /// </summary>
        /// <param name="workContext">The work context of the application</param>
        /// <param name="view">The view associated with this presenter</param>
        /// <param name="traceManager">The trace manager module</param>
        [CLSCompliant(false)]
        public TraceAnalysisSettingsPresenter(IWorkContext workContext, ITraceAnalysisSettingsView view, TraceManager traceManager) {
            // All three arguments are required; the constructor dereferences workContext and
            // traceManager right away.
            if (workContext == null) {
                throw new ArgumentNullException("workContext");
            }
            if (view == null) {
                throw new ArgumentNullException("view");
            }
            if (traceManager == null) {
                throw new ArgumentNullException("traceManager");
            }

            this.workContext = workContext;
            this.traceManager = traceManager;
            // The title is captured now, so the message boxes keep the main form's text from
            // construction time.
            this.applicationTitle = this.workContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm().Text;

            // A single-pulse active trace is used as is; any other trace is treated as
            // bidirectional and split by the current application view.
            Measure trace = traceManager.ActiveTraceFile.ActiveTrace;
            this.singlePulseTrace = trace as SinglePulseTrace;
            if (this.singlePulseTrace == null) {
                BidirectionalTrace bidirectionalTrace = trace as BidirectionalTrace;
                // In UnidirectionalA the AB trace is edited and BA is the other direction;
                // UnidirectionalB swaps them and swaps the labels too.
                switch (traceManager.ApplicationView) {
                    case ApplicationView.UnidirectionalA:
                        this.singlePulseTrace = bidirectionalTrace.TraceAB as SinglePulseTrace;
                        this.singlePulseTraceOtherDirection = bidirectionalTrace.TraceBA as SinglePulseTrace;
                        direction = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelUnidirectionalA;
                        otherDirection = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelUnidirectionalB;
                        break;
                    case ApplicationView.UnidirectionalB:
                        this.singlePulseTrace = bidirectionalTrace.TraceBA as SinglePulseTrace;
                        this.singlePulseTraceOtherDirection = bidirectionalTrace.TraceAB as SinglePulseTrace;
                        direction = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelUnidirectionalB;
                        otherDirection = Ralsanex.Otdr.F200.UI.Properties.Resources.LabelUnidirectionalA;
                        break;
                    default:
                        // Every other view, Bidirectional included, is refused, because the
                        // settings are edited for one direction at a time.
                        throw new InvalidOperationException("There is no active trace, or the trace analysis settings cannot be loaded in the bidirectional direction.");
                }
            }

            // Cloned so view edits do not touch the trace before ApplyConfiguration; only the
            // first entry of the trace's characteristics array is read or written anywhere in this
            // class.
            this.physicalFiberCharacteristics = singlePulseTrace.PhysicalFiberCharacteristics[0].Clone() as PhysicalFiberCharacteristics;
            this.eventDetectionThresholds = singlePulseTrace.EventDetectionThresholds.Clone() as EventDetectionThresholds;

            this.view = view;

            // Permissions are computed per trace, so the two directions can allow different edits.
            this.otdrTracePermission = Permission.CheckPermission(this.singlePulseTrace);
            this.otdrTracePermissionOtherDirection = Permission.CheckPermission(this.singlePulseTraceOtherDirection);
        }

        #endregion

        #region Public accessors/mutators

        public ApplicationView ApplicationView {
            get {
                return this.traceManager.ApplicationView;
            }
        }

        public double Wavelength {
            get {
                return singlePulseTrace.Wavelength;
            }
        }

        /// <summary>
        /// Each Lock property is true when its permission bit is missing. For example, with
        /// Analyze|ChangeIor (0x22), LockIor and LockAnalysis are false and LockHelixFactor and
        /// LockRbs are true.
        /// </summary>
        public bool LockIor {
            get {
                return (otdrTracePermission & OtdrTracePermission.ChangeIor) != OtdrTracePermission.ChangeIor;
            }
        }

        public bool LockHelixFactor {
            get {
                return (otdrTracePermission & OtdrTracePermission.ChangeHelix) != OtdrTracePermission.ChangeHelix;
            }
        }

        public bool LockRbs {
            get {
                return (otdrTracePermission & OtdrTracePermission.ChangeRbs) != OtdrTracePermission.ChangeRbs;
            }
        }
        public bool LockAnalysis {
            get {
                return (otdrTracePermission & OtdrTracePermission.Analyze) != OtdrTracePermission.Analyze;
            }
        }
        public SinglePulseTrace SinglePulseTrace {
            get { return singlePulseTrace; }
        }

        public PhysicalFiberCharacteristics PhysicalFiberCharacteristics {
            get {
                return physicalFiberCharacteristics;
            }
        }

        public EventDetectionThresholds EventDetectionThresholds {
            get { return eventDetectionThresholds; }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Occurs when to state of the presenter changes from IsClean to IsDirty
        /// </summary>
        public event EventHandler Dirty {
            // Handlers are added and removed under syncRoot, so OnDirty always reads a whole
            // delegate.
            add {
                lock (syncRoot) {
                    dirty += value;
                }
            }
            remove {
                lock (syncRoot) {
                    dirty -= value;
                }
            }
        }

        /// <summary>
        /// Writes the edits to the trace, rebuilds the bidirectional trace, and may propagate the
        /// fiber values to the other direction; the finally block runs in every outcome.
        /// </summary>
        public void ApplyConfiguration() {
            // With no dirty flag set nothing happens at all; the file is not marked dirty and the
            // view is not reloaded.
            if (isDirtyAnalysis || isDirtyDistances || isDirtyRbs) {
                // The edited direction is updated first, because the regeneration below builds
                // from the updated traces.
                ApplyToSinglePulseTrace(singlePulseTrace, physicalFiberCharacteristics, eventDetectionThresholds, otdrTracePermission);

                bool applyToOtherDirection = false;

                try {
                    try {
                        // Regeneration can partly fail; the exception's BuiltTraces tells whether
                        // any trace was still built.
                        traceManager.RegenerateBidirTrace(traceManager.ActiveTraceFile as BidirectionalTraceFile);
                    }
                    catch (BuildBidirectionalTraceException exc) {
                        //This exception without built trace is handle outside.
                        if (exc.BuiltTraces.Count == 0) {
                            // With no trace built the exception goes to the caller, but the
                            // finally block still marks the file dirty, reloads the view and
                            // clears the flags.
                            throw;
                        }
                        else {
                            //One built trace, need to ask user what shoud apply
                            if ((otdrTracePermissionOtherDirection & OtdrTracePermission.ChangeRbs) == OtdrTracePermission.ChangeRbs
                                || (otdrTracePermissionOtherDirection & OtdrTracePermission.ChangeHelix) == OtdrTracePermission.ChangeHelix
                                || (otdrTracePermissionOtherDirection & OtdrTracePermission.ChangeIor) == OtdrTracePermission.ChangeIor) {
                                // The user is asked only after a partial build failure, and only
                                // if the other direction allows at least one of RBS, helix or IOR
                                // changes; otherwise the failure message is shown as information.
                                if (MessageBox.ShowWithKeypadNavigation(string.Format(Properties.Resources.MessageApplyAnalysisSettingOtherDirection, direction, otherDirection), applicationTitle,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
                                    applyToOtherDirection = true;
                                }
                            }
                            else {
                                MessageBox.ShowWithKeypadNavigation(exc.Message, applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }

                    if (applyToOtherDirection) {
                        // Receives the working copy as refreshed by ApplyToSinglePulseTrace, so
                        // the values sent are those the edited trace now holds; thresholds are
                        // never copied across.
                        ApplyToOtherDirection(singlePulseTraceOtherDirection, physicalFiberCharacteristics, otdrTracePermissionOtherDirection);
                        try {
                            // The bidirectional trace is rebuilt again so it reflects the changed
                            // other direction.
                            traceManager.RegenerateBidirTrace(traceManager.ActiveTraceFile as BidirectionalTraceFile);
                        }
                        catch (BuildBidirectionalTraceException exc) {
                            //This exception without built trace is handle outside.
                            if (exc.BuiltTraces.Count == 0) {
                                throw;
                            }
                            else {
                                // A second partial failure is reported only; a failure with no
                                // trace built goes to the caller.
                                MessageBox.ShowWithKeypadNavigation(exc.Message, applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
                finally {
                    // Runs on success and on exceptions, so the file is flagged as modified and
                    // the flags are cleared even when regeneration threw.
                    traceManager.ActiveTraceFile.IsDirty = true;
                    this.view.SetConfiguration();
                    ClearDirty();
                }
            }
        }

        /// <summary>
        /// Resets the three flags only; it does not raise Dirty or notify the observer.
        /// </summary>
        public void ClearDirty() {
            isDirtyAnalysis = false;
            isDirtyDistances = false;
            isDirtyRbs = false;
        }

        /// <summary>
        /// Resets the working copies to the defaults for the trace wavelength and the current fiber
        /// code, skipping each locked field; the trace itself changes only on a later
        /// ApplyConfiguration.
        /// </summary>
        public void ReturnToFactorySettings() {

            PhysicalFiberCharacteristics factoryFiberCharacteristics = new PhysicalFiberCharacteristics(singlePulseTrace.Wavelength, physicalFiberCharacteristics.FiberCode);
            if (!LockIor) {
                physicalFiberCharacteristics.Ior = factoryFiberCharacteristics.Ior;
            }
            if (!LockHelixFactor) {
                physicalFiberCharacteristics.HelixFactor = factoryFiberCharacteristics.HelixFactor;
            }
            if (!LockRbs) {
                physicalFiberCharacteristics.Rbs = factoryFiberCharacteristics.Rbs;
            }
            
            if (!LockAnalysis) {
                // Thresholds are replaced by a default instance, not edited field by field, when
                // analysis is not locked.
                eventDetectionThresholds = new EventDetectionThresholds();
            }

            // The view reloads the reset values before the dirty flags are raised.
            this.view.SetConfiguration();
            this.view.RefreshPage();
            // All three flags are raised even when every field was locked, so ApplyConfiguration
            // will still run and just skip the unpermitted parts.
            this.SetDirtyAnalysis();
            this.SetDirtyDistances();
            this.SetDirtyRbs();
        }

        /// <summary>
        /// Only the first call after a clear notifies the observer and raises Dirty; repeated calls
        /// do nothing until the flags are cleared. The other two SetDirty methods follow the same
        /// rule.
        /// </summary>
        public void SetDirtyAnalysis() {
            if (!isDirtyAnalysis) {
                isDirtyAnalysis = true;
                if (dirtyObserver != null) {
                    dirtyObserver.SetDirtyFlag(this.view.ViewIDPage, true);
                }
                OnDirty(EventArgs.Empty);
            }
        }

        public void SetDirtyDistances() {
            if (!isDirtyDistances) {
                isDirtyDistances = true;
                if (dirtyObserver != null) {
                    this.dirtyObserver.SetDirtyFlag(this.view.ViewIDPage, true);
                }
                OnDirty(EventArgs.Empty);
            }
        }

        public void SetDirtyRbs() {
            if (!isDirtyRbs) {
                isDirtyRbs = true;
                if (dirtyObserver != null) {
                    this.dirtyObserver.SetDirtyFlag(this.view.ViewIDPage, true);
                }
                OnDirty(EventArgs.Empty);
            }            
        }

        [CLSCompliant(false)]
        public IDirtyObserver DirtyObserver {
            get {
                return dirtyObserver;
            }
            // Assigning an observer clears all three flags without raising Dirty, so the new
            // observer starts from a clean state.
            set {
                isDirtyAnalysis = false;
                isDirtyDistances = false;
                isDirtyRbs = false;
                dirtyObserver = value;
            }
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// The handler list is copied under the lock and invoked outside it, so handlers run
        /// without holding syncRoot.
        /// </summary>
        protected void OnDirty(EventArgs e) {
            EventHandler tmpDirty;
            lock (syncRoot) {
                tmpDirty = this.dirty;
            }

            if (tmpDirty != null) {
                tmpDirty(this, e);
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Applies the current values to the specific single pulse trace
        /// </summary> 
        private void ApplyToSinglePulseTrace(SinglePulseTrace currentTrace, PhysicalFiberCharacteristics physicalFiberCharacteristicsToApply, EventDetectionThresholds eventDetectionThresholdsToApply, OtdrTracePermission currentPermission) {
            // The trace, the fiber values and the thresholds must not be null; the trace is
            // updated according to the dirty flags and the given permission.
            if (currentTrace == null) {
                throw new ArgumentNullException("singlePulseTraceToUpdate");
            }
            if (physicalFiberCharacteristicsToApply == null) {
                throw new ArgumentNullException("physicalFiberCharacteristicsToApply");
            }
            if (eventDetectionThresholdsToApply == null) {
                throw new ArgumentNullException("eventDetectionThresholdsToApply");
            }
            // When true, the full analysis at the end replaces the position and reflectance
            // recalculations that the branches below would otherwise run.
            bool isAnalysisChanged = isDirtyAnalysis && ((currentPermission & OtdrTracePermission.Analyze) == OtdrTracePermission.Analyze);
            // This path needs both distances and RBS dirty and all three fiber permissions; it
            // then replaces the whole entry with a clone of the presenter's working copy.
            if (isDirtyDistances && isDirtyRbs && ((currentPermission & OtdrTracePermission.ChangeRbs) == OtdrTracePermission.ChangeRbs) 
                && ((currentPermission & OtdrTracePermission.ChangeIor) == OtdrTracePermission.ChangeIor) 
                && ((currentPermission & OtdrTracePermission.ChangeHelix) == OtdrTracePermission.ChangeHelix)) {

                currentTrace.PhysicalFiberCharacteristics[0] = physicalFiberCharacteristics.Clone() as PhysicalFiberCharacteristics;
                if (!isAnalysisChanged) {
                    // Positions and reflectances are recalculated here only when no full analysis
                    // follows.
                    currentTrace.RecalculatePositions();
                    EventAnalysis localEventAnalysis = new EventAnalysis(currentTrace);
                    localEventAnalysis.RecalculateReflectancesValues();
                }
            }
            else {
                // Otherwise fields are copied one by one. For example, with distances dirty and
                // only ChangeIor granted, only Ior is copied and positions are still recalculated.
                if (isDirtyRbs && ((currentPermission & OtdrTracePermission.ChangeRbs) == OtdrTracePermission.ChangeRbs)) {
                    currentTrace.PhysicalFiberCharacteristics[0].Rbs = physicalFiberCharacteristicsToApply.Rbs;
                    if (!isAnalysisChanged) {
                        EventAnalysis localEventAnalysis = new EventAnalysis(currentTrace);
                        localEventAnalysis.RecalculateReflectancesValues();
                    }
                }
                if (isDirtyDistances) {
                    if ((currentPermission & OtdrTracePermission.ChangeIor) == OtdrTracePermission.ChangeIor) {
                        currentTrace.PhysicalFiberCharacteristics[0].Ior = physicalFiberCharacteristicsToApply.Ior;
                    }
                    if ((currentPermission & OtdrTracePermission.ChangeHelix) == OtdrTracePermission.ChangeHelix) {
                        currentTrace.PhysicalFiberCharacteristics[0].HelixFactor = physicalFiberCharacteristicsToApply.HelixFactor;
                    }
                    if (!isAnalysisChanged) {
                        currentTrace.RecalculatePositions();
                    }
                }

                // The working copy is refreshed from the trace, so fields blocked by permissions
                // return to the trace's values before the view reloads.
                physicalFiberCharacteristics = currentTrace.PhysicalFiberCharacteristics[0].Clone() as PhysicalFiberCharacteristics;
            }

            if (isAnalysisChanged) {
                // The thresholds are cloned into the trace, so later edits to the working copy do
                // not leak in.
                currentTrace.EventDetectionThresholds = eventDetectionThresholdsToApply.Clone() as EventDetectionThresholds;
                
                // The span start/end include and keep options come from the main configuration's
                // Event section at the time of applying.
                Configuration.Event eventConfig = workContext.Services.GetService<ConfigurationStorage>(Service.Name.ConfigurationStorage).MainConfiguration.Event;
                
                EventAnalysis localEventAnalysis = new EventAnalysis(currentTrace);
                // Update included options
                localEventAnalysis.IncludeSpanEnd = eventConfig.IncludeSpanEndLoss;
                localEventAnalysis.IncludeSpanStart = eventConfig.IncludeSpanStartLoss;
                localEventAnalysis.KeepSpanStart = eventConfig.KeepSpanStart;
                localEventAnalysis.KeepSpanEnd = eventConfig.KeepSpanEnd;                

                // The analysis runs after the thresholds and span options are set, since it uses
                // them.
                localEventAnalysis.Analyse();
            }
        }

        /// <summary>
        /// Applies the fiber characteristics to the trace of the other direction, according to its permissions.
        /// </summary>
        /// <param name="otherDirectionTrace">The trace of the other direction.</param>
        /// <param name="physicalFiberCharacteristicsToApply">The fiber characteristics to apply.</param>
        /// <param name="otherDirectionPermission">The permissions of the other direction trace.</param>
        private void ApplyToOtherDirection(SinglePulseTrace otherDirectionTrace, PhysicalFiberCharacteristics physicalFiberCharacteristicsToApply, OtdrTracePermission otherDirectionPermission) {
            // Uses the same permission tests as ApplyToSinglePulseTrace but ignores the dirty
            // flags, so every permitted fiber field is copied.
            if (otherDirectionTrace == null) {
                throw new ArgumentNullException("otherDirectionTrace");
            }
            if (physicalFiberCharacteristicsToApply == null) {
                throw new ArgumentNullException("physicalFiberCharacteristicsToApply");
            }
            // With all three permissions the whole entry is replaced by a clone, and both
            // positions and reflectances are recalculated.
            if ((otherDirectionPermission & OtdrTracePermission.ChangeRbs) == OtdrTracePermission.ChangeRbs
                && (otherDirectionPermission & OtdrTracePermission.ChangeIor) == OtdrTracePermission.ChangeIor
                && (otherDirectionPermission & OtdrTracePermission.ChangeHelix) == OtdrTracePermission.ChangeHelix) {
                otherDirectionTrace.PhysicalFiberCharacteristics[0] = physicalFiberCharacteristicsToApply.Clone() as PhysicalFiberCharacteristics;
                otherDirectionTrace.RecalculatePositions();
                EventAnalysis localEventAnalysis = new EventAnalysis(otherDirectionTrace);
                localEventAnalysis.RecalculateReflectancesValues();
            }
            else {
                // With only ChangeRbs granted, RBS is copied and reflectances are recalculated,
                // but positions are not.
                if ((otherDirectionPermission & OtdrTracePermission.ChangeRbs) == OtdrTracePermission.ChangeRbs) {
                    otherDirectionTrace.PhysicalFiberCharacteristics[0].Rbs = physicalFiberCharacteristicsToApply.Rbs;
                    EventAnalysis localEventAnalysis = new EventAnalysis(otherDirectionTrace);
                    localEventAnalysis.RecalculateReflectancesValues();
                }
                if ((otherDirectionPermission & OtdrTracePermission.ChangeIor) == OtdrTracePermission.ChangeIor) {
                    otherDirectionTrace.PhysicalFiberCharacteristics[0].Ior = physicalFiberCharacteristicsToApply.Ior;
                }
                if ((otherDirectionPermission & OtdrTracePermission.ChangeHelix) == OtdrTracePermission.ChangeHelix) {
                    otherDirectionTrace.PhysicalFiberCharacteristics[0].HelixFactor = physicalFiberCharacteristicsToApply.HelixFactor;
                }
                // Positions are recalculated when IOR or helix factor could have changed.
                if ((otherDirectionPermission & OtdrTracePermission.ChangeIor) == OtdrTracePermission.ChangeIor
                    || (otherDirectionPermission & OtdrTracePermission.ChangeHelix) == OtdrTracePermission.ChangeHelix) {
                    otherDirectionTrace.RecalculatePositions();
                }
            }
        }

        #endregion
    }
}
