namespace Ralsanex.Protocol.Client.DsnPdh
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Kernos.UI.Framework.TextInput;

    /// <summary>
    /// DS3 Errors Detailed presenter class.
    /// </summary>
    public class DS3ErrorsDetailedPresenter :
        DS3ErrorsCondensedPresenter
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="view">The controlled interface.</param>
        /// <param name="modelProvider">The subscribed element.</param>
        /// <param name="modelDistributionManager">Handles model distribution.</param>
        /// <param name="viewItemPresenterFactory">Handles the creation of ViewItems presenter</param>
        public DS3ErrorsDetailedPresenter(
            IDS3ErrorsView view, 
            IDS3ErrorsModelProvider modelProvider, 
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory):
            base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // Nothing to do.
        }

        /// <summary>
        /// Called when the ApplicationViewContent is connected to the Application View.
        /// Allow to initialize the control.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // One decimal translator instance is shared by the seconds and count columns of all
            // four rows. One exponential translator, built from the rate mask, is shared by every
            // rate column.
            ValueTranslatorDecimal valueTranslatorDecimal = new ValueTranslatorDecimal();
            ValueTranslatorExponential rateValueTranslatorExponential = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            // Enable the seconds, count and rate values
            m_cpBitErrorPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            // Count uses the same decimal translator as seconds, so both columns parse and format
            // values the same way.
            m_cpBitErrorPresenter.EnableCountManagement(valueTranslatorDecimal);
            // Rate gets the exponential translator because error rates are shown in exponent form
            // rather than as plain decimals.
            m_cpBitErrorPresenter.EnableRateManagement(rateValueTranslatorExponential);
            m_fBitErrorPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            m_fBitErrorPresenter.EnableCountManagement(valueTranslatorDecimal);
            m_fBitErrorPresenter.EnableRateManagement(rateValueTranslatorExponential);
            m_pBitErrorPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            m_pBitErrorPresenter.EnableCountManagement(valueTranslatorDecimal);
            m_pBitErrorPresenter.EnableRateManagement(rateValueTranslatorExponential);
            // FEBE is configured exactly like the three bit-error rows. Because this override is
            // sealed, subclasses cannot change which translator each column uses.
            m_febeErrorPresenter.EnableSecondsManagement(valueTranslatorDecimal);
            m_febeErrorPresenter.EnableCountManagement(valueTranslatorDecimal);
            m_febeErrorPresenter.EnableRateManagement(rateValueTranslatorExponential);
        }
    }
}
