/*
 * Keeps a list of suspend/resume listeners together with the latest instrument State, and passes
 * each suspend or resume test phase on to them in registration order. Registering a listener
 * confirms it at once with the stored State, so a listener that registers late still learns the
 * current state. The controller side drives the phases. EndResumeTest is the only phase call that
 * updates the stored state, and it does so before any listener is notified.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    internal class SuspendResumeManager : MarshalByRefObject, ISuspendResumeManager
    {
        readonly IList<ISuspendResumeListener> m_listOfListeners;
        State m_instrumentState;
        ResumeState m_resumeState;
        internal SuspendResumeManager(State instrumentState)
        {
            m_instrumentState = instrumentState;
            m_listOfListeners = new List<ISuspendResumeListener>();
        }

        #region ISuspendResumeNotifier Members

        void ISuspendResumeNotifier.Register(ISuspendResumeListener listener)
        {
            // A listener may be in the list only once: the guard is handed a NotSupportedException
            // for a repeat registration. The listener is added before it is confirmed.
            Guard.ThrowIfTrue(m_listOfListeners.Contains(listener), new NotSupportedException("Listener already registred"));
            m_listOfListeners.Add(listener);
            listener.RegistrationConfirmation(m_instrumentState);
        }

        void ISuspendResumeNotifier.Unregister(ISuspendResumeListener listener )
        {
            Guard.ThrowIfFalse(m_listOfListeners.Contains(listener), new NotSupportedException("Listener not present in the list"));
            m_listOfListeners.Remove(listener);
            listener.UnregistrationConfirmation();
        }

        #endregion

        #region ISuspendResumeController Members

        State ISuspendResumeController.InstrumentState
        {
            // Setting the state notifies no listener; it only changes what later registrations are
            // confirmed with.
            set { m_instrumentState = value; }
        }


        void ISuspendResumeController.BeginSuspendTest()
        {

            // Callbacks must not register or unregister listeners. Changing the list during this
            // foreach makes the enumerator throw InvalidOperationException, and the same holds for
            // the other phase loops.
            foreach (ISuspendResumeListener listener in m_listOfListeners)
            {
                listener.BeginSuspendTest();
            }
        }

        void ISuspendResumeController.EndSuspendTest()
        {
            foreach (ISuspendResumeListener listener in m_listOfListeners)
            {
                listener.EndSuspendTest();
            }
        }

        void ISuspendResumeController.BeginResumeTest()
        {
            foreach (ISuspendResumeListener listener in m_listOfListeners)
            {
                listener.BeginResumeTest();
            }
        }

        void ISuspendResumeController.EndResumeTest(State instrumentState, ResumeState resumeState)
        {
            m_instrumentState = instrumentState;
            m_resumeState = resumeState;
            foreach (ISuspendResumeListener listener in m_listOfListeners)
            {
                listener.EndResumeTest(m_instrumentState, m_resumeState);
            }
        }

        #endregion
    }
}
