using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Report presenter of the DS3 errors of both receive ports in dual receive, as
    /// DsnPdhDualRxDs1AlarmsReportPresenter does for the DS1 alarms.
    /// </summary>
    public class DsnPdhDualRxDs3ErrorsReportPresenter : DbModelApplicationViewPresenter
    {
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_cpBitErrorPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fBitErrorPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_pBitErrorPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_febeErrorPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_cpBitErrorPresenterP2;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fBitErrorPresenterP2;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_pBitErrorPresenterP2;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_febeErrorPresenterP2;

        private IDsnPdhDualRxDs3ErrorsReportView View { get; set; }

        private IDsnPdhDualRxDs3ErrorsReportModelProvider ModelProvider { get; set; }

        public DsnPdhDualRxDs3ErrorsReportPresenter(
            IDsnPdhDualRxDs3ErrorsReportView view,
            IDsnPdhDualRxDs3ErrorsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        private void OnDs3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDs3StatisticRx statistic = (IDbDs3StatisticRx)dataModel;
            m_cpBitErrorPresenterP1.SetDbData(statistic.Errors[Ds3ErrorType.Cbit]);
            m_fBitErrorPresenterP1.SetDbData(statistic.Errors[Ds3ErrorType.Fbit]);
            m_pBitErrorPresenterP1.SetDbData(statistic.Errors[Ds3ErrorType.Pbit]);
            m_febeErrorPresenterP1.SetDbData(statistic.Errors[Ds3ErrorType.Febe]);
        }

        private void OnDs3StatisticRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDs3StatisticRx statistic = (IDbDs3StatisticRx)dataModel;
            m_cpBitErrorPresenterP2.SetDbData(statistic.Errors[Ds3ErrorType.Cbit]);
            m_fBitErrorPresenterP2.SetDbData(statistic.Errors[Ds3ErrorType.Fbit]);
            m_pBitErrorPresenterP2.SetDbData(statistic.Errors[Ds3ErrorType.Pbit]);
            m_febeErrorPresenterP2.SetDbData(statistic.Errors[Ds3ErrorType.Febe]);
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_cpBitErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1CpBitError);
            RegisterViewItemPresenter(m_cpBitErrorPresenterP1);
            m_fBitErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1FBitError);
            RegisterViewItemPresenter(m_fBitErrorPresenterP1);
            m_pBitErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1PBitError);
            RegisterViewItemPresenter(m_pBitErrorPresenterP1);
            m_febeErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1FebeError);
            RegisterViewItemPresenter(m_febeErrorPresenterP1);
            m_cpBitErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2CpBitError);
            RegisterViewItemPresenter(m_cpBitErrorPresenterP2);
            m_fBitErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2FBitError);
            RegisterViewItemPresenter(m_fBitErrorPresenterP2);
            m_pBitErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2PBitError);
            RegisterViewItemPresenter(m_pBitErrorPresenterP2);
            m_febeErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2FebeError);
            RegisterViewItemPresenter(m_febeErrorPresenterP2);
        }

        protected sealed override void OnApplicationConnectView()
        {
            ValueTranslatorDecimal valueTranslator = new ValueTranslatorDecimal();
            ValueTranslatorExponential rateValueTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);
            m_cpBitErrorPresenterP1.EnableSecondsManagement(valueTranslator);
            m_cpBitErrorPresenterP1.EnableCountManagement(valueTranslator);
            m_cpBitErrorPresenterP1.EnableRateManagement(rateValueTranslator);
            m_fBitErrorPresenterP1.EnableSecondsManagement(valueTranslator);
            m_fBitErrorPresenterP1.EnableCountManagement(valueTranslator);
            m_fBitErrorPresenterP1.EnableRateManagement(rateValueTranslator);
            m_pBitErrorPresenterP1.EnableSecondsManagement(valueTranslator);
            m_pBitErrorPresenterP1.EnableCountManagement(valueTranslator);
            m_pBitErrorPresenterP1.EnableRateManagement(rateValueTranslator);
            m_febeErrorPresenterP1.EnableSecondsManagement(valueTranslator);
            m_febeErrorPresenterP1.EnableCountManagement(valueTranslator);
            m_febeErrorPresenterP1.EnableRateManagement(rateValueTranslator);
            m_cpBitErrorPresenterP2.EnableSecondsManagement(valueTranslator);
            m_cpBitErrorPresenterP2.EnableCountManagement(valueTranslator);
            m_cpBitErrorPresenterP2.EnableRateManagement(rateValueTranslator);
            m_fBitErrorPresenterP2.EnableSecondsManagement(valueTranslator);
            m_fBitErrorPresenterP2.EnableCountManagement(valueTranslator);
            m_fBitErrorPresenterP2.EnableRateManagement(rateValueTranslator);
            m_pBitErrorPresenterP2.EnableSecondsManagement(valueTranslator);
            m_pBitErrorPresenterP2.EnableCountManagement(valueTranslator);
            m_pBitErrorPresenterP2.EnableRateManagement(rateValueTranslator);
            m_febeErrorPresenterP2.EnableSecondsManagement(valueTranslator);
            m_febeErrorPresenterP2.EnableCountManagement(valueTranslator);
            m_febeErrorPresenterP2.EnableRateManagement(rateValueTranslator);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_cpBitErrorPresenterP1 = null;
            m_fBitErrorPresenterP1 = null;
            m_pBitErrorPresenterP1 = null;
            m_febeErrorPresenterP1 = null;
            m_cpBitErrorPresenterP2 = null;
            m_fBitErrorPresenterP2 = null;
            m_pBitErrorPresenterP2 = null;
            m_febeErrorPresenterP2 = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds3StatisticRxID).To(OnDs3StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds3StatisticRx2ID).To(OnDs3StatisticRx2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }
    }
}
