using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    /// <summary>
    /// Presenter for the pattern report section. It fills the view items from the receive pattern
    /// configuration model and switches the user pattern and live traffic rows on or off.
    /// </summary>
    public class PatternReportSectionPresenter : DbModelApplicationViewPresenter
    {
        //
        // Members
        //

        private readonly IPatternReportView m_view;
        private readonly IPatternConfigurationRxModelProvider m_configurationRxModelProvider;
        private IDbDataValidListViewItemPresenter<PatternID> m_patternListPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_liveTrafficBoolPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_invertBoolPresenter;
        private IDbDataUintTextViewItemPresenter m_userPatternValueTextPresenter;



        /// <summary>
        /// Initializes a new instance of the <see cref="PatternReportSectionPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="configurationRxModelProvider">The configuration rx model provider.</param>
        /// <param name="modelDistributionManager">The model distribution manager.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public PatternReportSectionPresenter(
            IPatternReportView view,
            IPatternConfigurationRxModelProvider configurationRxModelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory
        )
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            // The parameter name passed here is "modelProvider", not the constructor's parameter
            // name, so the exception message names that.
            Guard.ThrowIfParamNull(configurationRxModelProvider, "modelProvider");

            m_view = view;
            m_configurationRxModelProvider = configurationRxModelProvider;
        }



        #region DbModelApplicationViewPresenter Overloads

        /// <summary>
        /// Called when [register view item presenter].
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The pattern list item and the live traffic and invert items are created here, after
            // the view has wrapped its controls. The view returns null for them until
            // OnWrapControlsInViewItems has run.
            m_patternListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<PatternID>(
                m_view.PatternList, new ValidListReferencePatternID().ReferenceList);

            m_liveTrafficBoolPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_view.LiveTraffic, new ValueTranslatorEnabled());

            m_invertBoolPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(
                m_view.Invert, new ValueTranslatorInverted());

            // The user pattern value is a uint shown as hexadecimal through the Hexadecimal4x2
            // mask.
            m_userPatternValueTextPresenter = ViewItemPresenterFactory.CreateDbDataUintTextViewItemPresenter(m_view.UserPatternValue, new ValueTranslatorHexadecimal(MaskStrings.Hexadecimal4x2));

            // Only registered presenters take part in the base class lifecycle. A presenter
            // created above but left out here is never managed by the base.
            RegisterViewItemPresenter(m_patternListPresenter);
            RegisterViewItemPresenter(m_liveTrafficBoolPresenter);
            RegisterViewItemPresenter(m_invertBoolPresenter);
            RegisterViewItemPresenter(m_userPatternValueTextPresenter);
        }

        /// <summary>
        /// Called when [application connect view].
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
        }

        /// <summary>
        /// Called when [application connect models].
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // Asks for the pattern configuration model at DeliveryRate.OneTickDelayed. Every delivery
            // goes to OnPatternConfigurationReceivedHandler.
            ModelDistributionOrder.Add(
                Distribution.Of(m_configurationRxModelProvider.PatternConfigurationID)
                .To(OnPatternConfigurationReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        private void OnPatternConfigurationReceivedHandler(IModelID modelId, Instrument.DatabaseTypes.IDbObject dataModel)
        {
            var dbModel = dataModel as IDbPatternConfigurationRx;
            // Any model that is not IDbPatternConfigurationRx throws here, before any presenter is
            // touched.
            Guard.ThrowIfTrue(dbModel == null, new ApplicationException("dataModel must be of type IDbPatternConfigurationRx"));

            m_invertBoolPresenter.SetDbData(dbModel.InvertedPatternStatus);
            m_liveTrafficBoolPresenter.SetDbData(dbModel.ReceiveLiveStatus);
            m_patternListPresenter.SetDbData(dbModel.Pattern);

            // Show
            if (dbModel.ReceiveLiveStatus.State == Instrument.DatabaseTypes.DataState.Editable)
                m_view.SetLiveTrafficStatusView(true);
            else
                m_view.SetLiveTrafficStatusView(false);

            // Do we need to show the UserPattern ?
            if (dbModel.Pattern.Value == PatternID.PatternUser)
            {
                m_view.ViewMode = PatternReportViewMode.WithUserPatttern;
                // The user pattern value is set only for PatternID.PatternUser. For other patterns the
                // row is hidden and keeps the last value it was given.
                m_userPatternValueTextPresenter.SetDbData(dbModel.CurrentUserPatternValue);
            }
            else
                m_view.ViewMode = PatternReportViewMode.WithoutUserPattern;
        }

        #endregion
    }
}
