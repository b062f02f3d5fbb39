/*
 * Binds the receive-side electrical and PDH framing settings of a coupled scenario to a
 * configuration view, in both directions. OnBaseRegisterViewItemPresenter creates list, checkbox
 * and button presenters, and their callbacks write the user's choices into the Rx operation
 * models. OnBaseApplicationConnectModels subscribes handlers that load received Rx models back
 * into those presenters. Both methods switch on the same Tx mapping from the layout parameter, so
 * only the framing level that mapping selects gets a presenter and a subscription, and only the E1
 * family also gets fractional status, a configuration button and channel usage text. The two
 * switches must list the same cases, because each receive handler uses the presenter field made
 * for its own level.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class CoupledPdhPhysicalInterfaceConfigurationPresenter : PhysicalInterfaceConfigurationPresenter
    {
        /// <summary>
        /// Typed view that holds the termination, line coding, framing and fractional controls used
        /// below.
        /// </summary>
        private readonly ICoupledPdhPhysicalInterfaceConfigurationControlView m_view;
        /// <summary>
        /// Reaches both the connector models, also handed to the base class, and the DSN/PDH
        /// framing models.
        /// </summary>
        private readonly IDsnPdhBertCoupledScenarioParameterSettingsModelProvider m_modelProvider;

        /// <summary>
        /// Both electrical list presenters are created for every mapping, so the connector handler
        /// can always use them.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;

        /// <summary>
        /// At most one of these four framing presenters is created, chosen by the Tx mapping; the
        /// others stay null.
        /// </summary>
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E2Framing> m_e2FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E3Framing> m_e3FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E4Framing> m_e4FramingListPresenter;

        /// <summary>
        /// Created only for E1-family mappings, together with the configuration button.
        /// </summary>
        private IDbDataBoolBooleanViewItemPresenter m_fractionalStatusPresenter;
        private IDbDataButtonViewItemPresenter m_fractionalConfigButtonPresenter;
        /// <summary>
        /// Supplies the form that the fractional configuration button opens.
        /// </summary>
        private readonly IFractionalConfigurationFormGetterLayoutParam m_fractionalLayoutParam;
        /// <summary>
        /// Its DsnPdhMappingTx decides which framing level this presenter handles.
        /// </summary>
        private readonly ITxPhysicalInterfaceConfigurationLayoutParam m_layoutParam;


        /// <summary>
        /// The base class gets only the connector model provider; the DSN/PDH framing models are
        /// reached later through m_modelProvider.
        /// </summary>
        public CoupledPdhPhysicalInterfaceConfigurationPresenter(ICoupledPdhPhysicalInterfaceConfigurationControlView view, IDsnPdhBertCoupledScenarioParameterSettingsModelProvider modelProvider, ITxPhysicalInterfaceConfigurationLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IFractionalConfigurationFormGetterLayoutParam fractionalConfigFormGetterLayoutParam)
            : base(view, modelProvider.ConnectorModelProvider, modelDistributionManager, viewItemPresenterFactory)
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


        /// <summary>
        /// Sets the view's mapping from the layout parameter, then builds presenters that pair each
        /// view control with its reference list of valid values and a selection callback.
        /// </summary>
        protected override void OnBaseRegisterViewItemPresenter()
        {
            ((IPhysicalInterfaceConfigurationControlView)m_view).Mapping = m_layoutParam.DsnPdhMappingTx;

            // A termination selection writes straight into the Rx connector operation model
            // through OnTerminationViewItemSelectionChanged.
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalTerminationMode>
            (
                 m_view.Termination,
                (new ValidListReferenceTerminationMode()).ReferenceList,
                OnTerminationViewItemSelectionChanged
            );
            RegisterViewItemPresenter(m_terminationListPresenter);


            // Line coding uses the same Rx connector operation model, through its coupled control
            // interface.
            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLineCoding>
            (
                 m_view.SelectionLineCoding,
                (new ValidListReferenceLineCoding()).ReferenceList,
                OnLineCodingViewItemSelectionChanged
            );
            RegisterViewItemPresenter(m_lineCodingListPresenter);


            // The last level named in the mapping picks the framing list; for example, E4E3 gets
            // E3 framing and E4E3E2E1 gets E1 framing. A mapping not listed creates no framing
            // presenter.
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.E4:
                    m_e4FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E4Framing>
                    (
                         m_view.Framing,
                        (new ValidListReferenceDsnPdhE4Framing()).ReferenceList,
                        OnE4FramingViewItemSelectionChanged
                    );
                    RegisterViewItemPresenter(m_e4FramingListPresenter);
                    break;

                case DsnPdhMapping.E3:
                case DsnPdhMapping.E4E3:
                    m_e3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E3Framing>
                    (
                         m_view.Framing,
                        (new ValidListReferenceDsnPdhE3Framing()).ReferenceList,
                        OnE3FramingViewItemSelectionChanged
                    );
                    RegisterViewItemPresenter(m_e3FramingListPresenter);
                    break;

                case DsnPdhMapping.E2:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E4E3E2:
                    m_e2FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E2Framing>
                    (
                         m_view.Framing,
                        (new ValidListReferenceDsnPdhE2Framing()).ReferenceList,
                        OnE2FramingViewItemSelectionChanged
                    );
                    RegisterViewItemPresenter(m_e2FramingListPresenter);
                    break;

                case DsnPdhMapping.E1:
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    m_e1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E1Framing>
                    (
                         m_view.Framing,
                        (new ValidListReferenceDsnPdhE1Framing()).ReferenceList,
                        OnE1FramingViewItemSelectionChanged
                    );
                    RegisterViewItemPresenter(m_e1FramingListPresenter);

                    // The button and status presenters exist only for E1-family mappings, so code
                    // that touches them must be reached only for those mappings.
                    m_fractionalConfigButtonPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter
                    (
                        m_view.FractionalConfig,
                        OnFractionalConfigClicked
                    );

                    m_fractionalStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter
                    (
                        m_view.FractionalStatus,
                        OnE1FractionalStatusChanged
                    );
                    RegisterViewItemPresenter(m_fractionalStatusPresenter);
                    RegisterViewItemPresenter(m_fractionalConfigButtonPresenter);

                    break;
            }
        }


        /// <summary>
        /// Sealed here, so derived classes cannot change which models feed this view. The handlers
        /// rely on the presenters built in OnBaseRegisterViewItemPresenter.
        /// </summary>
        protected sealed override void OnBaseApplicationConnectModels()
        {
            // Subscribed for every mapping, with instant delivery; it feeds the termination and
            // line coding lists.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxID).
                To(OnRxElectricalConfigurationReceivedHandler).
                At(DeliveryRate.Instant));

            // These cases match the registration switch: for example, an E3E2 mapping subscribes
            // only the E2 configuration, whose handler uses m_e2FramingListPresenter.
            switch (m_layoutParam.DsnPdhMappingTx)
            {
                case DsnPdhMapping.E1:
                case DsnPdhMapping.E2E1:
                case DsnPdhMapping.E3E2E1:
                case DsnPdhMapping.E4E3E2E1:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.E1ConfigurationRxID).
                        To(OnE1FramingReceivedHandler).
                        At(DeliveryRate.Instant));

                    // Fractional settings are subscribed only for the E1 family, the only mappings
                    // whose view shows channel usage.
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.FractionalT1E1SettingsID).
                        To(OnFractionalT1E1SettingsIDChanged).
                        At(DeliveryRate.Instant));
                    break;

                case DsnPdhMapping.E2:
                case DsnPdhMapping.E3E2:
                case DsnPdhMapping.E4E3E2:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.E2ConfigurationRxID).
                        To(OnE2FramingReceivedHandler).
                        At(DeliveryRate.Instant));
                    break;

                case DsnPdhMapping.E3:
                case DsnPdhMapping.E4E3:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.E3ConfigurationRxID).
                        To(OnE3FramingReceivedHandler).
                        At(DeliveryRate.Instant));
                    break;

                case DsnPdhMapping.E4:
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.E4ConfigurationRxID).
                        To(OnE4FramingReceivedHandler).
                        At(DeliveryRate.Instant));
                    break;
            }
        }


        /// <summary>
        /// Loads the received Rx connector configuration into both electrical lists; a model of
        /// another type is passed to Guard.ThrowIfTrue with an ApplicationException.
        /// </summary>
        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var electricalControlRx = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(electricalControlRx == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            m_terminationListPresenter.SetDbData(electricalControlRx.TerminationMode);
            // This direct cast throws InvalidCastException if the received model does not also
            // implement the coupled interface.
            m_lineCodingListPresenter.SetDbData(((IDbElecConnConfigurationCoupled)electricalControlRx).LineCoding);
        }


        /// <summary>
        /// Loads, in order, the fractional checkbox, the button's enabled state and the E1 framing
        /// list, all from one received E1 model.
        /// </summary>
        private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var e1ConfigurationRx = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(e1ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

            m_fractionalStatusPresenter.SetDbData(((IDbE1ConfigurationCoupled)e1ConfigurationRx).FractionalStatus);
            // The button's state follows only received data. Ticking the checkbox writes the model
            // through OnE1FractionalStatusChanged, and the button changes once a model with the
            // new status reaches this handler.
            m_view.FractionalConfig.Enabled = ((IDbE1ConfigurationCoupled)e1ConfigurationRx).FractionalStatus.Value;
            m_e1FramingListPresenter.SetDbData(((IDbE1ConfigurationCoupled)e1ConfigurationRx).Framing);
        }


        /// <summary>
        /// The E2, E3 and E4 handlers follow one pattern: guard the model type, then load the
        /// coupled framing into that level's list.
        /// </summary>
        private void OnE2FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var e2ConfigurationRx = dataModel as IDbE2ConfigurationRx;
            Guard.ThrowIfTrue(e2ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE2ConfigurationRx"));

            m_e2FramingListPresenter.SetDbData(((IDbE2ConfigurationCoupled)e2ConfigurationRx).Framing);
        }

        private void OnE3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var e3ConfigurationRx = dataModel as IDbE3ConfigurationRx;
            Guard.ThrowIfTrue(e3ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE3ConfigurationRx"));

            m_e3FramingListPresenter.SetDbData(((IDbE3ConfigurationCoupled)e3ConfigurationRx).Framing);
        }

        private void OnE4FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var e4ConfigurationRx = dataModel as IDbE4ConfigurationRx;
            Guard.ThrowIfTrue(e4ConfigurationRx == null, new ApplicationException("dataModel must be of type IDbE4ConfigurationRx"));

            m_e4FramingListPresenter.SetDbData(((IDbE4ConfigurationCoupled)e4ConfigurationRx).Framing);
        }


        /// <summary>
        /// Unlike the other handlers, a model of another type is skipped silently rather than
        /// passed to the guard.
        /// </summary>
        private void OnFractionalT1E1SettingsIDChanged(IModelID modelID, IDbObject dataModel)
        {
            var fractionalT1E1Settings = dataModel as IDbFractionalT1E1Settings;
            if (fractionalT1E1Settings != null)
            {
                var temp = fractionalT1E1Settings.ChannelUsage.Value;
                // A null or empty usage leaves the field not read-only but disabled, while any
                // non-empty usage shows it enabled and read-only. For example, "" gives ReadOnly
                // false and Enabled false.
                if (String.IsNullOrEmpty(temp))
                {
                    m_view.ChannelPayloadContent.ReadOnly = false;
                    m_view.ChannelPayloadContent.Enabled = false;
                }
                else
                {
                    m_view.ChannelPayloadContent.ReadOnly = true;
                    m_view.ChannelPayloadContent.Enabled = true;
                }

                // Written in both branches, so an empty or null usage also replaces whatever text
                // was shown before.
                m_view.ChannelPayloadContent.Text = temp;
            }
        }


        private void OnFractionalConfigClicked()
        {
            // Opens the form from the fractional layout parameter with ShowDialog each time the
            // button is clicked.
            m_fractionalLayoutParam.FractionalConfigForm.ShowDialog();
        }


        /// <summary>
        /// Writes the checkbox value into the E1 Rx operation model through its coupled control
        /// interface.
        /// </summary>
        private void OnE1FractionalStatusChanged(bool args)
        {
            ((IDbE1ConfigurationCoupledCtrl)m_modelProvider.DsnPdhModelProvider.E1ConfigurationRxOperation).FractionalStatus = args;
        }


        /// <summary>
        /// Termination is set on the operation model as typed, while the line coding and framing
        /// setters need a cast to a coupled control interface.
        /// </summary>
        private void OnTerminationViewItemSelectionChanged(ElectricalTerminationMode args)
        {
            m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxOperation.TerminationMode = args;
        }


        private void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            ((IDbElecConnConfigurationCoupledCtrl)m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxOperation).LineCoding = args;
        }


        /// <summary>
        /// Each framing callback writes to the Rx operation model of its own level, and is reached
        /// only when the Tx mapping created that level's list.
        /// </summary>
        private void OnE4FramingViewItemSelectionChanged(E4Framing args)
        {
            ((IDbE4ConfigurationCoupledCtrl)m_modelProvider.DsnPdhModelProvider.E4ConfigurationRxOperation).Framing = args;
        }


        private void OnE3FramingViewItemSelectionChanged(E3Framing args)
        {
            ((IDbE3ConfigurationCoupledCtrl)m_modelProvider.DsnPdhModelProvider.E3ConfigurationRxOperation).Framing = args;
        }

        private void OnE2FramingViewItemSelectionChanged(E2Framing args)
        {
            ((IDbE2ConfigurationCoupledCtrl)m_modelProvider.DsnPdhModelProvider.E2ConfigurationRxOperation).Framing = args;
        }

        private void OnE1FramingViewItemSelectionChanged(E1Framing args)
        {
            ((IDbE1ConfigurationCoupledCtrl)m_modelProvider.DsnPdhModelProvider.E1ConfigurationRxOperation).Framing = args;
        }

        /// <summary>
        /// Returns the Rx interface setup ID, which is how the base class identifies this
        /// presenter's interface.
        /// </summary>
        protected override IModelID GetInterfaceId()
        {
            return m_modelProvider.ConnectorModelProvider.InterfaceSetupRxID;
        }

    }
}
