/*
 * Feeds the FAS error row of the E3 errors report from the received E3 statistics model. On
 * registration it builds one error presenter over the view's FasError item. On view connect it
 * gives that presenter translators for its seconds, count and rate values. On model connect it
 * subscribes a handler to the E3 statistic model ID from the model provider. Each delivered model
 * is cast to the E3 statistic type and its FAS error entry is handed to the presenter, so the
 * presenter field must be set before any model arrives.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>Presents the E3 errors report section.
    /// </summary>
    public class DsnPdhE3ErrorsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Private Properties
        
        private IDsnPdhE3ErrorsReportModelProvider ModelProvider { get; set; }
        private IDsnPdhE3ErrorsReportView View { get; set; }

        #endregion

        #region Private Fields

        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fasErrorPresenter;

        #endregion

        #region DsnPdhE3ErrorsReportPresenter Construction/Destruction

        /// <summary>Constructs this instance from its dependencies.
        /// </summary>
        /// <param name="view">The view for this instance object.</param>
        /// <param name="modelProvider">The model provider for this instance.</param>
        /// <param name="modelDistributionManagerFactory">The model distribution manager factory.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public DsnPdhE3ErrorsReportPresenter(
            IDsnPdhE3ErrorsReportView view,
            IDsnPdhE3ErrorsReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Checked here, although view also goes to the base constructor, because View and
            // ModelProvider are dereferenced later without further checks.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Protected Methods Implementation

        /// <summary>Hook to register view item presenters.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // View.FasError is read at this point, so the view must already have wrapped its
            // controls; if it has not, FasError is null and that is what the factory receives.
            m_fasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FasError);

            RegisterViewItemPresenter(m_fasErrorPresenter);
        }

        /// <summary>Hook for view connect logic.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // One decimal translator instance serves both seconds and count, while the rate goes
            // through an exponential translator built from MaskStrings.ExponentialFormatRx.
            ValueTranslatorDecimal decimalValueTranslator = new ValueTranslatorDecimal();
            ValueTranslatorExponential exponentialValueTranslator =
                new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            m_fasErrorPresenter.EnableSecondsManagement(decimalValueTranslator);
            m_fasErrorPresenter.EnableCountManagement(decimalValueTranslator);
            m_fasErrorPresenter.EnableRateManagement(exponentialValueTranslator);
        }

        /// <summary>Hook for view disconnect logic.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            m_fasErrorPresenter = null;
        }

        /// <summary>Hook for models connect logic.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // The handler is registered by model ID with a one-tick-delayed delivery rate, and the
            // disconnect hook below removes nothing.
            ModelDistributionOrder.Add(
                Distribution
                    .Of(ModelProvider.E3StatisticRxID)
                    .To(OnE3StatisticRxReceivedHandler)
                    .At(DeliveryRate.OneTickDelayed));
        }

        /// <summary>Hook for models disconnect logic.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            // Do Nothing.
        }

        #endregion

        #region Model Handlers

        private void OnE3StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // This is a direct cast, so a model of another type under this ID throws
            // InvalidCastException instead of being skipped.
            IDbE3StatisticRx e3StatisticRx = (IDbE3StatisticRx)dataModel;

            m_fasErrorPresenter.SetDbData(e3StatisticRx.Errors[E3ErrorType.Fas]);
        }

        #endregion
    }
}
