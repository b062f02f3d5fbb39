/*
 * Binds a coupled DS1/DS3 physical interface view to the electrical connector models and the
 * DSn/PDH models, in both directions. OnBaseRegisterViewItemPresenter creates list, button and
 * checkbox presenters on the view's items. OnBaseApplicationConnectModels subscribes model
 * handlers, and it switches on the same layout mapping, so a handler only touches presenters that
 * exist for that mapping. Incoming models are pushed into the presenters with SetDbData. User
 * selections come back through the selection callbacks and are written to the provider's operation
 * objects. Tx connector data feeds only the LBO list; Rx data feeds termination, line coding,
 * framing and the fractional items.
 */
using System;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.FrameworkTypes.Log;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Connectors;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Presenter for the coupled DSn variant; the base receives the same view plus the connector
    /// model provider, and this class adds the DSn/PDH framing and fractional handling on top.
    /// </summary>
    public class CoupledDsnPhysicalInterfaceConfigurationPresenter : PhysicalInterfaceConfigurationPresenter
    {
        /// <summary>
        /// Kept with its specific interface because the DSn items (Framing, FractionalConfig,
        /// FractionalStatus, ChannelPayloadContent) are not reachable through the base view type.
        /// </summary>
        private readonly ICoupledDsnPhysicalInterfaceConfigurationControlView m_view;

        /// <summary>
        /// Supplies two groups of models: ConnectorModelProvider for the electrical setup and
        /// DsnPdhModelProvider for DS1/DS3 configuration and fractional settings.
        /// </summary>
        private readonly IDsnPdhBertCoupledScenarioParameterSettingsModelProvider m_modelProvider;

        #region WIDGET PRESENTER REFERENCES

        /// <summary>
        /// Termination
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;

        /// <summary>
        /// Line Coding
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;

        /// <summary>
        /// LBO
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalLbo> m_lboListPresenter;

        /// <summary>
        /// Ds3 framing
        /// </summary>
        private IDbDataValidListViewItemPresenter<Ds3Framing> m_ds3FramingListPresenter;

        /// <summary>
        /// Ds1 Framing
        /// </summary>
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;

        /// <summary>
        /// Fractional Configuration
        /// </summary>
        private IDbDataButtonViewItemPresenter m_fractionalConfigButtonPresenter;

        /// <summary>
        /// Fractional Status
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_fractionalStatusPresenter;

        #endregion

        /// <summary>
        /// Only used to reach the fractional configuration form opened by the Fractional Config
        /// button.
        /// </summary>
        private readonly IFractionalConfigurationFormGetterLayoutParam m_fractionalLayoutParam;

        /// <summary>
        /// Its DsnPdhMappingTx decides which framing presenter is created and which framing model
        /// is subscribed.
        /// </summary>
        private readonly ITxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;

        /// <summary>
        /// The base receives only the connector model provider; modelDistributionManager and
        /// viewItemPresenterFactory are passed through without being checked here.
        /// </summary>
        public CoupledDsnPhysicalInterfaceConfigurationPresenter(ICoupledDsnPhysicalInterfaceConfigurationControlView view, IDsnPdhBertCoupledScenarioParameterSettingsModelProvider modelProvider, ITxPhysicalInterfaceConfigurationLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IFractionalConfigurationFormGetterLayoutParam fractionalConfigFormGetterLayoutParam)
            : base(view, modelProvider.ConnectorModelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // The four dependencies this class stores are checked before any field is set.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(fractionalConfigFormGetterLayoutParam, "fractionalConfigFormGetterLayoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
            m_fractionalLayoutParam = fractionalConfigFormGetterLayoutParam;
        }

        protected override void OnBaseRegisterViewItemPresenter()
        {
            ((IPhysicalInterfaceConfigurationControlView)m_view).Mapping = m_layoutParam.DsnPdhMappingTx;

            // Termination, LBO and line coding presenters are created for every mapping, each list
            // restricted to the values of its valid-list reference.
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalTerminationMode>(m_view.Termination, new ValidListReferenceTerminationMode().ReferenceList,
                    new PresenterOpHandler<ElectricalTerminationMode>(OnTerminationViewItemSelectionChanged));
            RegisterViewItemPresenter(m_terminationListPresenter);

            m_lboListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLbo>(m_view.LBO, new ValidListReferenceLbo().ReferenceList,
                    new PresenterOpHandler<ElectricalLbo>(OnLboViewItemSelectionChanged));
            RegisterViewItemPresenter(m_lboListPresenter);

            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLineCoding>(m_view.SelectionLineCoding, new ValidListReferenceLineCoding().ReferenceList,
                    new PresenterOpHandler<ElectricalLineCoding>(OnLineCodingViewItemSelectionChanged));
            RegisterViewItemPresenter(m_lineCodingListPresenter);

            // Only Ds1 and the three DS3 mappings create a framing presenter; for any other
            // mapping both framing fields stay null. The switch in OnBaseApplicationConnectModels
            // must keep the same cases, or a handler would call SetDbData on a null presenter.
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds1:
                    m_ds1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Framing>(m_view.Framing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList,
                            new PresenterOpHandler<Ds1Framing>(OnDs1FramingViewItemSelectionChanged));

                    // The fractional button and status checkbox exist only for Ds1, matching the
                    // FractionalT1E1Settings subscription made only for Ds1.
                    m_fractionalConfigButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.FractionalConfig, new PresenterOpHandler(OnFractionalConfigClicked));

                    m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.FractionalStatus, new PresenterOpHandler<bool>(OnDs1FractionalStatusChanged));

                    RegisterViewItemPresenter(m_fractionalConfigButtonPresenter);
                    RegisterViewItemPresenter(m_fractionalStatusPresenter);
                    RegisterViewItemPresenter(m_ds1FramingListPresenter);
                    break;

                // Ds3, Ds3Ds1 and Ds3E1 all use the DS3 framing list on the same Framing view item
                // that Ds1 would use.
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    m_ds3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds3Framing>(m_view.Framing, new ValidListReferenceDsnPdhDs3Framing().ReferenceList,
                            new PresenterOpHandler<Ds3Framing>(OnDs3FramingViewItemSelectionChanged));
                    RegisterViewItemPresenter(m_ds3FramingListPresenter);
                    break;
            }
        }

        protected sealed override void OnBaseApplicationConnectModels()
        {
            // Tx and Rx electrical setups are subscribed for every mapping, matching the three
            // list presenters created unconditionally.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupTxID).To(OnTxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxID).To(OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));

            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.Ds1:
                    // Ds1 takes its framing and fractional status from the Rx DS1 configuration,
                    // and the channel usage text from the fractional settings model.
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.Ds1ConfigurationRxID).To(OnDs1FramingReceivedHandler).At(DeliveryRate.Instant));
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.FractionalT1E1SettingsID).To(OnFractionalT1E1SettingsIDChanged).At(DeliveryRate.Instant));
                    break;

                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3E1:
                    // The DS3 mappings only need the Rx DS3 configuration, which carries framing.
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.Ds3ConfigurationRxID).To(OnDs3FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;
            }
        }

        /// <summary>
        /// Tx setup only drives LBO; a model of any other type is rejected through Guard with an
        /// ApplicationException.
        /// </summary>
        private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var state = dataModel as IDbElecConnConfigurationTx;
            Guard.ThrowIfTrue(state == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));

            m_lboListPresenter.SetDbData(state.Lbo);
        }

        /// <summary>
        /// Rx setup fills both termination and line coding from one model.
        /// </summary>
        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var state = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(state == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            m_terminationListPresenter.SetDbData(state.TerminationMode);
            m_lineCodingListPresenter.SetDbData(state.LineCoding);
        }

        /// <summary>
        /// Besides framing, this syncs the fractional checkbox and enables the config button from
        /// the same flag. For example, FractionalStatus false leaves the checkbox unticked and the
        /// button disabled.
        /// </summary>
        private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var state = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(state == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

            m_fractionalStatusPresenter.SetDbData(state.FractionalStatus);

            m_view.FractionalConfig.Enabled = state.FractionalStatus.Value;

            m_ds1FramingListPresenter.SetDbData(state.Framing);
        }

        private void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var state = dataModel as IDbDs3ConfigurationRx;
            Guard.ThrowIfTrue(state == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));

            m_ds3FramingListPresenter.SetDbData(state.Framing);
        }

        /// <summary>
        /// Unlike the other handlers, a model of another type is ignored rather than rejected.
        /// </summary>
        private void OnFractionalT1E1SettingsIDChanged(IModelID modelID, IDbObject dataModel)
        {
            var state = dataModel as IDbFractionalT1E1Settings;

            if (state != null)
            {
                string value = state.ChannelUsage.Value;

                // The empty case leaves the field writable but disabled. A non-empty value such as
                // a channel list makes it read-only but enabled, so it is shown but cannot be
                // edited.
                if (string.IsNullOrEmpty(value))
                {
                    m_view.ChannelPayloadContent.ReadOnly = false;
                    m_view.ChannelPayloadContent.Enabled = false;
                }
                else
                {
                    m_view.ChannelPayloadContent.ReadOnly = true;
                    m_view.ChannelPayloadContent.Enabled = true;
                }

                // The text is copied in both cases, so an empty or null usage clears the field.
                m_view.ChannelPayloadContent.Text = value;
            }
        }

        private void OnE1FractionalStatusChanged(bool args)
        {
            m_modelProvider.DsnPdhModelProvider.E1ConfigurationRxOperation.FractionalStatus = args;
        }

        /// <summary>
        /// Bound to the DS1 fractional checkbox; writes into the Rx DS1 operation.
        /// </summary>
        private void OnDs1FractionalStatusChanged(bool args)
        {
            m_modelProvider.DsnPdhModelProvider.Ds1ConfigurationRxOperation.FractionalStatus = args;
        }


        /// <summary>
        /// Opens the fractional configuration form through ShowDialog.
        /// </summary>
        private void OnFractionalConfigClicked()
        {
            m_fractionalLayoutParam.FractionalConfigForm.ShowDialog();
        }

        /// <summary>
        /// Framing selections go to the Rx configuration operations, the same models whose Rx IDs
        /// feed the framing handlers.
        /// </summary>
        private void OnDs1FramingViewItemSelectionChanged(Ds1Framing args)
        {
            m_modelProvider.DsnPdhModelProvider.Ds1ConfigurationRxOperation.Framing = args;
        }

        private void OnDs3FramingViewItemSelectionChanged(Ds3Framing args)
        {
            m_modelProvider.DsnPdhModelProvider.Ds3ConfigurationRxOperation.Framing = args;
        }

        private void OnTerminationViewItemSelectionChanged(ElectricalTerminationMode args)
        {
            m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxOperation.TerminationMode = args;
        }

        private void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxOperation.LineCoding = args;
        }

        /// <summary>
        /// LBO is the only selection written to the Tx connector operation; the others target Rx.
        /// </summary>
        private void OnLboViewItemSelectionChanged(ElectricalLbo args)
        {
            m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupTxOperation.Lbo = args;
        }

        /// <summary>
        /// The interface is identified by the Rx interface setup model.
        /// </summary>
        protected override IModelID GetInterfaceId()
        {
            return m_modelProvider.ConnectorModelProvider.InterfaceSetupRxID;
        }
    }
}
