/*
 * Presenter for a PDH muxed report view that wires framing and channel fields to Rx and Tx
 * configuration models. Which view item presenters are created and which models are subscribed
 * both depend on the Tx and Rx mappings in the layout parameter. The two switches must stay in
 * step, because the handlers call the presenters created for the same mapping. Setup handlers only
 * cache the setup and raise a flag. OnEndShipmentDelivery then pushes the cached position into the
 * channel presenters and refreshes the layout once per shipment. An E0 fractional child presenter
 * is registered in the constructor and fed from the provider's E0 model.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Connectors;


namespace Ralsanex.Protocol.Client.Telecom
{
    public class PdhMuxedReportPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// The view supplies the Framing and ChannelEntry items the presenters bind to, the E0
        /// child view, AddE0Section and UpdateLayout.
        /// </summary>
        private readonly IDecoupledPdhMuxedReportView m_view;
       
        private readonly IDsnPdhTxRxSetupReportModelProvider m_modelProvider;
        /// <summary>
        /// Both registration switches, both subscription switches and the UpdateLayout call read
        /// the Tx and Rx mappings from this parameter.
        /// </summary>
        private readonly IDecoupledPhysicalInterfaceConfigurationLayoutParam m_layoutParam;

        /// <summary>
        /// At most one of these three framing presenters is created per registration, and whichever
        /// is created binds to the same m_view.Framing item.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingPresenter;
        private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingPresenter;
        private IDbDataValidListViewItemPresenter<E4Framing> m_e4FramingPresenter;
        /// <summary>
        /// A channel presenter is created only for mappings with more than one level. The Tx
        /// presenter exists for E3E2E1, E4E3 and E4E3E2E1; the Rx presenter exists for E4E3E2E1,
        /// E3E2E1 and E4E3.
        /// </summary>
        private IDbDataValueTextViewItemPresenter m_channelEntryRxPresenter;
        private IDbDataValueTextViewItemPresenter m_channelEntryTxPresenter;

        /// <summary>
        /// These flags are raised by the setup handlers and cleared in OnEndShipmentDelivery, so
        /// several setup deliveries in one shipment cause a single channel update.
        /// </summary>
        private bool m_dsnPdhSetupRxStatusChanged;
        private bool m_dsnPdhSetupTxStatusChanged;

        /// <summary>
        /// Holds the most recent Rx setup until the end of the shipment; only its Position is read.
        /// </summary>
        private IDbDsnPdhSetup DsnPdhRxSetup
        {
            get;
            set;
        }
        private IDbDsnPdhSetup DsnPdhTxSetup
        {
            get;
            set;
        }   

        /// <summary>
        /// Five dependencies are null-checked before they are stored. The view and the model
        /// provider are also used right away to build the E0 fractional child presenter.
        /// </summary>
        public PdhMuxedReportPresenter(
            IDecoupledPdhMuxedReportView view, 
            IDsnPdhTxRxSetupReportModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IFractionalReportPresenterFactory fractionalPresenterFactory,
            IFractionalConfigurationLayoutParam fractionalConfigLayoutParam,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(
            view, 
            modelDistributionManager, 
            viewItemPresenterFactory
            )
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam"); 
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(fractionalConfigLayoutParam, "fractionalConfigLayoutParam");
            Guard.ThrowIfParamNull(fractionalPresenterFactory, "fractionalPresenterFactory");
            
            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;

            //Create and register the child view presenters
            RegisterChildPresenter(fractionalPresenterFactory.CreateE0FractionalConfigAppControlPresenter(
              m_view.E0FractionalConfigurationReportView,
              m_modelProvider.E0FractionalConfigReportModelProvider, 
              fractionalConfigLayoutParam
              )
            );
        }

        /// <summary>
        /// The Rx switch picks the framing presenter for the lowest level of the mapping. Mappings
        /// ending in E1 get E1 framing, E4E3 and E3 get E3 framing, and E4 gets E4 framing. For
        /// example, Rx E4E3 registers a channel presenter plus an E3 framing presenter, while Rx E3
        /// registers only the E3 framing presenter.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3:
                case DsnPdhMapping.E4E3E2E1:
                   // This text item is later filled with DsnPdhTxSetup.Position, with
                   // ValueTranslatorDsnPdhChannel converting it for display.
                   m_channelEntryTxPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<ITFDsnPdhPositionContainer>(
                        m_view.ChannelEntryTx, new ValueTranslatorDsnPdhChannel());
                    RegisterViewItemPresenter(m_channelEntryTxPresenter);
                   break;
                default:
                    break;
            }

            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.E4E3E2E1:
                case DsnPdhMapping.E3E2E1:

                    m_channelEntryRxPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<ITFDsnPdhPositionContainer>(
                        m_view.ChannelEntryRx, new ValueTranslatorDsnPdhChannel());

                    // Each framing presenter takes its allowed values from the ReferenceList of a
                    // newly created reference object for that framing type.
                    m_e1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E1Framing>(
                        m_view.Framing, new ValidListReferenceDsnPdhE1Framing().ReferenceList);
                    
                    RegisterViewItemPresenter(m_channelEntryRxPresenter);
                    RegisterViewItemPresenter(m_e1FramingPresenter);
                   
                    break;

                case DsnPdhMapping.E1:

                    m_e1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E1Framing>(
                        m_view.Framing, new ValidListReferenceDsnPdhE1Framing().ReferenceList);

                    RegisterViewItemPresenter(m_e1FramingPresenter);

                    break;

                case DsnPdhMapping.E4E3:

                    m_channelEntryRxPresenter = ViewItemPresenterFactory.CreateDbDataValueTextViewItemPresenter<ITFDsnPdhPositionContainer>(
                        m_view.ChannelEntryRx, new ValueTranslatorDsnPdhChannel());

                    m_e3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E3Framing>(
                        m_view.Framing, new ValidListReferenceDsnPdhE3Framing().ReferenceList);
                    
                    RegisterViewItemPresenter(m_channelEntryRxPresenter);
                    RegisterViewItemPresenter(m_e3FramingPresenter);
                    
                    break;

                case DsnPdhMapping.E3:

                    m_e3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E3Framing>(
                        m_view.Framing, new ValidListReferenceDsnPdhE3Framing().ReferenceList);
                    
                    RegisterViewItemPresenter(m_e3FramingPresenter);
                   
                    break;

                case DsnPdhMapping.E4:

                    m_e4FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E4Framing>(
                        m_view.Framing, new ValidListReferenceDsnPdhE4Framing().ReferenceList);

                    RegisterViewItemPresenter(m_e4FramingPresenter);

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The Tx setup is subscribed only for the three mappings that create
        /// m_channelEntryTxPresenter. Under any other Tx mapping the Tx flag is never raised, so
        /// OnEndShipmentDelivery never reaches the Tx channel presenter.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3:
                case DsnPdhMapping.E4E3E2E1:
                    // Instant delivery calls the handler when the model arrives. The work that
                    // touches the view waits for OnEndShipmentDelivery.
                    ModelDistributionOrder.Add(
                  Distribution
                     .Of(m_modelProvider.DsnPdhSetupTxID)
                     .To(OnPdhSetupTxChanged)
                     .At(DeliveryRate.Instant)
                 );
                    break;

                default:
                    break;
            }

            // Each Rx case subscribes exactly the models whose presenters were created for the
            // same mapping in OnRegisterViewItemPresenter. E3 and E4 get no Rx setup
            // subscription, so the layout is never updated for them.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.E4E3E2E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E1:

                       // Here the E1 mapping shares the E1 configuration and Rx setup
                       // subscriptions with the multi-level E1 mappings. As a result, its Rx setup
                       // still drives UpdateLayout even though no Rx channel presenter exists.
                       ModelDistributionOrder.Add(
                  Distribution
                     .Of(m_modelProvider.E1ConfigurationRxID)
                     .To(OnE1ConfigChanged)
                     .At(DeliveryRate.Instant)
                 );

                    ModelDistributionOrder.Add(
                  Distribution
                     .Of(m_modelProvider.DsnPdhSetupRxID)
                     .To(OnPdhSetupRxChanged)
                     .At(DeliveryRate.Instant)
                 );
                    break;

                case DsnPdhMapping.E4E3:

                    ModelDistributionOrder.Add(
                  Distribution
                     .Of(m_modelProvider.E3ConfigurationRxID)
                     .To(OnE3ConfigChanged)
                     .At(DeliveryRate.Instant)
                 );

                    ModelDistributionOrder.Add(
                  Distribution
                     .Of(m_modelProvider.DsnPdhSetupRxID)
                     .To(OnPdhSetupRxChanged)
                     .At(DeliveryRate.Instant)
                 );
                   
                    break;

                case DsnPdhMapping.E3:

                    ModelDistributionOrder.Add(
                  Distribution
                     .Of(m_modelProvider.E3ConfigurationRxID)
                     .To(OnE3ConfigChanged)
                     .At(DeliveryRate.Instant)
                 );
                    
                    break;

                case DsnPdhMapping.E4:

                    ModelDistributionOrder.Add(
                  Distribution
                     .Of(m_modelProvider.E4ConfigurationRxID)
                     .To(OnE4ConfigChanged)
                     .At(DeliveryRate.Instant)
                 );

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// This runs after the shipment's handlers and applies the setups they cached. The Rx
        /// branch runs before the Tx branch, and each branch is gated by its own flag.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if (m_dsnPdhSetupRxStatusChanged)
            {
                // Update the Channel based on the position number.
                if (m_channelEntryRxPresenter != null)
                {
                    // Only the Rx mappings E4E3E2E1, E3E2E1 and E4E3 create a
                    // channel presenter, so under E1 the setup can arrive here with this field
                    // still null and the channel update is skipped.
                    m_channelEntryRxPresenter.SetDbData(DsnPdhRxSetup.Position);
                }

                // Update the layout accordingly
                m_view.UpdateLayout(m_layoutParam.DsnPdhMappingTx, m_layoutParam.DsnPdhMappingRx);
                // Clearing the flag means the next shipment refreshes the layout only if a new Rx
                // setup arrives.
                m_dsnPdhSetupRxStatusChanged = false;
            }

            // The Tx flag is raised only by OnPdhSetupTxChanged. That handler is subscribed only
            // under Tx mappings that also create m_channelEntryTxPresenter.
            if (m_dsnPdhSetupTxStatusChanged)
            {
                 // Update the Channel based on the position number.
                    m_channelEntryTxPresenter.SetDbData(DsnPdhTxSetup.Position);
                    m_dsnPdhSetupTxStatusChanged = false;
            }
            
        }

        /// <summary>
        /// Releases the five view item presenters. The change flags and cached setup properties are
        /// left as they are.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            m_e1FramingPresenter = null;
            m_e3FramingPresenter = null;
            m_e4FramingPresenter = null;
            m_channelEntryRxPresenter = null;
            m_channelEntryTxPresenter = null;
        }

        /// <summary>
        /// The E1 Rx configuration feeds two outputs: its FractionalStatus value goes to the view's
        /// AddE0Section, and its Framing goes to the E1 framing presenter.
        /// </summary>
        private void OnE1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbE1ConfigurationRx e1RxConfig = dataModel as IDbE1ConfigurationRx;
            
            // The as-cast gives null both for a null model and for a model of another type, so
            // both cases throw here before the view is touched.
            Guard.ThrowIfTrue(e1RxConfig == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

            m_view.AddE0Section = e1RxConfig.FractionalStatus.Value;
            // m_e1FramingPresenter exists for the Rx mappings E4E3E2E1, E3E2E1 and E1,
            // exactly the ones that subscribe this handler; adding an E1 mapping to one switch but
            // not the other throws here.
            m_e1FramingPresenter.SetDbData(e1RxConfig.Framing);
        }

        /// <summary>
        /// Casts to the E3 Rx configuration and forwards only its Framing value. No fractional or
        /// layout state is changed.
        /// </summary>
        private void OnE3ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbE3ConfigurationRx e3RxConfig = dataModel as IDbE3ConfigurationRx;
            Guard.ThrowIfTrue(e3RxConfig == null, new ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));

            // Subscribed only for E4E3 and E3, the two Rx mappings that create
            // m_e3FramingPresenter.
            m_e3FramingPresenter.SetDbData(e3RxConfig.Framing);
        }

        /// <summary>
        /// Casts to the E4 Rx configuration and forwards only its Framing value to the E4 framing
        /// presenter.
        /// </summary>
        private void OnE4ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbE4ConfigurationRx e4RxConfig = dataModel as IDbE4ConfigurationRx;
            Guard.ThrowIfTrue(e4RxConfig == null, new ApplicationException("dataModel must be of type IDbE4ConfigurationRx"));

            // Subscribed only for E4, the one Rx mapping that creates m_e4FramingPresenter.
            m_e4FramingPresenter.SetDbData(e4RxConfig.Framing);
        }

        /// <summary>
        /// Caches the setup and raises the flag without touching the view. If several setups arrive
        /// in one shipment, only the last one is applied at the end of the shipment.
        /// </summary>
        private void OnPdhSetupRxChanged(IModelID modelID, IDbObject dataModel)
        {
            DsnPdhRxSetup = dataModel as IDbDsnPdhSetup;
            // The property is assigned before the check. A model of the wrong type therefore
            // leaves DsnPdhRxSetup null and throws before the flag is raised.
            Guard.ThrowIfTrue(DsnPdhRxSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));

            m_dsnPdhSetupRxStatusChanged = true;
        }

        /// <summary>
        /// Mirrors the Rx handler. The cached Tx setup's Position reaches m_channelEntryTxPresenter
        /// at the end of the shipment.
        /// </summary>
        private void OnPdhSetupTxChanged(IModelID modelID, IDbObject dataModel)
        {
            DsnPdhTxSetup = dataModel as IDbDsnPdhSetup;
            // On a wrong model type, DsnPdhTxSetup is left null and the Tx flag keeps its previous
            // value.
            Guard.ThrowIfTrue(DsnPdhTxSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));

            m_dsnPdhSetupTxStatusChanged = true;
        }
    }
}
