/*
 * Tracks whether live traffic reception is switched on in the receive pattern configuration.
 * DoConnectModels subscribes to the configuration model. Each delivery runs
 * OnPatternRxLiveTrafficSettingChanged, which copies ReceiveLiveStatus.Value into IsRxLiveTraffic
 * and reports whether it changed.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{   
    public class PatternRxLiveTrafficAdaptiveContent : ModelDistributionAdaptiveContent<IPatternRxLiveTrafficAdaptiveContent,
        IPatternRxLiveTrafficAdaptiveContentModelProvider>, IPatternRxLiveTrafficAdaptiveContent, IPatternRxLiveTrafficAdaptiveContentModelController
    {
        public PatternRxLiveTrafficAdaptiveContent(IUserInputBlocker userInputBlocker, IModelDistributionManagerFactory modelDistributionManager)
            : base(userInputBlocker, modelDistributionManager)
        {
            // No Code
        }

        #region ModelDistributionAdaptiveContent Overloads

        /// <summary>
        /// Called to request for models
        /// </summary>
        protected override void DoConnectModels(IPatternRxLiveTrafficAdaptiveContentModelProvider modelProvider)
        {
            IModelID modelId = modelProvider.PatternConfigurationID;
            // A null configuration ID stops the connection here with Guard's exception, so no
            // delivery is registered for it.
            Guard.ThrowIfParamNull(modelProvider.PatternConfigurationID, "modelProvider.PatternConfigurationID");
            AddModelForNotification(Delivery.Of(modelId).At(DeliveryRate.OneTickDelayed),
                                    OnPatternRxLiveTrafficSettingChanged);
        }

        #endregion

        private bool OnPatternRxLiveTrafficSettingChanged(IDbObject dbObject)
        {
            IDbPatternConfigurationRx patternConfigurationRx = dbObject as IDbPatternConfigurationRx;
            // A delivered object that is not an IDbPatternConfigurationRx makes the cast yield
            // null, which this guard rejects.
            Guard.ThrowIfParamNull(patternConfigurationRx, "patternConfigurationRx");

            // Has anything changed?
            bool liveTraffic = patternConfigurationRx.ReceiveLiveStatus.Value;
            // Returns true only on a change. With IsRxLiveTraffic false, a delivery of true sets
            // it and returns true; a second delivery of true then returns false.
            if (IsRxLiveTraffic != liveTraffic)
            {
                IsRxLiveTraffic = liveTraffic;
                return true;
            }
            return false;
        }

        #region IPatternRxLiveTrafficAdaptiveContent Members

        public bool IsRxLiveTraffic { get; set; }

        #endregion
    }
}
