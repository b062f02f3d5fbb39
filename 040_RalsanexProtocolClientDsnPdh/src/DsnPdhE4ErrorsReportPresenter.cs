/*
 * Feeds the receive-side E4 statistic model into the E4 errors report view, which shows only the
 * FAS error through a single appendage view-item presenter. The base class calls the hooks:
 * registration creates the presenter from the view's FasError item, connecting the view sets how
 * seconds, count and rate are formatted, and connecting models subscribes to the statistic. Each
 * delivered statistic passes its FAS entry to that presenter. The handler uses the presenter
 * field, so it relies on registration having run and on view disconnect not yet having cleared it.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Represents a presenter to manage the DSN PDH E4 errors.
    /// </summary>
    public class DsnPdhE4ErrorsReportPresenter : DbModelApplicationViewPresenter
    {
        #region Fields

        /// <summary>
        /// Created at registration, configured on view connect, fed by the model handler and set to
        /// null on view disconnect.
        /// </summary>
        private IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fasErrorPresenter;

        #endregion
        
        #region ctor

        public DsnPdhE4ErrorsReportPresenter(IDsnPdhE4ErrorsReportView                  view,
                                             IDsnPdhE4ErrorsReportModelProvider         modelProvider,
                                             IModelDistributionManagerFactory           modelDistributionManagerFactory,
                                             IViewItemPresenterFactory                  viewItemPresenterFactory)
                                                : base((IApplicationViewContent)view, modelDistributionManagerFactory, viewItemPresenterFactory)
        {
            // Only the view and model provider are checked here; the two factories go straight to
            // the base class.
            Guard.ThrowIfParamNull(view,          "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            //-- init references
            View          = view;
            // The provider supplies the model ID that the subscription uses.
            ModelProvider = modelProvider;
        }

        #endregion

        #region methods

        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Must run before the view-connect and model hooks, which both dereference this field.
            m_fasErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FasError);

            // Hands the presenter to the base class as one of its view item presenters.
            RegisterViewItemPresenter(m_fasErrorPresenter);
        }
        
        protected sealed override void OnApplicationConnectView()
        {
            //-- configure presenter of FAS error
            ValueTranslatorDecimal     translatorDecimal     = new ValueTranslatorDecimal();
            // Seconds and count share one decimal translator; only the rate uses exponential
            // formatting, with the Rx mask.
            ValueTranslatorExponential translatorExponential = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            m_fasErrorPresenter.EnableSecondsManagement(translatorDecimal);
            m_fasErrorPresenter.EnableCountManagement  (translatorDecimal);
            m_fasErrorPresenter.EnableRateManagement   (translatorExponential);
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            m_fasErrorPresenter = null;
        }
        
        protected sealed override void OnApplicationConnectModels()
        {
            // Delivers each update of the provider's E4 statistic model to the handler with a
            // one-tick delay.
            ModelDistributionOrder.Add
            (
                Distribution.Of(ModelProvider.E4StatisticRxID)
                            .To(OnE4StatisticRxReceivedHandler)
                            .At(DeliveryRate.OneTickDelayed)
            );
        }

        protected sealed override void OnApplicationDisconnectModels()
        {

        }

        private void OnE4StatisticRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // A model of any other type would make this cast throw InvalidCastException.
            IDbE4StatisticRx e4StatisticRx = (IDbE4StatisticRx)dataModel;

            // set presenters
            m_fasErrorPresenter.SetDbData(e4StatisticRx.Errors[E4ErrorType.Fas]);
        }

        #endregion

        #region properties

        private IDsnPdhE4ErrorsReportView                   View          { get; set; }
        private IDsnPdhE4ErrorsReportModelProvider          ModelProvider { get; set; }

        #endregion
    }

}
