using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Sets a list of data states to the started or stopped value, or to Unavailable when the evaluator
    /// reports them unsupported.
    /// </summary>
    public class StateOperation : IStateOperation
    {
        private readonly IList<ICtrlDataState> m_dataStateList;
        private readonly IStateEvaluator m_evaluator;
        private bool m_currentlyStarted;
        private DataState m_startedState;
        private DataState m_stoppedState;
        /// <summary>
        /// The test is stopped until the first start, so ReevaluateState before then writes the
        /// stopped state, Configuration, the state in which a controller lets its data change.
        /// </summary>
        private DataState m_supportedState = DataState.Editable;

        public StateOperation(IList<ICtrlDataState> dataStateList, DataState startedState, DataState stoppedState, IStateEvaluator evaluator)
        {
            m_dataStateList = dataStateList;
            m_stoppedState = stoppedState;
            m_evaluator = evaluator;
            m_startedState = startedState;
        }

        public StateOperation(IList<ICtrlDataState> dataStateList, IStateEvaluator evaluator) : this(dataStateList, DataState.Readonly, DataState.Editable, evaluator) { }

        /// <summary>
        /// Changing the value for the current phase updates the pending state, but nothing is
        /// written until the next SetState call.
        /// </summary>
        DataState IStateOperation.StartedState
        {
            set
            {
                m_startedState = value;
                if (m_currentlyStarted)
                {
                    m_supportedState = m_startedState;
                }
            }
        }

        DataState IStateOperation.StoppedState
        {
            set
            {
                m_stoppedState = value;
                if (!m_currentlyStarted)
                {
                    m_supportedState = m_stoppedState;
                }
            }
        }

        void IStateOperation.SetStartState()
        {
            m_currentlyStarted = true;
            m_supportedState = m_startedState;
            SetState();
        }

        void IStateOperation.SetStopState()
        {
            m_currentlyStarted = false;
            m_supportedState = m_stoppedState;
            SetState();
        }

        void IStateOperation.ReevaluateState()
        {
            SetState();
        }

        /// <summary>
        /// Reevaluation lets the evaluator's answer change later. Unsupported data is forced to
        /// Unavailable whatever the phase.
        /// </summary>
        private void SetState()
        {
            if (m_evaluator.IsSupported())
            {
                foreach (var dataState in m_dataStateList)
                {
                    dataState.State = m_supportedState;
                }
            }
            else
            {
                foreach (var dataState in m_dataStateList)
                {
                    dataState.State = DataState.Unavailable;
                }
            }
        }
    }
}
