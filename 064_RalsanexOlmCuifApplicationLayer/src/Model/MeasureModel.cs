/*
 * Abstract base for the measurement model, which holds the current OLM measurement, the PM
 * measures, the calibration results, the selected element and the file names, and raises events
 * when these change. The constructor registers the first instance as the MeasureModel service in
 * the work context. It then wraps the IAppPreferenceModel service, so that service must be
 * registered before any subclass is built. Four factory methods return deferred file actions for
 * save, save as, report and Bellcore export. Each returns null while the instrument is acquiring
 * or when OLMMeasurement is null, and only the second case shows a message box. Subclasses supply
 * the abstract properties and the setters that decide when the update events fire.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using Ralsanex.Kernos.Umm;
    using Ralsanex.Olm.Cuif.MvpBase;
    using Ralsanex.Olm.Instrument;
    using Ralsanex.Olm.UI.LinkView;
    using Ralsanex.Umm;
    using Ralsanex.Umm.Instrument;
    using System;
    using System.Collections.Generic;
    using Location = Ralsanex.Kernos.Optical.LocationInformation;

    /// <summary>
    /// Concrete subclasses own the storage behind the abstract properties; the protected fields
    /// declared here are the shared backing state they read and write.
    /// </summary>
    internal  abstract class MeasureModel : IDisposable
    {
        #region Constructors

        protected MeasureModel(IWorkContext workContext)
        {
            WorkContext = workContext;

            // Only the first model built against a work context is registered; a later instance
            // skips registration, so service lookups of MeasureModel keep returning the first one.
            if (!workContext.Services.IsRegistered<MeasureModel>())
            {
                workContext.Services.RegisterService(this, typeof(MeasureModel), "MeasureModel");
            }

            // Must run after WorkContext is assigned, because createDataElements resolves the
            // preference service through it.
            createDataElements();
        }

        #endregion

        #region Nested classes

        /// <summary>
        /// Deferred file command: it captures the work context and the chosen operation when
        /// created, and does nothing until Execute is called.
        /// </summary>
        private class FileOperationAction : Ralsanex.Kernos.Framework.Core.Action
        {
            #region Fields

            private IWorkContext workContext;

            private EFileOperation fileOperation;

            #endregion

            #region Constructors

            internal FileOperationAction(IWorkContext workContext, EFileOperation fileOperation)
            {
                this.workContext = workContext;
                this.fileOperation = fileOperation;
            }

            #endregion

            #region Methods

            public override void Execute()
            {
                // FileManager is resolved at execution time, not at creation, so the instance used
                // is whatever the registry holds when the action runs.
                var fileManager = workContext.Services.GetService<FileManager>();
                bool doResult = false;
                string report = string.Empty;
                // Only the five listed operations dispatch a call; any other enum value passes
                // through the switch with no effect.
                switch (fileOperation)
                {
                    case EFileOperation.EFileOperationOpen:
                        fileManager.OpenFile();
                        break;

                    case EFileOperation.EFileOperationSave:
                        fileManager.SaveFile(ref doResult);
                        break;

                    case EFileOperation.EFileOperationSaveAs:
                        fileManager.SaveAsOlmFile(ref doResult, string.Empty);
                        break;

                    case EFileOperation.EFileOperationExport:
						fileManager.ExportBellcoreFile(ref doResult, string.Empty);
                        break;

                    case EFileOperation.EFileOperationSaveReport:
						fileManager.SaveReport(ref doResult, out report);
                        break;
                }
            }

            #endregion
        }

        #endregion

        #region Enums

        /// <summary>
        /// One value per FileManager operation that FileOperationAction.Execute can dispatch.
        /// </summary>
        protected enum EFileOperation
        {
            EFileOperationOpen,
            EFileOperationSave,
            EFileOperationSaveAs,
            EFileOperationExport,
            EFileOperationSaveReport
        }

        #endregion
        #region Fields

        
        /// <summary>
        /// Save fileName of measurement object
        /// </summary>
        protected string fileName;

        /// <summary>
        /// Flag indicating the state of current measurement dat object in use
        /// This flag is used to indicate any changes to the current measurement data object
        /// Ex : open an file flag updated to false, any changes afterward made flag sets to true
        /// </summary>
        protected bool IsOlmMeasureDataObjectModified;
        /// <summary>
        /// Set once in the constructor and used for every service lookup in this class and its
        /// subclasses.
        /// </summary>
        protected readonly IWorkContext WorkContext;
        /// <summary>
        /// Built by createDataElements from the IAppPreferenceModel service, which is passed as
        /// both constructor arguments.
        /// </summary>
        protected VariableDataElement<IAppPreferenceModel> PreferenceDataElement;

        #endregion

        #region Events

        /// <summary>
        /// Raised by OnCalibrationCompleted, which passes on the AcquisitionCompletedEventArgs it
        /// receives.
        /// </summary>
        internal event EventHandler CalibrationCompleted;

        internal event EventHandler OlmMeasureUpdated;

        internal event EventHandler OlmMeasureCleared;

        /// <summary>
        /// Declared as a public delegate field rather than an event, so outside code can invoke it
        /// or replace all handlers with a plain assignment; OLMMeasureModel invokes it when the
        /// selection changes.
        /// </summary>
        public EventHandler SelectedElementUpdated;

        #endregion

        #region Properties

        /// <summary>
        /// Plain wrapper over the protected RestoreDefaults field declared below.
        /// </summary>
        internal bool DefaultsRestored
        {
            get { return RestoreDefaults; }
            set { RestoreDefaults = value; }
        }

        internal string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Read-only to callers; subclasses change the flag through ChangeModifiedFlag and their
        /// SetOlmMeasureDataObject overloads.
        /// </summary>
        internal bool IsOlmMeasureModified
        {
            get { return IsOlmMeasureDataObjectModified; }
            
        }

        protected bool RestoreDefaults;


        protected FastReporter.LinkViewData.Interfaces.IElement selectedElement;


        internal VariableDataElement<IAppPreferenceModel> Preference
        {
            get { return PreferenceDataElement; }
        }

        protected OlmMeasurement olmMeasurement;

        protected List<IMeasure> pmMeasurement;

        protected bool preserveLastState;

        protected bool isPmMeasurementFromQuickSave;

        protected OlmData olmData;

        protected CalibrationType calibrationType;

        protected double calibrationResult;

        protected LinkReport calibrationDiagnostics;

        #endregion

        #region IDisposable implementation

         public void Dispose()
        {

        }


        #endregion

        #region Methods

        private void createDataElements()
        {
            var preferenceModel = WorkContext.Services.GetService<IAppPreferenceModel>();
            // The same preference model object is given as both arguments of the data element.
            PreferenceDataElement = new VariableDataElement<IAppPreferenceModel>(preferenceModel, preferenceModel);
        }

        protected virtual void OnOlmMeasureCleared()
        {
            // With no subscribers the event is null, so the check prevents a
            // NullReferenceException.
            if (OlmMeasureCleared != null)
                OlmMeasureCleared(this, EventArgs.Empty);
        }

        protected virtual void OnOlmMeasurementUpdated()
        {

            if (OlmMeasureUpdated != null)
                OlmMeasureUpdated(this, EventArgs.Empty);
        }

        protected abstract void OnSelectedElementUpdated();

        /// <summary>
        /// Handlers receive the acquisition args of the calibration run rather than
        /// EventArgs.Empty.
        /// </summary>
        protected virtual void OnCalibrationCompleted(AcquisitionCompletedEventArgs e)
        {
            if (CalibrationCompleted != null)
            {
                CalibrationCompleted(this, e);
            }
        }

        internal abstract void ChangeModifiedFlag(bool @set);

        internal abstract void ClearOlmMeasure();

        internal abstract double CalibrationResult
        {
            get;
            set;
        }

        internal abstract LinkReport CalibrationDiagnostics
        {
            get;
            set;
        }

        internal abstract CalibrationType CurrentCalibrationType
        {
            get;
            set;
        }

        /// <summary>
        /// Callers must handle a null result. It is null while acquiring, with no message, and null
        /// when no measurement is loaded, after an informational box.
        /// </summary>
        internal virtual Kernos.Framework.Core.Action GetSaveFileAction()
        {
            Kernos.Framework.Core.Action action = null;

            // True only while the instrument manager reports the Acquiring state; every other
            // state allows the action.
            bool instrumentState = WorkContext.Services.GetService<IInstrumentManager>().InstrumentState == Kernos.Instrument.State.Acquiring;

            if (!instrumentState)
            {
                // Goes through the abstract property, so the subclass getter decides what counts
                // as no measurement.
                if (this.OLMMeasurement == null)
                {
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.MSG_CURRENT_TRACE_EMPTY, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.APPLICATION_NAME, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Information);
                }
                else
                {
                    action = new FileOperationAction(WorkContext, EFileOperation.EFileOperationSave);
                }
            }
            return action;
        }

        /// <summary>
        /// Same guards as GetSaveFileAction; only the operation stored in the returned action
        /// differs.
        /// </summary>
        internal virtual Kernos.Framework.Core.Action GetSaveAsFileAction()
        {
            Kernos.Framework.Core.Action action = null;

            bool instrumentState = WorkContext.Services.GetService<IInstrumentManager>().InstrumentState == Kernos.Instrument.State.Acquiring;

            if (!instrumentState)
            {
                if (this.OLMMeasurement == null)
                {
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.MSG_CURRENT_TRACE_EMPTY, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.APPLICATION_NAME, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Information);
                }
                else
                {
                    action = new FileOperationAction(WorkContext, EFileOperation.EFileOperationSaveAs);
                }
            }
            return action;
        }

        internal abstract bool PreserveLastState
        {
            get;
            set;
        }

        internal abstract List<IMeasure> PMMeasurement
        {
            get;
            set;
        }

        internal abstract OlmMeasurement OLMMeasurement
        {
            get;
            set;
        }

        internal abstract OlmData OLMData
        {
            get;
            set;
        }

        internal abstract FastReporter.LinkViewData.Interfaces.IElement CurrentSelectedElement
        {
            get;
            set;
        }

        internal abstract bool IsPMMeasurementFromQuickSave
        {
            get;
            set;
        }

        internal abstract ETraceMode TraceMode
        {
            get;
            set;
        }

        /// <summary>
        /// The three overloads load data from a file object, from a live trace, or from a trace
        /// together with PM measures; the mode argument selects which behavior a subclass applies.
        /// </summary>
        internal abstract void SetOlmMeasureDataObject(OlmData olmData, ETraceMode acquisitionMode);

        internal abstract void SetOlmMeasureDataObject(OlmMeasurement olmMeasurement, ETraceMode acquisitionMode);

        internal abstract void SetAcquistionProgressValue(int percentAcquistionCompleted, double currentWavelength);

        internal abstract void SetOlmMeasureDataObject(OlmMeasurement olmMeasurement, List<IMeasure> pmMeasurement, ETraceMode acquisitionMode);

        internal abstract void SetCalibrationResult(AcquisitionCompletedEventArgs e, CalibrationType currentCalibrationType, double result, LinkReport calibrationDiagnostics);

        /// <summary>
        /// Same guards as the save actions; when run, the action calls FileManager.SaveReport.
        /// </summary>
        internal virtual Kernos.Framework.Core.Action GetSaveReportAction()
        {
            Kernos.Framework.Core.Action action = null;

            bool instrumentState = WorkContext.Services.GetService<IInstrumentManager>().InstrumentState == Kernos.Instrument.State.Acquiring;

            if (!instrumentState)
            {
                if (this.OLMMeasurement == null)
                {
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.MSG_CURRENT_TRACE_EMPTY, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.APPLICATION_NAME, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Information);
                }
                else
                {
                    action = new FileOperationAction(WorkContext, EFileOperation.EFileOperationSaveReport);
                }
            }
            return action;
        }

        #endregion

        /// <summary>
        /// Backing field for ExportFileName; nothing in this class reads it during export.
        /// </summary>
        protected string exportFileName;
        internal string ExportFileName
        {
            get { return exportFileName; }
            set { exportFileName = value; }
        }


        /// <summary>
        /// Same guards as the other factories; when run, the action calls
        /// FileManager.ExportBellcoreFile with an empty string as its second argument.
        /// </summary>
        internal virtual Kernos.Framework.Core.Action GetExportBellcoreFileAction()
        {
            Kernos.Framework.Core.Action action = null;

            bool instrumentState = WorkContext.Services.GetService<IInstrumentManager>().InstrumentState == Kernos.Instrument.State.Acquiring;

            if (!instrumentState)
            {
                if (this.OLMMeasurement == null)
                {
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.MSG_CURRENT_TRACE_EMPTY, Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.APPLICATION_NAME, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Information);
                }
                else
                {
                    action = new FileOperationAction(WorkContext, EFileOperation.EFileOperationExport);
                }
            }
            return action;
        }
    }
}
