using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Follows the shell initialization settings (registered by ApplicationShellUIInstaller): tells
    /// the shell layout whether a factory default restore asks the user first.
    /// </summary>
    public class FactoryDefaultSettingsAdaptiveContent : ModelDistributionAdaptiveContent<IFactoryDefaultSettingsAdaptiveContent, IFactoryDefaultSettingsAdaptiveContentModelProvider>,
        IFactoryDefaultSettingsAdaptiveContent, IFactoryDefaultSettingsAdaptiveContentModelController
    {
        public FactoryDefaultSettingsAdaptiveContent(IUserInputBlocker userInputBlocker,
                                                     IModelDistributionManagerFactory modelDistributionManager)
            : base(userInputBlocker, modelDistributionManager)
        {
        }

        public bool ConfirmationRequiredBeforeRestore { get; private set; }

        protected override void DoConnectModels(IFactoryDefaultSettingsAdaptiveContentModelProvider modelProvider)
        {
            AddModelForNotification(Delivery.Of(modelProvider.DbShellInitializationSettingsID).At(DeliveryRate.Instant),
                                    OnShellInitializationSettingsChanged);
        }

        /// <summary>
        /// Returns true only when the confirmation flag changed.
        /// </summary>
        private bool OnShellInitializationSettingsChanged(IDbObject dataModel)
        {
            var settings = (IDbShellInitializationSettings)dataModel;
            if (ConfirmationRequiredBeforeRestore != settings.ConfirmationRequiredBeforeRestore.Value)
            {
                ConfirmationRequiredBeforeRestore = settings.ConfirmationRequiredBeforeRestore.Value;
                return true;
            }
            return false;
        }
    }
}
