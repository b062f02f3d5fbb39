/*
 * Adds one button that opens a modal structure-editing form to a base presenter whose lifecycle
 * hooks are sealed, each forwarding to an empty virtual OnApp hook that subclasses can override.
 * Its own work runs before the matching hook: it subscribes to the test activation model before
 * OnAppConnectModels and registers the button before OnAppRegisterViewItemPresenter. While a test
 * runs, the button is read-only; otherwise it is editable.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Framework
{
    public class SignalStructureAreaPresenter : DbModelApplicationViewPresenter
    {
        readonly ISignalStructureAreaView m_view;
        readonly IModifyStructureFormGetterLayoutParam m_modifyStructureFormGetterLayoutParam;
        /// <summary>
        /// Source of TestActivationID, the only model this class subscribes to itself.
        /// </summary>
        readonly ISignalStructureAreaModelProvider ModelProvider;

        /// <summary>
        /// Created in OnRegisterViewItemPresenter and later updated from test activation data.
        /// </summary>
        private IDbDataButtonViewItemPresenter m_modifyStructureViewItemPresenter;

        public SignalStructureAreaPresenter(
            ISignalStructureAreaView view, 
            ISignalStructureAreaModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, 
            IViewActivationService viewActivationService, 
            IViewItemPresenterFactory viewItemPresenterFactory,
            IModifyStructureFormGetterLayoutParam modifyStructureFormGetterLayoutParam
            ) :
            base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(viewActivationService, "viewActivationService");
            Guard.ThrowIfParamNull(modifyStructureFormGetterLayoutParam, "modifyStructureFormGetterLayoutParam");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            ModelProvider = modelProvider;
            m_modifyStructureFormGetterLayoutParam = modifyStructureFormGetterLayoutParam;
        }

        protected sealed override void OnApplicationConnectView()
        {
            OnAppConnectView();
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            OnAppDisconnectView();
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Subscribed before the subclass hook, so subclasses can add their own distributions
            // after this one.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestActivationID).At(DeliveryRate.Instant).To(OnTestActivationReceivedHandler));
            OnAppConnectModels();
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            OnAppDisconnectModels();
        }

        protected sealed override void OnAllObjectsDeliveredOnce()
        {
            OnAppAllObjectsDeliveredOnce();
        }

        protected sealed override void OnBeginShipmentDelivery()
        {
            OnAppBeginShipmentDelivery();
        }

        protected sealed override void OnEndShipmentDelivery()
        {
            OnAppEndShipmentDelivery();
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The base button is created and registered before subclasses register theirs.
            m_modifyStructureViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.ModifyStructureButtonViewItem, OnModifyStructureButtonClick);
            RegisterViewItemPresenter(m_modifyStructureViewItemPresenter);
            OnAppRegisterViewItemPresenter();
        }

        protected sealed override void OnSomeObjectsPendingFirstDelivery()
        {
            OnAppSomeObjectsPendingFirstDelivery();
        }

        /// <summary>
        /// Each OnApp hook is empty here, so overriding it adds behavior without replacing what the
        /// sealed methods do.
        /// </summary>
        protected virtual void OnAppConnectView()
        {
        }

        protected virtual void OnAppDisconnectView()
        {
        }

        protected virtual void OnAppConnectModels()
        {
        }

        protected virtual void OnAppDisconnectModels()
        {
        }

        protected virtual void OnAppAllObjectsDeliveredOnce()
        {
        }

        protected virtual void OnAppBeginShipmentDelivery()
        {
        }

        protected virtual void OnAppEndShipmentDelivery()
        {
        }

        protected virtual void OnAppRegisterViewItemPresenter()
        {
        }

        protected virtual void OnAppSomeObjectsPendingFirstDelivery()
        {
        }

        void OnTestActivationReceivedHandler(IModelID id, IDbObject data)
        {
            var testActivator = data as ITestActivation;
            // Data of any other type is ignored without error.
            if (testActivator == null) return;

            // Only updates the button when the running status itself is Readonly or Editable; any
            // other state leaves the button as it was.
            if (testActivator.RunningStatus.State == DataState.Readonly ||
                testActivator.RunningStatus.State == DataState.Editable)
            {
                DbDataState modifyStructureState = new DbDataState();
                // A running test (true) makes the button Readonly; a stopped test (false) makes it
                // Editable.
                modifyStructureState.State = testActivator.RunningStatus.Value ? DataState.Readonly : DataState.Editable;
                m_modifyStructureViewItemPresenter.SetDbData(modifyStructureState);
            }
        }

        private void OnModifyStructureButtonClick()
        {
            // ShowDialog blocks until the user closes the form, which is supplied by the layout
            // parameter.
            m_modifyStructureFormGetterLayoutParam.ModifyStructureForm.ShowDialog();
        }
    }
}
