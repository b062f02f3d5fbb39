/*
 * Shows bit error statistics for two receive ports in a report. The presenter builds one error
 * view-item presenter per port from the view's P1BitErrorError and P2BitErrorError items and
 * enables seconds, count and rate display on each. It subscribes to two statistic models and
 * forwards each model's BitError entry to port 1 or port 2 respectively. Registration must come
 * before view connection, and the model handlers need the presenters that view disconnection
 * clears.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.Properties;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Pattern.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    #region Presenter

    public class PatternBertDualRxErrorsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Private Data

        /// <summary>
        /// Per-port bit error presenters, set at registration and set to null at view disconnect.
        /// </summary>
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorPresenterP1;
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_bitErrorPresenterP2;

        #endregion

        #region Private Properties

        private IPatternBertDualRxErrorsReportView View { get; set; }
        private IPatternBertDualRxErrorsReportModelProvider ModelProvider { get; set; }

        #endregion

        #region Construction

        public PatternBertDualRxErrorsReportPresenter(
            IPatternBertDualRxErrorsReportView view,
            IPatternBertDualRxErrorsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Protected Methods

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // The view's items are read here, so the view must have wrapped its controls before
            // registration.
            m_bitErrorPresenterP1 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P1BitErrorError);
            m_bitErrorPresenterP2 = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.P2BitErrorError);

            RegisterViewItemPresenter(m_bitErrorPresenterP1);
            RegisterViewItemPresenter(m_bitErrorPresenterP2);
        }

        protected sealed override void OnApplicationConnectView()
        {
            // Seconds and count share one decimal translator, and rate uses an exponential
            // translator built from MaskStrings.ExponentialFormatRx. Both instances are shared by
            // the two ports, so values on both ports are formatted the same way.
            ValueTranslatorDecimal translatorDecimal = new ValueTranslatorDecimal();
            ValueTranslatorExponential translatorExponential = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            m_bitErrorPresenterP1.EnableSecondsManagement(translatorDecimal);
            m_bitErrorPresenterP1.EnableCountManagement(translatorDecimal);
            m_bitErrorPresenterP1.EnableRateManagement(translatorExponential);

            m_bitErrorPresenterP2.EnableSecondsManagement(translatorDecimal);
            m_bitErrorPresenterP2.EnableCountManagement(translatorDecimal);
            m_bitErrorPresenterP2.EnableRateManagement(translatorExponential);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // The handlers dereference these fields, so models should only be delivered between
            // view connection and this disconnect.
            m_bitErrorPresenterP1 = null;
            m_bitErrorPresenterP2 = null;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // PatternStatisticRxID goes to the port 1 handler and PatternStatisticRx2ID to the
            // port 2 handler, each at the OneTickDelayed rate.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternStatisticRxID).To(PatternStatisticRxReceivedHandler).At(DeliveryRate.OneTickDelayed));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.PatternStatisticRx2ID).To(PatternStatisticRx2ReceivedHandler).At(DeliveryRate.OneTickDelayed));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
        }

        #endregion

        #region Private Methods

        private void PatternStatisticRxReceivedHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
        {
            // The cast throws InvalidCastException for a model that is not an
            // IDbPatternStatisticRx. Only the BitError entry of the error collection is passed on.
            IDbPatternStatisticRx patternStatistics = (IDbPatternStatisticRx)dataModel;
            m_bitErrorPresenterP1.SetDbData(patternStatistics.Errors[PatternErrorType.BitError]);
        }
        private void PatternStatisticRx2ReceivedHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
        {
            IDbPatternStatisticRx patternStatistics = (IDbPatternStatisticRx)dataModel;
            m_bitErrorPresenterP2.SetDbData(patternStatistics.Errors[PatternErrorType.BitError]);
        }

        #endregion
    }

    #endregion // Presenter
}
