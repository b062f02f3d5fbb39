/*
 * Binds a DSn/PDH muxed configuration view to its data models and writes user edits back through
 * the model provider. When view items are registered, the layout's Tx mapping decides which
 * framing, fractional-status and fractional-button presenters exist. When models connect, the same
 * mapping decides which configuration models are subscribed to; each subscribed handler fills only
 * the presenters its branch created. Setup deliveries only set a flag and store the setup, and the
 * labels, button text and layout are refreshed once, in OnEndShipmentDelivery. User changes flow
 * the other way, from presenter callbacks into the provider's operation and control objects.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Relies on the base class to call the registration, connect and delivery overrides; this
    /// class only supplies what each step does.
    /// </summary>
    public class CoupledDsnPdhMuxedConfigurationPresenter : DbModelApplicationViewPresenter
    {
        private readonly ICoupledDSnPDHMuxedAppControlView m_view;
        private readonly IDsnPdhTxRxSetupModelProvider m_modelProvider;
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingPresenter;
        private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_fractionalStatusPresenter;
        private IDbDataDsnPdhChannelViewItemPresenter m_channelEntryPresenter;
        private IDbDataButtonViewItemPresenter m_fractionalConfigButtonPresenter;
        /// <summary>
        /// Set by OnDsnPdhSetupChanged and cleared after the refresh in OnEndShipmentDelivery, so
        /// several setup deliveries in one shipment cause a single view refresh.
        /// </summary>
        private bool m_dsnPdhSetupStatusChanged;
        /// <summary>
        /// Its DsnPdhMappingTx is read both when presenters are registered and when models are
        /// connected, so both steps pick the same branch.
        /// </summary>
        private readonly ITxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;
        private readonly IFractionalConfigurationFormGetterLayoutParam m_fractionalLayoutParam;
        /// <summary>
        /// Created in OnApplicationConnectModels and used only to turn the setup's mapping value
        /// into the mapping label text.
        /// </summary>
        private ValidListReferenceDsnPdhMappings m_validListReferenceDsnPdhMappings;
        /// <summary>
        /// Holds the most recent setup model. It stays null until the first delivery, and
        /// OnEndShipmentDelivery reads it only after the flag has been set.
        /// </summary>
        private IDbDsnPdhSetup DsnPdhSetup { get; set; }

        public CoupledDsnPdhMuxedConfigurationPresenter(
            ICoupledDSnPDHMuxedAppControlView view, 
            IDsnPdhTxRxSetupModelProvider modelProvider,
             IModelDistributionManagerFactory modelDistributionManager,
            ITxPhysicalInterfaceConfigurationLayoutParam layoutParam, 
            IViewItemPresenterFactory viewItemPresenterFactory,
            IFractionalConfigurationFormGetterLayoutParam fractionalConfigFormGetterLayoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only these four arguments are checked here; the model distribution manager and the
            // view item presenter factory go straight to the base constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(fractionalConfigFormGetterLayoutParam, "fractionalConfigFormGetterLayoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
            m_fractionalLayoutParam = fractionalConfigFormGetterLayoutParam;
        }

        protected override void OnRegisterViewItemPresenter()
        {
            // The channel entry presenter is created for every mapping, and its callback writes
            // the chosen position to the setup control.
            m_channelEntryPresenter = ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntry,
                  ViewItemPresenterFactory.DataStateManagementHelper,
                  ViewItemPresenterFactory.UserBlocker, OnDsnPdhChannelStatusChanged);

            // Links the channel label so that its state follows the channel entry's data state.
            m_channelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelLabel);

            RegisterViewItemPresenter(m_channelEntryPresenter);
            // For a mapping with no case here, only the channel presenter exists, and the framing
            // and fractional fields stay null.
            switch(m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds3Ds1:
                    {
                        // Each branch casts m_view to IDsnPdhMuxedAppControlView for the Framing,
                        // FractionalStatus and FractionalConfig items, so the view must implement
                        // that interface or the cast throws.
                        m_ds1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(((IDsnPdhMuxedAppControlView)m_view).Framing,
                                                                                                   ((ValidListReference<Ds1Framing>)new ValidListReferenceDsnPdhDs1Framing()).ReferenceList,
                                                                                                   OnDs1FramingSelectionChanged);

                        m_ds1FramingPresenter.LinkStateDependantViewItem(((IDsnPdhMuxedAppControlView)m_view).FramingLabel);

                        m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(((IDsnPdhMuxedAppControlView)m_view).FractionalStatus,
                                                                                                               OnDs1FractionalStatusChanged);

                        m_fractionalConfigButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(((IDsnPdhMuxedAppControlView)m_view).FractionalConfig,
                                                                                                                OnFractionalConfigClicked);
                        RegisterViewItemPresenter(m_ds1FramingPresenter);
                        RegisterViewItemPresenter(m_fractionalStatusPresenter);
                        RegisterViewItemPresenter(m_fractionalConfigButtonPresenter);
                    }
                    break;
                case DsnPdhMapping.E3:
                    {
                        // E3 gets only a framing presenter, with no fractional status or
                        // fractional button presenter.
                        m_e3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(((IDsnPdhMuxedAppControlView)m_view).Framing,
                                                                                                   ((ValidListReference<E3Framing>)new ValidListReferenceDsnPdhE3Framing()).ReferenceList,
                                                                                                   OnE3FramingSelectionChanged);

                        m_e3FramingPresenter.LinkStateDependantViewItem(((IDsnPdhMuxedAppControlView)m_view).FramingLabel);
                        RegisterViewItemPresenter(m_e3FramingPresenter);
                    }
                    break;
                // E3E2E1 and E4E3E2E1 share the E1 framing list and the E1 fractional handlers.
                case DsnPdhMapping.E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    {
                        m_e1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(((IDsnPdhMuxedAppControlView)m_view).Framing,
                                                                                                   ((ValidListReference<E1Framing >)new ValidListReferenceDsnPdhE1Framing ()).ReferenceList,
                                                                                                   OnE1FramingSelectionChanged);

                        m_e1FramingPresenter.LinkStateDependantViewItem(((IDsnPdhMuxedAppControlView)m_view).FramingLabel);

                        m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(((IDsnPdhMuxedAppControlView)m_view).FractionalStatus,
                                                                                                               OnE1FractionalStatusChanged);

                        m_fractionalConfigButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(((IDsnPdhMuxedAppControlView)m_view).FractionalConfig,
                                                                                                                OnFractionalConfigClicked);
                        RegisterViewItemPresenter(m_e1FramingPresenter);
                        RegisterViewItemPresenter(m_fractionalStatusPresenter);
                        RegisterViewItemPresenter(m_fractionalConfigButtonPresenter);
                    }
                    break;

            }
        }

        protected override void OnApplicationConnectView()
        {
            // Only the channel caption is set here; the mapping, framing and fractional captions
            // depend on the delivered setup and are set in OnEndShipmentDelivery.
            m_view.ChannelLabel.Text = LanguageResources.ChannelCaption;
        }

        /// <summary>
        /// Drops the presenter references; OnRegisterViewItemPresenter creates them again the next
        /// time it runs.
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            m_e1FramingPresenter = null;
            m_e3FramingPresenter = null;
            m_ds1FramingPresenter = null;
            m_fractionalStatusPresenter = null;
            m_channelEntryPresenter = null;
            m_fractionalConfigButtonPresenter = null;
        }

        protected override void OnApplicationConnectModels()
        {
            // The setup model is subscribed for every mapping, because OnEndShipmentDelivery needs
            // it for labels and layout whatever the Tx mapping is.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));

            // Must match the switch in OnRegisterViewItemPresenter. For example, Ds3Ds1 subscribes
            // OnDs1ConfigChanged, which uses m_ds1FramingPresenter, and that presenter is created
            // only in the Ds3Ds1 branch.
            switch(m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds3Ds1:
                    {
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds1ConfigurationRxID).To(OnDs1ConfigChanged).At(DeliveryRate.Instant));
                        // The fractional settings model is subscribed only for the mappings that
                        // have a fractional button, Ds3Ds1 here and the E1 family below.
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                    }
                    break;
                case DsnPdhMapping.E3:
                    {
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E3ConfigurationRxID).To(OnE3ConfigChanged).At(DeliveryRate.Instant));
                    }
                    break;
                case DsnPdhMapping.E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    {
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                    }
                    break;
            }
            // The mapping list is built with both flags false and the provider's globalization
            // processor; this class uses only its GetString lookup.
            m_validListReferenceDsnPdhMappings = new ValidListReferenceDsnPdhMappings(false, false, m_modelProvider.LayerAndMappingGlobalizationProcessor);
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed. Suppression is OK here.")]
        protected override void OnEndShipmentDelivery()
        {
            // Does nothing unless a setup delivery arrived since the last refresh.
            if(m_dsnPdhSetupStatusChanged)
            {
                // Checks for null because the channel presenter may not be registered at this
                // point.
                if (m_channelEntryPresenter != null)
                    m_channelEntryPresenter.SetDbData(DsnPdhSetup.Position);
                
                // The label uses the mapping in the delivered setup, not the layout's Tx mapping
                // that chose the presenters.
                m_view.MappingLabel.Text = m_validListReferenceDsnPdhMappings.GetString(DsnPdhSetup.Mapping.Value); ;
                m_view.FramingLabel.Text = LanguageResources.FramingCaption;
                // For example, a Ds3Ds1 setup sets the fractional label to the Ds0 caption and the
                // button to the Telecom modify caption formatted with that Ds0 caption.
                switch(DsnPdhSetup.Mapping.Value)
                {
                    case DsnPdhMapping.Ds3Ds1:
                        m_view.FractionalStatusLabel.Text = LanguageResources.Ds0Caption;
                        // The modify caption comes from the Telecom resources, and the Ds0 caption
                        // is named explicitly from the DsnPdh resources.
                        m_view.FractionalConfig.SetButtonText(string.Format(Ralsanex.Protocol.Client.Telecom.Properties.LanguageResources.ModifyButtonCaption, Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Ds0Caption));
                        break;
                    case DsnPdhMapping.E3E2E1:
                    case DsnPdhMapping.E4E3E2E1:
                        m_view.FractionalStatusLabel.Text = LanguageResources.E0Caption;
                        // For E3E2E1 and E4E3E2E1 the framing label names the E1 interface, replacing
                        // the plain framing caption set just above.
                        m_view.FramingLabel.Text = string.Format(LanguageResources.InterfaceFramingCaption, m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption);
                        m_view.FractionalConfig.SetButtonText(string.Format(Ralsanex.Protocol.Client.Telecom.Properties.LanguageResources.ModifyButtonCaption, LanguageResources.E0Caption));
                        break;
                    case DsnPdhMapping.E1:
                        m_view.FractionalStatusLabel.Text = LanguageResources.E0Caption;
                        m_view.FractionalConfig.SetButtonText(string.Format(Ralsanex.Protocol.Client.Telecom.Properties.LanguageResources.ModifyButtonCaption, LanguageResources.E0Caption));
                        break;
                    // E3 and any mapping not listed get empty fractional label and button text,
                    // since E3 has no fractional presenters.
                    default:
                        m_view.FractionalStatusLabel.Text = string.Empty;
                        m_view.FractionalConfig.SetButtonText(string.Empty);
                        break;
                }
                // Runs after all captions are set, then clears the flag so that later shipments
                // without a setup change skip the refresh.
                m_view.UpdateLayout(DsnPdhSetup.Mapping.Value);
                m_dsnPdhSetupStatusChanged = false;
            }
        }

        private void OnFractionalConfigClicked()
        {
            // The fractional configuration form is supplied by the layout parameter and is shown
            // modally, so this handler returns only when the dialog closes.
            m_fractionalLayoutParam.FractionalConfigForm.ShowDialog();
        }

        private void OnE1FramingSelectionChanged(E1Framing args)
        {
            // The framing handlers write the selected value into the provider's Rx operation
            // object for the matching interface type.
            m_modelProvider.E1ConfigurationRxOperation.Framing = args;
        }

        private void OnE3FramingSelectionChanged(E3Framing args)
        {
            m_modelProvider.E3ConfigurationRxOperation.Framing = args;
        }

        private void OnDs1FramingSelectionChanged(Ds1Framing args)
        {
            m_modelProvider.Ds1ConfigurationRxOperation.Framing = args;
        }

        private void OnE1FractionalStatusChanged(bool args)
        {
            // The fractional status handlers write the checkbox value into the matching Rx
            // operation object.
            m_modelProvider.E1ConfigurationRxOperation.FractionalStatus = args;
        }

        private void OnDs1FractionalStatusChanged(bool args)
        {
            m_modelProvider.Ds1ConfigurationRxOperation.FractionalStatus = args;
        }

        private void OnDsnPdhChannelStatusChanged(ITFDsnPdhPositionContainer args)
        {
            IDbDsnPdhSetupCtrl dsnPdhSetupCtrl = m_modelProvider.DsnPdhSetupCtrl;
            // Uses an as-cast, so a position container of any other type sets Position to null
            // instead of throwing.
            dsnPdhSetupCtrl.Position = args as TFDsnPdhPositionContainer;
        }

        private void OnDs1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbDs1ConfigurationRx dbDs1ConfigurationRx = dataModel as IDbDs1ConfigurationRx;
            // Throws ApplicationException if the delivered model is not a DS1 Rx configuration.
            Guard.ThrowIfTrue(dbDs1ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));
            m_fractionalStatusPresenter.SetDbData(dbDs1ConfigurationRx.FractionalStatus);
            // The fractional button is enabled only while fractional status is true, and this is
            // set again on every delivery.
            m_view.FractionalConfig.Enabled = dbDs1ConfigurationRx.FractionalStatus.Value;
            // Needs m_ds1FramingPresenter and m_fractionalStatusPresenter, which exist only in the
            // Ds3Ds1 branch.
            m_ds1FramingPresenter.SetDbData(dbDs1ConfigurationRx.Framing);
        }
        
        private void OnE1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbE1ConfigurationRx dbE1ConfigurationRx = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(dbE1ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));
            // This needs m_fractionalStatusPresenter and m_e1FramingPresenter, which exist only
            // for the E1, E3E2E1 and E4E3E2E1 branches.
            m_fractionalStatusPresenter.SetDbData(dbE1ConfigurationRx.FractionalStatus);
            // Enables the fractional button only while fractional status is true, as in the DS1
            // handler.
            m_view.FractionalConfig.Enabled = dbE1ConfigurationRx.FractionalStatus.Value;
            m_e1FramingPresenter.SetDbData(dbE1ConfigurationRx.Framing);
        }

        private void OnE3ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbE3ConfigurationRx dbE3ConfigurationRx = dataModel as IDbE3ConfigurationRx;
            // Throws ApplicationException if the delivered model is not an E3 Rx configuration.
            Guard.ThrowIfTrue(dbE3ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));
            // Needs m_e3FramingPresenter, which exists only in the E3 branch.
            m_e3FramingPresenter.SetDbData(dbE3ConfigurationRx.Framing);
        }

        private void OnFractionalT1E1SettingsIDChanged(IModelID modelID, IDbObject dataModel)
        {
            IDbFractionalT1E1Settings dbFractionalT1E1Settings = dataModel as IDbFractionalT1E1Settings;
            // Unlike the other handlers, a model of the wrong type is ignored here instead of
            // throwing.
            if (dbFractionalT1E1Settings != null)
            {
                string channelUsageString = dbFractionalT1E1Settings.ChannelUsage.Value;
                // Empty or null usage leaves the box writable but disabled. Non-empty usage makes
                // it read-only but enabled, so the usage text can be seen but not edited.
                if (string.IsNullOrEmpty(channelUsageString))
                {
                    m_view.ChannelPayloadContent.ReadOnly = false;
                    m_view.ChannelPayloadContent.Enabled = false;
                }
                else
                {
                    m_view.ChannelPayloadContent.ReadOnly = true;
                    m_view.ChannelPayloadContent.Enabled = true;
                }
                // The text is set in both cases, so empty or null usage clears the box.
                m_view.ChannelPayloadContent.Text = channelUsageString;
            }
        }

        private void OnDsnPdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            // The setup is assigned before the guard, so a model of the wrong type leaves
            // DsnPdhSetup null and throws before the flag is set.
            DsnPdhSetup = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(DsnPdhSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));
            // Only marks the setup as changed; the view is updated later, in
            // OnEndShipmentDelivery.
            m_dsnPdhSetupStatusChanged = true;
        }
    }
}
