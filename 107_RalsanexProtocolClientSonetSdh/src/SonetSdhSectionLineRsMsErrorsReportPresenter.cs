/*
 * Shows four receive-side error readings of a SONET/SDH section/line report: B2 and REI come from
 * the MS statistic model, and B1 and FAS come from the RS statistic model.
 * OnRegisterViewItemPresenter creates one item presenter per view field. OnApplicationConnectView
 * gives each of them seconds, count and rate handling. OnApplicationConnectModels subscribes two
 * handlers that push each new statistic object into those item presenters. The handlers and the
 * connect step dereference the four fields, so they depend on registration having run first.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.SonetSdh 
{
	public class SonetSdhSectionLineRsMsErrorsReportPresenter : DbModelApplicationViewPresenter
	{
        /// <summary>
        /// These four fields are set only in OnRegisterViewItemPresenter and are null before that
        /// and after OnApplicationDisconnectView.
        /// </summary>
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fassErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_b1ErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_b2ErrorPresenter;
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_reilErrorPresenter;

        /// <summary>
        /// Only SonetSdhMode is read from this, and it is copied to the view when models connect.
        /// </summary>
        private ISonetSdhFeatureReportLayoutParam LayoutParam
        {
            get;
            set;
        }

        private ISonetSdhSectionLineRsMsErrorsReportView View
        {
            get;
            set;
        }

        private ISonetSdhSectionLineRsMsErrorsReportModelProvider ModelProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Only view, modelProvider and layoutParam are null-checked here; the two factories are
        /// passed to the base constructor unchecked.
        /// </summary>
        public SonetSdhSectionLineRsMsErrorsReportPresenter(ISonetSdhSectionLineRsMsErrorsReportView view,
                                ISonetSdhSectionLineRsMsErrorsReportModelProvider modelProvider,
                                IModelDistributionManagerFactory modelDistributionManagerFactory,
                                IViewItemPresenterFactory viewItemPresenterFactory,
                                ISonetSdhFeatureReportLayoutParam layoutParam)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
		{
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        /// <summary>
        /// Each item presenter wraps one view field and is then registered with the base class; the
        /// field-to-presenter pairing decides which view field each statistic reaches.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_fassErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FASError);
            m_b1ErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.B1Error);
            m_b2ErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.B2Error);
            m_reilErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.REIError);

            RegisterViewItemPresenter(m_fassErrorPresenter);
            RegisterViewItemPresenter(m_b1ErrorPresenter);
            RegisterViewItemPresenter(m_b2ErrorPresenter);
            RegisterViewItemPresenter(m_reilErrorPresenter);
        }

        protected sealed override void OnApplicationConnectView()
        {
            // One decimal translator instance is shared by every seconds and count setting below,
            // while rates use exponential formatting with the receive mask.
            ValueTranslatorDecimal bitTranslator = new ValueTranslatorDecimal();
            ValueTranslatorExponential exponentialTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            m_b2ErrorPresenter.EnableSecondsManagement(bitTranslator);
            m_b2ErrorPresenter.EnableCountManagement(bitTranslator);
            m_b2ErrorPresenter.EnableRateManagement(exponentialTranslator);

            m_reilErrorPresenter.EnableSecondsManagement(bitTranslator);
            m_reilErrorPresenter.EnableCountManagement(bitTranslator);
            m_reilErrorPresenter.EnableRateManagement(exponentialTranslator);

            m_b1ErrorPresenter.EnableSecondsManagement(bitTranslator);
            m_b1ErrorPresenter.EnableCountManagement(bitTranslator);
            m_b1ErrorPresenter.EnableRateManagement(exponentialTranslator);

            m_fassErrorPresenter.EnableSecondsManagement(bitTranslator);
            m_fassErrorPresenter.EnableCountManagement(bitTranslator);
            m_fassErrorPresenter.EnableRateManagement(exponentialTranslator);
        }

        /// <summary>
        /// Only the references are cleared here; the model subscriptions added in
        /// OnApplicationConnectModels are not removed by this method.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_fassErrorPresenter = null;

            m_b1ErrorPresenter = null;

            m_b2ErrorPresenter = null;

            m_reilErrorPresenter = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // The view gets the mode before either distribution is added, so it is in place before
            // any statistic is delivered.
            View.SonetSdhMode = LayoutParam.SonetSdhMode;
            // Each distribution routes updates of one model ID to its handler, delivered one tick
            // delayed.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.MsStatisticRxID)
                                                    .To(OnMsAlarmErrorReceivedHandler)
                                                    .At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.RsStatisticRxID)
                                                    .To(OnRsAlarmErrorReceivedHandler)
                                                    .At(DeliveryRate.OneTickDelayed));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        private void OnMsAlarmErrorReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast throws InvalidCastException if the model delivered under MsStatisticRxID is
            // not an IDbMsStatisticRx.
            IDbMsStatisticRx statistic = (IDbMsStatisticRx)dataModel;

            // Errors is indexed by the MS layer error type, so only B2 and REI are taken from the
            // MS statistic.
            m_b2ErrorPresenter.SetDbData(statistic.Errors[SdhMsLayerErrorType.B2]);
            m_reilErrorPresenter.SetDbData(statistic.Errors[SdhMsLayerErrorType.Rei]);
        }

        private void OnRsAlarmErrorReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // As with the MS handler, this cast throws if the delivered model is not an
            // IDbRsStatisticRx.
            IDbRsStatisticRx statistic = (IDbRsStatisticRx)dataModel;

            // The RS statistic feeds the B1 and FAS presenters, indexed by the RS layer error
            // type.
            m_b1ErrorPresenter.SetDbData(statistic.Errors[SdhRsLayerErrorType.B1]);
            m_fassErrorPresenter.SetDbData(statistic.Errors[SdhRsLayerErrorType.Fas]);
        }
    }
}
