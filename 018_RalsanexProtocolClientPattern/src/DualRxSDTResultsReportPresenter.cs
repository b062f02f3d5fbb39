/*
 * Presents two parallel sets of disruption statistics, one per receiver side (P1 and P2 in the
 * view), plus a pass/fail verdict text for each side. When the base class calls
 * OnRegisterViewItemPresenter, item presenters for the six values per side are built, linked to
 * their labels and registered. OnApplicationConnectModels then subscribes five handlers to models
 * named by the provider, all at instant delivery. The injection handler writes the view's
 * IsSDTMonitored flag. The four statistic and threshold handlers read that flag first and do
 * nothing while it is false, so values and verdicts change only while monitoring is on.
 */
namespace Ralsanex.Protocol.Client.Pattern
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Framework.TypesBase;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;

    /// <summary>
    /// Keeps the twelve item presenters as fields because the model handlers write into them after
    /// registration; the view and model provider come from the constructor.
    /// </summary>
    public class DualRxSDTResultsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Private members

        /// <summary>
        /// First-side (P1) presenters: five time values followed by the disruption count. The
        /// fields ending in 2 repeat this set for the P2 side.
        /// </summary>
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLongestValue;

        private IDbDataUlongTextViewItemPresenter m_disruptionTimeShortestValue;

        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLastValue;

        private IDbDataUlongTextViewItemPresenter m_disruptionTimeAverageValue;

        private IDbDataUlongTextViewItemPresenter m_disruptionTimeTotalValue;

        private IDbDataUlongTextViewItemPresenter m_disruptionCount;

        /// <summary>
        /// Second-side set, filled only by SdtStatisticRx2ReceivedHandler.
        /// </summary>
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeTotalValue2;

        private IDbDataUlongTextViewItemPresenter m_disruptionTimeAverageValue2;

        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLastValue2;

        private IDbDataUlongTextViewItemPresenter m_disruptionTimeShortestValue2;

        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLongestValue2;

        private IDbDataUlongTextViewItemPresenter m_disruptionCount2;


        #endregion Private members

        /// <summary>
        /// Only view and modelProvider are null-checked here. The two factories go straight to the
        /// base constructor, and the item presenter factory is later reached through the base
        /// property ViewItemPresenterFactory.
        /// </summary>
        public DualRxSDTResultsReportPresenter(
            IDualRxSDTResultsReportView view,
            IDualRxSDTResultsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            // Kept with its report-specific type so later methods can reach the P1 and P2 items
            // and the IsSDTMonitored flag.
            this.View = view;
            this.ModelProvider = modelProvider;
        }

        #region Properties

        private IDualRxSDTResultsReportView View { get; set; }

        private IDualRxSDTResultsReportModelProvider ModelProvider { get; set; }

        #endregion Properties

        #region Protected Members

        /// <summary>
        /// Each presenter is created for a value item, and the matching label is linked to it as a
        /// state-dependent item. Only after all twelve exist are they registered with the base
        /// class.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Both translators are shared instances. The one built with 0.001m and 3 feeds the ten
            // time presenters, and the default-constructed one feeds the two count presenters.
            ValueTranslatorDecimal general2DecimalValueTranslator = new ValueTranslatorDecimal();
            ValueTranslatorDecimal digits3ValueTranslator = new ValueTranslatorDecimal(0.001m, 3);

            this.m_disruptionTimeLongestValue = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P1DisruptionTimeLongestValue, digits3ValueTranslator);
            this.m_disruptionTimeLongestValue.LinkStateDependantViewItem(this.View.P1DisruptionTimeLongestLabel);

            this.m_disruptionTimeShortestValue = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P1DisruptionTimeShortestValue, digits3ValueTranslator);
            this.m_disruptionTimeShortestValue.LinkStateDependantViewItem(this.View.P1DisruptionTimeShortestLabel);

            this.m_disruptionTimeLastValue = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P1DisruptionTimeLastValue, digits3ValueTranslator);
            this.m_disruptionTimeLastValue.LinkStateDependantViewItem(this.View.P1DisruptionTimeLastLabel);

            this.m_disruptionTimeAverageValue = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P1DisruptionTimeAverageValue, digits3ValueTranslator);
            this.m_disruptionTimeAverageValue.LinkStateDependantViewItem(this.View.P1DisruptionTimeAverageLabel);

            this.m_disruptionTimeTotalValue = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P1DisruptionTimeTotalValue, digits3ValueTranslator);
            this.m_disruptionTimeTotalValue.LinkStateDependantViewItem(this.View.P1DisruptionTimeTotalLabel);

            // The count uses the default translator, not the one given to the time values.
            this.m_disruptionCount = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P1DisruptionCount, general2DecimalValueTranslator);
            this.m_disruptionCount.LinkStateDependantViewItem(this.View.P1DisruptionCountLabel);

            // The P2 block creates its presenters in the reverse order of P1 (total first, longest
            // last). Each call names its own view item and label, so the order does not change the
            // bindings.
            this.m_disruptionTimeTotalValue2 = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P2DisruptionTimeTotalValue, digits3ValueTranslator);
            this.m_disruptionTimeTotalValue2.LinkStateDependantViewItem(this.View.P2DisruptionTimeTotalLabel);

            this.m_disruptionTimeAverageValue2 = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P2DisruptionTimeAverageValue, digits3ValueTranslator);
            this.m_disruptionTimeAverageValue2.LinkStateDependantViewItem(this.View.P2DisruptionTimeAverageLabel);

            this.m_disruptionTimeLastValue2 = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P2DisruptionTimeLastValue, digits3ValueTranslator);
            this.m_disruptionTimeLastValue2.LinkStateDependantViewItem(this.View.P2DisruptionTimeLastLabel);

            this.m_disruptionTimeShortestValue2 = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P2DisruptionTimeShortestValue, digits3ValueTranslator);
            this.m_disruptionTimeShortestValue2.LinkStateDependantViewItem(this.View.P2DisruptionTimeShortestLabel);

            this.m_disruptionTimeLongestValue2 = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P2DisruptionTimeLongestValue, digits3ValueTranslator);
            this.m_disruptionTimeLongestValue2.LinkStateDependantViewItem(this.View.P2DisruptionTimeLongestLabel);

            this.m_disruptionCount2 = this.ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(this.View.P2DisruptionCount, general2DecimalValueTranslator);
            this.m_disruptionCount2.LinkStateDependantViewItem(this.View.P2DisruptionCountLabel);     

            // Only presenters passed to RegisterViewItemPresenter are handed to the base class. A
            // new value item therefore needs a creation step above and a registration here.
            this.RegisterViewItemPresenter(this.m_disruptionTimeLongestValue);
            this.RegisterViewItemPresenter(this.m_disruptionTimeShortestValue);
            this.RegisterViewItemPresenter(this.m_disruptionTimeLastValue);
            this.RegisterViewItemPresenter(this.m_disruptionTimeAverageValue);
            this.RegisterViewItemPresenter(this.m_disruptionTimeTotalValue);
            this.RegisterViewItemPresenter(this.m_disruptionCount);
            this.RegisterViewItemPresenter(this.m_disruptionTimeTotalValue2);
            this.RegisterViewItemPresenter(this.m_disruptionTimeAverageValue2);
            this.RegisterViewItemPresenter(this.m_disruptionTimeLastValue2);
            this.RegisterViewItemPresenter(this.m_disruptionTimeShortestValue2);
            this.RegisterViewItemPresenter(this.m_disruptionTimeLongestValue2);
            this.RegisterViewItemPresenter(this.m_disruptionCount2);
        }

        protected sealed override void OnApplicationConnectView()
        {
        }

        /// <summary>
        /// Releases the presenter references. The handlers use these fields without null checks, so
        /// they must not run after this point.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            this.m_disruptionTimeLongestValue = null;

            this.m_disruptionTimeShortestValue = null;

            this.m_disruptionTimeLastValue = null;

            this.m_disruptionTimeAverageValue = null;

            this.m_disruptionTimeTotalValue = null;

            this.m_disruptionTimeTotalValue2 = null;

            this.m_disruptionTimeAverageValue2 = null;

            this.m_disruptionTimeLastValue2 = null;

            this.m_disruptionTimeShortestValue2 = null;

            this.m_disruptionTimeLongestValue2 = null;

            this.m_disruptionCount2 = null;            
        }

        /// <summary>
        /// Adds five subscriptions: one for the injection model that drives IsSDTMonitored, and a
        /// statistic model and a threshold model for each side. Each ID comes from the model
        /// provider and is paired with one private handler at instant delivery rate.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            this.ModelDistributionOrder.Add(Distribution.Of(this.ModelProvider.PatternSdtInjectionID).To(PatternSdtInjectionReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(this.ModelProvider.PatternSdtStatisticRxID).To(SdtStatisticRxReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(this.ModelProvider.PatternSdtThresholdStatisticID).To(SdtThresholdStatisticReceivedHandler).At(DeliveryRate.Instant));

            // The second side has its own statistic and threshold IDs, but its handlers cast to
            // the same data interfaces as the first side.
            this.ModelDistributionOrder.Add(Distribution.Of(this.ModelProvider.PatternSdtStatisticRx2ID).To(SdtStatisticRx2ReceivedHandler).At(DeliveryRate.Instant));
            this.ModelDistributionOrder.Add(Distribution.Of(this.ModelProvider.PatternSdtThresholdStatisticRx2ID).To(SdtThresholdStatistic2ReceivedHandler).At(DeliveryRate.Instant));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #endregion Protected Members

        #region Private methods

        /// <summary>
        /// Checks IsSDTMonitored first. When it is false, the update is dropped rather than kept,
        /// so the displayed values stay as they were until a later model arrives while monitoring
        /// is on.
        /// </summary>
        private void SdtStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (!this.View.IsSDTMonitored)
            {
                return;
            }

            // A model of any other type is ignored. Otherwise the six raw values are pushed one
            // after another into the P1 presenters, and formatting is left to the translators
            // chosen at registration.
            var typeCastedData = dataModel as IDbSdtStatisticRx;
            if (typeCastedData != null)
            {
                this.m_disruptionTimeTotalValue.SetDbData(typeCastedData.TotalDisruptionTime);
                this.m_disruptionTimeAverageValue.SetDbData(typeCastedData.AverageDisruptionTime);
                this.m_disruptionTimeLastValue.SetDbData(typeCastedData.LastDisruptionTime);
                this.m_disruptionTimeShortestValue.SetDbData(typeCastedData.ShortestDisruptionTime);
                this.m_disruptionTimeLongestValue.SetDbData(typeCastedData.LongestDisruptionTime);
                this.m_disruptionCount.SetDbData(typeCastedData.TotalDisruptionCount);
            }
        }

        /// <summary>
        /// Follows the same flow as SdtStatisticRxReceivedHandler. It casts the second-side model
        /// to the same IDbSdtStatisticRx interface and writes into the fields ending in 2.
        /// </summary>
        private void SdtStatisticRx2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (!this.View.IsSDTMonitored)
            {
                return;
            }

            var typeCastedData = dataModel as IDbSdtStatisticRx;
            if (typeCastedData != null)
            {
                this.m_disruptionTimeTotalValue2.SetDbData(typeCastedData.TotalDisruptionTime);
                this.m_disruptionTimeAverageValue2.SetDbData(typeCastedData.AverageDisruptionTime);
                this.m_disruptionTimeLastValue2.SetDbData(typeCastedData.LastDisruptionTime);
                this.m_disruptionTimeShortestValue2.SetDbData(typeCastedData.ShortestDisruptionTime);
                this.m_disruptionTimeLongestValue2.SetDbData(typeCastedData.LongestDisruptionTime);
                this.m_disruptionCount2.SetDbData(typeCastedData.TotalDisruptionCount);
            }
        }

        /// <summary>
        /// Sets the P1 verdict text from the threshold summary. Unlike the statistics handlers, it
        /// writes directly to a view item rather than through an item presenter.
        /// </summary>
        private void SdtThresholdStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (!this.View.IsSDTMonitored)
            {
                return;
            }

            // A model that is not an IDbSdtThresholdStatistic leaves the current verdict text
            // unchanged.
            var typeCastedData = dataModel as IDbSdtThresholdStatistic;
            if (typeCastedData != null)
            {
                // Each of the three known indications maps to one localized verdict text: None
                // to Disabled, NotCrossed to Pass, and Crossed to Fail.
                switch (typeCastedData.CrossingIndicationSummary.Value)
                {
                   case ThresholdCrossingIndication.None:
                        this.View.P1SDTPassFailVerdict.SetAlarmStatusText(Properties.LanguageResources.Disabled);
                        break;
                      case ThresholdCrossingIndication.NotCrossed:
                        this.View.P1SDTPassFailVerdict.SetAlarmStatusText(Properties.LanguageResources.Pass);
                        break;
                      case ThresholdCrossingIndication.Crossed:
                        this.View.P1SDTPassFailVerdict.SetAlarmStatusText(Properties.LanguageResources.Fail);
                        break;
                    // Any value outside the three handled cases goes to Guard.Throw. A newly added
                    // indication therefore needs its own case here and in the P2 handler.
                    default:
                        Guard.Throw(new System.Exception("Unknown ThresholdCrossingIndication value."));
                        break;
                }
            }
        }

        /// <summary>
        /// Mirrors the P1 threshold handler with the same three-way mapping and the same failure on
        /// unknown values, but writes into P2SDTPassFailVerdict.
        /// </summary>
        private void SdtThresholdStatistic2ReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (!this.View.IsSDTMonitored)
            {
                return;
            }

            var typeCastedData = dataModel as IDbSdtThresholdStatistic;
            if (typeCastedData != null)
            {
                switch (typeCastedData.CrossingIndicationSummary.Value)
                {
                    case ThresholdCrossingIndication.None:
                        this.View.P2SDTPassFailVerdict.SetAlarmStatusText(Properties.LanguageResources.Disabled);
                        break;
                    case ThresholdCrossingIndication.NotCrossed:
                        this.View.P2SDTPassFailVerdict.SetAlarmStatusText(Properties.LanguageResources.Pass);
                        break;
                    case ThresholdCrossingIndication.Crossed:
                        this.View.P2SDTPassFailVerdict.SetAlarmStatusText(Properties.LanguageResources.Fail);
                        break;
                    default:
                        Guard.Throw(new System.Exception("Unknown ThresholdCrossingIndication value."));
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the flag that gates the four other handlers from the injection model's
        /// MeasurementStatus. It is the only shown writer of IsSDTMonitored and, unlike the other
        /// handlers, is not gated itself.
        /// </summary>
        private void PatternSdtInjectionReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var sdtInjectionDB = dataModel as IDbSdtInjectionRx;
            
            // A false status here stops all later statistic and verdict updates for both sides
            // until a true status arrives.
            this.View.IsSDTMonitored = sdtInjectionDB.MeasurementStatus.Value;
        }

        #endregion

      }
}
