/*
 * Binds a receive-side configuration view to DsnPdh and electrical connector models, and shows
 * only the controls that fit the mapping in m_layoutParam.DsnPdhMappingTx.
 * OnRegisterViewItemPresenter creates the view item presenters for that mapping, and
 * OnApplicationConnectModels subscribes to the matching models. Model callbacks push incoming
 * values into those presenters, while user edits go back through the model provider's operation
 * objects. A DsnPdh setup arrival only raises a flag; OnEndShipmentDelivery later consumes it to
 * set captions and layout once per delivery. OnApplicationDisconnectModels drops every presenter
 * and the mapping list, so the callbacks depend on registration and connection having run first.
 */
using System;
using System.Text;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DualRxDsnPdhMuxedConfigurationPresenter : DbModelApplicationViewPresenter
    {
        #region Private member variables

        /// <summary>
        /// Takes labels, captions, layout updates and the enabled state of the fractional controls
        /// directly, outside the presenters.
        /// </summary>
        private readonly IDualRxDSnPDHMuxedAppControlView m_view;
        /// <summary>
        /// Supplies the model IDs for subscriptions and the operation objects that user edits are
        /// written to.
        /// </summary>
        private readonly IDualRxMuxedSetupModelProvider m_modelProvider;

        /// <summary>
        /// Of the presenter fields below, only those needed by the current mapping are created, so
        /// the rest stay null; each callback touches only the fields its mapping creates.
        /// </summary>
        private IDbDataValidListViewItemPresenter<Ds3Framing> m_primaryDs3FramingPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_primaryDs1FramingPresenter;
        private IDbDataValidListViewItemPresenter<E1Framing> m_secondaryE1FramingPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_secondaryDs1FramingPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_primaryLineCodingPresenter;
        private IDbDataDsnPdhChannelViewItemPresenter m_secondaryChannelEntryPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_fractionalStatusPresenter;
        private IDbDataButtonViewItemPresenter m_fractionalConfigPresenter;
        /// <summary>
        /// DsnPdhMappingTx chooses both the presenters that are created and the models that are
        /// subscribed, so the two switch statements on it have to stay in step.
        /// </summary>
        private readonly ITxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;
        /// <summary>
        /// Supplies the dialog that the fractional configuration button opens.
        /// </summary>
        private readonly IFractionalConfigurationFormGetterLayoutParam m_fractionalLayoutParam;
        /// <summary>
        /// Created on connect and cleared on disconnect; it turns the raw mapping value into the
        /// text of the mapping label.
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_validListReferenceDsnPdhMappings = null;

        /// <summary>
        /// Last setup received, read by OnEndShipmentDelivery for the position, the mapping text
        /// and the layout.
        /// </summary>
        private IDbDsnPdhSetup DsnPdhSetup { get; set; }

        /// <summary>
        /// Set when a DsnPdh setup arrives and cleared once OnEndShipmentDelivery has applied it,
        /// so several arrivals in one delivery produce one relabel.
        /// </summary>
        private bool m_dsnPdhSetupStatusChanged;

        #endregion private member variables

        #region public interface 

        /// <summary>
        /// Checks four of its arguments for null and stores them; modelDistributionManager and
        /// viewItemPresenterFactory go straight to the base class without a local check.
        /// </summary>
        public DualRxDsnPdhMuxedConfigurationPresenter(IDualRxDSnPDHMuxedAppControlView view, IDualRxMuxedSetupModelProvider modelProvider, 
                                                        IModelDistributionManagerFactory modelDistributionManager, ITxPhysicalInterfaceConfigurationLayoutParam layoutParam,
                                                        IViewItemPresenterFactory viewItemPresenterFactory,
                                                        IFractionalConfigurationFormGetterLayoutParam fractionalConfigFormGetterLayoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(fractionalConfigFormGetterLayoutParam, "fractionalConfigFormGetterLayoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
            m_fractionalLayoutParam = fractionalConfigFormGetterLayoutParam;
        }

        #endregion

        #region MvpApplicationViewPresenter Hooks

        protected override void OnRegisterViewItemPresenter()
        {
            // A mapping outside these four cases creates no presenters at all.
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                // The fractional DS3 mapping with Ds1 tributaries uses every control: line coding,
                // DS3 framing, channel entry, Ds1 framing in the secondary slot, and the
                // fractional status and button.
                case DsnPdhMapping.Ds3Ds1:
                    {
                        m_primaryLineCodingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.PrimaryLineCoding, ((ValidListReferenceLineCoding)new ValidListReferenceLineCoding()).ReferenceList, OnPrimaryLineCodingViewItemSelectionChanged);
                        m_primaryLineCodingPresenter.LinkStateDependantViewItem(m_view.PrimaryLineCodingLabel);

                        m_primaryDs3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds3Framing>(m_view.PrimaryFraming, ((ValidListReference<Ds3Framing>)new ValidListReferenceDsnPdhDs3Framing()).ReferenceList, OnDs3FramingSelectionChanged);
                        m_primaryDs3FramingPresenter.LinkStateDependantViewItem(m_view.PrimaryFramingLabel);

                        // The channel presenter also gets the factory's data state helper and user
                        // blocker, and it reports picks through OnDsnPdhChannelStatusChanged.
                        m_secondaryChannelEntryPresenter = ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntryRx, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, OnDsnPdhChannelStatusChanged);
                        m_secondaryChannelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelEntryRxLabel);
                        m_secondaryDs1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Framing>(m_view.SecondaryFraming, ((ValidListReference<Ds1Framing>)new ValidListReferenceDsnPdhDs1Framing()).ReferenceList, OnDs1FramingSelectionChanged);
                        m_secondaryDs1FramingPresenter.LinkStateDependantViewItem(m_view.SecondaryFramingLabel);

                        // The status callback writes to the Ds1 operation here; the Ds3E1 case
                        // wires the same view item to the E1 operation.
                        m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus, OnDs1FractionalStatusChanged);
                        m_fractionalConfigPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig, OnFractionalConfigClicked);

                        RegisterViewItemPresenter(m_primaryLineCodingPresenter);
                        RegisterViewItemPresenter(m_primaryDs3FramingPresenter);
                        RegisterViewItemPresenter(m_secondaryChannelEntryPresenter);
                        RegisterViewItemPresenter(m_secondaryDs1FramingPresenter);
                        RegisterViewItemPresenter(m_fractionalStatusPresenter);
                        RegisterViewItemPresenter(m_fractionalConfigPresenter);
                        break;
                    }
                // Same layout as Ds3Ds1, except that SecondaryFraming holds an E1Framing list and
                // the fractional status writes to the E1 configuration.
                case DsnPdhMapping.Ds3E1:
                    {
                        m_primaryLineCodingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.PrimaryLineCoding, ((ValidListReferenceLineCoding)new ValidListReferenceLineCoding()).ReferenceList, OnPrimaryLineCodingViewItemSelectionChanged);
                        m_primaryLineCodingPresenter.LinkStateDependantViewItem(m_view.PrimaryLineCodingLabel);

                        m_primaryDs3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds3Framing>(m_view.PrimaryFraming, ((ValidListReference<Ds3Framing>)new ValidListReferenceDsnPdhDs3Framing()).ReferenceList, OnDs3FramingSelectionChanged);
                        m_primaryDs3FramingPresenter.LinkStateDependantViewItem(m_view.PrimaryFramingLabel);

                        m_secondaryChannelEntryPresenter = ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntryRx, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, OnDsnPdhChannelStatusChanged);
                        m_secondaryChannelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelEntryRxLabel);

                        m_secondaryE1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E1Framing>(m_view.SecondaryFraming, ((ValidListReference<E1Framing>)new ValidListReferenceDsnPdhE1Framing()).ReferenceList, OnE1FramingSelectionChanged);
                        m_secondaryE1FramingPresenter.LinkStateDependantViewItem(m_view.SecondaryFramingLabel);

                        m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus, OnE1FractionalStatusChanged);
                        m_fractionalConfigPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig, OnFractionalConfigClicked);

                        RegisterViewItemPresenter(m_primaryLineCodingPresenter);
                        RegisterViewItemPresenter(m_primaryDs3FramingPresenter);
                        RegisterViewItemPresenter(m_secondaryChannelEntryPresenter);
                        RegisterViewItemPresenter(m_secondaryE1FramingPresenter);
                        RegisterViewItemPresenter(m_fractionalStatusPresenter);
                        RegisterViewItemPresenter(m_fractionalConfigPresenter);
                        break;
                    }
                // Plain DS3 uses only line coding and DS3 framing; every secondary and fractional
                // presenter stays null.
                case DsnPdhMapping.Ds3:
                {

                    m_primaryLineCodingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.PrimaryLineCoding, ((ValidListReferenceLineCoding)new ValidListReferenceLineCoding()).ReferenceList, OnPrimaryLineCodingViewItemSelectionChanged);
                    m_primaryLineCodingPresenter.LinkStateDependantViewItem(m_view.PrimaryLineCodingLabel);

                    m_primaryDs3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds3Framing>(m_view.PrimaryFraming, ((ValidListReference<Ds3Framing>)new ValidListReferenceDsnPdhDs3Framing()).ReferenceList, OnDs3FramingSelectionChanged);
                    m_primaryDs3FramingPresenter.LinkStateDependantViewItem(m_view.PrimaryFramingLabel);

                    RegisterViewItemPresenter(m_primaryLineCodingPresenter);
                    RegisterViewItemPresenter(m_primaryDs3FramingPresenter);
                    break;
                }
                // Here PrimaryFraming holds a Ds1Framing list, and no channel entry or secondary
                // framing exists.
                case DsnPdhMapping.Ds1:
                    {
                        m_primaryLineCodingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.PrimaryLineCoding, ((ValidListReferenceLineCoding)new ValidListReferenceLineCoding()).ReferenceList, OnPrimaryLineCodingViewItemSelectionChanged);
                        m_primaryLineCodingPresenter.LinkStateDependantViewItem(m_view.PrimaryLineCodingLabel);

                        m_primaryDs1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Framing>(m_view.PrimaryFraming, ((ValidListReference<Ds1Framing>)new ValidListReferenceDsnPdhDs1Framing()).ReferenceList, OnDs1FramingSelectionChanged);
                        m_primaryDs1FramingPresenter.LinkStateDependantViewItem(m_view.PrimaryFramingLabel);

                        m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus, OnDs1FractionalStatusChanged);
                        m_fractionalConfigPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig, OnFractionalConfigClicked);

                        RegisterViewItemPresenter(m_primaryLineCodingPresenter);
                        RegisterViewItemPresenter(m_primaryDs1FramingPresenter);
                        RegisterViewItemPresenter(m_fractionalStatusPresenter);
                        RegisterViewItemPresenter(m_fractionalConfigPresenter);

                        break;
                    }
            }
        }

        /// <summary>
        /// Clears all presenter fields and the mapping list; a callback that arrives after this
        /// would find them null.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            m_validListReferenceDsnPdhMappings = null;

            m_primaryDs3FramingPresenter = null;
            m_primaryDs1FramingPresenter = null;
            m_secondaryE1FramingPresenter = null;
            m_secondaryDs1FramingPresenter = null;
            m_primaryLineCodingPresenter = null;
            m_secondaryChannelEntryPresenter = null;
            m_fractionalStatusPresenter = null;
            m_fractionalConfigPresenter = null;
        }

        protected override void OnApplicationConnectModels()
        {
            // These two subscriptions are added for every mapping: the Rx electrical setup, which
            // feeds line coding, and the DsnPdh setup, which feeds captions and layout.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorTxRxSetupModelProvider.ElectricalConnectorSetupRxID).To(OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhTxRxSetupModelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));

            // Each case subscribes only the models whose handlers have presenters for this
            // mapping. For example, Ds3 subscribes only the DS3 configuration, because
            // OnDs3ConfigChanged needs nothing but m_primaryDs3FramingPresenter.
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds3Ds1:
                    // The cast to IDsnPdhRxSetupModelProvider throws InvalidCastException if the
                    // provider does not implement that interface.
                    ModelDistributionOrder.Add(Distribution.Of(((IDsnPdhRxSetupModelProvider)m_modelProvider.DsnPdhTxRxSetupModelProvider).Ds3ConfigurationRxID).To(OnDs3ConfigChanged).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(((IDsnPdhRxSetupModelProvider)m_modelProvider.DsnPdhTxRxSetupModelProvider).Ds1ConfigurationRxID).To(OnDs1ConfigChanged).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(((IDsnPdhRxSetupModelProvider)m_modelProvider.DsnPdhTxRxSetupModelProvider).FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.Ds3E1:
                    ModelDistributionOrder.Add(Distribution.Of(((IDsnPdhRxSetupModelProvider)m_modelProvider.DsnPdhTxRxSetupModelProvider).Ds3ConfigurationRxID).To(OnDs3ConfigChanged).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(((IDsnPdhRxSetupModelProvider)m_modelProvider.DsnPdhTxRxSetupModelProvider).E1ConfigurationRxID).To(OnE1ConfigChanged).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(((IDsnPdhRxSetupModelProvider)m_modelProvider.DsnPdhTxRxSetupModelProvider).FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.Ds3:
                    ModelDistributionOrder.Add(Distribution.Of(((IDsnPdhRxSetupModelProvider)m_modelProvider.DsnPdhTxRxSetupModelProvider).Ds3ConfigurationRxID).To(OnDs3ConfigChanged).At(DeliveryRate.Instant));
                    break;
                case DsnPdhMapping.Ds1:
                    ModelDistributionOrder.Add(Distribution.Of(((IDsnPdhRxSetupModelProvider)m_modelProvider.DsnPdhTxRxSetupModelProvider).Ds1ConfigurationRxID).To(OnDs1ConfigChanged).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(((IDsnPdhRxSetupModelProvider)m_modelProvider.DsnPdhTxRxSetupModelProvider).FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                    break;
            }

            // Built after the subscriptions, with the provider's globalization processor, so
            // mapping names come out in its language.
            m_validListReferenceDsnPdhMappings = new ValidListReferenceDsnPdhMappings(false, false, m_modelProvider.DsnPdhTxRxSetupModelProvider.LayerAndMappingGlobalizationProcessor);
        }

        protected override void OnEndShipmentDelivery()
        {
            // Without a new DsnPdh setup in this delivery, the captions and the layout are left
            // unchanged.
            if (m_dsnPdhSetupStatusChanged)
            {
                // The channel entry presenter exists only for the two fractional DS3 mappings. For
                // Ds3 and Ds1 it stays null and there is no position to show.
                if (m_secondaryChannelEntryPresenter != null)
                {
                    m_secondaryChannelEntryPresenter.SetDbData(DsnPdhSetup.Position);
                }
                // The captions follow the mapping in the received setup, and the presenters follow
                // DsnPdhMappingTx, so the labels switch on DsnPdhSetup.Mapping.
                m_view.MappingLabel.Text = m_validListReferenceDsnPdhMappings.GetString(DsnPdhSetup.Mapping.Value);
                // A mapping value outside these cases changes no captions, but UpdateLayout still
                // runs below.
                switch ((DsnPdhMapping)DsnPdhSetup.Mapping.Value)
                {
                    case DsnPdhMapping.Ds3Ds1:
                        {
                            // Each caption fills a format resource with a layer caption. For
                            // Ds3Ds1 the line coding and primary framing labels use Ds3Caption,
                            // and the channel and secondary framing labels use Ds1Caption.
                            m_view.PrimaryLineCodingLabel.Text = String.Format(LanguageResources.InterfaceLineCodingCaption, m_modelProvider.DsnPdhTxRxSetupModelProvider.LayerAndMappingGlobalizationProcessor.Ds3Caption);
                            m_view.PrimaryFramingLabel.Text = String.Format(LanguageResources.InterfaceFramingCaption, m_modelProvider.DsnPdhTxRxSetupModelProvider.LayerAndMappingGlobalizationProcessor.Ds3Caption);
                            m_view.ChannelEntryRxLabel.Text = String.Format(LanguageResources.InterfaceChannelCaption, m_modelProvider.DsnPdhTxRxSetupModelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption);
                            m_view.SecondaryFramingLabel.Text = String.Format(LanguageResources.InterfaceFramingCaption, m_modelProvider.DsnPdhTxRxSetupModelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption);
                            m_view.FractionalStatusLabel.Text = LanguageResources.Ds0Caption;
                            m_view.FractionalConfig.SetButtonText(LanguageResources.Ds0FractionalConfigCaption);
                            break;
                        }
                    case DsnPdhMapping.Ds3E1:
                        {
                            m_view.PrimaryLineCodingLabel.Text = String.Format(LanguageResources.InterfaceLineCodingCaption, m_modelProvider.DsnPdhTxRxSetupModelProvider.LayerAndMappingGlobalizationProcessor.Ds3Caption);
                            m_view.PrimaryFramingLabel.Text = String.Format(LanguageResources.InterfaceFramingCaption, m_modelProvider.DsnPdhTxRxSetupModelProvider.LayerAndMappingGlobalizationProcessor.Ds3Caption);
                            // For Ds3E1 the channel and secondary framing labels take E1Caption,
                            // and the fractional controls take the E0 captions instead of the Ds0
                            // ones.
                            m_view.ChannelEntryRxLabel.Text = String.Format(LanguageResources.InterfaceChannelCaption, m_modelProvider.DsnPdhTxRxSetupModelProvider.LayerAndMappingGlobalizationProcessor.E1Caption);
                            m_view.SecondaryFramingLabel.Text = String.Format(LanguageResources.InterfaceFramingCaption, m_modelProvider.DsnPdhTxRxSetupModelProvider.LayerAndMappingGlobalizationProcessor.E1Caption);
                            m_view.FractionalStatusLabel.Text = LanguageResources.E0Caption;
                            m_view.FractionalConfig.SetButtonText(LanguageResources.E0FractionalConfigCaption);
                            break;
                        }
                    case DsnPdhMapping.Ds3:
                        {
                            // With a single layer, the plain captions are used and no layer name
                            // is formatted in.
                            m_view.PrimaryLineCodingLabel.Text = LanguageResources.LineCodingCaption;
                            m_view.PrimaryFramingLabel.Text = LanguageResources.FramingCaption;
                            break;
                        }
                    case DsnPdhMapping.Ds1:
                        {
                            m_view.PrimaryLineCodingLabel.Text = LanguageResources.LineCodingCaption;
                            m_view.PrimaryFramingLabel.Text = LanguageResources.FramingCaption;
                            m_view.FractionalStatusLabel.Text = LanguageResources.Ds0Caption;
                            m_view.FractionalConfig.SetButtonText(LanguageResources.Ds0FractionalConfigCaption);
                            break;
                        }
                }

                // The raw mapping value goes to the view, which arranges which controls are shown.
                m_view.UpdateLayout(DsnPdhSetup.Mapping.Value);
                // Cleared last, so if anything above throws, the flag stays set and the relabel
                // runs again on the next delivery.
                m_dsnPdhSetupStatusChanged = false;
            }
        }


        #endregion

        #region Private methods

        private void OnFractionalConfigClicked()
        {
            // Opens the form from the layout param; this presenter reads no result from it.
            m_fractionalLayoutParam.FractionalConfigForm.ShowDialog();
        }

        private void OnPrimaryLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            // Writes the user's line coding to the Rx electrical connector operation; the new
            // value comes back through OnRxElectricalConfigurationReceivedHandler.
            m_modelProvider.ConnectorTxRxSetupModelProvider.ElectricalConnectorSetupRxOperation.LineCoding = args;
        }

        private void OnE1FramingSelectionChanged(E1Framing args)
        {
            m_modelProvider.DsnPdhTxRxSetupModelProvider.E1ConfigurationRxOperation.Framing = args;
        }

        private void OnDs1FramingSelectionChanged(Ds1Framing args)
        {
            m_modelProvider.DsnPdhTxRxSetupModelProvider.Ds1ConfigurationRxOperation.Framing = args;
        }

        private void OnDs3FramingSelectionChanged(Ds3Framing args)
        {
            m_modelProvider.DsnPdhTxRxSetupModelProvider.Ds3ConfigurationRxOperation.Framing = args;
        }

        private void OnE1FractionalStatusChanged(bool args)
        {
            // Only the model is written here; the fractional button's Enabled state changes when
            // the E1 configuration comes back through OnE1ConfigChanged.
            m_modelProvider.DsnPdhTxRxSetupModelProvider.E1ConfigurationRxOperation.FractionalStatus = args;
        }

        private void OnDs1FractionalStatusChanged(bool args)
        {
            // As with E1, the button follows the value that OnDs1ConfigChanged later receives, not
            // this write.
            m_modelProvider.DsnPdhTxRxSetupModelProvider.Ds1ConfigurationRxOperation.FractionalStatus = args;
        }

        private void OnDsnPdhChannelStatusChanged(ITFDsnPdhPositionContainer args)
        {
            // The position goes onto the setup control object, and the displayed position is
            // refreshed from DsnPdhSetup.Position on the next relabel pass.
            IDbDsnPdhSetupCtrl dbDsnPdhSetup = m_modelProvider.DsnPdhTxRxSetupModelProvider.DsnPdhSetupCtrl;
            // Only a TFDsnPdhPositionContainer carries over through the as cast; any other
            // ITFDsnPdhPositionContainer implementation is stored as null.
            dbDsnPdhSetup.Position = args as TFDsnPdhPositionContainer;
        }

        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var electricalConnectorSetupRx = dataModel as IDbElecConnConfigurationRx;
            // A data model of the wrong type throws instead of being ignored; line coding is
            // subscribed for every mapping, so this handler always runs.
            Guard.ThrowIfTrue(electricalConnectorSetupRx == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            m_primaryLineCodingPresenter.SetDbData(electricalConnectorSetupRx.LineCoding);
        }

        private void OnDs1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            var fractionalSetup = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(fractionalSetup == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

            // The fractional status and button exist in both mappings that subscribe to Ds1
            // configuration, so they are set before the mapping branch.
            m_fractionalStatusPresenter.SetDbData(fractionalSetup.FractionalStatus);
            // The button is enabled exactly when fractional status is true; for example, a
            // received status of false greys it out even if the checkbox was just ticked.
            m_view.FractionalConfig.Enabled = fractionalSetup.FractionalStatus.Value;
            // Ds1 configuration is subscribed for both Ds3Ds1 and Ds1. In the
            // first it feeds the secondary framing list, in the second the primary one. Only the
            // matching presenter exists for each mapping, so the other would be null.
            if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1)
            {
                m_secondaryDs1FramingPresenter.SetDbData(fractionalSetup.Framing);
            }
            else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1)
            {
                m_primaryDs1FramingPresenter.SetDbData(fractionalSetup.Framing);
            }
        }
 
        private void OnE1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            var fractionalSetup = dataModel as IDbE1ConfigurationRx;
            // Subscribed only for Ds3E1, where the E1 framing presenter and the fractional
            // presenters are all created.
            Guard.ThrowIfTrue(fractionalSetup == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

            m_fractionalStatusPresenter.SetDbData(fractionalSetup.FractionalStatus);
            m_view.FractionalConfig.Enabled = fractionalSetup.FractionalStatus.Value;
            m_secondaryE1FramingPresenter.SetDbData(fractionalSetup.Framing);
        }

        private void OnDs3ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            var ds3Setup = dataModel as IDbDs3ConfigurationRx;
            // Subscribed for Ds3Ds1, Ds3E1 and Ds3, the three cases that create the DS3 framing
            // presenter.
            Guard.ThrowIfTrue(ds3Setup == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));

            m_primaryDs3FramingPresenter.SetDbData(ds3Setup.Framing);
        }

        private void OnFractionalT1E1SettingsIDChanged(IModelID modelID, IDbObject dataModel)
        {
            // Unlike the other handlers, a data model of the wrong type is ignored silently here,
            // not thrown.
            var fractionalT1E1Settings = dataModel as IDbFractionalT1E1Settings;
            if (fractionalT1E1Settings != null)
            {
                // An empty or null channel usage leaves the field editable but disabled. Any text
                // makes it enabled but read-only, so the usage can be seen but not edited.
                if (String.IsNullOrEmpty(fractionalT1E1Settings.ChannelUsage.Value))
                {
                    m_view.ChannelPayloadContent.ReadOnly = false;
                    m_view.ChannelPayloadContent.Enabled = false;
                }
                else
                {
                    m_view.ChannelPayloadContent.ReadOnly = true;
                    m_view.ChannelPayloadContent.Enabled = true;
                }
                // The text is copied in both branches, so an empty usage clears whatever was shown
                // before.
                m_view.ChannelPayloadContent.Text = fractionalT1E1Settings.ChannelUsage.Value;
            }
        }

        private void OnDsnPdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            // Only stored here; the view is updated later in OnEndShipmentDelivery, so all the
            // configuration handlers of the same delivery run before relabelling.
            DsnPdhSetup = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(DsnPdhSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));

            m_dsnPdhSetupStatusChanged = true;
        }

        #endregion
    }
}
