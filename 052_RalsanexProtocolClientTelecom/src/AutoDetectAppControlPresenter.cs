/*
 * Presents the auto-detect button: a click starts signal auto-detection and then shows the
 * auto-detect form. Each update of the injection model enables the button only when the model's
 * start operation is Editable. OnRegisterViewItemPresenter binds the view's current button item to
 * the click handler, so the view must have wrapped its controls by then, since unwrapping sets
 * that item to null. OnApplicationConnectModels subscribes the update handler to the provider's
 * injection model ID.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class AutoDetectAppControlPresenter : DbModelApplicationViewPresenter
    {
        private readonly IAutoDetectFormGetterLayoutParam m_autoDetectFormGetterLayoutParam;
        private IDbDataButtonViewItemPresenter m_autoDetectViewItemPresenter;

        private IAutoDetectModelProvider ModelProvider { get; set; }
        private IAutoDetectAppControlView View { get; set; }

        public AutoDetectAppControlPresenter(IAutoDetectAppControlView view, 
                                             IAutoDetectModelProvider modelProvider,
                                             IModelDistributionManagerFactory modelDistributionManager,
                                             IViewItemPresenterFactory viewItemPresenterFactory,
                                             IAutoDetectFormGetterLayoutParam autoDetectFormGetterLayoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // A null view, model provider or form parameter throws at construction; the two
            // factories go to the base constructor without a check here.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(autoDetectFormGetterLayoutParam, "autoDetectFormGetterLayoutParam");

            View = view;
            ModelProvider = modelProvider;
            m_autoDetectFormGetterLayoutParam = autoDetectFormGetterLayoutParam;
        }

        #region DbModelApplicationViewPresenter Overrides
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Takes the view item as it is at registration and binds its click to
            // OnAutoDetectButtonClick; the result is kept in a field and also passed to
            // RegisterViewItemPresenter.
            m_autoDetectViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.AutoDetectButtonViewItem,
                                                                                                OnAutoDetectButtonClick);
            RegisterViewItemPresenter(m_autoDetectViewItemPresenter);
        }

        protected override void OnApplicationConnectModels()
        {
            // Updates arrive as an IDbObject together with the model ID, and the handler below
            // casts them itself.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SignalAutoDetectInjectionID).To(SignalAutoDetectInjectionReceivedHandler).At(DeliveryRate.Instant));
        }
        #endregion

        private void OnAutoDetectButtonClick()
        {
            // Detection is requested before the form is shown, so it is already under way when the
            // form appears.
            ModelProvider.SignalAutoDetectInjectionOperation.StartDetection();
            m_autoDetectFormGetterLayoutParam.AutoDetectForm.ShowDialog();
        }

        private void SignalAutoDetectInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbSignalAutoDetectInjection injection = dataModel as IDbSignalAutoDetectInjection;
            // A null model or any other model type throws ApplicationException rather than being
            // skipped.
            Guard.ThrowIfTrue(injection == null, new System.ApplicationException("DataModel should be of type IDbSignalAutoDetectInjection"));

            // Any state other than Editable, for example while a detection is running, disables
            // the button, which prevents a second start.
            View.AutoDetectButtonViewItem.Enabled = (injection.StartDetectionOperation.State == DataState.Editable);
        }
    }
}
