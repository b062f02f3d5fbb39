/*
 * Shows BERT results by feeding a view from three model streams: a receive pattern configuration,
 * an expert-mode statistic and a receive pattern statistic, each delivered instantly to its own
 * handler. Two item presenters, one for pattern loss and one for bit errors, are created and
 * linked to their labels when view items are registered, then given value translators when the
 * view connects, so registration must run before view connection. The configuration handler copies
 * the live-receive flag onto the view. The other two handlers read that flag back and leave the
 * view untouched while it is set.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Client.Pattern.Properties;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class BertResultsReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Both item presenters exist only between view-item registration and view disconnection;
        /// outside that span these fields are null.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossPresenter;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorPresenter;

        private IBertResultsReportView View { get; set; }

        private IBertResultsReportModelProvider ModelProvider { get; set; }

        public BertResultsReportPresenter(IBertResultsReportView view, IBertResultsReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Both arguments are checked before being stored, so a null view or provider fails
            // during construction rather than later in a handler.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected override sealed void OnRegisterViewItemPresenter()
        {
            // The pattern loss presenter gets one linked label and the bit error presenter gets
            // three, matching the seconds, count and rate management each one enables in
            // OnApplicationConnectView.
            m_patternLossPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.PatternLoss);
            m_patternLossPresenter.LinkStateDependantViewItem(View.PatternLossSecondsLabel);

            m_bitErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.BitError);
            m_bitErrorPresenter.LinkStateDependantViewItem(View.BitErrorSecondsLabel);
            m_bitErrorPresenter.LinkStateDependantViewItem(View.BitErrorCountLabel);
            m_bitErrorPresenter.LinkStateDependantViewItem(View.BitErrorRateLabel);

            // Both presenters are handed to the base class only after all their labels have been
            // linked.
            RegisterViewItemPresenter(m_bitErrorPresenter);
            RegisterViewItemPresenter(m_patternLossPresenter);
        }

        protected override sealed void OnApplicationConnectView()
        {
            // One decimal translator instance serves seconds and count on both presenters; only
            // the bit error rate gets its own exponential translator built from the receive mask
            // string.
            var valueTranslatorDecimal = new ValueTranslatorDecimal();

            m_patternLossPresenter.EnableSecondsManagement(valueTranslatorDecimal);

            m_bitErrorPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            m_bitErrorPresenter.EnableCountManagement(valueTranslatorDecimal);
            m_bitErrorPresenter.EnableRateManagement(new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
        }

        protected override sealed void OnApplicationDisconnectView()
        {
            // The next OnRegisterViewItemPresenter call creates fresh presenters, so none survive
            // across view connections.
            m_patternLossPresenter = null;
            m_bitErrorPresenter = null;
        }

        protected override sealed void OnApplicationConnectModels()
        {
            // The first subscription carries the live flag; the two statistic handlers act on
            // whatever flag value the view holds when each of them runs.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternConfigurationID).To(PatternConfigurationReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.TestCaseHandlerExpertModeStatisticID).To(ExpertModeStatisticReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternStatisticRxID).To(PatternStatisticRxReceivedHandler).At(DeliveryRate.Instant));
        }

        protected override sealed void OnApplicationDisconnectModels()
        {
        }

        private void PatternConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // For any other model type the cast gives null, so a mismatched model throws here
            // rather than at the property access.
            var patternConfigurationRx = dataModel as IDbPatternConfigurationRx;
            Guard.ThrowIfParamNull(patternConfigurationRx, "patternConfigurationRx");

            View.IsRxLive = patternConfigurationRx.ReceiveLiveStatus.Value;
        }

        private void ExpertModeStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Unlike the other two handlers, a model of the wrong type is not an error here; a
            // null cast result just skips the update.
            var expertModeStatistic = dataModel as IDbExpertModeStatistic;
            if (View.IsRxLive)
            {
                return;
            }

            if (expertModeStatistic != null)
            {
                var dataState = expertModeStatistic.GlobalVerdict.State;
                // The state is checked before the value is read, and Unavailable shows Disabled,
                // the same text as None; for example, an available verdict of Crossed shows Fail.
                if (dataState == DataState.Unavailable)
                {
                    View.BertPassFailVerdict.SetAlarmStatusText(LanguageResources.Disabled);
                    return;
                }
                
                switch ((ThresholdCrossingIndication)expertModeStatistic.GlobalVerdict.Value)
                {
                    case ThresholdCrossingIndication.None:
                        View.BertPassFailVerdict.SetAlarmStatusText(LanguageResources.Disabled);
                        break;
                    case ThresholdCrossingIndication.NotCrossed:
                        View.BertPassFailVerdict.SetAlarmStatusText(LanguageResources.Pass);
                        break;
                    case ThresholdCrossingIndication.Crossed:
                        View.BertPassFailVerdict.SetAlarmStatusText(LanguageResources.Fail);
                        break;
                    default:
                        // Any indication outside None, NotCrossed and Crossed is treated as an error
                        // instead of being shown.
                        Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                        break;
                }
            }
        }

        private void PatternStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            var patternStatisticRx = dataModel as IDbPatternStatisticRx;
            // The type check comes before the live check, so a wrong model type throws even while
            // reception is live.
            Guard.ThrowIfTrue(patternStatisticRx == null, new ApplicationException("dataModel must be of type IDbPatternStatisticRx"));
            if (View.IsRxLive)
            {
                return;
            }

            // Only the Lss alarm and the BitError entry of the statistic are forwarded; other
            // alarm and error entries are not shown.
            m_patternLossPresenter.SetDbData(patternStatisticRx.Alarms[PatternAlarmType.Lss]);
            m_bitErrorPresenter.SetDbData(patternStatisticRx.Errors[PatternErrorType.BitError]);
        }
    }
}
