/*
 * Concrete measurement model that stores its state in the base class fields. Its three
 * SetOlmMeasureDataObject overloads update the measurement, PM list, trace mode, selection and
 * save menu/toolbar state, then raise OlmMeasureUpdated once. Loading from a file takes the first
 * OLM measurement and copies PM measures only when CWDM or PON results exist. Trace loads mark the
 * data as modified. ClearOlmMeasure disables saving, refreshes the status strip, resets the
 * modified flag and raises OlmMeasureCleared.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Olm.Instrument;
    using Ralsanex.Olm.UI.LinkView;
    using Ralsanex.Umm;
    using System;
    using System.Collections.Generic;
    using Location = Ralsanex.Kernos.Optical.LocationInformation;

    class OLMMeasureModel : MeasureModel
    {
        #region Fields

        private ETraceMode traceMode;

        #endregion

        #region Constructors

        public OLMMeasureModel(IWorkContext workContext)
            : base(workContext)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns null, not an empty list, when the data has neither a CWDM nor a PON result. Any
        /// exception also gives null, including the NullReferenceException when olmData itself is
        /// null. Example: HasPonResult true with three PM measures gives a new list of three.
        /// </summary>
        private static List<IMeasure> getPmMeasurement(OlmData olmData)
        {
            var pmMeasurement = new List<IMeasure>();
            try
            {
                if (olmData.HasCwdmResult || olmData.HasPonResult)
                {
                    foreach (IMeasure pmMeasure in olmData.PMMeasures)
                    {
                        pmMeasurement.Add(pmMeasure);
                    }
                }
                else
                {
                    pmMeasurement = null;
                }
            }
            catch
            {
                pmMeasurement = null;
            }
            return pmMeasurement;
        }

        #endregion

        internal override LinkReport CalibrationDiagnostics
        {
            get
            {
                return calibrationDiagnostics;
            }
            set
            {
                calibrationDiagnostics = value;
            }
        }

        internal override double CalibrationResult
        {
            get
            {
                return calibrationResult;
            }
            set
            {
                calibrationResult = value;
            }
        }

        internal override CalibrationType CurrentCalibrationType
        {
            get
            {
                return calibrationType;
            }
            set
            {
                calibrationType = value;
            }
        }

        internal override bool PreserveLastState
        {
            get
            {
                return preserveLastState;
            }
            set
            {
                preserveLastState = value;
            }
        }

        internal override OlmMeasurement OLMMeasurement
        {
            get
            {
                return olmMeasurement;    
            }
            set
            {
                // The setter raises OlmMeasureUpdated, so the SetOlmMeasureDataObject overloads
                // assign the field directly and raise the event themselves exactly once.
                olmMeasurement = value;
                OnOlmMeasurementUpdated();
            }
        }

        internal override List<IMeasure> PMMeasurement
        {
            get
            {
                return pmMeasurement;
            }
            set
            {
                pmMeasurement = value;
            }
        }

        internal override FastReporter.LinkViewData.Interfaces.IElement CurrentSelectedElement
        {
            get
            {
                return selectedElement;
            }
            set
            {
                // Assigning the element that is already selected raises nothing; only a different
                // reference, including null after a non-null value, triggers
                // OnSelectedElementUpdated.
                if (value != selectedElement)
                {
                    selectedElement = value;
                    OnSelectedElementUpdated();
                }
            }
        }

        internal override bool IsPMMeasurementFromQuickSave
        {
            get
            {
                return isPmMeasurementFromQuickSave;
            }
            set
            {
                isPmMeasurementFromQuickSave = value;
            }
        }

        internal override ETraceMode TraceMode
        {
            get
            {
                return traceMode;
            }
            set
            {
                traceMode = value;
            }
        }

        internal override OlmData OLMData
        {
            get
            {
                return olmData;
            }
            set
            {
                olmData = value;
            }
        }
        private void updateUIDuringAcquistion(OlmMeasurement olmMeasurement)
        {
            this.olmMeasurement = olmMeasurement;
            // Save menu and toolbar enablement follows the measurement only when the
            // EnableFileFunctionality setting is on; otherwise they are left unchanged.
            if (Cuif.ApplicationLayer.Properties.Settings.Default.EnableFileFunctionality)
            {
                if (olmMeasurement != null)
                {
                    WorkContext.Services.GetService<IApplicationBuilder>().EnableDisableSaveMenu(true);
                    WorkContext.Services.GetService<IApplicationBuilder>().EnableDisableSaveToolBarItem(true);
                }
                else
                {
                    WorkContext.Services.GetService<IApplicationBuilder>().EnableDisableSaveMenu(false);
                    WorkContext.Services.GetService<IApplicationBuilder>().EnableDisableSaveToolBarItem(false);
                }
            }

            // With PreserveLastState false the selection is cleared once and the flag is set, so
            // later updates keep the selection until something resets the flag.
            if (!preserveLastState)
            {
                CurrentSelectedElement = null;
                preserveLastState = true;
            }
        }

        protected override void OnOlmMeasurementUpdated()
        {
            base.OnOlmMeasurementUpdated();
        }

        protected override void OnSelectedElementUpdated()
        {
            // Uses the public SelectedElementUpdated delegate field from the base class, with a
            // fresh EventArgs.
            if (SelectedElementUpdated != null)
                SelectedElementUpdated(this, new EventArgs());
        }

        internal override void SetCalibrationResult(AcquisitionCompletedEventArgs e, CalibrationType currentCalibrationType, double result, LinkReport calibrationDiagnostics)
        {
            // The fields are stored before the event is raised, so handlers reading the
            // calibration properties see the new values.
            calibrationType = currentCalibrationType;
            calibrationResult = result;
            this.calibrationDiagnostics = calibrationDiagnostics;
            OnCalibrationCompleted( e);
        }

        internal override void SetOlmMeasureDataObject(OlmData olmData, ETraceMode acquisitionMode)
        {
            // Any mode other than EAcquisitionModeFromFile leaves the model untouched.
            if (acquisitionMode == ETraceMode.EAcquisitionModeFromFile)
            {
                this.OLMData = olmData;
                this.traceMode = ETraceMode.EAcquisitionModeFromFile;
                this.CurrentSelectedElement = null;

                // Takes only the first OLM measurement. With an empty collection the loop does not
                // run and olmMeasurement keeps its previous value.
                foreach (OlmMeasurement olmMeasurementData in olmData.OlmMeasures)
                {
                    olmMeasurement = olmMeasurementData;
                    break;
                }


                pmMeasurement = getPmMeasurement(olmData);

                // Saving is enabled if either a trace or PM measures were found; this path does
                // not check EnableFileFunctionality or change the modified flag.
                if (this.olmMeasurement != null || pmMeasurement != null)
                {
                    this.WorkContext.Services.GetService<IApplicationBuilder>().EnableDisableSaveMenu(true);
                    this.WorkContext.Services.GetService<IApplicationBuilder>().EnableDisableSaveToolBarItem(true);
                }
                else
                {
                    this.WorkContext.Services.GetService<IApplicationBuilder>().EnableDisableSaveMenu(false);
                    this.WorkContext.Services.GetService<IApplicationBuilder>().EnableDisableSaveToolBarItem(false);
                }
                this.OnOlmMeasurementUpdated();

            }
        }

        internal override void SetOlmMeasureDataObject(OlmMeasurement olmMeasurement, ETraceMode acquisitionMode)
        {
            // Ignored unless the mode is EAcquisitionModeTrace; live trace data always drops any
            // PM measures and marks the data as modified.
            if (acquisitionMode == ETraceMode.EAcquisitionModeTrace)
            {
                traceMode = ETraceMode.EAcquisitionModeTrace;
                this.olmMeasurement = olmMeasurement;
                updateUIDuringAcquistion(olmMeasurement);
                pmMeasurement = null;
                this.OnOlmMeasurementUpdated();
                this.IsOlmMeasureDataObjectModified = true;
            }
        }

        internal override void SetOlmMeasureDataObject(OlmMeasurement olmMeasurement, List<IMeasure> pmMeasurement, ETraceMode acquisitionMode)
        {
            // The mode is stored whatever its value; only QuickSave clears the selection before
            // the update.
            this.traceMode = acquisitionMode;

            if (this.traceMode == ETraceMode.EAcquisitionModeQuickSave)
            {
                this.CurrentSelectedElement = null;
            }

            this.olmMeasurement = olmMeasurement;
            updateUIDuringAcquistion(olmMeasurement);
            // Stored after updateUIDuringAcquistion, so the PM list is in place before
            // OlmMeasureUpdated is raised.
            this.pmMeasurement = pmMeasurement;

            this.OnOlmMeasurementUpdated();
            this.IsOlmMeasureDataObjectModified = true;
        }


        internal override void ChangeModifiedFlag(bool set)
        {
            this.IsOlmMeasureDataObjectModified = set;
        }

        internal override void SetAcquistionProgressValue(int percentAcquistionCompleted, double currentWavelength)
        {
            // Forwards the progress percentage and wavelength straight to the UI manager's
            // progress bar.
            WorkContext.Services.GetService<IUIManager>().UpdateProgressBar(percentAcquistionCompleted, currentWavelength);
        }

        internal override void ClearOlmMeasure()
        {
            // Only the save UI, status strip, modified flag and event change; the stored
            // measurement, PM list and file data stay as they are.
            WorkContext.Services.GetService<IApplicationBuilder>().EnableDisableSaveMenu(false);
            WorkContext.Services.GetService<IApplicationBuilder>().EnableDisableSaveToolBarItem(false);
            WorkContext.Services.GetService<IStatusStripMessageService>().UpdateStatusStripUI();
            
            IsOlmMeasureDataObjectModified = false;
            OnOlmMeasureCleared();

        }

        protected override void OnOlmMeasureCleared()
        {
            base.OnOlmMeasureCleared();
        }

    }
}
