/*
 * Extends the condensed presenter so the two error rows also manage seconds, count and rate. When
 * the view is connected, seconds and count are handled as decimals and rate in exponential form.
 * The same translator of each kind serves both rows.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;


namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class LopErrorsDetailedPresenter : LopErrorsCondensedPresenter
    {
        public LopErrorsDetailedPresenter(ILopErrorsView view,
                                          ILopErrorsModelProvider modelProvider,
                                          IModelDistributionManagerFactory modelDistributionManager,        
                                          IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        { }

        /// <summary>
        /// Sealed, so derived presenters cannot change which fields are managed.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            ValueTranslatorDecimal decimalTranslator = new ValueTranslatorDecimal();
            // The mask string sets the exponential format that rate values are shown and entered
            // in.
            ValueTranslatorExponential exponentialTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx); 
            // The call order is the same for both rows: seconds, then count, then rate.
            m_loBip2ErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_loBip2ErrorPresenter.EnableCountManagement(decimalTranslator);
            m_loBip2ErrorPresenter.EnableRateManagement(exponentialTranslator);
            m_loReiErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_loReiErrorPresenter.EnableCountManagement(decimalTranslator);
            m_loReiErrorPresenter.EnableRateManagement(exponentialTranslator);
        }
    }
}
