using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Defines the argument of the InstrumentEvNotifyFwUpdateProgressChanged event.
    /// </summary>
    [Serializable]
    public class InstrumentEvNotifyFwUpdateProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Starts as Processing and Progress starts at 0; the public constructor sets both fields.
        /// </summary>
        EOperationState m_operationState = EOperationState.OperationInProgress;
        int m_progress = 0;

        /// <summary>
        /// Kept private so callers must give both the progress and the operation state.
        /// </summary>
        private InstrumentEvNotifyFwUpdateProgressChangedEventArgs()
        {

        }

        /// <summary>
        /// Create an instance of this class.
        /// </summary>
        /// <param name="progress">Specifies the progression action</param>
        /// <param name="operationState">Gives the current operation state</param>
        public InstrumentEvNotifyFwUpdateProgressChangedEventArgs(int progress, EOperationState operationState)
        {
            m_operationState = operationState;
            // Stored as given, with no range check, so any int the sender reports reaches handlers
            // unchanged.
            m_progress = progress;
        }

        /// <summary>
        /// Give the possible value = eOperationState_Aborted,eOperationState_ErrorOccured,eOperationState_Processing,eOperationState_Done
        /// </summary>
        public EOperationState OperationState
        {
            get
            {
                return m_operationState;
            }
        }

        /// <summary>
        /// Specifies the progression action
        /// </summary>
        public int Progress
        {
            get
            {
                return m_progress;
            }
        }
    }
}
