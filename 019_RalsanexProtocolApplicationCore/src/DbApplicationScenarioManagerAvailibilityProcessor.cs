/*
 * Decides whether this scenario manager is available and reports its test runs to a running-test
 * monitor. On connect, it subscribes to the test-activation model at instant delivery. Transitions
 * in a test's running status turn into start or stop notifications. The running-test and
 * director-exclusivity monitor handlers each set one blocking flag and then recompute
 * availability. The unit is available only when neither flag is set.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using ITestActivation=Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ITestActivation;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    public class DbApplicationScenarioManagerAvailibilityProcessor :
        DbScenarioManagerAvailibilityProcessor<IApplicationScenarioManagerAvailibilityProcessorModelProvider>
    {       

        #region Constructors

        public DbApplicationScenarioManagerAvailibilityProcessor(IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager)
        {

        }
        #endregion

        #region Private Attributes

        /// <summary>
        /// Holds the last running status that was acted on, so start and stop are reported only on
        /// transitions. Disconnect resets it to false without sending a stop notification.
        /// </summary>
        private bool m_isRunning;

        private IApplicationScenarioManagerAvailibilityProcessorModelProvider m_modelProvider;

        /// <summary>
        /// Set only by the running-test monitor handler and read by EvaluateAvailibility.
        /// </summary>
        private bool m_isAnotherTestIsRunning = false;

        /// <summary>
        /// Set only by the exclusivity monitor handler and read by EvaluateAvailibility.
        /// </summary>
        private bool m_isAnotherDirectorExclusive;

        #endregion


        #region IDbModelObjectController Implementation
        protected sealed override void OnConnectSpecializationModels(IApplicationScenarioManagerAvailibilityProcessorModelProvider modelProvider)
        {
            m_modelProvider = modelProvider; 
            
            ModelDistributionOrder.Add(Distribution.Of(modelProvider.TestActivationID)
                .At(DeliveryRate.Instant)
                .To(OnTestActivationHandler));
        }

        protected override void OnDisconnectSpecializationModels()
        {
            m_isRunning = false;
            ModelDistributionOrder.Remove(m_modelProvider.TestActivationID);
        }

        #endregion
                   
        #region DbScenarioManagerAvailibilityProcessor implementation

        private void EvaluateAvailibility()
        {
            // Either flag makes the unit unavailable. For example, a test running elsewhere with
            // no exclusivity gives false, and both flags false gives true.
            if (m_isAnotherDirectorExclusive || m_isAnotherTestIsRunning)
            {
                SetAvailibility(false);
                return;
            }

            SetAvailibility(true);
        }

        private void OnTestActivationHandler(IModelID sender, IDbObject data)
        {
            ITestActivation test = data as ITestActivation;

            if (test != null)
            {
                // Example: running true while m_isRunning is false sends a start. A repeated true
                // does nothing. A later false sends a stop.
                if (test.RunningStatus.Value && !m_isRunning)
                {
                    // The start notification carries this unit's organization ID and the
                    // ScenarioManager unit type.
                    RunningTestMonitorProcessor.NotifyTestStart(SelectionUnitInfo.OrganizationID.Value, UnitType.ScenarioManager);
                 
                    m_isRunning = true;

                }
                else if (!test.RunningStatus.Value && m_isRunning)
                {
                    RunningTestMonitorProcessor.NotifyTestStop();
                    m_isRunning = false;
                }
            }
        }

        protected sealed override void OnRunningTestMonitorChanged(IDbRunningTestMonitor runningTestMonitor)
        {
            // Before selection info exists, the update is dropped and the flag keeps its previous
            // value.
            if (SelectionUnitInfo == null)
            {
                return;
            }

            // A test started by this scenario manager itself does not block it. Only a running
            // test whose started unit ID differs counts.
            m_isAnotherTestIsRunning = runningTestMonitor.IsRunning.Value && runningTestMonitor.StartedUnitID.Value != ScenarioManagerOrganizationID;
                      
            EvaluateAvailibility();
        }

        protected override void OnDirectorTestExclusivityMonitorChanged(IDbDirectorTestExclusivityMonitor directorTestExclusivityMonitor)
        {
            if (SelectionUnitInfo == null)
            {
                return;
            }

            // A null exclusive director means nobody holds exclusivity. Exclusivity held by this
            // unit's own director does not block it either.
            m_isAnotherDirectorExclusive = directorTestExclusivityMonitor.ExclusiveDirector.Value != null && directorTestExclusivityMonitor.ExclusiveDirector.Value != DirectorOrganizationID;

            EvaluateAvailibility();
        }
        #endregion
    }
}
