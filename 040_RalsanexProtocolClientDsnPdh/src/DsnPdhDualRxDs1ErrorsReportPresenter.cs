using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Report presenter of the DS1 errors of both receive ports in dual receive, as
    /// DsnPdhDualRxDs1AlarmsReportPresenter does for the DS1 alarms.
    /// </summary>
    public class DsnPdhDualRxDs1ErrorsReportPresenter : DbModelApplicationViewPresenter
    {
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_framingBitErrorPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_crc6ErrorPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_framingBitErrorPresenterP2;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_crc6ErrorPresenterP2;

        private IDsnPdhDualRxDs1ErrorsReportView View { get; set; }

        private IDsnPdhDualRxDs1ErrorsReportModelProvider ModelProvider { get; set; }

        public DsnPdhDualRxDs1ErrorsReportPresenter(
            IDsnPdhDualRxDs1ErrorsReportView view,
            IDsnPdhDualRxDs1ErrorsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        private void OnDs1StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDs1StatisticRx statistic = (IDbDs1StatisticRx)dataModel;
            m_framingBitErrorPresenterP1.SetDbData(statistic.Errors[Ds1ErrorType.Fbit]);
            m_crc6ErrorPresenterP1.SetDbData(statistic.Errors[Ds1ErrorType.Crc6]);
        }

        private void OnDs1StatisticRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbDs1StatisticRx statistic = (IDbDs1StatisticRx)dataModel;
            m_framingBitErrorPresenterP2.SetDbData(statistic.Errors[Ds1ErrorType.Fbit]);
            m_crc6ErrorPresenterP2.SetDbData(statistic.Errors[Ds1ErrorType.Crc6]);
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_framingBitErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1FramingBitError);
            RegisterViewItemPresenter(m_framingBitErrorPresenterP1);
            m_crc6ErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1Crc6Error);
            RegisterViewItemPresenter(m_crc6ErrorPresenterP1);
            m_framingBitErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2FramingBitError);
            RegisterViewItemPresenter(m_framingBitErrorPresenterP2);
            m_crc6ErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2Crc6Error);
            RegisterViewItemPresenter(m_crc6ErrorPresenterP2);
        }

        protected sealed override void OnApplicationConnectView()
        {
            ValueTranslatorDecimal valueTranslator = new ValueTranslatorDecimal();
            ValueTranslatorExponential rateValueTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);
            m_framingBitErrorPresenterP1.EnableSecondsManagement(valueTranslator);
            m_framingBitErrorPresenterP1.EnableCountManagement(valueTranslator);
            m_framingBitErrorPresenterP1.EnableRateManagement(rateValueTranslator);
            m_crc6ErrorPresenterP1.EnableSecondsManagement(valueTranslator);
            m_crc6ErrorPresenterP1.EnableCountManagement(valueTranslator);
            m_crc6ErrorPresenterP1.EnableRateManagement(rateValueTranslator);
            m_framingBitErrorPresenterP2.EnableSecondsManagement(valueTranslator);
            m_framingBitErrorPresenterP2.EnableCountManagement(valueTranslator);
            m_framingBitErrorPresenterP2.EnableRateManagement(rateValueTranslator);
            m_crc6ErrorPresenterP2.EnableSecondsManagement(valueTranslator);
            m_crc6ErrorPresenterP2.EnableCountManagement(valueTranslator);
            m_crc6ErrorPresenterP2.EnableRateManagement(rateValueTranslator);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_framingBitErrorPresenterP1 = null;
            m_crc6ErrorPresenterP1 = null;
            m_framingBitErrorPresenterP2 = null;
            m_crc6ErrorPresenterP2 = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1StatisticRxID).To(OnDs1StatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.Ds1StatisticRx2ID).To(OnDs1StatisticRx2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }
    }
}
