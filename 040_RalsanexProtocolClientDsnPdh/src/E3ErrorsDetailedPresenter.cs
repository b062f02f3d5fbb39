using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Class <c>E3ErrorsDetailedPresenter</c> is the presenter for the detailed (full-sized) visualizations of the E3 errors.
    /// </summary>
    public class E3ErrorsDetailedPresenter : E3ErrorsCondensedPresenter
    {
        #region constructors

        /// <summary>
        /// Method <c>E3ErrorsDetailedPresenter</c> constructs a presenter for the detailed (full-sized) visualizations of the E3 errors.
        /// </summary>
        public E3ErrorsDetailedPresenter(IE3ErrorsView view, IE3ErrorsModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) :
            base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {}

        #endregion

        #region connect/disconnect

        /// <summary>
        /// Seconds and count share one decimal translator, while the rate gets an exponential one
        /// built from the exponential mask, so rates are shown in exponent form rather than as
        /// plain decimals.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            ValueTranslatorDecimal translatorDecimal = new ValueTranslatorDecimal();
            ValueTranslatorExponential translatorExponential = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);
            
            // m_fasErrorPresenter comes from the condensed base presenter; the condensed view gets
            // none of these three fields, which are switched on only here for the detailed view.
            m_fasErrorPresenter.EnableSecondsManagement(translatorDecimal);
            m_fasErrorPresenter.EnableCountManagement(translatorDecimal);
            m_fasErrorPresenter.EnableRateManagement(translatorExponential);
        }

        #endregion
    }
}
