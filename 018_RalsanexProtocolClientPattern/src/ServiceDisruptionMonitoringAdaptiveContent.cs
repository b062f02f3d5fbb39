/*
 * Tracks whether service disruption monitoring is switched on by watching the Sdt injection model.
 * When models are connected, it registers that model for instant delivery. Each notification reads
 * the measurement status and copies it into IsServiceDisruptionMonitoring, and the handler returns
 * true only when the stored value actually changed.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class ServiceDisruptionMonitoringAdaptiveContent : ModelDistributionAdaptiveContent<IServiceDisruptionMonitoringAdaptiveContent, IServiceDisruptionMonitoringAdaptiveContentModelProvider>
        , IServiceDisruptionMonitoringAdaptiveContent, IServiceDisruptionMonitoringAdaptiveContentModelController
    {
        public ServiceDisruptionMonitoringAdaptiveContent(IUserInputBlocker userInputBlocker, IModelDistributionManagerFactory modelDistributionManager) 
            : base(userInputBlocker, modelDistributionManager)
        {
        }

        /// <summary>
        /// Throws if the provider has no Sdt injection ID; the ID is read into a local first, but
        /// it is only used after the check passes.
        /// </summary>
        protected override void DoConnectModels(IServiceDisruptionMonitoringAdaptiveContentModelProvider modelProvider)
        {
            var patternSdtInjectionID = modelProvider.PatternSdtInjectionID;
            Guard.ThrowIfParamNull(modelProvider.PatternSdtInjectionID, "modelProvider.PatternSdtInjectionID");

            AddModelForNotification(Delivery.Of(patternSdtInjectionID).At(DeliveryRate.Instant), OnServiceDisruptionMonitoringSettingChanged);
        }


        /// <summary>
        /// Throws if the delivered object is not an IDbSdtInjectionRx, because the cast with as
        /// yields null in that case.
        /// </summary>
        private bool OnServiceDisruptionMonitoringSettingChanged(IDbObject dbObject)
        {
            var sdtInjectionRx = dbObject as IDbSdtInjectionRx;
            Guard.ThrowIfParamNull(sdtInjectionRx, "sdtInjection");

            bool isSDTMonitoringEnabled = sdtInjectionRx.MeasurementStatus.Value;

            // Example: stored false and status true sets the property to true and returns true; a
            // second true notification leaves it unchanged and returns false.
            if (IsServiceDisruptionMonitoring != isSDTMonitoringEnabled)
            {
                IsServiceDisruptionMonitoring = isSDTMonitoringEnabled;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts false, the bool default, until a notification reports otherwise; only the handler
        /// above sets it.
        /// </summary>
        public bool IsServiceDisruptionMonitoring { get; private set; }
    }
}
