using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Apresentador das exibições condensadas dos erros dos desempenho das camadas multiplex section e regeneration section.
    /// </summary>
    public class RsMsErrorsCondensedPresenter : DbModelApplicationViewPresenter
    {
        #region Construtores de instância

        /// <summary>
        /// Inicializador de instância de <see cref="RsMsErrorsCondensedPresenter"/>. 
        /// </summary>
        /// <param name="view">a visão.</param>
        /// <param name="modelProvider">o assessor dos modelos dos dados.</param>
        /// <param name="modelDistributionManager">o gerenciador de distribuição dos modelos de dados.</param>
        /// <param name="viewItemPresenterFactory">a fábrica de apresentadores dos itens de visão.</param>
        public RsMsErrorsCondensedPresenter(IRsMsErrorsView view,
            IRsMsErrorsModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only view and modelProvider are checked here. The other two arguments go to the base
            // constructor unchecked at this level.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            // View is kept in this class as IRsMsErrorsView because the item-view properties and
            // SonetSdhMode are reached through that type.
            View = view;
            ModelProvider = modelProvider;
        }

        #endregion

        #region Propriedades de instância

        /// <summary>
        /// Obtém e define a visão de <see cref="RsMsErrorsCondensedPresenter"/>.
        /// </summary>
        protected IRsMsErrorsView View
        {
            get;
            set;
        }

        /// <summary>
        /// Obtém e define o assessor de modelos de <see cref="RsMsErrorsCondensedPresenter"/>.
        /// </summary>
        protected IRsMsErrorsModelProvider ModelProvider
        {
            get;
            set;
        }

        #endregion

        #region Campos de instância

        /// <summary>
        /// o apresentador do item de visão para erros de FAS.
        /// </summary>
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_fassErrorPresenter;
        /// <summary>
        /// o apresentador do item de visão para erros de RS B1.
        /// </summary>
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_b1ErrorPresenter;
        /// <summary>
        /// o apresentador do item de visão para erros de MS B2.
        /// </summary>
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_b2ErrorPresenter;
        /// <summary>
        /// o apresentador do item de visão para erros REI-L.
        /// </summary>
        protected IDbDataErrorAlarmErrorAppendageViewItemPresenter m_reilErrorPresenter;

        #endregion

        #region Métodos de instância

        /// <summary>
        /// Procedimento obrigatório ao registro dos apresentadores do item de visão.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each field is set here and then passed to RegisterViewItemPresenter. A presenter
            // that is created but never registered is not managed by the base class.
            m_fassErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.FasSErrorViewItem);

            m_b1ErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.B1ErrorViewItem);
            m_b2ErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.B2ErrorViewItem);
            m_reilErrorPresenter = ViewItemPresenterFactory.CreateDbDataErrorAlarmErrorAppendageViewItemPresenter(View.ReiLErrorViewItem);

            RegisterViewItemPresenter(m_fassErrorPresenter);

            RegisterViewItemPresenter(m_b1ErrorPresenter);
            RegisterViewItemPresenter(m_b2ErrorPresenter);
            RegisterViewItemPresenter(m_reilErrorPresenter);
        }

        /// <summary>
        /// Procedimento obrigatório para a desconexão de visão.
        /// </summary>
        protected sealed override void OnApplicationDisconnectView()
        {
            // After this point the fields stay null until the presenters are registered again, so
            // nothing may touch them in between.
            m_fassErrorPresenter = null;

            m_b1ErrorPresenter = null;
            m_b2ErrorPresenter = null;
            m_reilErrorPresenter = null;
        }

        /// <summary>
        /// Procedimento obrigatório para a conexão de modelos.
        /// </summary>
        protected sealed override void OnApplicationConnectModels()
        {
            // The error streams use the fast delivery rate, while the setup is delivered only on
            // update, so label switching follows configuration changes rather than statistics
            // traffic.
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.MsStatisticRxID).To(OnMsAlamErrorReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.RsStatisticRxID).To(OnRsAlamErrorReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(ModelProvider.SonetSdhSetupRxID).To(SonetSdhSetupRxReceivedHandler).At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Manipula o evento de recebimento dos dados de erros e alarmes na camada multiplex section do modelo.
        /// </summary>
        /// <param name="modelID">o identificador do modelo que recebeu os dados.</param>
        /// <param name="dataModel">o modelo dos dados recebido.</param>
        private void OnMsAlamErrorReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // This cast relies on MsStatisticRxID delivering only multiplex section statistics.
            // Any other object type throws InvalidCastException here.
            var dbObject = (IDbMsStatisticRx)dataModel;

            // B2 and REI-L come from the multiplex section record, while B1 and FAS come from the
            // regeneration section record, so each presenter is only refreshed by its own stream.
            m_b2ErrorPresenter.SetDbData(dbObject.Errors[SdhMsLayerErrorType.B2]);
            m_reilErrorPresenter.SetDbData(dbObject.Errors[SdhMsLayerErrorType.Rei]);
        }

        /// <summary>
        /// Manipula o evento de recebimento dos dados de erros e alarmes na camada regeneration section do modelo.
        /// </summary>
        /// <param name="modelID">o identificador do modelo que recebeu os dados.</param>
        /// <param name="dataModel">o modelo dos dados recebido.</param>
        private void OnRsAlamErrorReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // This cast relies on RsStatisticRxID delivering only regeneration section statistics.
            // Any other object type throws InvalidCastException here.
            var dbObject = (IDbRsStatisticRx)dataModel;

            m_b1ErrorPresenter.SetDbData(dbObject.Errors[SdhRsLayerErrorType.B1]);
            m_fassErrorPresenter.SetDbData(dbObject.Errors[SdhRsLayerErrorType.Fas]);
        }

        /// <summary>
        /// Manipula o evento de recebimento da sinalização de modo do dispositivo Sonet-SDH.
        /// </summary>
        /// <param name="modelID">o identificador do modelo que recebeu os dados.</param>
        /// <param name="dataModel">o modelo dos dados recebido.</param>
        private void SonetSdhSetupRxReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            // This cast relies on SonetSdhSetupRxID delivering a setup object.
            var dbObject = (IDbSonetSdhSetup)dataModel;
            RateType rateType = dbObject.Rate.Value;

            // A rate that is neither SONET nor SDH leaves the view's mode unchanged, so the view
            // keeps the labels from the last recognised rate.
            if (SonetSdhUtil.IsSonet(rateType))
            {
                View.SonetSdhMode = SonetSdhMode.Sonet;
            }
            else if (SonetSdhUtil.IsSdh(rateType))
            {
                View.SonetSdhMode = SonetSdhMode.Sdh;
            }
        }

        #endregion
    }
}
