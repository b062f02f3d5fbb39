/*
 * Binds the receive-side DSn/PDH muxed application control view to its database models, in both
 * directions. Item presenters for the channel entry and the fractional-config button are always
 * created, while the framing list and fractional-status check are chosen by the Rx mapping (DS1
 * family or E1 family). Model subscriptions follow the same mapping split, and their callbacks
 * push model values into the item presenters and view. A setup delivery only records the setup and
 * raises a flag, and OnEndShipmentDelivery then refreshes the channel entry, captions and layout
 * once. User edits flow back through the callbacks, which write to the model provider's Rx control
 * and operation objects.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Core.Ioc;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class RxDsnMuxedAppCtrlPresenter : DbModelApplicationViewPresenter
    {
        private readonly IDecoupledDsnPdhMuxedAppControlView m_view;
        private readonly IDsnPdhRxSetupModelProvider m_modelProvider;
        private readonly IDecoupledPhysicalInterfaceConfigurationLayoutParam m_layoutParam;
        private readonly IFractionalConfigurationFormGetterLayoutParam m_fractionalLayoutParam;

        /// <summary>
        /// These item presenters are created per mapping in OnRegisterViewItemPresenter, so any of
        /// them may stay null, and all are nulled again on model disconnect.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_fractionalStatusPresenter;
        private IDbDataDsnPdhChannelViewItemPresenter m_channelEntryPresenter;
        private IDbDataButtonViewItemPresenter m_fractionalConfigPresenter;

        /// <summary>
        /// Set by OnPdhSetupChanged and cleared at the end of OnEndShipmentDelivery, so the view
        /// refresh runs once per shipment that carried a setup, even if several setups arrived.
        /// </summary>
        private bool m_dsnPdhSetupStatusChanged;
        
        /// <summary>
        /// Latest setup received; it is only read while the flag is set, and the flag is only set
        /// after a non-null cast, so it is non-null when read.
        /// </summary>
        private IDbDsnPdhSetup DsnPdhSetup { get; set; }

        public RxDsnMuxedAppCtrlPresenter(
            IDecoupledDsnPdhMuxedAppControlView view, IDsnPdhRxSetupModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam, IViewItemPresenterFactory viewItemPresenterFactory,
            IFractionalConfigurationFormGetterLayoutParam fractionalConfigFormGetterLayoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only these four arguments are checked here; the distribution manager and item
            // presenter factory go to the base constructor as given.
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
            // Created for every mapping; user edits of the channel reach
            // OnDsnChannelStatusChanged, and the Rx channel label follows the entry's state.
            m_channelEntryPresenter = ViewItemPresenterFactory.CreateDbDataDsnPdhChannelViewItemPresenter(m_view.ChannelEntryRx, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, OnDsnChannelStatusChanged);
            m_channelEntryPresenter.LinkStateDependantViewItem(m_view.ChannelLabelRx);
            m_fractionalConfigPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig, OnFractionalConfigClicked);

            RegisterViewItemPresenter(m_channelEntryPresenter);
            RegisterViewItemPresenter(m_fractionalConfigPresenter);

            // Mapping values other than the four handled cases create neither a framing nor a
            // fractional-status presenter; OnApplicationConnectModels subscribes no configuration
            // model for them either, so no callback dereferences the missing presenter.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds1:
                case DsnPdhMapping.Ds3Ds1:
                    // With Tx mapped as Ds3Ds1 no DS1 framing list is built, so
                    // m_ds1FramingPresenter stays null. For example, Tx Ds3Ds1 with Rx Ds1
                    // registers only the fractional status here, which is why OnDs1ConfigChanged
                    // null-checks the framing presenter.
                    if (m_layoutParam.DsnPdhMappingTx != DsnPdhMapping.Ds3Ds1)
                    {
                        m_ds1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                            m_view.Framing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList, OnDs1FramingSelectionChanged);
                        m_ds1FramingPresenter.LinkStateDependantViewItem(m_view.FramingLabel);

                        RegisterViewItemPresenter(m_ds1FramingPresenter);
                    }

                    // Created in every DS1-family case, so OnDs1ConfigChanged can use it without a
                    // null check.
                    m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus, OnDs1FractionalStatusChanged);

                    RegisterViewItemPresenter(m_fractionalStatusPresenter);
                    break;

                case DsnPdhMapping.E1:
                case DsnPdhMapping.Ds3E1:
                    // The E1-family branch builds its framing list whatever the Tx mapping is.
                    m_e1FramingPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                        m_view.Framing, new ValidListReferenceDsnPdhE1Framing().ReferenceList, OnE1FramingSelectionChanged);
                    m_e1FramingPresenter.LinkStateDependantViewItem(m_view.FramingLabel);

                    m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus, OnE1FractionalStatusChanged);

                    RegisterViewItemPresenter(m_e1FramingPresenter);
                    RegisterViewItemPresenter(m_fractionalStatusPresenter);
                    break;
            }
        }

        protected override void OnApplicationConnectView()
        {
            m_view.ChannelLabelRx.Text = DsnPdh.Properties.LanguageResources.ChannelRxCaption;
            m_view.FramingLabel.Text = DsnPdh.Properties.LanguageResources.FramingCaption;
        }

        protected override void OnApplicationConnectModels()
        {
            // Setup and fractional settings are subscribed for every mapping, each delivered
            // instantly to its callback.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhSetupRxID).To(OnPdhSetupChanged).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
            // Mirrors the switch in OnRegisterViewItemPresenter, so each configuration callback
            // only runs when its fractional-status presenter exists.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds1:
                case DsnPdhMapping.Ds3Ds1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.Ds1ConfigurationRxID).To(OnDs1ConfigChanged).At(DeliveryRate.Instant));
                    break;

                case DsnPdhMapping.E1:
                case DsnPdhMapping.Ds3E1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.E1ConfigurationRxID).To(OnE1ConfigChanged).At(DeliveryRate.Instant));
                    break;
            }
        }

        protected override void OnEndShipmentDelivery()
        {
            if (m_dsnPdhSetupStatusChanged)
            {
                // The null check covers a delivery arriving after OnApplicationDisconnectModels
                // has cleared the presenters.
                if (m_channelEntryPresenter != null)
                {
                    m_channelEntryPresenter.SetDbData(DsnPdhSetup.Position);
                }

                // DS1-family Rx pairs get the DS1 and DS0 captions, and E1-family Rx pairs get the
                // E1 and E0 captions. A pair outside these branches, such as Tx E1 with Rx E1,
                // leaves the three captions as they were, though the layout is still updated
                // below.
                if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1 && m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3Ds1)
                {
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption;
                    m_view.FractionalStatusLabel.Text = DsnPdh.Properties.LanguageResources.Ds0Caption;
                    m_view.FractionalConfig.SetButtonText(DsnPdh.Properties.LanguageResources.Ds0FractionalConfigCaption);
                }
                else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1 && m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds1)
                {
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption;
                    m_view.FractionalStatusLabel.Text = DsnPdh.Properties.LanguageResources.Ds0Caption;
                    m_view.FractionalConfig.SetButtonText(DsnPdh.Properties.LanguageResources.Ds0FractionalConfigCaption);
                }
                else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3E1 && m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3E1)
                {
                    m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
                    m_view.FractionalStatusLabel.Text = DsnPdh.Properties.LanguageResources.E0Caption;
                    m_view.FractionalConfig.SetButtonText(DsnPdh.Properties.LanguageResources.E0FractionalConfigCaption);
                }
                else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3Ds1 && m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds1 || m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.E1 && m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3E1)
                {
                    if (m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds1)
                    {
                        m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption;
                        m_view.FractionalStatusLabel.Text = DsnPdh.Properties.LanguageResources.Ds0Caption;
                        m_view.FractionalConfig.SetButtonText(DsnPdh.Properties.LanguageResources.Ds0FractionalConfigCaption);
                    }
                    else
                    {
                        m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
                        m_view.FractionalStatusLabel.Text = DsnPdh.Properties.LanguageResources.E0Caption;
                        m_view.FractionalConfig.SetButtonText(DsnPdh.Properties.LanguageResources.E0FractionalConfigCaption);
                    }
                }
                else if (m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds1 && m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3Ds1 || m_layoutParam.DsnPdhMappingTx == DsnPdhMapping.Ds3E1 && m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.E1)
                {
                    if (m_layoutParam.DsnPdhMappingRx == DsnPdhMapping.Ds3Ds1)
                    {
                        m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption;
                        m_view.FractionalStatusLabel.Text = DsnPdh.Properties.LanguageResources.Ds0Caption;
                        m_view.FractionalConfig.SetButtonText(DsnPdh.Properties.LanguageResources.Ds0FractionalConfigCaption);
                    }
                    else
                    {
                        m_view.MappingLabel.Text = m_modelProvider.LayerAndMappingGlobalizationProcessor.E1Caption;
                        m_view.FractionalStatusLabel.Text = DsnPdh.Properties.LanguageResources.E0Caption;
                        m_view.FractionalConfig.SetButtonText(DsnPdh.Properties.LanguageResources.E0FractionalConfigCaption);
                    }
                }
                // Runs for every mapping pair, and clearing the flag afterwards makes later
                // shipments without a new setup skip this whole block.
                m_view.UpdateLayout(m_layoutParam.DsnPdhMappingTx, m_layoutParam.DsnPdhMappingRx);
                m_dsnPdhSetupStatusChanged = false;
            }
        }

        protected override void OnApplicationDisconnectModels()
        {
            m_e1FramingPresenter = null;
            m_ds1FramingPresenter = null;
            m_fractionalStatusPresenter = null;
            m_channelEntryPresenter = null;
            m_fractionalConfigPresenter = null;
        }

        private void OnFractionalConfigClicked()
        {
            // Opens the fractional configuration form held by the layout parameter; nothing here
            // reads its result.
            m_fractionalLayoutParam.FractionalConfigForm.ShowDialog();
        }

        private void OnE1FramingSelectionChanged(E1Framing args)
        {
            // The selection is written straight to the Rx E1 operation object; this method does
            // not update the view itself.
            m_modelProvider.E1ConfigurationRxOperation.Framing = args;
        }

        private void OnDs1FramingSelectionChanged(Ds1Framing args)
        {
            m_modelProvider.Ds1ConfigurationRxOperation.Framing = args;
        }

        private void OnE1FractionalStatusChanged(bool args)
        {
            m_modelProvider.E1ConfigurationRxOperation.FractionalStatus = args;
        }

        private void OnDs1FractionalStatusChanged(bool args)
        {
            m_modelProvider.Ds1ConfigurationRxOperation.FractionalStatus = args;
        }

        private void OnDsnChannelStatusChanged(ITFDsnPdhPositionContainer args)
        {
            var setup = m_modelProvider.DsnPdhSetupRxCtrl;
            // The as-cast means an ITFDsnPdhPositionContainer of any other implementation sets the
            // position to null.
            setup.Position = args as TFDsnPdhPositionContainer;
        }

        private void OnE1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            var e1ConfigModel = dataModel as IDbE1ConfigurationRx;
            // A null or wrongly typed model throws, unlike the fractional settings callback, which
            // ignores it.
            Guard.ThrowIfTrue(e1ConfigModel == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));
            // Safe to call without a null check because the E1 subscription exists only for
            // mappings that created this presenter.
            m_fractionalStatusPresenter.SetDbData(e1ConfigModel.FractionalStatus);

            // The fractional-config button is enabled only while fractional status is true, e.g.
            // false disables it until a later delivery sets it true.
            m_view.FractionalConfig.Enabled = e1ConfigModel.FractionalStatus.Value;

            if (m_e1FramingPresenter != null)
            {
                m_e1FramingPresenter.SetDbData(e1ConfigModel.Framing);
            }
        }

        private void OnDs1ConfigChanged(IModelID modelID, IDbObject dataModel)
        {
            var ds1ConfigModel = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(ds1ConfigModel == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));
            // Always created for the DS1-family mappings that subscribe this model.
            m_fractionalStatusPresenter.SetDbData(ds1ConfigModel.FractionalStatus);

            m_view.FractionalConfig.Enabled = ds1ConfigModel.FractionalStatus.Value;

            // Null when Tx is mapped as Ds3Ds1, so framing is then not shown from the model.
            if (m_ds1FramingPresenter != null)
            {
                m_ds1FramingPresenter.SetDbData(ds1ConfigModel.Framing);
            }
        }

        private void OnPdhSetupChanged(IModelID modelID, IDbObject dataModel)
        {
            DsnPdhSetup = dataModel as IDbDsnPdhSetup;
            Guard.ThrowIfTrue(DsnPdhSetup == null, new ApplicationException("dataModel must be of type IDbDsnPdhSetup"));

            // No view work happens here; it is deferred to OnEndShipmentDelivery, which reads
            // DsnPdhSetup.
            m_dsnPdhSetupStatusChanged = true;
        }

        private void OnFractionalT1E1SettingsIDChanged(IModelID modelID, IDbObject dataModel)
        {
            // A null or wrongly typed model is skipped silently and leaves the payload box
            // unchanged.
            var fractionalSettingsModel = dataModel as IDbFractionalT1E1Settings;

            if (fractionalSettingsModel != null)
            {
                var channelPayload = fractionalSettingsModel.ChannelUsage.Value;

                // A null or empty payload leaves the box editable but disabled, while any text
                // makes it read-only but enabled; in both cases the value, even null, becomes the
                // box text.
                if (string.IsNullOrEmpty(channelPayload))
                {
                    m_view.ChannelPayloadContent.ReadOnly = false;
                    m_view.ChannelPayloadContent.Enabled = false;
                }
                else
                {
                    m_view.ChannelPayloadContent.ReadOnly = true;
                    m_view.ChannelPayloadContent.Enabled = true;
                }

                m_view.ChannelPayloadContent.Text = channelPayload;
            }
        }
    }
}
