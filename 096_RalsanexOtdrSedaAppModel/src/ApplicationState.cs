/*
 * Holds the shared run state of a measurement session: the acquisition state, the instrument
 * state, whether CD and PMD are selected, and per-run flags for which length, fiber-check, CD and
 * PMD stages have started or completed. The setters of InstrumentState, AcquistionState, Cd and
 * Pmd store the value and then raise ApplicationStateChanged, even when the value is unchanged.
 * The stage flags, CdStep and LastError change silently. ResetBeforeStart clears the flags and
 * CdStep before a run, and setting a stopped-and-discarded or stopped-and-saved acquisition state
 * clears the flags again. ChangedToResultTab and ErrorInAutomaticMode are raised only on request,
 * through SetResultTab and OnErrorInAutomaticMode.
 */
using System;
using Ralsanex.Kernos.Instrument;
using System.Runtime.CompilerServices;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public class ApplicationState
    {
        private AcquisitionState acquisitionState;
        private bool cd;
        private bool pmd;
        private State instrumentState;

        /// <summary>
        /// Counter for the CD stage; only ResetBeforeStart sets it back to 0, and the acquisition
        /// state setter leaves it alone.
        /// </summary>
        private int cdStep;
        private bool isLengthCompleted;
        private bool isFiberCheckCompleted;
        private bool isCdCompleted;
        private bool isPmdCompleted;
        private bool isLengthStarted;
        private bool isCdStarted;
        private bool isPmdStarted;
        /// <summary>
        /// Returns every started and completed flag to false and CdStep to 0; it raises no event,
        /// so ApplicationStateChanged listeners are not told.
        /// </summary>
        public void ResetBeforeStart()
        {

            isLengthCompleted = false;
            isFiberCheckCompleted = false;
            isCdCompleted = false;
            isPmdCompleted = false;
            isLengthStarted = false;
            isCdStarted = false;
            isPmdStarted = false;
            cdStep = 0;

        }
        #region Properties
        public int CdStep
        {
            get { return cdStep; }
            set { cdStep = value; }
        }
        public bool IsLengthStarted
        {
            get { return isLengthStarted; }
            set { isLengthStarted = value; }
        }
        public bool IsCdStarted
        {
            get { return isCdStarted; }
            set { isCdStarted = value; }
        }
        public bool IsPmdStarted
        {
            get { return isPmdStarted; }
            set { isPmdStarted = value; }
        }
        public bool IsLengthCompleted
        {
            get { return isLengthCompleted; }
            set { isLengthCompleted = value; }
        }
        public bool IsFiberCheckCompleted
        {
            get { return isFiberCheckCompleted; }
            set { isFiberCheckCompleted = value; }
        }
        public bool IsCdCompleted
        {
            get { return isCdCompleted; }
            set { isCdCompleted = value; }
        }
        public bool IsPmdCompleted
        {
            get { return isPmdCompleted; }
            set { isPmdCompleted = value; }
        }
        #endregion
        public event EventHandler ApplicationStateChanged;
        public event EventHandler ChangedToResultTab;
        public event EventHandler ErrorInAutomaticMode;
        /// <summary>
        /// Raises ChangedToResultTab synchronously on the calling thread with empty arguments;
        /// nothing in this class calls it.
        /// </summary>
        public void SetResultTab()
        {
            OnChangedToResultTab(EventArgs.Empty);
        }
        protected virtual void OnChangedToResultTab(EventArgs e)
        {
            if (ChangedToResultTab != null)
            {
                ChangedToResultTab(this, e);
            }
        }
        /// <summary>
        /// Public, unlike the other raisers, so outside code can report a failure in automatic
        /// mode; the exception can be kept in LastError, a separate property that this method does
        /// not set.
        /// </summary>
        public virtual void OnErrorInAutomaticMode(EventArgs e)
        {
         
            if(ErrorInAutomaticMode != null)
            {
                ErrorInAutomaticMode(this, e);
            }
        }
        Exception lastError;
        public Exception LastError
        {
            get
            {
                return lastError;
            }
            set
            {
                lastError = value;
            }
        }
        protected virtual void OnApplicationStateChanged(EventArgs e)
        {
            if(ApplicationStateChanged != null)
            {
                ApplicationStateChanged(this, e);
            }
        }

        public State InstrumentState
        {
            get
            {
                return instrumentState;
            }
            set
            {
                // Stored before the event fires, so handlers reading InstrumentState see the new
                // value.
                instrumentState = value;
                OnApplicationStateChanged(EventArgs.Empty);
            }
        }
        /// <summary>
        /// Starts stopped with both CD and PMD selected; the stage flags and CdStep keep their
        /// defaults, false and 0.
        /// </summary>
        public ApplicationState()
        {
            acquisitionState = AcquisitionState.AcquisitionStop;
            cd = true;
            pmd = true;
        }


        public AcquisitionState AcquistionState
        {
            get { return acquisitionState; }
            set
            {
                // Only the two stopping states reset the flags; any other value, including
                // AcquisitionStop, keeps them. In every case the new value is stored and the event
                // is raised.
                switch (value)
                {
                    case AcquisitionState.AcquistionStopDiscard:
                        {
                            isLengthCompleted = false;
                            isFiberCheckCompleted = false;
                            isCdCompleted = false;
                            isPmdCompleted = false;
                            isLengthStarted = false;
                            isCdStarted = false;
                            isPmdStarted = false;
                            break;
                        }
                    case AcquisitionState.AcquistionStopSaved:
                        {
                            isLengthCompleted = false;
                            isFiberCheckCompleted = false;
                            isCdCompleted = false;
                            isPmdCompleted = false;
                            isLengthStarted = false;
                            isCdStarted = false;
                            isPmdStarted = false;
                            break;
                        }
                }
                acquisitionState = value;
                OnApplicationStateChanged(EventArgs.Empty);
            }
        }
        public bool Cd
        {
            get { return cd; }
            set
            {
                cd = value;
                OnApplicationStateChanged(EventArgs.Empty);
            }
        }
        public bool Pmd
        {
            get { return pmd; }
            set
            {
                pmd = value;
                OnApplicationStateChanged(EventArgs.Empty);
            }
        }

    }
}
