/*
 * Connects the pattern alarm and error view to the receive-side pattern statistics record. First,
 * one item presenter is created and registered for each of the view's two view items. On view
 * connect, both get seconds formatting, and the bit-error presenter also gets count (decimal) and
 * rate (exponential) formatting. On model connect, a subscription delivers each change of the
 * statistics record instantly to a handler, which passes the loss alarm and the bit-error entry to
 * the two presenters. Disconnecting the view sets both presenters to null.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class PatternSinglePortAlarmsErrorsPresenter : DbModelApplicationViewPresenter
    {
        #region Member Variablen
        /// <summary>
        /// Both are created in OnRegisterViewItemPresenter and nulled on view disconnect. The
        /// connect-view step and the change handler dereference them, so they depend on
        /// registration having happened first.
        /// </summary>
        private IDbDataAlarmAlarmErrorAppendageViewItemPresenter m_patternLossPresenter;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorPresenter;
        #endregion

        #region Properties
        private IPatternSinglePortAlarmsErrorsView View { get; set; }
        private IPatternSinglePortAlarmsErrorsModelProvider ModelProvider { get; set; }
        #endregion

        #region Constructor
        public PatternSinglePortAlarmsErrorsPresenter(IPatternSinglePortAlarmsErrorsView view, IPatternSinglePortAlarmsErrorsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked here; the two factories go to the base
            // constructor unchecked by this code.
            Guard.ThrowIfParamNull(view, "view");									Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }
        #endregion

        #region Overrides
        protected sealed override void OnRegisterViewItemPresenter()
        {
            m_patternLossPresenter   = ViewItemPresenterFactory.CreateDbDataAlarmAlarmErrorAppendageViewItemPresenter(View.PatternLossAlarmViewItem);
            m_bitErrorPresenter      = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.BitErrorViewItem);

            RegisterViewItemPresenter(m_patternLossPresenter);
            RegisterViewItemPresenter(m_bitErrorPresenter);
        }

        protected sealed override void OnApplicationConnectView()
        {
            // A single decimal translator instance is shared by the seconds and count columns of
            // both rows.
            var valueTranslator = new ValueTranslatorDecimal();

            m_patternLossPresenter.EnableSecondsManagement(valueTranslator);

            m_bitErrorPresenter.EnableSecondsManagement(valueTranslator);
            m_bitErrorPresenter.EnableCountManagement(valueTranslator);
            // Rate alone uses an exponential translator built from the receive-side exponential
            // mask.
            m_bitErrorPresenter.EnableRateManagement(new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx));
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_patternLossPresenter   = null;
            m_bitErrorPresenter      = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Subscribes to the model ID supplied by the provider, with instant delivery to the
            // handler below.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternStatisticRxID)
                                                   .To(OnPatternAlamErrorChanged)
                                                   .At(DeliveryRate.Instant)
                                       );
        }
        #endregion

        #region Event Handling
        private void OnPatternAlamErrorChanged(IModelID modelID, IDbObject dataModel)
        {
            // The cast assumes the subscribed model always arrives as IDbPatternStatisticRx; any
            // other type throws InvalidCastException.
            var patternStatisticRxDataModel = (IDbPatternStatisticRx)dataModel;

            // Only the Lss alarm and the BitError error are displayed; all other entries in the
            // Alarms and Errors collections are ignored.
            m_patternLossPresenter.SetDbData(patternStatisticRxDataModel.Alarms  [PatternAlarmType.Lss]);
            m_bitErrorPresenter.SetDbData   (patternStatisticRxDataModel.Errors[PatternErrorType.BitError]);
        }
        #endregion
    }
}
