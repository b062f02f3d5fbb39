/*
 * Shows pattern-loss and bit-error results for two receivers, P1 and P2, in four view items. Item
 * presenters are created from the view's items and registered first. On view connect they get the
 * translators that decide which figures they manage and how those are formatted. On model connect,
 * two model IDs are routed to handlers that push each receiver's statistics into its pair of
 * presenters. Both handlers use the item presenter fields, so they rely on registration having run
 * and on disconnect not yet having cleared those fields.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.UI.ViewItemPresenters;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class PatternDualRxAlarmsErrorsPresenter : DbModelApplicationViewPresenter
    {
        private IPatternDualRxAlarmsErrorsView View { get; set; }
        private IPatternDualRxAlarmsErrorsModelProvider ModelProvider { get; set; }
        

        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorPresenterP1;

        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossPresenterP2;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorPresenterP2;

        public PatternDualRxAlarmsErrorsPresenter(IPatternDualRxAlarmsErrorsView view, 
                                                  IPatternDualRxAlarmsErrorsModelProvider modelProvider, 
                                                  IModelDistributionManagerFactory modelDistributionManager,
                                                  IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Checked here because this class reads View and ModelProvider itself.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The P1 and P2 items are built by the same factory methods, and only the view item
            // passed in differs.
            m_patternLossPresenterP1 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.PatternLossP1);
            m_bitErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.BitErrorP1);

            m_patternLossPresenterP2 = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.PatternLossP2);
            m_bitErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.BitErrorP2);

            RegisterViewItemPresenter(m_patternLossPresenterP1);
            RegisterViewItemPresenter(m_bitErrorPresenterP1);
            RegisterViewItemPresenter(m_patternLossPresenterP2);
            RegisterViewItemPresenter(m_bitErrorPresenterP2);
        }

        protected sealed override void OnApplicationConnectView()
        {
            // One instance of each translator is shared by all four item presenters.
            var decimalTranslator = new ValueTranslatorDecimal();
            var exponentialTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);
            
            // The alarm presenter gets only seconds management. The error presenter also gets a
            // decimal count and a rate formatted with the receive exponential mask.
            m_patternLossPresenterP1.EnableSecondsManagement(decimalTranslator);
            m_bitErrorPresenterP1.EnableSecondsManagement(decimalTranslator);
            m_bitErrorPresenterP1.EnableCountManagement(decimalTranslator);
            m_bitErrorPresenterP1.EnableRateManagement(exponentialTranslator);

            m_patternLossPresenterP2.EnableSecondsManagement(decimalTranslator);
            m_bitErrorPresenterP2.EnableSecondsManagement(decimalTranslator);
            m_bitErrorPresenterP2.EnableCountManagement(decimalTranslator);
            m_bitErrorPresenterP2.EnableRateManagement(exponentialTranslator);

        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // Clears the references taken at registration. The handlers dereference these fields,
            // so those fields are usable only between registration and this call.
            m_patternLossPresenterP1 = null;
            m_bitErrorPresenterP1 = null;
            m_patternLossPresenterP2 = null;
            m_bitErrorPresenterP2 = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // The first receiver's model feeds the P1 items and the second receiver's model feeds
            // the P2 items, both at the Instant delivery rate.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternStatisticRxID).To(PatternStatisticRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternStatisticRx2ID).To(PatternStatisticRx2ReceivedHandler).At(DeliveryRate.Instant));
        }
        
        private void PatternStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The cast throws InvalidCastException if the delivered model is not an
            // IDbPatternStatisticRx. Only the Lss alarm and BitError entries are read.
            var patternStatisticRx = (IDbPatternStatisticRx)dataModel;
            m_patternLossPresenterP1.SetDbData(patternStatisticRx.Alarms[PatternAlarmType.Lss]);
            m_bitErrorPresenterP1.SetDbData(patternStatisticRx.Errors[PatternErrorType.BitError]);
        }

        private void PatternStatisticRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // The second receiver's model is cast to the same interface type, so its Lss and
            // BitError entries feed the P2 items in the same way.
            var patternStatisticRx2 = (IDbPatternStatisticRx)dataModel;
            m_patternLossPresenterP2.SetDbData(patternStatisticRx2.Alarms[PatternAlarmType.Lss]);
            m_bitErrorPresenterP2.SetDbData(patternStatisticRx2.Errors[PatternErrorType.BitError]);
        }
    }
}
