/*
 * Mirrors a test-activation database object from two instrument-side objects, a test-inject object
 * and a timer-injection object, and turns client requests on it into calls on their controllers.
 * StartSyncTestOperationToCppObjects opens a shipment account with this instance as receiver.
 * OnReceive then caches each delivered object and calls UpdateStatesAndValues, which copies
 * running status, timer settings and edit states into the test activation, derives the test
 * status, tells start/stop observers and sends an update notice. Requests are checked against
 * their CtrlData gate and forwarded, so their effect shows only after the next shipment.
 * StopSyncTestOperationToCppObjects undoes the set-up in reverse order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// One instance serves as the client-facing controller, the shipment receiver and the
    /// start/stop registrar, so requests, instrument updates and observer calls all meet in the
    /// same fields.
    /// </summary>
    public class TestActivationCtrl :
        ActivatableCtrlBase,
        ITestActivationCtrl,
        IDbObjectController,
        IDbObjectProcessor,
        IObjectShipmentReceiver,
        IStartStopNotificationRegistrer
    {
        /// <summary>
        /// 7 * 24 * 60 * 60 = 604800, the upper bound that UpdateStatesAndValues puts on the
        /// delayed stop duration.
        /// </summary>
        private const uint SEVEN_DAYS_IN_SECONDS = 7 * 24 * 60 * 60;

        #region variables
        /// <summary>
        /// Observers told when a start or stop is confirmed; StartSyncTestOperationToCppObjects
        /// adds the state control helper here.
        /// </summary>
        private readonly List<IStartStopObserver> m_startStopObserverList = new List<IStartStopObserver>();

        // members to handle database objects
        private readonly IDbObjectID m_testActivationID;
        /// <summary>
        /// IDs requested in the shipment account; OnReceive matches incoming parcels against these
        /// two to know which cache to refresh.
        /// </summary>
        private readonly IDbObjectID m_dbTestTimerInjectionID;
        private readonly IDbObjectID m_dbTestInjectID;

        private readonly TestActivation m_testActivation;
        /// <summary>
        /// Stays null until a shipment delivers it; UpdateStatesAndValues does nothing while this
        /// or the timer object is null.
        /// </summary>
        private IDbTestInject m_dbTestInject;
        private readonly IDbTestInjectCtrl m_dbTestInjectCtrl;

        /// <summary>
        /// Latest timer-injection object from a shipment; StopTest reads its timer state to decide
        /// whether the run counts as aborted.
        /// </summary>
        private IDbTestTimerInjection m_dbTestTimerInjection;
        private readonly IDbTestTimerInjectionCtrl m_dbTestTimerInjectionCtrl;

        private readonly IWorkContext m_workContext;
        private readonly IObjectShipmentManagerForInstrument m_objectShipmentManagerForInstrument;
        /// <summary>
        /// Set by StartSyncTestOperationToCppObjects and needed by
        /// StopSyncTestOperationToCppObjects to remove the objects and close the same account.
        /// </summary>
        private ObjectShipmentAccountID m_shipmentManagerAccount;

        private readonly IObjectNotifier m_objectNotifier;

        private readonly IStateControlHelper m_stateControlHelper;

        /// <summary>
        /// Gates for the three commands, built over the activation's operation fields whose states
        /// UpdateStatesAndValues copies from the inject object, so IsChangeAllowed follows the
        /// instrument.
        /// </summary>
        private readonly CtrlData<OperationState> m_ctrlDataResetStatisticsOperation;
        private readonly CtrlData<OperationState> m_ctrlDataStartTestOperation;
        private readonly CtrlData<OperationState> m_ctrlDataStopTestOperation;

        private readonly CtrlData<bool> m_ctrlDataDelayedStartTimeEnable;
        private readonly CtrlData<long> m_ctrlDataDelayedStartTimeInUTCSeconds;
        private readonly CtrlData<bool> m_ctrlDataDelayedStartTimeArmEnable;
        private readonly CtrlData<bool> m_ctrlDataDelayedStopTimeEnable;
        private readonly CtrlData<long> m_ctrlDataDelayedStopTimeInUTCSeconds;

        private readonly CtrlData<bool> m_ctrlDataDelayedStopDurationEnable;
        /// <summary>
        /// Range-checked wrapper because UpdateStatesAndValues gives this field a Min of 1 and a
        /// Max of SEVEN_DAYS_IN_SECONDS.
        /// </summary>
        private readonly CtrlDataValidRange<uint> m_ctrlDataDelayedStopDurationInSeconds;

        /// <summary>
        /// Set by StopTest when the timer is Started or WaitingToStop, read and cleared by
        /// UpdateStatesAndValues on the next confirmed start or stop.
        /// </summary>
        private bool m_testCaseStoppedWhileTestOperationTimerActive;

        #endregion variables

        #region initialization (constructors, init methods)
        /// <summary>
        /// Stores IDs and controllers, fetches the shipment manager and notifier services, and
        /// wraps each client-settable field in a CtrlData gate. Status fields start Unavailable
        /// with neutral values until the first shipment arrives.
        /// </summary>
        public TestActivationCtrl(
            IAttributedDbObject attributedTestActivation,
            IDbObjectID dbTestInjectID, IDbTestInjectCtrl dbTestInjectCtrl,
            IDbObjectID dbTestTimerInjectionID, IDbTestTimerInjectionCtrl dbTestTimerInjectionCtrl,
            IWorkContext workContext)
        {
            m_testActivationID = attributedTestActivation.Attributes.ID;
            // The cast throws InvalidCastException unless the attributed object is a
            // TestActivation.
            m_testActivation = (TestActivation)attributedTestActivation.Object;

            m_dbTestInjectID = dbTestInjectID;
            m_dbTestInjectCtrl = dbTestInjectCtrl;

            m_dbTestTimerInjectionID = dbTestTimerInjectionID;
            m_dbTestTimerInjectionCtrl = dbTestTimerInjectionCtrl;

            m_workContext = workContext;
            m_objectShipmentManagerForInstrument = m_workContext.Services.GetService<IObjectShipmentManagerForInstrument>();
            m_objectNotifier = m_workContext.Services.GetService<IObjectNotifier>();

            // Every phase of the state handle uses Editable.
            m_stateControlHelper = new StateControlHelper(new StateHandleObject(attributedTestActivation, ObjectState.Editable, ObjectState.Editable, ObjectState.Editable), workContext);

            m_ctrlDataResetStatisticsOperation = new CtrlData<OperationState>(m_testActivation.ResetStatisticsOperation);
            m_ctrlDataStartTestOperation = new CtrlData<OperationState>(m_testActivation.StartTestOperation);
            m_ctrlDataStopTestOperation = new CtrlData<OperationState>(m_testActivation.StopTestOperation);

            // Not running and Unavailable until UpdateStatesAndValues copies the real state from
            // the inject object.
            m_testActivation.RunningStatus.State = DataState.Unavailable;
            m_testActivation.RunningStatus.Value = false;

            m_testActivation.TestStatus.State = DataState.Unavailable;
            m_testActivation.TestStatus.Value = TestStatus.Idle;

            m_ctrlDataDelayedStartTimeEnable = new CtrlData<bool>(m_testActivation.DelayedStartTimeEnable);
            m_ctrlDataDelayedStartTimeInUTCSeconds = new CtrlData<long>(m_testActivation.DelayedStartTimeInUTCSeconds);
            m_ctrlDataDelayedStartTimeArmEnable = new CtrlData<bool>(m_testActivation.DelayedStartTimeArmEnable);
            m_ctrlDataDelayedStopTimeEnable = new CtrlData<bool>(m_testActivation.DelayedStopTimeEnable);
            m_ctrlDataDelayedStopTimeInUTCSeconds = new CtrlData<long>(m_testActivation.DelayedStopTimeInUTCSeconds);
            m_ctrlDataDelayedStopDurationEnable = new CtrlData<bool>(m_testActivation.DelayedStopDurationEnable);
            m_ctrlDataDelayedStopDurationInSeconds = new CtrlDataValidRange<uint>(m_testActivation.DelayedStopDurationInSeconds);

            m_testActivation.TimerState.State = DataState.Unavailable;
            m_testActivation.TimerState.Value = DelayedTestActivationTimerState.Stopped;
        }

        /// <summary>
        /// Instant delivery with this as receiver means OnReceive is called with the two requested
        /// objects, which fills the caches that UpdateStatesAndValues needs.
        /// </summary>
        public void StartSyncTestOperationToCppObjects()
        {
            m_shipmentManagerAccount = m_objectShipmentManagerForInstrument.OpenAccount(ObjectShipmentConfiguration.InstantDelivery, this);
            m_objectShipmentManagerForInstrument.AddObjectsToShipment(m_shipmentManagerAccount,
                new List<IDbObjectID> { m_dbTestInjectID, m_dbTestTimerInjectionID });
            ((IStartStopNotificationRegistrer)this).RegisterForNotification(m_stateControlHelper);

            // A UserDefined duration makes the timer honour the user-defined duration rather than
            // running without limit.
            m_dbTestTimerInjectionCtrl.Duration = TestTimerInjectionPredefinedDuration.UserDefined;
        }

        /// <summary>
        /// Reverses the start steps: unregisters the helper, drops both objects from the shipment
        /// and closes the account. The cached objects are kept.
        /// </summary>
        public void StopSyncTestOperationToCppObjects()
        {
            ((IStartStopNotificationRegistrer)this).UnregisterForNotification(m_stateControlHelper);
            m_objectShipmentManagerForInstrument.RemoveObjectsFromShipment(m_shipmentManagerAccount,
                new List<IDbObjectID> { m_dbTestInjectID, m_dbTestTimerInjectionID });
            m_objectShipmentManagerForInstrument.CloseAccount(m_shipmentManagerAccount);
        }
        #endregion initialization (constructors, init methods)

        #region Interface ITestActivationCtrl
        /// <summary>
        /// Only forwards the reset; the activation fields change when the inject object comes back
        /// in a shipment.
        /// </summary>
        void ITestActivationCtrl.ResetStatistics()
        {
            if (!m_ctrlDataResetStatisticsOperation.IsChangeAllowed())
            {
                Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
            }

            m_dbTestInjectCtrl.ResetStatistics();
        }

        /// <summary>
        /// When a delayed stop is set the run is driven by the timer; otherwise the inject
        /// controller starts it directly.
        /// </summary>
        void ITestActivationCtrl.StartTest()
        {
            if (!m_ctrlDataStartTestOperation.IsChangeAllowed())
            {
                Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
            }

            // if delayed stop, start the timer instead of starting transmission...
            if (m_testActivation.DelayedStopDurationEnable.Value || m_testActivation.DelayedStopTimeEnable.Value)
            {
                // The same OnOff call also arms delayed start, where StartTimeStatus is set true
                // first; clearing it here keeps this call from acting as arming.
                m_dbTestTimerInjectionCtrl.StartTimeStatus = false;
                m_dbTestTimerInjectionCtrl.OnOff();
            }
            else
            {
                m_dbTestInjectCtrl.StartTest();
            }
        }

        /// <summary>
        /// Forwards the stop and records whether a stop timer was counting, so the status later
        /// reads Aborted rather than Completed.
        /// </summary>
        void ITestActivationCtrl.StopTest()
        {
            if (!m_ctrlDataStopTestOperation.IsChangeAllowed())
            {
                Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
            }

            // Uses the timer state from the last shipment, not the mirrored TimerState on the
            // activation.
            switch (m_dbTestTimerInjection.TimerState.Value)
            {
                case DelayedTestActivationTimerState.Started:
                case DelayedTestActivationTimerState.WaitingToStop:
                    // Stopping with a stop timer active marks the run as aborted.
                    // UpdateStatesAndValues turns this into Aborted when the stop is
                    // confirmed.
                    m_testCaseStoppedWhileTestOperationTimerActive = true;
                    break;
            }

            // The stop is forwarded whatever the timer state is.
            m_dbTestInjectCtrl.StopTest();
        }

        /// <summary>
        /// The only setter that writes the activation directly: UpdateStatesAndValues never copies
        /// this value from the timer object, so it lives only here. The refresh follows because the
        /// arm control's edit state depends on it.
        /// </summary>
        bool ITestActivationCtrl.DelayedStartTimeEnable
        {
            set
            {
                if (!m_ctrlDataDelayedStartTimeEnable.IsChangeAllowed())
                {
                    Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
                }

                m_testActivation.DelayedStartTimeEnable.Value = value;
                UpdateStatesAndValues();
            }
        }

        long ITestActivationCtrl.DelayedStartTimeInUTCSeconds
        {
            set
            {
                if (!m_ctrlDataDelayedStartTimeInUTCSeconds.IsChangeAllowed())
                {
                    Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
                }

                m_dbTestTimerInjectionCtrl.StartTimeInUTCSeconds = value;
            }
        }

        /// <summary>
        /// Acts only when the requested value differs from the mirrored one: with the mirror false,
        /// setting true arms via OnOff; setting false again makes no call.
        /// </summary>
        bool ITestActivationCtrl.DelayedStartTimeArmEnable
        {
            set
            {
                if (!m_ctrlDataDelayedStartTimeArmEnable.IsChangeAllowed())
                {
                    Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
                }

                if (value != m_testActivation.DelayedStartTimeArmEnable.Value)
                {
                    // StartTimeStatus true before OnOff marks this as a start-time arm, unlike
                    // StartTest, which clears it.
                    m_dbTestTimerInjectionCtrl.StartTimeStatus = true;
                    m_dbTestTimerInjectionCtrl.OnOff();
                }
            }
        }

        /// <summary>
        /// Like the remaining setters, this one writes only to the timer controller; the activation
        /// shows the new value after the timer object returns in a shipment.
        /// </summary>
        bool ITestActivationCtrl.DelayedStopTimeEnable
        {
            set
            {
                if (!m_ctrlDataDelayedStopTimeEnable.IsChangeAllowed())
                {
                    Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
                }

                m_dbTestTimerInjectionCtrl.StopTimeStatus = value;
            }
        }

        long ITestActivationCtrl.DelayedStopTimeInUTCSeconds
        {
            set
            {
                if (!m_ctrlDataDelayedStopTimeInUTCSeconds.IsChangeAllowed())
                {
                    Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
                }

                m_dbTestTimerInjectionCtrl.StopTimeInUTCSeconds = value;
            }
        }

        bool ITestActivationCtrl.DelayedStopDurationEnable
        {
            set
            {
                if (!m_ctrlDataDelayedStopDurationEnable.IsChangeAllowed())
                {
                    Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
                }

                m_dbTestTimerInjectionCtrl.DurationStatus = value;
            }
        }

        uint ITestActivationCtrl.DelayedStopDurationInSeconds
        {
            set
            {
                if (!m_ctrlDataDelayedStopDurationInSeconds.IsChangeAllowed())
                {
                    Guard.Throw(new NonFatalInvalidOperationException("Current state does not allow this operation"));
                }

                m_dbTestTimerInjectionCtrl.UserDefinedDurationInSeconds = value;
            }
        }
        #endregion Interface ITestActivationCtrl

        /// <summary>
        /// Copies instrument state into the activation and derives the values shown to clients.
        /// Called after each shipment and after DelayedStartTimeEnable is set.
        /// </summary>
        internal void UpdateStatesAndValues()
        {
            // Until OnReceive has delivered both objects, nothing is mirrored and no update is
            // sent.
            if (m_dbTestInject == null || m_dbTestTimerInjection == null)
            {
                return;
            }

            // The comparison is taken before the overwrite; this single flag drives both the test
            // status change and the observer calls below.
            bool needToNotifyStartStopObserver = m_testActivation.RunningStatus.Value != m_dbTestInject.RunningStatus.Value;
            m_testActivation.RunningStatus.Value = m_dbTestInject.RunningStatus.Value;

            if (needToNotifyStartStopObserver)
            {
                if (m_testActivation.RunningStatus.Value)
                {
                    m_testActivation.TestStatus.Value = TestStatus.InProgress;
                    // A new run clears any abort flag left from before.
                    m_testCaseStoppedWhileTestOperationTimerActive = false;
                }
                else
                {
                    // A stop issued while a duration or stop timer was counting down reports
                    // Aborted. A stop that ends the run for any other reason reports
                    // Completed.
                    m_testActivation.TestStatus.Value = m_testCaseStoppedWhileTestOperationTimerActive ?
                        TestStatus.Aborted : TestStatus.Completed;
                    m_testCaseStoppedWhileTestOperationTimerActive = false;
                }
                // A start or stop the instrument made itself (its timer) is saved as one asked through the proxy is.
                m_workContext.Services.GetService<IPeriodicSaveService>().IsModified();
            }

            // These states feed the CtrlData gates, so a command is allowed exactly when the
            // inject object allows it.
            m_testActivation.ResetStatisticsOperation.State = m_dbTestInject.ResetStatisticsOperation.State;
            m_testActivation.StartTestOperation.State = m_dbTestInject.StartTestOperation.State;
            m_testActivation.StopTestOperation.State = m_dbTestInject.StopTestOperation.State;

            m_testActivation.DelayedStartTimeInUTCSeconds.Value = m_dbTestTimerInjection.StartTimeInUTCSeconds.Value;
            // Armed only when the timer is WaitingToStart and its start-time status is set; for
            // example, a Started timer with StartTimeStatus true reads as not armed.
            m_testActivation.DelayedStartTimeArmEnable.Value = m_dbTestTimerInjection.TimerState.Value == DelayedTestActivationTimerState.WaitingToStart && m_dbTestTimerInjection.StartTimeStatus.Value;

            m_testActivation.DelayedStopTimeEnable.Value = m_dbTestTimerInjection.StopTimeStatus.Value;
            m_testActivation.DelayedStopTimeInUTCSeconds.Value = m_dbTestTimerInjection.StopTimeInUTCSeconds.Value;

            m_testActivation.DelayedStopDurationEnable.Value = m_dbTestTimerInjection.DurationStatus.Value;
            m_testActivation.DelayedStopDurationInSeconds.Value = m_dbTestTimerInjection.UserDefinedDurationInSeconds.Value;

            m_testActivation.TimerState.Value = m_dbTestTimerInjection.TimerState.Value;

            // The arm control is usable only while delayed start is enabled and the test is not
            // running, and only when arming can change state: unarmed with the timer Stopped, so
            // it can be armed, or armed with the start timer running, so it can be disarmed. Any
            // other combination greys it out.
            if (m_testActivation.DelayedStartTimeEnable.Value && !m_dbTestInject.RunningStatus.Value &&
                ((!m_testActivation.DelayedStartTimeArmEnable.Value && m_dbTestTimerInjection.TimerState.Value == DelayedTestActivationTimerState.Stopped) ||
                 (m_testActivation.DelayedStartTimeArmEnable.Value && m_dbTestTimerInjection.TimerState.Value == DelayedTestActivationTimerState.WaitingToStart)))
            {
                m_testActivation.DelayedStartTimeArmEnable.State = DataState.Editable;
            }
            else
            {
                m_testActivation.DelayedStartTimeArmEnable.State = DataState.Unavailable;
            }

            // True while running or armed and waiting; for example, not running, armed and
            // WaitingToStart gives true, so every delayed setting below becomes Unavailable.
            // Otherwise each takes the state of its timer field.
            var btnChangesNotAvailable = m_dbTestInject.RunningStatus.Value ||
                (m_testActivation.DelayedStartTimeArmEnable.Value && m_dbTestTimerInjection.TimerState.Value == DelayedTestActivationTimerState.WaitingToStart);

            m_testActivation.DelayedStartTimeEnable.State = btnChangesNotAvailable ? DataState.Unavailable : m_dbTestTimerInjection.StartTimeStatus.State;

            m_testActivation.DelayedStartTimeInUTCSeconds.State = btnChangesNotAvailable ? DataState.Unavailable : m_dbTestTimerInjection.StartTimeInUTCSeconds.State;

            m_testActivation.DelayedStopTimeEnable.State = btnChangesNotAvailable ? DataState.Unavailable : m_dbTestTimerInjection.StopTimeStatus.State;
            m_testActivation.DelayedStopTimeInUTCSeconds.State = btnChangesNotAvailable ? DataState.Unavailable : m_dbTestTimerInjection.StopTimeInUTCSeconds.State;

            m_testActivation.DelayedStopDurationEnable.State = btnChangesNotAvailable ? DataState.Unavailable : m_dbTestTimerInjection.DurationStatus.State;

            // Range 1 to 604800 seconds, set on every update before the edit state.
            m_testActivation.DelayedStopDurationInSeconds.Min = 1;
            m_testActivation.DelayedStopDurationInSeconds.Max = SEVEN_DAYS_IN_SECONDS;
            m_testActivation.DelayedStopDurationInSeconds.State = btnChangesNotAvailable ? DataState.Unavailable : m_dbTestTimerInjection.UserDefinedDurationInSeconds.State;

            // Always Unavailable, so clients see the timer state but can't change it.
            m_testActivation.TimerState.State = DataState.Unavailable;

            // Observers are called only after every field is updated, so they read a consistent
            // activation; a stop confirmed as Aborted still calls StopConfirmed.
            if (needToNotifyStartStopObserver)
            {
                if (m_testActivation.RunningStatus.Value)
                {
                    foreach (IStartStopObserver observer in m_startStopObserverList)
                    {
                        observer.StartConfirmed();
                    }
                }
                else
                {
                    foreach (IStartStopObserver observer in m_startStopObserverList)
                    {
                        observer.StopConfirmed();
                    }
                }
            }

            // Sent on every completed pass, even when nothing changed.
            m_objectNotifier.SendUpdate(m_testActivationID);
            return;
        }

        #region Interface IObjectShipmentReceiver
        /// <summary>
        /// Only Included parcels are considered, and IDs other than the two requested ones are
        /// skipped. If an ID carries several parcels, the last one becomes the cached object.
        /// </summary>
        void IObjectShipmentReceiver.OnReceive(IObjectShipment shipment)
        {
            bool shouldUpdate = false;

            foreach (KeyValuePair<IDbObjectID, ParcelStatus> parcelStatus in shipment)
            {
                if (parcelStatus.Value == ParcelStatus.Included)
                {
                    ReadOnlyCollection<ObjectParcel> transmitterLocations = shipment.GetParcels(parcelStatus.Key);

                    if (parcelStatus.Key.Equals(m_dbTestInjectID))
                    {
                        foreach (ObjectParcel objectParcel in transmitterLocations)
                        {
                            m_dbTestInject = (IDbTestInject)objectParcel.Data;
                            shouldUpdate = true;
                        }
                        // Skips the timer ID check once the inject ID has matched.
                        continue;
                    }

                    if (parcelStatus.Key.Equals(m_dbTestTimerInjectionID))
                    {
                        foreach (ObjectParcel objectParcel in transmitterLocations)
                        {
                            m_dbTestTimerInjection = (IDbTestTimerInjection)objectParcel.Data;
                            shouldUpdate = true;
                        }
                    }
                }
            }

            // One refresh covers both objects when they arrive together in one shipment.
            if (shouldUpdate)
            {
                UpdateStatesAndValues();
            }
        }
        #endregion Interface IObjectShipmentReceiver

        #region Interface IStartStopNotificationRegistrer
        /// <summary>
        /// No duplicate check: an observer added twice gets each start or stop twice, and one
        /// Remove call removes only one entry.
        /// </summary>
        void IStartStopNotificationRegistrer.RegisterForNotification(IStartStopObserver observer)
        {
            m_startStopObserverList.Add(observer);
        }

        void IStartStopNotificationRegistrer.UnregisterForNotification(IStartStopObserver observer)
        {
            m_startStopObserverList.Remove(observer);
        }
        #endregion Interface IStartStopNotificationRegistrer
    }
}
