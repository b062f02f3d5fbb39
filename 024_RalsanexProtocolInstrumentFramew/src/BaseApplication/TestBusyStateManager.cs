/*
 * Tracks whether a test is busy and under which reason, and notifies the listeners registered for
 * each reason. Listeners join and leave through IBusyNotifier. BeginBusy and EndBusy from
 * IBusyStateController flip a single busy flag and must come in matched pairs naming the same
 * reason. When the begun reason has no listeners, the factory's unhandled reason for it is
 * notified instead, if anyone listens to that. m_currentReasonHandled carries that choice from
 * BeginBusy to EndBusy.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// The TestBusyStateManager manages test Busy state
    /// </summary>
    /// <remarks>
    /// The TestBusyStateManager manages test Busy state 
    /// </remarks>
    internal class TestBusyStateManager : MarshalByRefObject, IBusyNotifier, IBusyStateController
    {
        private readonly IFrameworkBusyReasonFactory m_busyReasonFactory = null;
        /// <summary>
        /// Maps each reason to its listeners. A key exists only while it has at least one listener,
        /// since Unregister drops entries it empties.
        /// </summary>
        private readonly IDictionary<IBusyReason, IList<IBusyListener>> m_listOfReasons = null;
        private IBusyReason m_currentBusyReason = null;
        private bool m_busyState;
        /// <summary>
        /// Set by BeginBusy to whether the reason had listeners at that moment. EndBusy reads it to
        /// decide whether the unhandled reason's listeners also need EndBusy.
        /// </summary>
        private bool m_currentReasonHandled;

        /// <summary>
        /// Initializes a new <see cref="TestBusyStateManager"/> instance.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        internal TestBusyStateManager(IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_busyReasonFactory = workContext.Services.GetService<IFrameworkBusyReasonFactory>();
            m_listOfReasons = new Dictionary<IBusyReason, IList<IBusyListener>>();
            m_currentBusyReason = null;
            m_busyState = false;
        }
        #region IBusyNotifier member

        void IBusyNotifier.Register(IBusyReason reason, IBusyListener listener)
        {
            if (!m_listOfReasons.Keys.Contains(reason))
            {
                m_listOfReasons.Add(reason, new List<IBusyListener>());
            }

            // The same listener twice on one reason throws, but one listener may listen to several
            // reasons.
            Guard.ThrowIfTrue(m_listOfReasons[reason].Contains(listener), new NotSupportedException("The specified listener already listens the specified reason"));

            m_listOfReasons[reason].Add(listener);
            // The new listener learns the current state at once, so one registered mid-busy is not
            // left waiting for a BeginBusy. The reason is null while idle.
            listener.RegistrationConfirmation(m_busyState, m_currentBusyReason);
        }

        void IBusyNotifier.Unregister(IBusyReason reason, IBusyListener listener)
        {
            // Both checks run before the busy check, so an unknown pair throws even while busy.
            Guard.ThrowIfFalse(m_listOfReasons.Keys.Contains(reason), new NotSupportedException("The specified reason is not registred"));
            Guard.ThrowIfFalse(m_listOfReasons[reason].Contains(listener), new NotSupportedException("The specified listener is not registred"));

            //test must be idle
            Guard.ThrowIfTrue(m_busyState, new NotSupportedException("The test is currently busy"));

            m_listOfReasons[reason].Remove(listener);

            // removing empty reasons
            if (m_listOfReasons[reason].Count == 0)
            {
                m_listOfReasons.Remove(reason);
            }

            // indicating that reason is unused anymore
            listener.UnregistrationConfirmation(reason);
        }

        bool IBusyNotifier.IsTestBusy()
        {
            return m_busyState;
        }

        IBusyReason IBusyNotifier.GetCurrentBusyReason()
        {
            return m_currentBusyReason;
        }

        #endregion

        #region IBusyStateController member

        void IBusyStateController.BeginBusy(IBusyReason reason)
        {
            // Busy periods do not nest: a second BeginBusy before EndBusy throws.
            Guard.ThrowIfTrue(m_busyState, new NotSupportedException("The test is already busy"));

            // State is set before any listener runs, so listeners querying IsTestBusy or
            // GetCurrentBusyReason inside BeginBusy see the new reason.
            m_busyState = true;
            m_currentBusyReason = reason;

            IList<IBusyListener> listImplementedReasons;

            // Example: BeginBusy(R) with no key R gives handled = false, and the listeners of
            // GetUnhandledReason(R) receive BeginBusy with that unhandled reason, not R.
            m_currentReasonHandled = m_listOfReasons.TryGetValue(reason, out listImplementedReasons);
            if (m_currentReasonHandled)
            {
                foreach (IBusyListener listener in listImplementedReasons)
                {
                        listener.BeginBusy(reason);
                }
            }
            else
            {
                IUnhandledBusyReason unhandledReason = m_busyReasonFactory.GetUnhandledReason(reason);
                if (m_listOfReasons.TryGetValue(unhandledReason, out listImplementedReasons))
                {
                    foreach (IBusyListener listener in listImplementedReasons)
                    {
                        listener.BeginBusy(unhandledReason);
                    }
                }
            }
        }

        void IBusyStateController.EndBusy(IBusyReason reason)
        {
            Guard.ThrowIfFalse(m_busyState, new NotSupportedException("The test is not busy"));
            // The reason must Equal the one passed to BeginBusy. On a mismatch the call throws and
            // the test stays busy.
            Guard.ThrowIfFalse(m_currentBusyReason.Equals(reason), new NotSupportedException("Invalid reason"));

            // Cleared before notifying, so listeners see the test idle during their EndBusy.
            m_busyState = false;
            m_currentBusyReason = null;

            IList<IBusyListener> listImplementedReasons;

            // The lookup is repeated here rather than reusing BeginBusy's list, so listeners
            // registered for the reason during the busy period also receive EndBusy.
            if (m_listOfReasons.TryGetValue(reason, out listImplementedReasons))
            {
                foreach (IBusyListener listener in listImplementedReasons)
                {
                        listener.EndBusy(reason);
                }
            }
            if (!m_currentReasonHandled)
            {
                // The unhandled reason's listeners got BeginBusy, so they get EndBusy too, even
                // when listeners registered for the reason while it was busy (told so at
                // registration) got theirs above.
                IUnhandledBusyReason unhandledReason = m_busyReasonFactory.GetUnhandledReason(reason);
                if (m_listOfReasons.TryGetValue(unhandledReason, out listImplementedReasons))
                {
                    foreach (IBusyListener listener in listImplementedReasons)
                    {
                        listener.EndBusy(unhandledReason);
                    }
                }
            }
        }
        #endregion
    }
}
