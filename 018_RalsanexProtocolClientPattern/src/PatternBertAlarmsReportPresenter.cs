/*
 * Drives the pattern-loss row of a BERT alarms report. It builds one alarm/error-appendage item
 * presenter around the view's PatternLossAlarm item and turns on seconds display with a decimal
 * translator. It also subscribes to the pattern Rx statistic model named by the model provider.
 * Each delivered statistic is narrowed to its Lss alarm entry and handed to that item presenter.
 * The hooks share m_patternLossPresenter: the registration hook creates it, the view-connect hook
 * and the model callback use it, and the view-disconnect hook clears it.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternBertAlarmsReportPresenter : DbModelApplicationViewPresenter
    {
        private IPatternBertAlarmsReportView View { get; set; }

        private IPatternBertAlarmsReportModelProvider ModelProvider { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view">the view for this presenter</param>
        /// <param name="modelProvider">the model provider</param>
        /// <param name="modelDistributionManagerFactory">the model distribution mgr factory</param>
        /// <param name="viewItemPresenterFactory">the view item presenter factory</param>
        public PatternBertAlarmsReportPresenter(IPatternBertAlarmsReportView view, IPatternBertAlarmsReportModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManagerFactory, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Both dependencies are checked before being stored, so a missing view or provider
            // fails at construction rather than later in a hook.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        /// <summary>
        /// Set by OnRegisterViewItemPresenter and reset to null by OnApplicationDisconnectView; the
        /// other hooks dereference it without a null check.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossPresenter = null;

        /// <see cref="DbModelApplicationViewPresenter.OnRegisterViewItemPresenter()"/>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_patternLossPresenter = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.PatternLossAlarm);
            RegisterViewItemPresenter(m_patternLossPresenter);
        }

        /// <see cref="DbModelApplicationViewPresenter.OnApplicationConnectView()"/>
        protected sealed override void OnApplicationConnectView()
        {
            ValueTranslatorDecimal valueTranslator = new ValueTranslatorDecimal();
            // Only seconds management is enabled, which matches the report section's row: one
            // value cell under a single Seconds heading.
            m_patternLossPresenter.EnableSecondsManagement(valueTranslator);
        }

        /// <summary>
        /// Override to provide for abstract connection of view related behavior.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            // Clears the shared item presenter, so a later view connect needs
            // OnRegisterViewItemPresenter to have created a new one first.
            m_patternLossPresenter = null;
        }

        /// <see cref="DbModelApplicationViewPresenter.OnApplicationConnectModels()"/>
        protected sealed override void OnApplicationConnectModels()
        {
            // Pattern status stream Rx
            ModelDistributionOrder.Add(Distribution
                                           .Of(ModelProvider.PatternStatisticRxID)
                                           .To(OnPatternAlamErrorChanged)
                                           .At(DeliveryRate.Instant));
        }

        /// <see cref="ApplicationViewPresenter.OnApplicationDisconnectModels()"/>
        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #region Pattern Alam/Error
        private void OnPatternAlamErrorChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternStatisticRx patternStatisticRx = dataModel as IDbPatternStatisticRx;
            // The as-cast yields null both for a null model and for a model of another type, so
            // either case raises an ApplicationException here instead of a null dereference below.
            Guard.ThrowIfTrue(patternStatisticRx == null, new ApplicationException("dataModel must be of type IDbPatternStatisticRx"));

            // Only the Lss entry of the Alarms collection is forwarded; other alarm types in the
            // statistic are not shown by this report.
            m_patternLossPresenter.SetDbData(patternStatisticRx.Alarms[PatternAlarmType.Lss]);
        }
        #endregion

    }
}
