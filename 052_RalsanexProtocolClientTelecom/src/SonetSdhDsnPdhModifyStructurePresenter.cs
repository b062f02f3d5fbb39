using System;
using System.Linq;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.TopologyFeature;

using LanguageResources = Ralsanex.Protocol.Client.Telecom.Properties.LanguageResources;
using IModelReceivedHandler = Ralsanex.Protocol.Application.ModelServices.ModelReceivedHandler;
using IDistributionDescription = Ralsanex.Protocol.Application.ModelServices.IDistributionDescription;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Presenter for the modify structure page of the SonetSdh - DsnPdh application
    /// </summary>
    internal class SonetSdhDsnPdhModifyStructurePresenter : ModifyStructurePresenter
    {
        #region Private members

        /// <summary>
        /// View role to communicate with
        /// </summary>
        private readonly IDualMappingModifyStructureView m_view;
        /// <summary>
        /// Built in OnModifyStructureRegisterViewItemPresenter, so it is null until then; the
        /// received handlers dereference it and rely on registration running first.
        /// </summary>
        private IDbDataValidListViewItemPresenter<SonetSdhMapping> m_primaryContentListPresenter;
        private IDbDataValidListViewItemPresenter<DsnPdhMapping> m_secondaryContentListPresenter;
        private readonly ISonetSdhDsnPdhModifyStructureModelProvider m_structureCandidateModelProvider;
        /// <summary>
        /// Created in the constructor so its globalization processor can be set in
        /// OnModifyStructureApplicationConnectModels before its ReferenceList is read for the
        /// secondary list presenter.
        /// </summary>
        private readonly ValidListReferenceDsnPdhMappings m_dsnPdhMappingValidListReference;

        #endregion

        /// <summary>
        /// Creates a new SonetSdhDsnPdhModifyStructurePresenter
        /// </summary>
        /// <param name="view">The view of the page.</param>
        /// <param name="structureCandidateModelProvider">The provider for models needed to create the structure candidate.</param>
        /// <param name="modelDistributionManager">The model distributor to communicate with.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory used to create view item presenter.</param>
        public SonetSdhDsnPdhModifyStructurePresenter(IDualMappingModifyStructureView view, ISonetSdhDsnPdhModifyStructureModelProvider structureCandidateModelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, structureCandidateModelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor has already received these arguments, so these checks run only
            // after it returns.
            Guard.ThrowIfParamNull(structureCandidateModelProvider, "modelProvider");
            Guard.ThrowIfParamNull(view, "view");

            m_structureCandidateModelProvider = structureCandidateModelProvider;
            m_view = view;

            // Built without a globalization processor here; that is assigned once the models
            // connect.
            m_dsnPdhMappingValidListReference = new ValidListReferenceDsnPdhMappings(true, true);
        }

        /// <summary>
        /// See PresenterBase
        /// </summary>
        protected override void OnModifyStructureApplicationConnectModels()
        {
            // Both subscriptions use the same delivery rate; the handlers below fill the list
            // presenters, so they assume the presenters exist when the first model arrives.
            base.ModelDistributionOrder.Add(Distribution.Of(m_structureCandidateModelProvider.PrimaryContentId).To(OnPrimaryContentReceivedHandler).At(DeliveryRate.Instant));
            base.ModelDistributionOrder.Add(Distribution.Of(m_structureCandidateModelProvider.SecondaryContentId).To(OnSecondaryContentReceivedHandler).At(DeliveryRate.Instant));

            // Assigned here rather than in the constructor because the provider's processor is
            // read only at connect time.
            m_dsnPdhMappingValidListReference.LayerAndMappingGlobalizationProcessor = m_structureCandidateModelProvider.LayerAndMappingGlobalizationProcessor;
        }

        /// <summary>
        /// See ModifyStructurePresenter
        /// </summary>
        protected override void OnModifyStructureRegisterViewItemPresenter()
        {
            //Initialize list-presenters
            m_primaryContentListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<SonetSdhMapping>
                (m_view.PrimaryContent,
                new ValidListReferenceSonetSdhMappings().ReferenceList,
                OnPrimaryContentConnectorViewItemSelectionChanged);

            // Unlike the primary list, this reference list is the shared instance whose
            // globalization processor was set at connect time.
            m_secondaryContentListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<DsnPdhMapping>
                (m_view.SecondaryContent,
                m_dsnPdhMappingValidListReference.ReferenceList,
                OnSecondaryContentConnectorViewItemSelectionChanged);

            // register on-view presenters
            RegisterViewItemPresenter(m_primaryContentListPresenter);
            // Both list presenters are registered only after creation; registering a null
            // presenter would fail later, when data arrives.
            RegisterViewItemPresenter(m_secondaryContentListPresenter);
        }

        /// <summary>
        /// Receives the SonetSdhMapping from the instrument 
        /// </summary>
        /// <param name="modelId">The id of the received model, normally the id of this presenter.</param>
        /// <param name="dataModel">The received data.</param>
        private void OnPrimaryContentReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // A wrong model type gives null here instead of a cast exception, so the guard below
            // can report it.
            IDbSonetSdhSetup primaryContent = dataModel as IDbSonetSdhSetup;

            // If Guard throws, the null check below is only a second guard; it keeps the method
            // from dereferencing null if the guard ever returns.
            Guard.ThrowIfTrue(primaryContent == null, new ApplicationException("dataModel must be of type IDbSonetSdhSetup"));

            if (primaryContent != null)
            {
                //update the value of the view and the available mappings
                m_primaryContentListPresenter.SetDbData(primaryContent.Mapping);
                // No usable mapping list, whether empty or only None, so the label falls back to
                // the capabilities the instrument reports.
                if (primaryContent.Mapping.AvailableList.Count == 0 || (primaryContent.Mapping.AvailableList.Count == 1 && primaryContent.Mapping.AvailableList[0] == SonetSdhMapping.None))
                {
                    // With neither capability enabled, no branch runs and the label keeps its
                    // previous text.
                    bool isSonet = m_structureCandidateModelProvider.SonetSdhCapabilities.SonetEnabled;
                    bool isSdh = m_structureCandidateModelProvider.SonetSdhCapabilities.SdhEnabled;
                    if (isSonet && isSdh)
                    {
                        m_view.PrimaryContentLabel = LanguageResources.SONET_SDH;
                    }
                    else if (isSonet)
                    {
                        m_view.PrimaryContentLabel = LanguageResources.SONET;
                    }
                    else if (isSdh)
                    {
                        m_view.PrimaryContentLabel = LanguageResources.SDH;
                    }
                }
                else
                {
                    // Both flags are taken from the offered mappings; a list mixing SONET and SDH
                    // mappings gives the combined label.
                    bool isSonet = primaryContent.Mapping.AvailableList.Any(SonetSdhUtil.IsSonet);
                    bool isSdh = primaryContent.Mapping.AvailableList.Any(SonetSdhUtil.IsSdh);
                    if (isSonet && isSdh)
                    {
                        m_view.PrimaryContentLabel = LanguageResources.SONET_SDH;
                    }
                    else if (isSonet)
                    {
                        m_view.PrimaryContentLabel = LanguageResources.SONET;
                    }
                    else if (isSdh)
                    {
                        m_view.PrimaryContentLabel = LanguageResources.SDH;
                    }
                    else
                    {
                        // Reached only when the list holds entries that match neither family, for
                        // example None alongside others.
                        Guard.Throw(new NotSupportedException("The specified SONET/SDH mapping is not supported by the SONET/SDH - DSn/PDH test application!"));
                    }
                }
            }
        }

        /// <summary>
        /// Receives the DsnPdhMapping from the instrument 
        /// </summary>
        /// <param name="modelId">The id of the received model, normally the id of this presenter.</param>
        /// <param name="dataModel">The received data.</param>
        private void OnSecondaryContentReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // Same pattern as the primary handler, for the DSn/PDH layer.
            IDbDsnPdhSetup secondaryContent = dataModel as IDbDsnPdhSetup;

            // The message names the SONET/SDH type although this handler checks IDbDsnPdhSetup.
            Guard.ThrowIfTrue(secondaryContent == null, new ApplicationException("dataModel must be of type IDbSonetSdhSetup"));

            if (secondaryContent != null)
            {
                //update the value on the view and update the available mappings
                m_secondaryContentListPresenter.SetDbData(secondaryContent.Mapping);
                // Like the primary handler, this tests the single available entry against None.
                if (secondaryContent.Mapping.AvailableList.Count == 0 || (secondaryContent.Mapping.AvailableList.Count == 1 && secondaryContent.Mapping.AvailableList[0] == DsnPdhMapping.None))
                {
                    // If neither capability is enabled, the secondary label is left unchanged.
                    bool isDsn = m_structureCandidateModelProvider.DsnPdhCapabilities.DsnEnabled;
                    bool isPdh = m_structureCandidateModelProvider.DsnPdhCapabilities.PdhEnabled;
                    if (isDsn && isPdh)
                    {
                        m_view.SecondaryContentLabel = LanguageResources.DSN_PDH;
                    }
                    else if (isDsn)
                    {
                        m_view.SecondaryContentLabel = LanguageResources.DSn;
                    }
                    else if (isPdh)
                    {
                        m_view.SecondaryContentLabel = LanguageResources.PDH;
                    }
                }
                else
                {
                    // A list containing both DSn and PDH mappings selects the combined label.
                    bool isDsn = secondaryContent.Mapping.AvailableList.Any(DsnPdhUtil.IsDsn);
                    bool isPdh = secondaryContent.Mapping.AvailableList.Any(DsnPdhUtil.IsPdh);
                    if (isDsn && isPdh)
                    {
                        m_view.SecondaryContentLabel = LanguageResources.DSN_PDH;
                    }
                    else if (isDsn)
                    {
                        m_view.SecondaryContentLabel = LanguageResources.DSn;
                    }
                    else if (isPdh)
                    {
                        m_view.SecondaryContentLabel = LanguageResources.PDH;
                    }
                    else
                    {
                        // Thrown when available mappings exist but none is classed as DSn or PDH.
                        Guard.Throw(new NotSupportedException("The specified DSn/PDH mapping is not supported by the SONET/SDH - DSn/PDH test application!"));
                    }
                }
            }
        }

        /// <summary>
        /// This method is called when the user has changed the SonetSdhMapping on the view. It passes
        /// the selected mapping to the primary content operation of the structure candidate.
        /// </summary>
        /// <param name="args">The selected SonetSdhMapping.</param>
        private void OnPrimaryContentConnectorViewItemSelectionChanged(SonetSdhMapping args)
        {
            // The selection goes into the candidate operation only; nothing is sent to the
            // instrument from here.
            m_structureCandidateModelProvider.PrimaryContentOperation.Mapping = args;
        }

        /// <summary>
        /// This method is called when the user has changed the DsnPdhMapping on the view. It passes
        /// the selected mapping to the secondary content operation of the structure candidate.
        /// </summary>
        /// <param name="args">The selected DsnPdhMapping.</param>
        private void OnSecondaryContentConnectorViewItemSelectionChanged(DsnPdhMapping args)
        {
            // Stores the chosen DSn/PDH mapping on the secondary operation of the structure
            // candidate.
            m_structureCandidateModelProvider.SecondaryContentOperation.Mapping = args;
        }
    }
}
