/*
 * Drives a receive-side DSn/PDH muxed configuration panel. The receive mapping in the layout
 * parameter decides which view item presenters are built and which models are subscribed, so the
 * two switches on DsnPdhMappingRx must stay in step. Model callbacks push framing, fractional
 * status and channel position into the presenters. User edits flow back through presenter
 * callbacks into the model provider's coupled control interfaces. A DsnPdhSetup delivery only
 * stores the setup and raises a flag; OnEndShipmentDelivery then refreshes captions and layout
 * once and clears the flag.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Modeless view presenter for the FTB-1 Dsn / PDH Muxed configuration application control framework.
    /// </summary>
    public class ThroughDsnPdhMuxedConfigurationPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Supplies the widgets and labels that every presenter and caption update writes to; kept
        /// for the presenter's lifetime.
        /// </summary>
        private readonly IThroughDSnPDHMuxedAppControlView m_view;
        /// <summary>
        /// Source of model IDs to subscribe to, the coupled control objects that user edits are
        /// written to, and the caption processor used for mapping labels.
        /// </summary>
        private readonly IDsnPdhTxRxSetupModelProvider m_modelProvider;
        /// <summary>
        /// At most one of the three framing presenters is created for a mapping and the other two
        /// stay null. Ds3E1 and Ds3Ds1 create none, so every use of these fields is tied to a
        /// mapping check.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingPresenter;
        private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingPresenter;
        /// <summary>
        /// Bound to the E1 or DS1 fractional-status handler depending on the mapping, and null for
        /// E3, which neither creates nor feeds it.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_fractionalStatusPresenter;
        /// <summary>
        /// Null for Ds3E1 and Ds3Ds1, which build no channel entry; this is why
        /// OnEndShipmentDelivery tests it before use.
        /// </summary>
        private IDbDataDsnPdhChannelViewItemPresenter m_channelEntryPresenter;
        /// <summary>
        /// Exists in the same mappings as the fractional status presenter; its click always opens
        /// the dialog from m_fractionalLayoutParam.
        /// </summary>
        private IDbDataButtonViewItemPresenter m_fractionalConfigButtonPresenter;
        /// <summary>
        /// Set by OnDsnPdhSetupChanged and cleared at the end of OnEndShipmentDelivery. Several
        /// setup deliveries before that point therefore cause a single caption and layout refresh.
        /// </summary>
        private bool m_dsnPdhSetupStatusChanged;
        /// <summary>
        /// Holds the last setup model delivered. OnEndShipmentDelivery reads it only while the flag
        /// is set, and the flag is set only after the null guard in OnDsnPdhSetupChanged passes, so
        /// it is non-null there.
        /// </summary>
        protected IDbDsnPdhSetup DsnPdhSetup { get; private set; }
        /// <summary>
        /// Its DsnPdhMappingRx value selects the presenter set, the model subscriptions and the
        /// framing-presenter skips in the config callbacks.
        /// </summary>
        private readonly IRxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;
        /// <summary>
        /// Only used to reach the form shown by the fractional configuration button.
        /// </summary>
        private readonly IFractionalConfigurationFormGetterLayoutParam m_fractionalLayoutParam;

        #region Constructors
        public ThroughDsnPdhMuxedConfigurationPresenter(IThroughDSnPDHMuxedAppControlView view,
                                                        IDsnPdhTxRxSetupModelProvider modelProvider,
                                                        IModelDistributionManagerFactory modelDistributionManager,
                                                        IRxPhysicalInterfaceConfigurationLayoutParam layoutParam,
                                                        IViewItemPresenterFactory viewItemPresenterFactory,
                                                        IFractionalConfigurationFormGetterLayoutParam fractionalConfigFormGetterLayoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // These four arguments are checked for null before anything is stored, so a missing
            // dependency fails at construction rather than on first use.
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

        /// <summary>
        /// Builds presenters only for the controls that the receive mapping uses. Mapping values
        /// not listed in the switch register nothing, which leaves every presenter field null.
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            // This switch must match the one in OnApplicationConnectModels: each subscribed config
            // callback dereferences presenters created here for the same mapping.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds1:
                    {
                        // The channel presenter receives the factory's state helper and user
                        // blocker, and reports user edits through OnDsnPdhChannelStatusChanged to
                        // the setup control.
                        m_channelEntryPresenter = ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntry,
                                                                                                                      ViewItemPresenterFactory.DataStateManagementHelper,
                                                                                                                      ViewItemPresenterFactory.UserBlocker,
                                                                                                                      OnDsnPdhChannelStatusChanged);
                        // Ties the channel label to the channel entry presenter, so both follow
                        // the same presenter.
                        m_channelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelLabel);
                        // The valid-list reference limits the framing choices to DS1 framings;
                        // selections go to OnDs1FramingSelectionChanged.
                        m_ds1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing,
                                                                                                                new ValidListReferenceDsnPdhDs1Framing().ReferenceList,
                                                                                                                OnDs1FramingSelectionChanged);
                        m_ds1FramingPresenter.LinkStateDependantViewItem(m_view.FramingLabel);
                        // DS1 mappings route the fractional checkbox to the DS1 coupled control,
                        // not the E1 one.
                        m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus, OnDs1FractionalStatusChanged);
                        m_fractionalConfigButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig, OnFractionalConfigClicked);

                        // All four presenters are registered with the base class; only registered
                        // presenters take part in its handling.
                        RegisterViewItemPresenter(m_channelEntryPresenter);
                        RegisterViewItemPresenter(m_ds1FramingPresenter);
                        RegisterViewItemPresenter(m_fractionalStatusPresenter);
                        RegisterViewItemPresenter(m_fractionalConfigButtonPresenter);
                        break;
                    }
                // Same shape as the DS1 case, but with E1 framing values and the E1 fractional
                // handler.
                case DsnPdhMapping.E1:
                    {
                        m_channelEntryPresenter = ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntry,
                                                                                                                      ViewItemPresenterFactory.DataStateManagementHelper,
                                                                                                                      ViewItemPresenterFactory.UserBlocker,
                                                                                                                      OnDsnPdhChannelStatusChanged);
                        m_channelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelLabel);

                        m_e1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing,
                                                                                                               new ValidListReferenceDsnPdhE1Framing().ReferenceList,
                                                                                                               OnE1FramingSelectionChanged);
                        m_e1FramingPresenter.LinkStateDependantViewItem(m_view.FramingLabel);

                        m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus, OnE1FractionalStatusChanged);
                        m_fractionalConfigButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig, OnFractionalConfigClicked);

                        RegisterViewItemPresenter(m_channelEntryPresenter);
                        RegisterViewItemPresenter(m_e1FramingPresenter);
                        RegisterViewItemPresenter(m_fractionalStatusPresenter);
                        RegisterViewItemPresenter(m_fractionalConfigButtonPresenter);

                        break;
                    }
                // Ds3E1 has neither a channel entry nor a framing list, only the fractional
                // controls, which write through the E1 handler.
                case DsnPdhMapping.Ds3E1:
                    {
                        m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus, OnE1FractionalStatusChanged);
                        m_fractionalConfigButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig, OnFractionalConfigClicked);

                        RegisterViewItemPresenter(m_fractionalStatusPresenter);
                        RegisterViewItemPresenter(m_fractionalConfigButtonPresenter);
                        break;
                    }
                // Mirror of Ds3E1 for DS1 tributaries: fractional controls only, written through
                // the DS1 handler.
                case DsnPdhMapping.Ds3Ds1:
                    {
                        m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus, OnDs1FractionalStatusChanged);
                        m_fractionalConfigButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig, OnFractionalConfigClicked);

                        RegisterViewItemPresenter(m_fractionalStatusPresenter);
                        RegisterViewItemPresenter(m_fractionalConfigButtonPresenter);
                        break;
                    }
                // E3 gets a channel entry and E3 framing but no fractional controls. This matches
                // OnApplicationConnectModels, which does not subscribe E3 to fractional settings.
                case DsnPdhMapping.E3:
                    {
                        m_channelEntryPresenter = ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntry,
                                                                                                                      ViewItemPresenterFactory.DataStateManagementHelper,
                                                                                                                      ViewItemPresenterFactory.UserBlocker,
                                                                                                                      OnDsnPdhChannelStatusChanged);
                        m_channelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelLabel);
                        m_e3FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing,
                                                                                                               new ValidListReferenceDsnPdhE3Framing().ReferenceList,
                                                                                                               OnE3FramingSelectionChanged);
                        m_e3FramingPresenter.LinkStateDependantViewItem(m_view.FramingLabel);

                        RegisterViewItemPresenter(m_channelEntryPresenter);
                        RegisterViewItemPresenter(m_e3FramingPresenter);

                        break;
                    }
                // E3E2E1 and E2E1 share the E1 control set, so both edit E1 framing and the E1
                // fractional status.
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E2E1:
                    {
                        m_channelEntryPresenter = ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntry,
                                                                                                                      ViewItemPresenterFactory.DataStateManagementHelper,
                                                                                                                      ViewItemPresenterFactory.UserBlocker,
                                                                                                                      OnDsnPdhChannelStatusChanged);
                        m_channelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelLabel);

                        m_e1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing,
                                                                                                               new ValidListReferenceDsnPdhE1Framing().ReferenceList,
                                                                                                               OnE1FramingSelectionChanged);
                        m_e1FramingPresenter.LinkStateDependantViewItem(m_view.FramingLabel);

                        m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus, OnE1FractionalStatusChanged);
                        m_fractionalConfigButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig, OnFractionalConfigClicked);

                        RegisterViewItemPresenter(m_channelEntryPresenter);
                        RegisterViewItemPresenter(m_e1FramingPresenter);
                        RegisterViewItemPresenter(m_fractionalStatusPresenter);
                        RegisterViewItemPresenter(m_fractionalConfigButtonPresenter);
                        break;
                    }
            }
        }

        /// <summary>
        /// The channel caption is set whatever the mapping, including mappings that create no
        /// channel presenter.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            m_view.ChannelLabel.Text = LanguageResources.ChannelCaption;
        }

        /// <summary>
        /// Drops every presenter reference. Only OnRegisterViewItemPresenter creates them again,
        /// and callbacks that dereference them assume they exist.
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


        /// <summary>
        /// Subscribes to models according to the receive mapping. Every mapping takes its
        /// configuration model and the DsnPdhSetup model, and every mapping except E3 also takes
        /// the fractional T1/E1 settings.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds1:
                    {
                        // For DS1, the DS1 receive configuration feeds OnDs1ConfigChanged, which
                        // fills the DS1 framing and fractional presenters built for this mapping.
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds1ConfigurationRxID).To(OnDs1ConfigChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                        break;
                    }
                case DsnPdhMapping.E1:
                    {
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                        break;
                    }
                case DsnPdhMapping.Ds3E1:
                    {
                        // Ds3E1 uses the E1 configuration; OnE1ConfigChanged skips the framing
                        // presenter for this mapping because none exists.
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                        break;
                    }
                case DsnPdhMapping.Ds3Ds1:
                    {
                        // Ds3Ds1 uses the DS1 configuration; OnDs1ConfigChanged skips the framing
                        // presenter for the same reason.
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds1ConfigurationRxID).To(OnDs1ConfigChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                        break;
                    }
                case DsnPdhMapping.E3:
                    {
                        // E3 subscribes only to its own configuration and the setup, since it has
                        // no fractional controls to fill.
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E3ConfigurationRxID).To(OnE3ConfigChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));
                        break;
                    }
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E2E1:
                    {
                        // E3E2E1 and E2E1 read the E1 receive configuration, which matches the E1
                        // framing presenter registered for them.
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupID).To(OnDsnPdhSetupChanged).At(DeliveryRate.Instant));
                        ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                        break;
                    }
            }
        }

        /// <summary>
        /// Applies deferred setup changes: the channel position, mapping-specific captions and the
        /// view layout, in that order. It does nothing unless a setup delivery raised the flag.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            // Only a DsnPdhSetup delivery sets this flag, so config and fractional deliveries
            // alone never retrigger caption and layout work.
            if (m_dsnPdhSetupStatusChanged)
            {
                // Channel control widgets
                if (m_channelEntryPresenter != null)
                {
                    // The channel position comes from the setup model, not from a config model,
                    // which is why it is applied here.
                    m_channelEntryPresenter.SetDbData(DsnPdhSetup.Position);
                }
                // The plain framing caption is the default. E3E2E1 and E2E1 overwrite it below
                // with an interface-qualified caption.
                m_view.FramingLabel.Text = LanguageResources.FramingCaption;

                // Switches on the mapping carried by the delivered setup, not on the layout
                // parameter. A mapping value not listed leaves the mapping and fractional captions
                // as they were.
                switch (DsnPdhSetup.Mapping.Value)
                {
                    case DsnPdhMapping.Ds3E1:
                        {
                            // Ds3E1 shows the E1 caption as its mapping label, and E0 as the
                            // fractional unit.
                            m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
                            m_view.FractionalStatusLabel.Text = LanguageResources.E0Caption;
                            // The modify-button text is the ModifyButtonCaption format filled with
                            // the fractional unit caption: E0 here, Ds0 for the DS1 mappings.
                            m_view.FractionalConfig.SetButtonText(string.Format(Properties.LanguageResources.ModifyButtonCaption, LanguageResources.E0Caption));
                            break;
                        }
                    case DsnPdhMapping.E3:
                        {
                            // E3 only updates the mapping label, since it has no fractional
                            // controls to caption.
                            m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E3Caption;
                            break;
                        }
                    case DsnPdhMapping.E3E2E1:
                        {
                            m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E3E2E1Caption;
                            m_view.FractionalStatusLabel.Text = LanguageResources.E0Caption;
                            m_view.FractionalConfig.SetButtonText(string.Format(Properties.LanguageResources.ModifyButtonCaption, LanguageResources.E0Caption));
                            // The framing label becomes InterfaceFramingCaption formatted with the
                            // E1 caption, so it names the E1 tributary whose framing is edited
                            // rather than the E3 level.
                            m_view.FramingLabel.Text = string.Format(LanguageResources.InterfaceFramingCaption, m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption);
                            break;
                        }
                    case DsnPdhMapping.E2E1:
                        {
                            m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E2E1Caption;
                            m_view.FractionalStatusLabel.Text = LanguageResources.E0Caption;
                            m_view.FractionalConfig.SetButtonText(string.Format(Properties.LanguageResources.ModifyButtonCaption, LanguageResources.E0Caption));
                            // Same E1-qualified framing caption as for E3E2E1, since E2E1 also
                            // edits E1 framing.
                            m_view.FramingLabel.Text = string.Format(LanguageResources.InterfaceFramingCaption, m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption);
                            break;
                        }
                    case DsnPdhMapping.Ds1:
                        {
                            m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption;
                            m_view.FractionalStatusLabel.Text = LanguageResources.Ds0Caption;
                            m_view.FractionalConfig.SetButtonText(string.Format(Properties.LanguageResources.ModifyButtonCaption, LanguageResources.Ds0Caption));
                            break;
                        }
                    case DsnPdhMapping.Ds3Ds1:
                        {
                            // Ds3Ds1 uses the same DS1 mapping caption and Ds0 fractional captions
                            // as plain DS1.
                            m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption;
                            m_view.FractionalStatusLabel.Text = LanguageResources.Ds0Caption;
                            m_view.FractionalConfig.SetButtonText(string.Format(Properties.LanguageResources.ModifyButtonCaption, LanguageResources.Ds0Caption));
                            break;
                        }
                    case DsnPdhMapping.E1:
                        {
                            m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
                            m_view.FractionalStatusLabel.Text = LanguageResources.E0Caption;
                            m_view.FractionalConfig.SetButtonText(string.Format(Properties.LanguageResources.ModifyButtonCaption, LanguageResources.E0Caption));
                            break;
                        }
                }
                // Layout params
                m_view.UpdateLayout(DsnPdhSetup.Mapping.Value);
                m_dsnPdhSetupStatusChanged = false; // We're updated now.
            }
        }

        /// <summary>
        /// Opens the fractional configuration form from the separate layout parameter with
        /// ShowDialog; its return value is not examined here.
        /// </summary>
        private void OnFractionalConfigClicked()
        {
            m_fractionalLayoutParam.FractionalConfigForm.ShowDialog();
        }

        /// <summary>
        /// Writes the selected E1 framing back to the model. The explicit cast throws
        /// InvalidCastException if the operation object does not implement the E1 coupled control
        /// interface.
        /// </summary>
        private void OnE1FramingSelectionChanged(E1Framing args)
        {
            ((IDbE1ConfigurationCoupledCtrl)(m_modelProvider.E1ConfigurationRxOperation)).Framing = args;
        }

        /// <summary>
        /// Same write-back pattern for E3 framing, reached only from the E3 framing presenter.
        /// </summary>
        private void OnE3FramingSelectionChanged(E3Framing args)
        {
            ((IDbE3ConfigurationCoupledCtrl)(m_modelProvider.E3ConfigurationRxOperation)).Framing = args;
        }

        /// <summary>
        /// Same write-back pattern for DS1 framing, used only by the DS1 mapping, the only one with
        /// a DS1 framing list.
        /// </summary>
        private void OnDs1FramingSelectionChanged(Ds1Framing args)
        {
            ((IDbDs1ConfigurationCoupledCtrl)(m_modelProvider.Ds1ConfigurationRxOperation)).Framing = args;
        }

        /// <summary>
        /// Shared by every E1-based mapping, including Ds3E1, E3E2E1 and E2E1.
        /// </summary>
        private void OnE1FractionalStatusChanged(bool args)
        {
            ((IDbE1ConfigurationCoupledCtrl)(m_modelProvider.E1ConfigurationRxOperation)).FractionalStatus = args;
        }

        /// <summary>
        /// Used by DS1 and Ds3Ds1; writes the checkbox state to the DS1 coupled control.
        /// </summary>
        private void OnDs1FractionalStatusChanged(bool args)
        {
            ((IDbDs1ConfigurationCoupledCtrl)(m_modelProvider.Ds1ConfigurationRxOperation)).FractionalStatus = args;
        }

        private void OnDsnPdhChannelStatusChanged(ITFDsnPdhPositionContainer args)
        {
            // Channel edits go to the setup control, not to a per-type configuration object; the
            // new position returns through the setup model and OnEndShipmentDelivery.
            IDbDsnPdhSetupCtrl dsnPdhSetupCtrl = m_modelProvider.DsnPdhSetupCtrl;
            // The `as` cast assigns null when args is some other ITFDsnPdhPositionContainer
            // implementation than TFDsnPdhPositionContainer.
            dsnPdhSetupCtrl.Position = args as TFDsnPdhPositionContainer;
        }

        /// <summary>
        /// Runs only for DS1 and Ds3Ds1. The framing presenter is skipped for Ds3Ds1
        /// because no framing presenter exists for that mapping.
        /// </summary>
        private void OnDs1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            // A model of any other type yields null here and is rejected by the guard on the next
            // line with an ApplicationException.
            var ds1ConfigurationRx = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(ds1ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));
            // Shows the delivered fractional status in the checkbox presenter created for both DS1
            // mappings.
            m_fractionalStatusPresenter.SetDbData(ds1ConfigurationRx.FractionalStatus);
            // The modify button follows the fractional status: with FractionalStatus.Value false,
            // the button is disabled until the model reports true.
            m_view.FractionalConfig.Enabled = ds1ConfigurationRx.FractionalStatus.Value;
            // The check is on the layout parameter's mapping because that is what decided whether
            // m_ds1FramingPresenter was created.
            if (m_layoutParam.DsnPdhMappingRx != DsnPdhMapping.Ds3Ds1)
            {
                m_ds1FramingPresenter.SetDbData(ds1ConfigurationRx.Framing);
            }
        }

        /// <summary>
        /// Runs for E1, Ds3E1, E3E2E1 and E2E1. Only Ds3E1 lacks a framing presenter,
        /// so it is the only case skipped below.
        /// </summary>
        private void OnE1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            // Same type check as the DS1 callback, but for the E1 receive configuration.
            var e1ConfigurationRx = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(e1ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));
            m_fractionalStatusPresenter.SetDbData(e1ConfigurationRx.FractionalStatus);
            // The fractional button is enabled only while the E1 fractional status is true.
            m_view.FractionalConfig.Enabled = e1ConfigurationRx.FractionalStatus.Value;
            // E1, E3E2E1 and E2E1 all created m_e1FramingPresenter, so only Ds3E1 must be
            // excluded.
            if (m_layoutParam.DsnPdhMappingRx != DsnPdhMapping.Ds3E1)
            {
                m_e1FramingPresenter.SetDbData(e1ConfigurationRx.Framing);
            }
        }

        /// <summary>
        /// Subscribed only for E3, the one mapping that creates m_e3FramingPresenter, so no mapping
        /// check is needed before using it.
        /// </summary>
        private void OnE3ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            var e3ConfigurationRx = dataModel as IDbE3ConfigurationRx;
            // The guard raises an ApplicationException for any model that is not an E3 receive
            // configuration.
            Guard.ThrowIfTrue(e3ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));
            m_e3FramingPresenter.SetDbData(e3ConfigurationRx.Framing);
        }

        /// <summary>
        /// Shows the channel usage text from the fractional settings. Unlike the other callbacks, a
        /// model of another type is ignored silently instead of raising an exception.
        /// </summary>
        private void OnFractionalT1E1SettingsIDChanged(IModelID modelID, IDbObject dataModel)
        {
            var fractionalSettings = dataModel as IDbFractionalT1E1Settings;
            if (fractionalSettings != null)
            {
                string channelUsage = fractionalSettings.ChannelUsage.Value;
                // Null and empty usage are handled the same way: the field is disabled. For
                // example, "" leaves the field disabled, not read-only, and blank.
                if (string.IsNullOrEmpty(channelUsage))
                {
                    m_view.ChannelPayloadContent.ReadOnly = false;
                    m_view.ChannelPayloadContent.Enabled = false;
                }
                else
                {
                    // With usage text present, the field is enabled so the text can be seen, but
                    // read-only so it cannot be edited there.
                    m_view.ChannelPayloadContent.ReadOnly = true;
                    m_view.ChannelPayloadContent.Enabled = true;
                }
                // The text is assigned in both branches, so a null or empty usage also clears any
                // earlier content.
                m_view.ChannelPayloadContent.Text = channelUsage;
            }
        }

        /// <summary>
        /// Only records the setup and raises the flag; all view work waits for
        /// OnEndShipmentDelivery.
        /// </summary>
        private void OnDsnPdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            // The property is assigned before the guard runs, so a wrongly typed model leaves it
            // null before the exception is thrown.
            DsnPdhSetup = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(DsnPdhSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));
            // Raised only after the guard passes, so OnEndShipmentDelivery never sees the flag set
            // with a null setup from this path.
            m_dsnPdhSetupStatusChanged = true;
        }
    }
}
