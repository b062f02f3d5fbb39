/*
 * Tracks the current scenario activation type for adaptive UI content. On model connect it
 * subscribes, with instant delivery, to the scenario activator status object. Each delivered
 * status updates the cached activation type.
 */
using Ralsanex.Kernos.UI.Framework.Commands.Context;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    public class ScenarioActivationTypeAdaptiveContent : ModelDistributionAdaptiveContent<IScenarioActivationTypeAdaptiveContent, IScenarioActivationTypeAdaptiveContentModelProvider>, IScenarioActivationTypeAdaptiveContent, IScenarioActivationTypeAdaptiveModelContentController
    {
        public ScenarioActivationTypeAdaptiveContent(IUserInputBlocker userInputBlocker, IModelDistributionManagerFactory modelDistributionManager) : base(userInputBlocker, modelDistributionManager)
        {
        }

        #region IScenarioActivationTypeAdaptiveContent

        /// <summary>
        /// Only the notification handler sets this, so until the first delivery it holds the enum's
        /// default value.
        /// </summary>
        public ScenarioActivationType CurrentActivationType
        {
            get;
            private set;
        }

        #endregion IScenarioActivationTypeAdaptiveContent

        protected override void DoConnectModels(IScenarioActivationTypeAdaptiveContentModelProvider modelProvider)
        {
            // Add Listeners
            AddModelForNotification(Delivery.Of(modelProvider.ScenarioActivatorStatusID).At(DeliveryRate.Instant), new AdaptiveContentModelReceivedHandler(OnScenarioActivatorStatusChanged));
        }

        /// <summary>
        /// Returns true only when the delivered activation type differs from the cached one, and
        /// stores the new value in that case. A repeated delivery of the same type returns false
        /// and changes nothing.
        /// </summary>
        private bool OnScenarioActivatorStatusChanged(IDbObject datamodel)
        {
            IDbApplicationScenarioActivatorStatus dbScenarioActivatorStatus = datamodel as IDbApplicationScenarioActivatorStatus;
            if (dbScenarioActivatorStatus.CurrentActivationType.Value != CurrentActivationType)
            {
                CurrentActivationType = dbScenarioActivatorStatus.CurrentActivationType.Value;
                return true;
            }
            return false;
        }
    }
}
