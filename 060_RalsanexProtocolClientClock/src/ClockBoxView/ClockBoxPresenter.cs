/*
 * Drives a clock box view from two models: the test operation supplies the clock mode, and the
 * receive-side external timing configuration supplies the interface type. Registration builds one
 * valid-list text presenter per label. Connecting the models asks for instant delivery of both IDs
 * from the model provider to their handlers. Each handler casts its object, throws on a wrong type
 * and pushes the value into its presenter; the clock-mode handler also sets the view's arrow.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Clock.ClockBoxView
{
    public class ClockBoxPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Both presenters are created at registration and used by the handlers, so deliveries
        /// depend on registration having run first.
        /// </summary>
        private IDbDataValidListTextViewItemPresenter<TestClockMode> m_clockModePresenter;
        private IDbDataValidListTextViewItemPresenter<ClockInterfaceType> m_interfacePresenter;
        private IClockBoxView View { get; set; }
        private IClockBoxModelProvider ModelProvider { get; set; }

        public ClockBoxPresenter(IClockBoxView view,
                                       IClockBoxModelProvider modelProvider,
                                       IModelDistributionManagerFactory modelDistributionManager,
                                       IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The clock mode presenter is paired with ValidListReferenceClockMode constructed with
            // true, and the interface presenter with ValidListReferenceClockInterface. Both are
            // then handed to the base through RegisterViewItemPresenter.
            m_clockModePresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter<TestClockMode>(View.ClockModeLbl, new ValidListReferenceClockMode(true));
            m_interfacePresenter = ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter<ClockInterfaceType>(View.InterfaceLbl, new ValidListReferenceClockInterface());

            RegisterViewItemPresenter(m_clockModePresenter);
            RegisterViewItemPresenter(m_interfacePresenter);
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestOperationID)
                                                    .To(OnTestOperationReceivedHandler)
                                                    .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.RxConfigurationID)
                                                    .To(OnRxConfigurationReceivedHandler)
                                                    .At(DeliveryRate.Instant));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        private void OnTestOperationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            ITestOperation testOperation = dataModel as ITestOperation;
            Guard.ThrowIfTrue(testOperation == null, new System.ApplicationException("Interface setup is null"));

            // The label is updated before the arrow, so a mode the arrow switch does not handle
            // throws only after the label already shows it.
            m_clockModePresenter.SetDbData(testOperation.ClockMode);
            View.SetupArrowForClockMode(testOperation.ClockMode.Value);
        }

        private void OnRxConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbExternalTimingConfigurationRx externalTiming = dataModel as IDbExternalTimingConfigurationRx;
            Guard.ThrowIfTrue(externalTiming == null, new System.ApplicationException("Interface setup is null"));

            // Only the interface type is read from the timing configuration. The null-cast message
            // is the same one the test operation handler uses.
            m_interfacePresenter.SetDbData(externalTiming.InterfaceType);
        }
    }
}
