/*
 * Passes start and stop confirmations to one state-handled object and to the data-state operations
 * registered with it, then sends a single update notification for that object. The object is put
 * into its initial state as soon as the helper is built.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public class StateControlHelper : IStateControlHelper, IStartStopObserver
    {
        private readonly IStateHandledObject m_stateHandledObject;
        private readonly IObjectNotifier m_objectNotifier;
        private readonly IList<IStateOperation> m_startStopStateOperations = new List<IStateOperation>();

        public StateControlHelper(IStateHandledObject stateHandledObject, IWorkContext workContext)
        {
            m_stateHandledObject = stateHandledObject;
            m_objectNotifier = workContext.Services.GetService<IObjectNotifier>();

            m_stateHandledObject.SetInitialState();
        }

        void IStateControlHelper.RegisterDataStateCtrl(IStateOperation stateOperation)
        {
            m_startStopStateOperations.Add(stateOperation);
        }

        /// <summary>
        /// Uses StateOperation's default states, Readonly when started and Editable when stopped,
        /// with an evaluator that always reports support, so these data states never become
        /// Unavailable.
        /// </summary>
        void IStateControlHelper.RegisterDataStateCtrlWithDefaultStateHandling(IList<ICtrlDataState> dataStateList)
        {
            ((IStateControlHelper)this).RegisterDataStateCtrl(new StateOperation(dataStateList, new AlwaysSupportedEvaluator()));
        }

        /// <summary>
        /// The notification is sent only after the object and every registered operation have
        /// switched, so receivers see the finished state. Operations registered later are first
        /// applied at the next start or stop.
        /// </summary>
        void IStartStopObserver.StartConfirmed()
        {
            m_stateHandledObject.SetObjectStateStartConfirmed();

            foreach (var stateOperation in m_startStopStateOperations)
            {
                stateOperation.SetStartState();
            }

            m_objectNotifier.SendUpdate(m_stateHandledObject.ObjectID);
        }

        void IStartStopObserver.StopConfirmed()
        {
            m_stateHandledObject.SetObjectStateStopConfirmed();

            foreach (var stateOperation in m_startStopStateOperations)
            {
                stateOperation.SetStopState();
            }

            m_objectNotifier.SendUpdate(m_stateHandledObject.ObjectID);
        }
    }

    public class AlwaysSupportedEvaluator : IStateEvaluator
    {
        public bool IsSupported()
        {
            return true;
        }
    }
}
