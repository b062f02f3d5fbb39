/*
 * Presents the modify-structure page for one SONET/SDH mapping. When the models connect, it
 * subscribes to the candidate model's content ID with instant delivery. Registering view items
 * creates a list presenter over the view's Content, restricted to a reference list of SONET/SDH
 * mappings. Received content fills that list and sets the label from the kinds of mapping
 * available. A selection in the list is written back to ContentOperation.Mapping on the same
 * candidate model. m_contentListPresenter is created in the registration hook and read in the
 * content handler, so that hook must run before content arrives.
 */
using System.Linq;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    internal class SonetSdhModifyStructurePresenter : ModifyStructurePresenter
    {
        private readonly ISingleMappingModifyStructureView m_view;
        /// <summary>
        /// Stays null until OnModifyStructureRegisterViewItemPresenter runs, and
        /// OnContentReceivedHandler dereferences it.
        /// </summary>
        private IDbDataValidListViewItemPresenter<Instrument.TFSonetSdhTypes.SonetSdhMapping> m_contentListPresenter = null; 
        private readonly ISingleMappingStructureCandidateModelProvider<Instrument.TFSonetSdhTypes.IDbSonetSdhSetupCtrl> m_structureCandidateModelProvider;

        public SonetSdhModifyStructurePresenter(ISingleMappingModifyStructureView view, ISingleMappingStructureCandidateModelProvider<Instrument.TFSonetSdhTypes.IDbSonetSdhSetupCtrl> structureCandidateModelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, structureCandidateModelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor has already received both arguments before these checks run.
            Guard.ThrowIfParamNull(structureCandidateModelProvider, "modelProvider"); 
            Guard.ThrowIfParamNull(view, "view");

            m_structureCandidateModelProvider = structureCandidateModelProvider;
            m_view = view;
        }

        protected override void OnModifyStructureApplicationConnectModels()
        {            
            // Content published under the provider's ContentId goes to OnContentReceivedHandler at
            // DeliveryRate.Instant.
            ModelDistributionOrder.Add(Distribution.Of(m_structureCandidateModelProvider.ContentId).To(OnContentReceivedHandler).At(DeliveryRate.Instant));
        }

        protected override void OnModifyStructureRegisterViewItemPresenter()
        {
            // The list is bound to m_view.Content and limited to
            // ValidListReferenceSonetSdhMappings(true).ReferenceList. Selections call
            // OnContentConnectorViewItemSelectionChanged.
            m_contentListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Instrument.TFSonetSdhTypes.SonetSdhMapping>(m_view.Content, new ValidListReferenceSonetSdhMappings(true).ReferenceList, OnContentConnectorViewItemSelectionChanged);
            RegisterViewItemPresenter(m_contentListPresenter);
        }

        private void OnContentReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // The as-cast yields null for any other object type. Guard.ThrowIfTrue then raises
            // ApplicationException, and the null check below keeps the body from running on a null
            // model.
            Instrument.TFSonetSdhTypes.IDbSonetSdhSetup structerModel = dataModel as Instrument.TFSonetSdhTypes.IDbSonetSdhSetup;
            Guard.ThrowIfTrue(structerModel == null, new System.ApplicationException("dataModel must be of type IDbSonetSdhSetup"));
            if (structerModel != null)
            {
                m_contentListPresenter.SetDbData(structerModel.Mapping);
                // The label follows the available mappings. A mix of SONET and SDH mappings gives
                // SONET_SDH, and SONET-only mappings give SONET. An empty available list raises
                // NotSupportedException, after SetDbData has already loaded the list.
                var SonetSupport = structerModel.Mapping.AvailableList.Any(Instrument.TFSonetSdhTypes.SonetSdhUtil.IsSonet);
                var SdhSupport = structerModel.Mapping.AvailableList.Any(Instrument.TFSonetSdhTypes.SonetSdhUtil.IsSdh);
                if (SonetSupport && SdhSupport)
                {
                    m_view.ContentLabel = Telecom.Properties.LanguageResources.SONET_SDH;
                }
                else if (SonetSupport)
                {
                    m_view.ContentLabel = Telecom.Properties.LanguageResources.SONET;
                }
                else if (SdhSupport)
                {
                    m_view.ContentLabel = Telecom.Properties.LanguageResources.SDH;
                }
                else
                {
                    Guard.Throw(new System.NotSupportedException("The specified SONET/SDH mapping is not supported by the SONET/SDH test application!"));
                }
            }
        }

             
        private void OnContentConnectorViewItemSelectionChanged(Instrument.TFSonetSdhTypes.SonetSdhMapping args)
        {
            // The selected mapping goes into the content operation of the same named candidate
            // model that the layout organizer gave this presenter.
            m_structureCandidateModelProvider.ContentOperation.Mapping = args; 
            
        }
    }
}
