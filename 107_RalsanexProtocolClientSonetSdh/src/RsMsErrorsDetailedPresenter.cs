using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Apresentador das exibições detalhadas dos erros dos desempenho das camadas multiplex section e regeneration section.
    /// </summary>
    public class RsMsErrorsDetailedPresenter : RsMsErrorsCondensedPresenter
    {
        #region Construtores de instância

        /// <summary>
        /// Inicializador de instância de <see cref="RsMsErrorsDetailedPresenter"/>. 
        /// </summary>
        /// <param name="view">a visão.</param>
        /// <param name="modelProvider">o assessor dos modelos dos dados.</param>
        /// <param name="modelDistributionManager">o gerenciador de distribuição dos modelos de dados.</param>
        /// <param name="viewItemPresenterFactory">a fábrica de apresentadores dos itens de visão.</param>
        public RsMsErrorsDetailedPresenter(IRsMsErrorsView view,
            IRsMsErrorsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory) { }

        #endregion

        #region Métodos de instância

        /// <summary>
        /// Procedimento obrigatório para a conexão de visão.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            // One decimal translator instance is shared by the seconds and count fields of all
            // four presenters, and one exponential translator is shared by all rate fields.
            var countTranslator = new ValueTranslatorDecimal();
            // Rates use the exponential receive mask, while seconds and counts are shown as plain
            // decimals.
            var rateTranslator = new ValueTranslatorExponential(MaskStrings.ExponentialFormatRx);

            // The presenter fields are filled in the base OnRegisterViewItemPresenter, so this
            // method needs registration to have run first. Otherwise every call below throws
            // NullReferenceException.
            m_b2ErrorPresenter.EnableSecondsManagement(countTranslator);
            m_b2ErrorPresenter.EnableCountManagement(countTranslator);
            m_b2ErrorPresenter.EnableRateManagement(rateTranslator);

            m_reilErrorPresenter.EnableSecondsManagement(countTranslator);
            m_reilErrorPresenter.EnableCountManagement(countTranslator);
            m_reilErrorPresenter.EnableRateManagement(rateTranslator);

            m_b1ErrorPresenter.EnableSecondsManagement(countTranslator);
            m_b1ErrorPresenter.EnableCountManagement(countTranslator);
            m_b1ErrorPresenter.EnableRateManagement(rateTranslator);

            m_fassErrorPresenter.EnableSecondsManagement(countTranslator);
            m_fassErrorPresenter.EnableCountManagement(countTranslator);
            m_fassErrorPresenter.EnableRateManagement(rateTranslator);
        }

        #endregion
    }
}
