/*
 * Decides whether a compatibility scenario manager is available and reports test starts and stops.
 * Availability is false while another director holds test exclusivity, while another unit's test
 * is running, or while the scenario's own criteria say it is unavailable. Every change to these
 * three inputs calls EvaluateAvailibility, which passes the result to SetAvailibility. Connecting
 * the models registers change notifiers for the test injection model and any subclass objects,
 * connects those notifiers and marks the specialization connected; disconnecting clears that flag
 * and disconnects and discards all notifiers.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public class DbCompatibilityAppScenarioManagerAvailibilityProcessor : DbScenarioManagerAvailibilityProcessor<ICompatibilityAppScenarioManagerAvailibilityProcessorModelProvider>, IDbCompatibilityAppScenarioManagerAvailibilityProcessor, IScenarioManagerAvailibilityCriteriaChangeListener
    {
        #region Member variables

        /// <summary>
        /// Set from the running test monitor and from the director exclusivity monitor; both start
        /// false.
        /// </summary>
        private bool m_isAnotherTestIsRunning;
        private bool m_isAnotherDirectorExclusive;
        /// <summary>
        /// Starts true, so the scenario counts as available until the criteria say otherwise.
        /// </summary>
        private bool m_isScenarioAvailable = true;

        /// <summary>
        /// Holds one notifier per base object. Registering the same object twice throws, and the
        /// map is cleared on disconnect so the next connection can register the objects again.
        /// </summary>
        private readonly Dictionary<IBaseObject, BaseObjectNotifier> m_listOfBaseObjectNotification = new Dictionary<IBaseObject, BaseObjectNotifier>();

        #endregion Member variables

        public DbCompatibilityAppScenarioManagerAvailibilityProcessor(IModelDistributionManagerFactory modelDistributionManager, IInvokable invokable) : base(modelDistributionManager)
        {
            Guard.ThrowIfParamNull(invokable, "invokable");

            Invokable = invokable;
        }

        #region Properties

        protected IInvokable Invokable { get; private set; }

        protected bool IsSpecializationConnected { get; private set; }

        protected bool IsTestRunning { get; private set; }

        #endregion Properties

        protected sealed override void OnConnectSpecializationModels(ICompatibilityAppScenarioManagerAvailibilityProcessorModelProvider modelProvider)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            // The test injection model is always registered before any subclass objects.
            RegisterBaseObjectForNotification(modelProvider.TestInjectionModel, OnTestInjectionHandler);
            OnRegisterBaseObjectForNotification();

            // Notifiers connect only after all registrations, including the subclass's, are in the
            // map.
            foreach (KeyValuePair<IBaseObject, BaseObjectNotifier> kvp in m_listOfBaseObjectNotification)
            {
                kvp.Value.OnConnectModels();
            }

            OnAppConnectModels(modelProvider);

            IsScenarioAvailable = true;
            // Set last, so OnTestInjectionHandler ignores notifications that arrive while
            // connection is still in progress.
            IsSpecializationConnected = true;
        }

        protected override void OnDisconnectSpecializationModels()
        {
            // The flags are cleared before the notifiers disconnect, so the test injection handler
            // ignores any late notification.
            IsSpecializationConnected = false;
            IsTestRunning = false;

            OnAppDisconnectModels();

            foreach(KeyValuePair<IBaseObject, BaseObjectNotifier> kvp in m_listOfBaseObjectNotification)
            {
                kvp.Value.OnDisconnectModels();
            }

            // Clearing lets the next connection register the same objects without hitting the
            // duplicate check.
            m_listOfBaseObjectNotification.Clear();
        }

        private void EvaluateAvailibility()
        {
            // Example: exclusivity false, another test false and scenario available true gives
            // true; flipping any one of the three gives false.
            if(m_isAnotherDirectorExclusive || m_isAnotherTestIsRunning || !IsScenarioAvailable)
            {
                SetAvailibility(false);
                return;
            }

            SetAvailibility(true);
        }

        [CoverageExclude]
        protected virtual void OnAppConnectModels(ICompatibilityAppScenarioManagerAvailibilityProcessorModelProvider modelProvider)
        {
        }

        [CoverageExclude]
        protected virtual void OnAppDisconnectModels()
        {
        }

        [CoverageExclude]
        protected virtual void OnRegisterBaseObjectForNotification()
        {
        }

        protected void RegisterBaseObjectForNotification(IBaseObject baseObject, ModelReceivedHandler handler)
        {
            Guard.ThrowIfParamNull(baseObject, "baseObject");
            Guard.ThrowIfParamNull(handler, "handler");

            if(m_listOfBaseObjectNotification.ContainsKey(baseObject))
            {
                throw new InvalidOperationException("BaseObject already added.");
            }

            // The wrapper drops notifications while IsConnected is false and otherwise forwards
            // the clone to the caller's handler.
            ModelReceivedHandler connectedModelHandler = cloneObject =>
            {
                if (!IsConnected) return;
                Guard.ThrowIfParamNull(handler, "handler");
                handler(cloneObject);
            };

            // The explicit cast requires baseObject to implement IBaseObjectNotification;
            // otherwise it throws InvalidCastException.
            BaseObjectNotifier notifier = new BaseObjectNotifier((IBaseObjectNotification)baseObject, connectedModelHandler, Invokable);
            m_listOfBaseObjectNotification.Add(baseObject, notifier);
        }

        private void OnTestInjectionHandler(IBaseObject baseObject)
        {
            if (!IsSpecializationConnected) return;
            ITestInjection testInjection = baseObject as ITestInjection;

            if (testInjection == null) return;

            // Reacts only to transitions. RunningStatus true while no test is recorded reports a
            // start for this scenario manager, false while a test is recorded reports a stop, and
            // a repeated status changes nothing.
            if (testInjection.RunningStatus && !IsTestRunning)
            {
                RunningTestMonitorProcessor.NotifyTestStart(SelectionUnitInfo.OrganizationID.Value, UnitType.ScenarioManager);
                IsTestRunning = true;
            }
            else if(!testInjection.RunningStatus && IsTestRunning)
            {
                RunningTestMonitorProcessor.NotifyTestStop();
                IsTestRunning = false;
            }
        }

        protected sealed override void OnRunningTestMonitorChanged(IDbRunningTestMonitor runningTestMonitor)
        {
            if (SelectionUnitInfo == null) return;

            // Another test counts only when the monitor is running and the test was started by a
            // different unit; a test started by this scenario manager does not block it.
            m_isAnotherTestIsRunning = runningTestMonitor.IsRunning.Value && runningTestMonitor.StartedUnitID.Value != ScenarioManagerOrganizationID;
            EvaluateAvailibility();
        }

        protected override void OnDirectorTestExclusivityMonitorChanged(IDbDirectorTestExclusivityMonitor directorTestExclusivityMonitor)
        {
            if(SelectionUnitInfo == null) return;

            OrganizationID exclusiveDirector = directorTestExclusivityMonitor.ExclusiveDirector.Value;
            // A null exclusive director means no director holds exclusivity, and exclusivity held
            // by this unit's own director does not block it.
            m_isAnotherDirectorExclusive = exclusiveDirector != null && exclusiveDirector != DirectorOrganizationID;
            EvaluateAvailibility();
        }

        private bool IsScenarioAvailable
        {
            get { return m_isScenarioAvailable; }
            set
            {
                // Re-evaluates availability only when the value actually changes.
                if (m_isScenarioAvailable == value) return;

                m_isScenarioAvailable = value;
                EvaluateAvailibility();
            }
        }

        /// <summary>
        /// Assigned from outside; while it is null, criteria changes have no effect.
        /// </summary>
        public IDbProtocolInstrumentBasedScenarioMountingProcessor MountingProcessor { private get; set; }

        #region Implementation of IScenarioManagerAvailibilityCriteriaChangeListener

        public void OnAvailibilityCriteriaChange(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider)
        {
            // Criteria are applied when the remote status is set, or when it is clear and the
            // specialization is not connected; a clear remote status with the specialization
            // connected leaves availability unchanged.
            if (MountingProcessor != null && (criteriaProvider.RemoteStatus || (!criteriaProvider.RemoteStatus && !IsSpecializationConnected)))
            {
                bool mountingAvailibility = MountingProcessor.CanScenarioAvailable(criteriaProvider);

                // When connection and remote status are both set, the scenario also needs its
                // specialization connected: mounting true with the specialization disconnected
                // gives false.
                if (criteriaProvider.ConnectionStatus && criteriaProvider.RemoteStatus)
                {
                    IsScenarioAvailable = mountingAvailibility && IsSpecializationConnected;
                }
                else
                {
                    IsScenarioAvailable = mountingAvailibility;
                }
            }
        }

        #endregion
    }
}
