using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Report presenter of the E1 errors of both receive ports in dual receive, as
    /// DsnPdhDualRxDs1AlarmsReportPresenter does for the DS1 alarms.
    /// </summary>
    public class DsnPdhDualRxE1ErrorsReportPresenter : DbModelApplicationViewPresenter
    {
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fasErrorPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_crc4ErrorPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_eBitErrorPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fasErrorPresenterP2;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_crc4ErrorPresenterP2;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_eBitErrorPresenterP2;

        private IDsnPdhDualRxE1ErrorsReportView View { get; set; }

        private IDsnPdhDualRxE1ErrorsReportModelProvider ModelProvider { get; set; }

        public DsnPdhDualRxE1ErrorsReportPresenter(
            IDsnPdhDualRxE1ErrorsReportView view,
            IDsnPdhDualRxE1ErrorsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        private void OnE1StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbE1StatisticRx statistic = (IDbE1StatisticRx)dataModel;
            m_fasErrorPresenterP1.SetDbData(statistic.Errors[E1ErrorType.Fas]);
            m_crc4ErrorPresenterP1.SetDbData(statistic.Errors[E1ErrorType.Crc4]);
            m_eBitErrorPresenterP1.SetDbData(statistic.Errors[E1ErrorType.EBit]);
        }

        private void OnE1StatisticRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbE1StatisticRx statistic = (IDbE1StatisticRx)dataModel;
            m_fasErrorPresenterP2.SetDbData(statistic.Errors[E1ErrorType.Fas]);
            m_crc4ErrorPresenterP2.SetDbData(statistic.Errors[E1ErrorType.Crc4]);
            m_eBitErrorPresenterP2.SetDbData(statistic.Errors[E1ErrorType.EBit]);
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_fasErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1FasError);
            RegisterViewItemPresenter(m_fasErrorPresenterP1);
            m_crc4ErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1Crc4Error);
            RegisterViewItemPresenter(m_crc4ErrorPresenterP1);
            m_eBitErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1EBitError);
            RegisterViewItemPresenter(m_eBitErrorPresenterP1);
            m_fasErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2FasError);
            RegisterViewItemPresenter(m_fasErrorPresenterP2);
            m_crc4ErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2Crc4Error);
            RegisterViewItemPresenter(m_crc4ErrorPresenterP2);
            m_eBitErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2EBitError);
            RegisterViewItemPresenter(m_eBitErrorPresenterP2);
        }

        protected sealed override void OnApplicationConnectView()
        {
            ValueTranslatorDecimal valueTranslator = new ValueTranslatorDecimal();
            ValueTranslatorExponential rateValueTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);
            m_fasErrorPresenterP1.EnableSecondsManagement(valueTranslator);
            m_fasErrorPresenterP1.EnableCountManagement(valueTranslator);
            m_fasErrorPresenterP1.EnableRateManagement(rateValueTranslator);
            m_crc4ErrorPresenterP1.EnableSecondsManagement(valueTranslator);
            m_crc4ErrorPresenterP1.EnableCountManagement(valueTranslator);
            m_crc4ErrorPresenterP1.EnableRateManagement(rateValueTranslator);
            m_eBitErrorPresenterP1.EnableSecondsManagement(valueTranslator);
            m_eBitErrorPresenterP1.EnableCountManagement(valueTranslator);
            m_eBitErrorPresenterP1.EnableRateManagement(rateValueTranslator);
            m_fasErrorPresenterP2.EnableSecondsManagement(valueTranslator);
            m_fasErrorPresenterP2.EnableCountManagement(valueTranslator);
            m_fasErrorPresenterP2.EnableRateManagement(rateValueTranslator);
            m_crc4ErrorPresenterP2.EnableSecondsManagement(valueTranslator);
            m_crc4ErrorPresenterP2.EnableCountManagement(valueTranslator);
            m_crc4ErrorPresenterP2.EnableRateManagement(rateValueTranslator);
            m_eBitErrorPresenterP2.EnableSecondsManagement(valueTranslator);
            m_eBitErrorPresenterP2.EnableCountManagement(valueTranslator);
            m_eBitErrorPresenterP2.EnableRateManagement(rateValueTranslator);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_fasErrorPresenterP1 = null;
            m_crc4ErrorPresenterP1 = null;
            m_eBitErrorPresenterP1 = null;
            m_fasErrorPresenterP2 = null;
            m_crc4ErrorPresenterP2 = null;
            m_eBitErrorPresenterP2 = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1StatisticRxID).To(OnE1StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.E1StatisticRx2ID).To(OnE1StatisticRx2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }
    }
}
