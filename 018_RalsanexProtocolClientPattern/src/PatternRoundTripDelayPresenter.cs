/*
 * Adds the controls that drive a round-trip-delay measurement to the statistics report shown by
 * the base presenter: a mode list, a measure-delay toggle, a status text, a reset button and a
 * delay-unit list. The base class calls the sealed Rtd hooks in its register, connect, disconnect
 * and update phases, so this class only fills those hooks. User actions on the item presenters go
 * to callbacks that write to the injection control or the unit-settings control of the model
 * provider. Delivered injection and unit-settings models flow back into the presenters through
 * SetDbData. The status is shown only once the base's all-models-received flag is set.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternRoundTripDelayPresenter : PatternRoundTripDelayReportPresenter
    {
        #region Protected Members

        /// <summary>
        /// These presenters exist only between OnRtdRegisterViewItemPresenter and
        /// OnRtdApplicationDisconnectView, which sets them back to null.
        /// </summary>
        private IDbDataValidListViewItemPresenter<RtdMode>  m_modePresenter;
        private IDbDataBoolBooleanViewItemPresenter         m_measureDelayPresenter;

        private IDbDataValueTextViewItemPresenter           m_statusPresenter;
        private IDbDataButtonViewItemPresenter              m_resetPresenter;

        private IDbDataValidListViewItemPresenter<RtdUnit>  m_delayUnitPresenter;

        #endregion

        #region Private Properties

        /// <summary>
        /// Keeps the view and provider typed as the round-trip-delay interfaces, because the base
        /// class's View and ModelProvider properties use the narrower report interfaces.
        /// </summary>
        private IPatternRoundTripDelayView RtdView { get; set; }
        private IPatternRoundTripDelayModelProvider RtdModelProvider { get; set; }

        #endregion

        #region Construction

        public PatternRoundTripDelayPresenter(IPatternRoundTripDelayView view, IPatternRoundTripDelayModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            RtdView = view;
            RtdModelProvider = modelProvider;
        }

        #endregion

        #region OnRegisterViewItemPresenter

        /// <summary>
        /// The base registration calls this after its six statistic presenters are registered, so
        /// these items come after them in registration order.
        /// </summary>
        protected sealed override void OnRtdRegisterViewItemPresenter()
        {
            m_modePresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<RtdMode>(RtdView.Mode, new ValidListReferenceRtdMode().ReferenceList, OnRtdModeSelectionChanged);
            m_measureDelayPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(RtdView.MeasureDelay, OnMeasureDelayClicked);

            // The status is display only: no callback is passed, and the RtdState value is turned
            // into text through the RtdState valid list.
            m_statusPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<RtdState>(RtdView.Status, new ValueTranslatorEnum<RtdState>(new ValidListReferenceRtdState()));
            m_resetPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(RtdView.Reset, OnResetClicked);

            m_delayUnitPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<RtdUnit>(RtdView.Unit, new ValidListReferenceRtdUnit().ReferenceList, OnRtdDelayUnitSelectionChanged);
            
            RegisterViewItemPresenter(m_modePresenter);
            RegisterViewItemPresenter(m_measureDelayPresenter);
            
            RegisterViewItemPresenter(m_statusPresenter);
            RegisterViewItemPresenter(m_resetPresenter);

            RegisterViewItemPresenter(m_delayUnitPresenter);
        }

        #endregion

        #region OnApplicationConnect

        /// <summary>
        /// The base sets the statistic labels first, so only the captions of the added controls are
        /// set here.
        /// </summary>
        protected sealed override void OnRtdApplicationConnectView()
        {
            RtdView.RtdLabel.Text = Properties.LanguageResources.RoundTripDelay;

            RtdView.ModeLabel.Text = Properties.LanguageResources.Mode;
            RtdView.MeasureDelayLabel.Text = Properties.LanguageResources.MeasureDelay;
            
            RtdView.StatusLabel.Text = Properties.LanguageResources.Status;
            RtdView.ResetLabel.Text = Properties.LanguageResources.Reset;
        }

        protected sealed override void OnRtdApplicationConnectModels()
        {
            // Appended after the base's statistics and unit-settings subscriptions, so three
            // models in total are delivered at DeliveryRate.Instant.
            ModelDistributionOrder.Add(Distribution.Of(RtdModelProvider.RtdInjectionID).To(RtdInjectionReceivedHandler).At(DeliveryRate.Instant));
        }
        #endregion

        #region OnApplicationDisconnect

        /// <summary>
        /// RtdInjectionReceivedHandler uses these fields without null checks, so it must only run
        /// between registration and this disconnect.
        /// </summary>
        protected sealed override void OnRtdApplicationDisconnectView()
        {
            m_modePresenter = null;
            m_measureDelayPresenter = null;
            
            m_statusPresenter = null;
            m_resetPresenter = null;
            
            m_delayUnitPresenter = null;
        }

        #endregion

        #region OnUpdateView

        /// <summary>
        /// Runs at the end of every base UpdateRtdStatisticRxView, so the status refreshes together
        /// with the statistics and after each unit change.
        /// </summary>
        protected sealed override void OnUpdateRtdStatisticRxView()
        {
            // Disable updates of labels until all models have been received once.
            if (m_allModelsReceivedOnce)
            {
                m_statusPresenter.SetDbData(m_dbRtdStatisticRx.CurrentState);
            }
        }

        #endregion

        #region Operations

        /// <summary>
        /// Only writes the new mode to the injection control; the displayed selection is set
        /// separately by RtdInjectionReceivedHandler.
        /// </summary>
        private void OnRtdModeSelectionChanged(RtdMode args)
        {
            IDbRtdInjectionCtrl dbCtrl = RtdModelProvider.RtdInjectionOperation;
            dbCtrl.Mode = args;
        }

        private void OnResetClicked()
        {
            RtdModelProvider.RtdInjectionOperation.ResetStatistic();
        }

        /// <summary>
        /// Writes the toggle's value to InjectionStatus, the same property
        /// RtdInjectionReceivedHandler feeds back into this toggle.
        /// </summary>
        private void OnMeasureDelayClicked(bool value)
        {
            RtdModelProvider.RtdInjectionOperation.InjectionStatus = value;
        }

        /// <summary>
        /// Unit changes go through the unit-settings control; the label and value reformatting
        /// happen in the base handler once those settings are delivered.
        /// </summary>
        private void OnRtdDelayUnitSelectionChanged(RtdUnit args)
        {
            IDbRtdUnitSettingsCtrl rtdUnitSettingsCtrl = RtdModelProvider.RtdUnitSettingsOperation;
            rtdUnitSettingsCtrl.SetCurrentRtdUnit(args);
        }

        #endregion

        #region ModelReceived

        /// <summary>
        /// The cast throws InvalidCastException if the delivered object is not an IDbRtdInjection,
        /// and a null model fails at the first SetDbData call.
        /// </summary>
        private void RtdInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbRtdInjection dbRtdInjection = (IDbRtdInjection)dataModel;

            m_modePresenter.SetDbData(dbRtdInjection.Mode);
            m_measureDelayPresenter.SetDbData(dbRtdInjection.InjectionStatus);

            // The reset button is bound to the ResetStatisticOperation data, so its state follows
            // the model.
            m_resetPresenter.SetDbData(dbRtdInjection.ResetStatisticOperation);
        }

        /// <summary>
        /// This override replaces the base version and does not call it, so the base's valid-list
        /// lookup never rewrites the label. The label keeps the ms/us text that
        /// RtdDelayUnitSettingsReceivedHandler set just before calling here, and only the unit
        /// selector receives the new value.
        /// </summary>
        protected sealed override void OnRtdDelayUnitSettingsReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            if (dataModel != null)
            {
                IDbRtdUnitSettings unitSettings = (IDbRtdUnitSettings)dataModel;
                m_delayUnitPresenter.SetDbData(unitSettings.DelayUnit);
            }
        }

        #endregion
    }
}
