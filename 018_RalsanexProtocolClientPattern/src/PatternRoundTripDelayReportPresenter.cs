/*
 * Shows round-trip-delay statistics: the last, minimum, maximum and average delay through one
 * shared translator, plus successful and failed counts. It subscribes to a statistics model and a
 * unit-settings model. Each delivery updates the translator's resolution or delay unit and then
 * redraws. Redrawing is gated by m_allModelsReceivedOnce, which follows the base class's
 * all-delivered and pending callbacks. Each sealed lifecycle override ends by calling a protected
 * virtual Rtd hook, so a derived presenter such as PatternRoundTripDelayPresenter can add controls
 * and models within the same phases.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter; 

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternRoundTripDelayReportPresenter : DbModelApplicationViewPresenter
    {
        #region Protected Members

        /// <summary>
        /// The four delay presenters share m_patternRtdValueTranslator, so one change to its
        /// Resolution or DelayUnit reformats all of them on the next SetDbData.
        /// </summary>
        protected IDbDataDoubleTextViewItemPresenter m_lastPresenter;
        protected IDbDataDoubleTextViewItemPresenter m_minimumPresenter;
        protected IDbDataDoubleTextViewItemPresenter m_maximumPresenter;
        protected IDbDataDoubleTextViewItemPresenter m_averagePresenter;

        /// <summary>
        /// The counts use their own ValueTranslatorDecimal instances and are not affected by
        /// resolution or unit changes.
        /// </summary>
        protected IDbDataUintTextViewItemPresenter m_successfulPresenter;
        protected IDbDataUintTextViewItemPresenter m_failedPresenter;

        /// <summary>
        /// Created in OnRegisterViewItemPresenter, so the model handlers, which write to it without
        /// a check, must not run before registration.
        /// </summary>
        private PatternRoundTripDelayValueTranslator m_patternRtdValueTranslator;

        /// <summary>
        /// The most recently delivered statistics model. It is null until the first delivery and is
        /// read only while m_allModelsReceivedOnce is true.
        /// </summary>
        protected IDbRtdStatisticRx m_dbRtdStatisticRx;

        // Disables updates of labels until all models have been received once.
        protected bool m_allModelsReceivedOnce;

        #endregion

        #region Private Properties

        protected IPatternRoundTripDelayReportView View { get; set; }
        protected IPatternRoundTripDelayReportModelProvider ModelProvider { get; set; }

        #endregion

        #region Construction

        public PatternRoundTripDelayReportPresenter(IPatternRoundTripDelayReportView view, IPatternRoundTripDelayReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region OnRegisterViewItemPresenter

        protected sealed override void OnRegisterViewItemPresenter()
        {
			// Must be created before the presenters below, because each delay presenter receives
			// this instance.
			m_patternRtdValueTranslator = new PatternRoundTripDelayValueTranslator();
            
            m_lastPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.Last, m_patternRtdValueTranslator);
            // Each value presenter is linked to its caption label; DelayUnitLabel and CountLabel
            // are not linked to any presenter.
            m_lastPresenter.LinkStateDependantViewItem(View.LastLabel);

            m_minimumPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.Minimum, m_patternRtdValueTranslator);
            m_minimumPresenter.LinkStateDependantViewItem(View.MinimumLabel);

            m_maximumPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.Maximum, m_patternRtdValueTranslator);
            m_maximumPresenter.LinkStateDependantViewItem(View.MaximumLabel);

            m_averagePresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(View.Average, m_patternRtdValueTranslator);
            m_averagePresenter.LinkStateDependantViewItem(View.AverageLabel);

            m_successfulPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(View.Successful, new ValueTranslatorDecimal());
            m_successfulPresenter.LinkStateDependantViewItem(View.SuccessfulLabel);

            m_failedPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(View.Failed, new ValueTranslatorDecimal());
            m_failedPresenter.LinkStateDependantViewItem(View.FailedLabel);

            RegisterViewItemPresenter(m_lastPresenter);
            RegisterViewItemPresenter(m_minimumPresenter);
            RegisterViewItemPresenter(m_maximumPresenter);
            RegisterViewItemPresenter(m_averagePresenter);

            RegisterViewItemPresenter(m_successfulPresenter);
            RegisterViewItemPresenter(m_failedPresenter);
            
            // The subclass hook runs last, so derived items are registered after these six.
            OnRtdRegisterViewItemPresenter();
        }

        #endregion

        #region OnApplicationConnect

        protected sealed override void OnApplicationConnectView()
        {
            // Starts as the plain Delay text; the unit is appended once unit settings are
            // delivered.
            View.DelayUnitLabel.Text = Properties.LanguageResources.Delay;
            View.LastLabel.Text = Properties.LanguageResources.Last;
            View.MinimumLabel.Text = Properties.LanguageResources.Minimum;
            View.MaximumLabel.Text = Properties.LanguageResources.Maximum;
            View.AverageLabel.Text = Properties.LanguageResources.Average;
            View.CountLabel.Text = Properties.LanguageResources.Count;
            View.SuccessfulLabel.Text = Properties.LanguageResources.Successful;
            View.FailedLabel.Text = Properties.LanguageResources.Failed;

            OnRtdApplicationConnectView();
        }

        protected sealed override void OnApplicationConnectModels()
        {
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.RtdStatisticRxID).To(RtdStatisticRxReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.RtdUnitSettingsID).To(RtdDelayUnitSettingsReceivedHandler).At(DeliveryRate.Instant));

            // Subclass subscriptions are added after these two, so they come later in
            // ModelDistributionOrder.
            OnRtdApplicationConnectModels();
        }

        #endregion

        #region OnApplicationDisconnect

        protected sealed override void OnApplicationDisconnectView()
        {
            m_lastPresenter = null;
            m_minimumPresenter = null;
            m_maximumPresenter = null;
            m_averagePresenter = null;
            
            m_successfulPresenter = null;
            m_failedPresenter = null;
            // The subclass hook runs after the base presenters are already null.
            OnRtdApplicationDisconnectView();
        }

        #endregion

        #region OnUpdateView

        /// <summary>
        /// Deliveries before this point only stored the model and updated the translator. Setting
        /// the flag and redrawing straight away shows values as soon as the last pending model
        /// arrives. For example, if statistics arrive before unit settings, nothing is drawn until
        /// the unit settings complete the set.
        /// </summary>
        protected sealed override void OnAllObjectsDeliveredOnce()
        {
            m_allModelsReceivedOnce = true;
            UpdateRtdStatisticRxView();
        }

        protected sealed override void OnSomeObjectsPendingFirstDelivery()
        {
            // Clearing the flag freezes the shown values at their last state. m_dbRtdStatisticRx
            // is kept, and drawing resumes when every model has been delivered again.
            m_allModelsReceivedOnce = false;
        }

        #endregion

        #region OnOperationRegistration

        /// <summary>
        /// These Rtd hooks are empty by default and are called from the sealed overrides above.
        /// </summary>
        protected virtual void OnRtdRegisterViewItemPresenter()
        {
        }

        #endregion

        #region OnViewConnect

        protected virtual void OnRtdApplicationConnectView()
        {
        }
       
        #endregion

        #region OnViewDisconnect

        protected virtual void OnRtdApplicationDisconnectView()
        {
        }

        #endregion

        #region OnModelConnect

        protected virtual void OnRtdApplicationConnectModels()
        {
        }

        #endregion

        #region OnUpdateView

        protected virtual void OnUpdateRtdStatisticRxView()
        {
        }

        /// <summary>
        /// Default behaviour: finds the unit's display text in ValidListReferenceRtdUnit and
        /// rewrites DelayUnitLabel as Delay followed by that text in parentheses. This replaces the
        /// ms/us text set by the caller. If no key matches, the label keeps the caller's text.
        /// </summary>
        protected virtual void OnRtdDelayUnitSettingsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                IDbRtdUnitSettings unitSettings = (IDbRtdUnitSettings)dataModel;

                foreach (KeyValuePair<RtdUnit, string> current in new ValidListReferenceRtdUnit().ReferenceList)
                {
                    if (current.Key == unitSettings.DelayUnit.Value)
                    {
                        View.DelayUnitLabel.Text = Properties.LanguageResources.Delay + string.Format(" ({0})", current.Value);
                        break;
                    }
                }
            }
        }

        #endregion

        #region ModelReceived

        /// <summary>
        /// There is no null check: a null model throws when Resolution is read. Resolution is set
        /// before the redraw, so the values are formatted at the new resolution.
        /// </summary>
        protected void RtdStatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            m_dbRtdStatisticRx = (IDbRtdStatisticRx)dataModel;
            m_patternRtdValueTranslator.Resolution = m_dbRtdStatisticRx.Resolution.Value;
            UpdateRtdStatisticRxView();
        }

        protected void RtdDelayUnitSettingsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A null unit-settings model is ignored entirely: the translator, label and display
            // stay as they were and no redraw happens.
            if (dataModel != null)
            {
                IDbRtdUnitSettings unitSettings = (IDbRtdUnitSettings)dataModel;

                m_patternRtdValueTranslator.DelayUnit = unitSettings.DelayUnit.Value;
                // RtdUnit.ms selects UnitMs; every other unit selects UnitUs.
                View.DelayUnitLabel.Text = string.Format("{0} ({1})", Properties.LanguageResources.Delay, unitSettings.DelayUnit.Value == RtdUnit.ms ? Properties.LanguageResources.UnitMs : Properties.LanguageResources.UnitUs); 

                // The hook runs after the translator and label are set, so an override can replace
                // the label. The redraw comes last so the delay presenters reformat in the new
                // unit.
                OnRtdDelayUnitSettingsReceivedHandler(modelID, dataModel);
                UpdateRtdStatisticRxView();
            }
        }

        #endregion

        #region UpdateView

        protected void UpdateRtdStatisticRxView()
        {
            // Disable updates of labels until all models have been received once.
            if (m_allModelsReceivedOnce)
            {
                // This relies on the statistics model having been delivered before the flag was
                // set, because m_dbRtdStatisticRx is dereferenced without a check.
                m_lastPresenter.SetDbData(m_dbRtdStatisticRx.LastDelay);
                m_minimumPresenter.SetDbData(m_dbRtdStatisticRx.MinimumDelay);
                m_maximumPresenter.SetDbData(m_dbRtdStatisticRx.MaximumDelay);
                m_averagePresenter.SetDbData(m_dbRtdStatisticRx.AverageDelay);

                m_successfulPresenter.SetDbData(m_dbRtdStatisticRx.SuccessfulCount);
                m_failedPresenter.SetDbData(m_dbRtdStatisticRx.FailedCount);
            }

            // Called whether or not the flag is set, so overrides must check
            // m_allModelsReceivedOnce themselves, as PatternRoundTripDelayPresenter does.
            OnUpdateRtdStatisticRxView();

        }

        #endregion
    }
}
