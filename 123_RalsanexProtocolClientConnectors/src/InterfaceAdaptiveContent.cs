/*
 * Tracks which interface type the interface setup selects and reports whether it changed. On
 * connect it registers one notification for the interface setup object. The callback stores the
 * new InterfaceSelection and returns true only when it differs from the stored value, so a
 * repeated delivery with the same selection returns false.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    public class InterfaceAdaptiveContent : ModelDistributionAdaptiveContent<IInterfaceAdaptiveContent, IInterfaceAdaptiveContentModelProvider>, IInterfaceAdaptiveContent, IInterfaceAdaptiveModelContentController
    {
        public InterfaceAdaptiveContent(IUserInputBlocker userInputBlocker, IModelDistributionManagerFactory modelDistributionManager)
            : base(userInputBlocker, modelDistributionManager)
        {
        }

        #region IInterfaceSetupControl Implementation

        /// <summary>
        /// Only OnInterfaceSetupChanged writes this, so before the first delivery it holds the
        /// enum's default value.
        /// </summary>
        public InterfaceType InterfaceType { get; private set; }

        #endregion

        #region impements ModelDistributionAdaptiveContent

        protected override void DoConnectModels(IInterfaceAdaptiveContentModelProvider modelProvider)
        {
            AddModelForNotification(Delivery.Of(modelProvider.InterfaceSetupID).At(DeliveryRate.Instant), OnInterfaceSetupChanged);
        }

        bool OnInterfaceSetupChanged(IDbObject datamodel)
        {
            var interfaceSetup = datamodel as IDbInterfaceSetup;

            if (InterfaceType != interfaceSetup.InterfaceSelection.Value)
            {
                InterfaceType = interfaceSetup.InterfaceSelection.Value;
                return true;
            }

            return false;
        }

        #endregion

    }
}
