using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Controls the behavior of the E4ErrorsDetailedAppControl.
    /// </summary>
    public class E4ErrorsDetailedPresenter : E4ErrorsCondensedPresenter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view">Controlled view.</param>
        /// <param name="modelProvider">Provide a an instance of the model. Creating the model cannot depend on the activation of the presenter, because the presenter can be activated/deactivated.</param>
        /// <param name="modelDistributionManager">Manages the distributors for the model's entities.</param>
        /// <param name="viewItemPresenterFactory">Factory for view items that delegate UI events to presenters.</param>
        public E4ErrorsDetailedPresenter(
                IE4ErrorsView view,
                IE4ErrorsModelProvider modelProvider,
                IModelDistributionManagerFactory modelDistributionManager,
                IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
        }

        /// <summary>
        /// Event handler. Called by the base class as a response to the connect event of the IPresenter interface.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // Seconds and count share one decimal translator, while rate uses an exponential
            // format, because error rates are shown in scientific notation.
            MaskValueTranslator<decimal> decimalTranslator = new ValueTranslatorDecimal();
            // MaskStrings.ExponentialFormatRx sets the accepted exponential pattern. Changing it
            // changes how every rate value is parsed and shown.
            MaskValueTranslator<double> exponentialTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            // The FAS row is the only row in this detailed E4 view, so it is the only one given
            // management. Sealed, so subclasses cannot change which columns are enabled.
            m_fasErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_fasErrorPresenter.EnableCountManagement(decimalTranslator);
            m_fasErrorPresenter.EnableRateManagement(exponentialTranslator);
        }
    }
}
