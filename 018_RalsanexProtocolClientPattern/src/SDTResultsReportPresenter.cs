/*
 * Fills a service-disruption (SDT) results report view from three database models delivered one
 * tick late. One handler takes the injection model and sets View.IsSDTMonitored from its
 * measurement status. The other two handlers ignore their models while that flag is false. When
 * the flag is true, the statistics handler pushes five disruption times and a count into value
 * presenters. The threshold handler maps the crossing summary to a Disabled, Pass or Fail verdict
 * text. The value presenters are created and registered in OnRegisterViewItemPresenter and
 * released in OnApplicationDisconnectView.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Pattern.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class SDTResultsReportPresenter : DbModelApplicationViewPresenter
    {
        private ISDTResultsReportView View { get; set; }
        private ISDTResultsReportModelProvider ModelProvider { get; set; }
        /// <summary>
        /// These six presenters are created in OnRegisterViewItemPresenter, filled by
        /// SdtStatisticRxReceivedHandler, and set to null in OnApplicationDisconnectView.
        /// </summary>
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLongestValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeShortestValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeLastValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeAverageValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionTimeTotalValue;
        private IDbDataUlongTextViewItemPresenter m_disruptionCount;

        /// <summary>
        /// Both view and modelProvider are checked for null before being stored. The view is also
        /// handed to the base presenter.
        /// </summary>
        public SDTResultsReportPresenter(ISDTResultsReportView view, ISDTResultsReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            View = view;
            ModelProvider = modelProvider;
        }

        #region Implementation of DbModelApplicationViewPresenter

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The default-built translator serves only the disruption count. The translator built
            // with 0.001m and 3 is shared by all five disruption-time presenters.
            ValueTranslatorDecimal decTranlator = new ValueTranslatorDecimal();
            ValueTranslatorDecimal microSecTranlator=new ValueTranslatorDecimal(0.001m,3);
                
            m_disruptionTimeLongestValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(View.DisruptionTimeLongestValue, microSecTranlator);
            // Each value presenter is linked to its label, so the label follows the state of that
            // value item.
            m_disruptionTimeLongestValue.LinkStateDependantViewItem(View.DisruptionTimeLongestLabel);

            m_disruptionTimeShortestValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(View.DisruptionTimeShortestValue, microSecTranlator);
            m_disruptionTimeShortestValue.LinkStateDependantViewItem(View.DisruptionTimeShortestLabel);

            m_disruptionTimeLastValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(View.DisruptionTimeLastValue, microSecTranlator);
            m_disruptionTimeLastValue.LinkStateDependantViewItem(View.DisruptionTimeLastLabel);

            m_disruptionTimeAverageValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(View.DisruptionTimeAverageValue, microSecTranlator);
            m_disruptionTimeAverageValue.LinkStateDependantViewItem(View.DisruptionTimeAverageLabel);

            m_disruptionTimeTotalValue = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(View.DisruptionTimeTotalValue, microSecTranlator);
            m_disruptionTimeTotalValue.LinkStateDependantViewItem(View.DisruptionTimeTotalLabel);

            m_disruptionCount = ViewItemPresenterFactory.CreateDbDataUlongTextViewItemPresenter(View.DisruptionCount, decTranlator);
            m_disruptionCount.LinkStateDependantViewItem(View.DisruptionCountLabel);

            // Registration follows creation, so each registered presenter is already linked to its
            // label.
            RegisterViewItemPresenter(m_disruptionTimeLongestValue);
            RegisterViewItemPresenter(m_disruptionTimeShortestValue);
            RegisterViewItemPresenter(m_disruptionTimeLastValue);
            RegisterViewItemPresenter(m_disruptionTimeAverageValue);
            RegisterViewItemPresenter(m_disruptionTimeTotalValue);
            RegisterViewItemPresenter(m_disruptionCount);
        }

        protected sealed override void OnApplicationConnectView()
        {
        }

        /// <summary>
        /// Only the value presenters are released here. View and ModelProvider keep their
        /// references.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_disruptionTimeLongestValue = null;
            m_disruptionTimeShortestValue = null;
            m_disruptionTimeLastValue = null;
            m_disruptionTimeAverageValue = null;
            m_disruptionTimeTotalValue = null;
            m_disruptionCount = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Three models are subscribed, each delivered one tick late. The injection model sets
            // View.IsSDTMonitored, and the other two handlers act only while that flag is true.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternSdtInjectionID)
                .To(PatternSdtInjectionReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternSdtStatisticRxID)
                .To(SdtStatisticRxReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternSdtThresholdStatisticID)
                .To(SdtThresholdStatisticReceivedHandler)
                .At(DeliveryRate.OneTickDelayed));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The injection model's MeasurementStatus alone decides whether the statistics and verdict
        /// below are shown as updated.
        /// </summary>
        private void PatternSdtInjectionReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbSdtInjectionRx  sDTInjectionModel = dataModel as IDbSdtInjectionRx;
            View.IsSDTMonitored = (sDTInjectionModel.MeasurementStatus.Value);
        }

        private void SdtStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // While SDT is not monitored, the value presenters keep whatever they last received.
            if (!View.IsSDTMonitored)
                return;
            IDbSdtStatisticRx model = dataModel as IDbSdtStatisticRx;
            // A model of any other type is ignored.
            if (model != null)
            {
                // Each statistic goes to its own presenter. The five times pass through the shared
                // translator, and the count through the default one.
                m_disruptionTimeTotalValue.SetDbData(model.TotalDisruptionTime);
                m_disruptionTimeAverageValue.SetDbData(model.AverageDisruptionTime);
                m_disruptionTimeLastValue.SetDbData(model.LastDisruptionTime);
                m_disruptionTimeShortestValue.SetDbData(model.ShortestDisruptionTime);
                m_disruptionTimeLongestValue.SetDbData(model.LongestDisruptionTime);
                m_disruptionCount.SetDbData(model.TotalDisruptionCount);
            }
        }

        private void SdtThresholdStatisticReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (!View.IsSDTMonitored)
                return;
            IDbSdtThresholdStatistic model = dataModel as IDbSdtThresholdStatistic;
            if (model != null)
            {
                // None shows Disabled, NotCrossed shows Pass, and Crossed shows Fail on the
                // verdict item.
                switch (model.CrossingIndicationSummary.Value)
                {
                    case ThresholdCrossingIndication.None:
                        View.SDTPassFailVerdict.SetAlarmStatusText(LanguageResources.Disabled);
                        break;
                    case ThresholdCrossingIndication.NotCrossed:
                        View.SDTPassFailVerdict.SetAlarmStatusText(LanguageResources.Pass);
                        break;
                    case ThresholdCrossingIndication.Crossed:
                        View.SDTPassFailVerdict.SetAlarmStatusText(LanguageResources.Fail);
                        break;
                    default:
                        // Any other enum value is reported through Guard.Throw instead of leaving
                        // the verdict text as it was.
                        Guard.Throw(new Exception("Unknown ThresholdCrossingIndication value."));
                        break;
                }
            }

        }
        #endregion
    }
}
