/*
 * Drives the receive-side PDH mux control panel, building view items and subscribing to
 * configuration models according to the layout's Rx mapping. OnRegisterViewItemPresenter and
 * OnApplicationConnectModels switch on the same mapping, and they must stay in step because the
 * model handlers use the presenters created for that mapping. Model deliveries push values into
 * view items. User edits flow back through callbacks into the model provider's Rx operations. A
 * setup delivery only raises a flag, and the flag makes OnEndShipmentDelivery refresh the channel
 * position, the captions and the layout.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Builds on DbModelApplicationViewPresenter, which supplies the ViewItemPresenterFactory,
    /// RegisterViewItemPresenter and ModelDistributionOrder members used below.
    /// </summary>
    public class RxPdhMuxedAppCtrlPresenter : DbModelApplicationViewPresenter
    {
        private readonly IDecoupledDsnPdhMuxedAppControlView m_view;
        private readonly IDsnPdhRxSetupModelProvider m_modelProvider;
        /// <summary>
        /// Supplies DsnPdhMappingRx, which drives both switches. It also supplies DsnPdhMappingTx,
        /// which is read only when choosing captions in OnEndShipmentDelivery.
        /// </summary>
        private readonly IDecoupledPhysicalInterfaceConfigurationLayoutParam m_layoutParam;
        /// <summary>
        /// Used only to open the fractional configuration dialog when the fractional button is
        /// clicked.
        /// </summary>
        private readonly IFractionalConfigurationFormGetterLayoutParam m_fractionalLayoutParam;

        /// <summary>
        /// Each of these item presenters stays null unless the current Rx mapping creates it, and
        /// OnApplicationDisconnectModels resets all of them to null.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingPresenter;
        private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingPresenter;
        private IDbDataValidListViewItemPresenter<E4Framing> m_e4FramingPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_fractionalStatusPresenter;
        /// <summary>
        /// Created only for the E4E3, E4E3E2E1 and E3E2E1 mappings, so OnEndShipmentDelivery checks
        /// it for null before use.
        /// </summary>
        private IDbDataDsnPdhChannelViewItemPresenter m_channelEntryPresenter;
        private IDbDataButtonViewItemPresenter m_fractionalConfigPresenter;
        /// <summary>
        /// Set by OnPdhSetupChanged and cleared once OnEndShipmentDelivery has applied the new
        /// setup, so the captions and layout are refreshed at most once per delivery.
        /// </summary>
        private bool m_dsnPdhSetupStatusChanged;

        /// <summary>
        /// Holds the last setup model delivered, and stays null until the first delivery.
        /// OnEndShipmentDelivery reads its Position.
        /// </summary>
        protected IDbDsnPdhSetup DsnPdhSetup { get; private set; }

        public RxPdhMuxedAppCtrlPresenter(IDecoupledDsnPdhMuxedAppControlView view,
            IDsnPdhRxSetupModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IViewItemPresenterFactory viewItemPresenterFactory,
            IFractionalConfigurationFormGetterLayoutParam fractionalConfigFormGetterLayoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The model distribution manager and the presenter factory are not checked here; they
            // go straight to the base constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(fractionalConfigFormGetterLayoutParam, "fractionalConfigFormGetterLayoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
            m_fractionalLayoutParam = fractionalConfigFormGetterLayoutParam;
        }

        protected override void OnRegisterViewItemPresenter()
        {
            // An Rx mapping with no case below creates and registers no item presenters.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.E1:
                    // E1 gets a framing list filled from the E1 reference list, a fractional
                    // on/off item and the fractional configuration button.
                    m_e1FramingPresenter =
                        ViewItemPresenterFactory
                            .CreateDbDataValidListViewItemPresenter(m_view.Framing,
                                new ValidListReferenceDsnPdhE1Framing().ReferenceList,
                                OnE1FramingSelectionChanged);
                    // Ties FramingLabel to the framing presenter as a state-dependent item.
                    m_e1FramingPresenter.LinkStateDependantViewItem(m_view.FramingLabel);
                    m_fractionalStatusPresenter =
                        ViewItemPresenterFactory
                            .CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus,
                                OnE1FractionalStatusChanged);
                    m_fractionalConfigPresenter =
                        ViewItemPresenterFactory
                            .CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig,
                                OnFractionalConfigClicked);
                    // Only the presenters created in this branch are registered; the others keep
                    // their null references.
                    RegisterViewItemPresenter(m_e1FramingPresenter);
                    RegisterViewItemPresenter(m_fractionalStatusPresenter);
                    RegisterViewItemPresenter(m_fractionalConfigPresenter);
                    break;

                case DsnPdhMapping.E3:
                    // E3 needs only the framing list, filled from the E3 reference values.
                    m_e3FramingPresenter =
                        ViewItemPresenterFactory
                            .CreateDbDataValidListViewItemPresenter(m_view.Framing,
                                new ValidListReferenceDsnPdhE3Framing().ReferenceList,
                                OnE3FramingSelectionChanged);
                    m_e3FramingPresenter.LinkStateDependantViewItem(m_view.FramingLabel);
                    RegisterViewItemPresenter(m_e3FramingPresenter);
                    break;

                case DsnPdhMapping.E4:
                    // E4 likewise needs only a framing list, filled from the E4 reference values.
                    m_e4FramingPresenter =
                        ViewItemPresenterFactory
                            .CreateDbDataValidListViewItemPresenter(m_view.Framing,
                                new ValidListReferenceDsnPdhE4Framing().ReferenceList,
                                OnE4FramingSelectionChanged);
                    m_e4FramingPresenter.LinkStateDependantViewItem(m_view.FramingLabel);
                    RegisterViewItemPresenter(m_e4FramingPresenter);
                    break;

                case DsnPdhMapping.E4E3:
                    // E4E3 adds a channel-position entry to the E3 framing list and has no
                    // fractional items.
                    m_channelEntryPresenter =
                        ViewItemPresenterFactory
                            .CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntryRx,
                                ViewItemPresenterFactory.DataStateManagementHelper,
                                ViewItemPresenterFactory.UserBlocker,
                                OnPdhChannelStatusChanged);

                    m_channelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelLabelRx);

                    m_e3FramingPresenter =
                        ViewItemPresenterFactory
                            .CreateDbDataValidListViewItemPresenter(m_view.Framing,
                                new ValidListReferenceDsnPdhE3Framing().ReferenceList,
                                OnE3FramingSelectionChanged);
                    m_e3FramingPresenter.LinkStateDependantViewItem(m_view.FramingLabel);
                    RegisterViewItemPresenter(m_channelEntryPresenter);
                    RegisterViewItemPresenter(m_e3FramingPresenter);

                    break;

                // Both of these mappings build the channel entry plus the same three E1 items as
                // the plain E1 case.
                case DsnPdhMapping.E4E3E2E1:
                case DsnPdhMapping.E3E2E1:
                    m_channelEntryPresenter =
                        ViewItemPresenterFactory
                            .CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntryRx,
                                ViewItemPresenterFactory.DataStateManagementHelper,
                                ViewItemPresenterFactory.UserBlocker,
                                OnPdhChannelStatusChanged);

                    m_channelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelLabelRx);

                    m_e1FramingPresenter =
                        ViewItemPresenterFactory
                            .CreateDbDataValidListViewItemPresenter(m_view.Framing,
                                new ValidListReferenceDsnPdhE1Framing().ReferenceList,
                                OnE1FramingSelectionChanged);
                    m_e1FramingPresenter.LinkStateDependantViewItem(m_view.FramingLabel);
                    m_fractionalStatusPresenter =
                        ViewItemPresenterFactory
                            .CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus,
                                OnE1FractionalStatusChanged);
                    m_fractionalConfigPresenter =
                        ViewItemPresenterFactory
                            .CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig,
                                OnFractionalConfigClicked);
                    RegisterViewItemPresenter(m_channelEntryPresenter);
                    RegisterViewItemPresenter(m_e1FramingPresenter);
                    RegisterViewItemPresenter(m_fractionalStatusPresenter);
                    RegisterViewItemPresenter(m_fractionalConfigPresenter);
                    break;
            }
        }

        protected override void OnApplicationConnectView()
        {
            // These captions are set for every mapping, even when the matching controls get no
            // presenter.
            m_view.ChannelLabelRx.Text = DsnPdh.Properties.LanguageResources.ChannelRxCaption;
            m_view.FractionalStatusLabel.Text = DsnPdh.Properties.LanguageResources.E0Caption;
            // The button caption is the modify caption formatted with the E0 caption as its
            // argument.
            m_view.FractionalConfig.SetButtonText(String.Format(Telecom.Properties.LanguageResources.ModifyButtonCaption,
                DsnPdh.Properties.LanguageResources.E0Caption));
        }

        protected override void OnApplicationConnectModels()
        {
            // The setup model is subscribed for every mapping and feeds OnEndShipmentDelivery
            // through the change flag.
            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.DsnPdhSetupRxID).To(OnPdhSetupChanged).At(DeliveryRate.Instant));

            // This must match OnRegisterViewItemPresenter. For example, OnE1ConfigChanged
            // dereferences m_fractionalStatusPresenter and m_e1FramingPresenter, which exist only
            // for E1, E4E3E2E1 and E3E2E1, so subscribing E1 configuration for another mapping
            // would throw.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.E1:
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(DeliveryRate.Instant));
                    // FractionalT1E1Settings is subscribed only alongside E1 configuration, for
                    // the mappings that show the fractional items.
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.FractionalT1E1SettingsID)
                            .To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                    break;

                case DsnPdhMapping.E3:
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.E3ConfigurationRxID).To(OnE3ConfigChanged).At(DeliveryRate.Instant));
                    break;

                case DsnPdhMapping.E4:
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.E4ConfigurationRxID).To(OnE4ConfigChanged).At(DeliveryRate.Instant));
                    break;

                case DsnPdhMapping.E4E3:
                    // E4E3 subscribes to E3 configuration, matching the E3 framing presenter built
                    // for it.
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.E3ConfigurationRxID).To(OnE3ConfigChanged).At(DeliveryRate.Instant));
                    break;

                case DsnPdhMapping.E4E3E2E1:
                case DsnPdhMapping.E3E2E1:
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(
                        Distribution.Of(m_modelProvider.FractionalT1E1SettingsID)
                            .To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                    break;
            }
        }

        protected override void OnEndShipmentDelivery()
        {
            // Skipped unless a setup model arrived since the last delivery ended.
            if (m_dsnPdhSetupStatusChanged)
            {
                if (m_channelEntryPresenter != null)
                {
                    // Shows the channel position from the latest setup model. This relies on
                    // OnPdhSetupChanged having stored it, which setting the flag guarantees.
                    m_channelEntryPresenter.SetDbData(DsnPdhSetup.Position);
                }

                // The plain framing caption is written first; only some Tx/Rx pairs below replace
                // it with the interface framing caption.
                m_view.FramingLabel.Text = DsnPdh.Properties.LanguageResources.FramingCaption;

                // The first Tx/Rx pair that matches wins. A pair with no branch, such as Tx E4
                // with Rx E3, leaves MappingLabel as it was and keeps the plain framing caption.
                if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E4 &&
                    m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E4)
                {
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E4Caption;
                }
                else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E4E3E2E1 &&
                    (m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E4E3E2E1 ||
                    m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E3E2E1 ||
                    m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E1))
                {
                    m_view.FramingLabel.Text = String.Format(DsnPdh.Properties.LanguageResources.InterfaceFramingCaption,
                            m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption);
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E3E2E1Caption;
                }
                else if ((m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E3E2E1 ||
                    m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E1) && 
                    m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E4E3E2E1)
                {
                    m_view.FramingLabel.Text = String.Format(DsnPdh.Properties.LanguageResources.InterfaceFramingCaption,
                        m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption);
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E3E2E1Caption;
                }
                else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E4E3 && 
                    (m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E4E3 ||
                     m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E3))
                {
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E3Caption;
                }
                else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E3 && 
                    m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E4E3)
                {
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E3Caption;
                }
                else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E3 && 
                    m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E3)
                {
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E3Caption;
                }
                else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E3E2E1 && 
                    (m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E3E2E1 ||
                    m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E1))
                {
                    m_view.FramingLabel.Text = String.Format(DsnPdh.Properties.LanguageResources.InterfaceFramingCaption,
                            m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption);
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E2E1Caption;
                }
                else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E1 && 
                    m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E3E2E1)
                {
                    m_view.FramingLabel.Text = String.Format(DsnPdh.Properties.LanguageResources.InterfaceFramingCaption,
                            m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption);
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E2E1Caption;
                    
                }
                else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E1 && 
                    m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E1)
                {
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
                }

                // Runs after the captions are set and gets both mappings, so the view can arrange
                // its controls for the pair.
                m_view.UpdateLayout(m_layoutParam.DsnPdhMappingTx, m_layoutParam.DsnPdhMappingRx);
                // Clearing the flag here makes later deliveries without a setup change leave the
                // labels alone.
                m_dsnPdhSetupStatusChanged = false;
            }
        }

        /// <summary>
        /// Only the item presenter references are dropped. A handler running after this would hit
        /// null presenters.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            m_e1FramingPresenter = null;
            m_e3FramingPresenter = null;
            m_e4FramingPresenter = null;
            m_fractionalStatusPresenter = null;
            m_channelEntryPresenter = null;
            m_fractionalConfigPresenter = null;
        }

        #region event handler
        private void OnFractionalConfigClicked()
        {
            // ShowDialog opens the fractional form modally.
            m_fractionalLayoutParam.FractionalConfigForm.ShowDialog();
        }

        private void OnE1FramingSelectionChanged(E1Framing args)
        {
            // The user's E1 framing choice is written straight to the provider's Rx E1
            // configuration operation.
            m_modelProvider.E1ConfigurationRxOperation.Framing = args;
        }

        private void OnE3FramingSelectionChanged(E3Framing args)
        {
            m_modelProvider.E3ConfigurationRxOperation.Framing = args;
        }

        private void OnE4FramingSelectionChanged(E4Framing args)
        {
            m_modelProvider.E4ConfigurationRxOperation.Framing = args;
        }

        private void OnE1FractionalStatusChanged(bool fractionalStatus)
        {
            // The fractional on/off toggle goes to the same E1 Rx operation as the framing choice.
            m_modelProvider.E1ConfigurationRxOperation.FractionalStatus = fractionalStatus;
        }

        private void OnPdhChannelStatusChanged(ITFDsnPdhPositionContainer dsnPdhPosContainer)
        {
            // The channel entry's new position is written to the Rx setup control object.
            IDbDsnPdhSetupCtrl pdhSetupCtrl = m_modelProvider.DsnPdhSetupRxCtrl;
            // The "as" cast gives null when the container is not a TFDsnPdhPositionContainer, so
            // in that case Position is set to null.
            pdhSetupCtrl.Position = dsnPdhPosContainer as TFDsnPdhPositionContainer;
        }

        private void OnE1ConfigChanged(IModelID modelID,
            IDbObject dataModel)
        {
            // Any delivered model that is not E1 Rx configuration throws ApplicationException
            // through the guard.
            IDbE1ConfigurationRx e1ConfigRx = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(e1ConfigRx == null,
                new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

            m_fractionalStatusPresenter.SetDbData(e1ConfigRx.FractionalStatus);
            // The fractional configuration button is enabled only while the fractional status is
            // on.
            m_view.FractionalConfig.Enabled = e1ConfigRx.FractionalStatus.Value;
            m_e1FramingPresenter.SetDbData(e1ConfigRx.Framing);
        }

        private void OnE3ConfigChanged(IModelID modelID,
            IDbObject dataModel)
        {
            // The cast is checked the same way as for E1; the result only feeds the E3 framing
            // list.
            IDbE3ConfigurationRx e3ConfigRx = dataModel as IDbE3ConfigurationRx;
            Guard.ThrowIfTrue(e3ConfigRx == null,
                new ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));

            m_e3FramingPresenter.SetDbData(e3ConfigRx.Framing);
        }

        private void OnE4ConfigChanged(IModelID modelID,
            IDbObject dataModel)
        {
            // The E4 configuration is checked the same way and feeds only the E4 framing list.
            IDbE4ConfigurationRx e4ConfigRx = dataModel as IDbE4ConfigurationRx;
            Guard.ThrowIfTrue(e4ConfigRx == null,
                new ApplicationException("dataModel must be of type IDbE4ConfigurationRx"));

            m_e4FramingPresenter.SetDbData(e4ConfigRx.Framing);
        }

        private void OnPdhSetupChanged(IModelID modelID,
            IDbObject dataModel)
        {
            // The setup is stored here and only flagged. The position and captions are applied
            // later, in OnEndShipmentDelivery.
            DsnPdhSetup = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(DsnPdhSetup == null,
                new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));
            m_dsnPdhSetupStatusChanged = true;
        }

        private void OnFractionalT1E1SettingsIDChanged(IModelID modelID,
            IDbObject dataModel)
        {
            // Unlike the other handlers, a model of the wrong type is ignored here instead of
            // throwing.
            IDbFractionalT1E1Settings dbFractionalT1E1Settings = 
                dataModel as IDbFractionalT1E1Settings;
            if (dbFractionalT1E1Settings != null)
            {
                String channelPayload = dbFractionalT1E1Settings.ChannelUsage.Value;
                // With no channel usage text the field becomes disabled and not read-only. With
                // text it becomes enabled and read-only, so the payload can be seen but not
                // edited.
                if (String.IsNullOrEmpty(channelPayload))
                {
                    m_view.ChannelPayloadContent.ReadOnly = false;
                    m_view.ChannelPayloadContent.Enabled = false;
                }
                else
                {
                    m_view.ChannelPayloadContent.ReadOnly = true;
                    m_view.ChannelPayloadContent.Enabled = true;
                }
                // The text is assigned even when it is null or empty, which clears whatever the
                // field showed before.
                m_view.ChannelPayloadContent.Text = channelPayload;
            }
        }
        #endregion
    }
}
