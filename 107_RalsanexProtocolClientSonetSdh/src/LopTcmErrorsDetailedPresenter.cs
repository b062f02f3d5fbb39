/*
 * Extends LopTcmErrorsCondensedPresenter so that each of its four error rows also manages seconds,
 * count and rate values. When the view connects, seconds and count use decimal translation, and
 * rate uses exponential translation with the receive mask.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public class LopTcmErrorsDetailedPresenter : LopTcmErrorsCondensedPresenter
    {
        /// <summary>
        /// Adds no state of its own; every argument is passed unchanged to the condensed presenter.
        /// </summary>
        public LopTcmErrorsDetailedPresenter(ILopTcmErrorsView view,
            ILopTcmErrorsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider,
                modelDistributionManager, viewItemPresenterFactory)
        {
        }

        /// <summary>
        /// Dereferences the four inherited presenter fields, so they must already be set when this
        /// hook runs; the hook is sealed, so further subclasses cannot change which values are
        /// managed.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // One translator of each kind is created here and shared by all four presenters.
            var decimalTranslator = new ValueTranslatorDecimal();
            var exponentialTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            m_loTcmOeiErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_loTcmOeiErrorPresenter.EnableCountManagement(decimalTranslator);
            m_loTcmOeiErrorPresenter.EnableRateManagement(exponentialTranslator);

            m_loTcmViolErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_loTcmViolErrorPresenter.EnableCountManagement(decimalTranslator);
            m_loTcmViolErrorPresenter.EnableRateManagement(exponentialTranslator);

            m_loTcmReiErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_loTcmReiErrorPresenter.EnableCountManagement(decimalTranslator);
            m_loTcmReiErrorPresenter.EnableRateManagement(exponentialTranslator);

            m_loTcmIecErrorPresenter.EnableSecondsManagement(decimalTranslator);
            m_loTcmIecErrorPresenter.EnableCountManagement(decimalTranslator);
            m_loTcmIecErrorPresenter.EnableRateManagement(exponentialTranslator);
        }
    }
}
