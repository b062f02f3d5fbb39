/*
 * Extends the condensed hop errors presenter so that, once the view is connected, both the B3 and
 * the REI row presenters manage seconds, count and rate. Seconds and count go through one shared
 * decimal translator. Rate goes through one shared exponential translator built from a mask
 * string.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Protocol.Application.ModelServices;
    
    public class HopErrorsDetailedPresenter : HopErrorsCondensedPresenter
    {
        public HopErrorsDetailedPresenter(IHopErrorsView view, IHopErrorsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
        }
        
        /// <summary>
        /// This override is sealed, so subclasses cannot change which fields are enabled. Both rows
        /// share the same two translator instances.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            ValueTranslatorDecimal                              valueTranslatorDecimal              = new ValueTranslatorDecimal();
            ValueTranslatorExponential                          valueTranslatorExponentialRate      = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            this.m_hoB3ErrorPresenter.EnableSecondsManagement       (valueTranslatorDecimal);
            this.m_hoB3ErrorPresenter.EnableCountManagement         (valueTranslatorDecimal);
            this.m_hoB3ErrorPresenter.EnableRateManagement          (valueTranslatorExponentialRate);

            this.m_hoReiErrorPresenter.EnableSecondsManagement       (valueTranslatorDecimal);
            this.m_hoReiErrorPresenter.EnableCountManagement         (valueTranslatorDecimal);
            this.m_hoReiErrorPresenter.EnableRateManagement          (valueTranslatorExponentialRate);
        }
    }
};
