/*
 * Drives the FAS error display of an IE4ErrorsView from the database model. The constructor
 * rejects a null view or model provider. On registration it builds one item presenter around the
 * view's FAS view item. Connecting the models subscribes a handler to the E4 statistic model ID,
 * and each delivery sends the FAS entry of the statistic's error table to that item presenter.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    using TFDSN = Ralsanex.Protocol.Instrument.TFDsnTypes;

    public class E4ErrorsCondensedPresenter : DbModelApplicationViewPresenter
    {
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fasErrorPresenter;

        protected IE4ErrorsView View { get; set; }
        protected IE4ErrorsModelProvider ModelProvider { get; set; }

        public E4ErrorsCondensedPresenter(IE4ErrorsView view, IE4ErrorsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Both checks run before either property is set, so a null argument leaves no
            // half-initialized presenter.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // This reads View.FasErrorViewItem, which the view leaves null whenever its controls
            // are unwrapped.
            m_fasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FasErrorViewItem);
            RegisterViewItemPresenter(m_fasErrorPresenter);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // After disconnecting, the item presenter reference is dropped; registration builds a
            // new one.
            m_fasErrorPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // DeliveryRate.Instant asks for each E4 statistic update to reach the handler without
            // delay.
            ModelDistributionOrder.Add(
                Distribution.Of(ModelProvider.E4StatisticRxID).
                To(OnE4StatisticRxReceivedHandler).
                At(DeliveryRate.Instant));            
        }

        private void OnE4StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The direct cast throws InvalidCastException if the model delivered for this ID is
            // not an IDbE4StatisticRx.
            TFDSN.IDbE4StatisticRx e4Statistic = (TFDSN.IDbE4StatisticRx)dataModel;

            // Only the Fas entry of Errors is used; any other error types in the statistic are
            // ignored here.
            m_fasErrorPresenter.SetDbData(e4Statistic.Errors[TFDSN.E4ErrorType.Fas]);
        }
    }
}
