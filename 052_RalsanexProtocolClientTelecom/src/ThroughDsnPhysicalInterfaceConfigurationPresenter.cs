/*
 * Connects the through-mode DSn receive panel to its models in both directions. When
 * OnBaseRegisterViewItemPresenter runs, it creates list and text presenters over the view's items,
 * and selection callbacks write user choices into the connector and DsnPdh operation objects.
 * OnBaseApplicationConnectModels subscribes handlers to the Rx and Tx electrical setup, the
 * framing configuration and the Rx frequency models. Each handler casts the delivered object,
 * throws if the type does not match, and pushes its values into the presenters. The Rx mapping
 * from the layout parameter picks DS1 or DS3 framing in both methods, and handlers rely on
 * presenters created in the first one.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class ThroughDsnPhysicalInterfaceConfigurationPresenter
        : PhysicalInterfaceConfigurationPresenter
    {

        private readonly IThroughDsnPhysicalInterfaceConfigurationControlView
            m_view;

        private readonly IDsnPdhBertThroughScenarioParameterSettingsModelProvider
            m_modelProvider;



        /// <summary>
        /// Not readonly because these are assigned in OnBaseRegisterViewItemPresenter rather than
        /// the constructor; they stay null until that runs.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode>
            m_terminationListPresenter;

        private IDbDataValidListViewItemPresenter<ElectricalLineCoding>
            m_lineCodingListPresenter;

        private IDbDataValidListViewItemPresenter<ElectricalLbo>
            m_lboListPresenter;

        private IDbDataValueTextViewItemPresenter
            m_frequencyTextPresenter;

        private IDbDataFrequencyOffsetViewItemPresenter
            m_offsetTextPresenter;

        /// <summary>
        /// For a given mapping at most one of the two framing presenters is created, so the other
        /// stays null.
        /// </summary>
        private IDbDataValidListViewItemPresenter<Ds3Framing>
                m_ds3FramingListPresenter;

        private IDbDataValidListViewItemPresenter<Ds1Framing>
            m_ds1FramingListPresenter;

        private readonly IRxPhysicalInterfaceConfigurationLayoutParam
            m_layoutParam;



        /// <summary>
        /// Only view, modelProvider and layoutParam are null-checked here; the base receives just
        /// the connector model provider taken from modelProvider.
        /// </summary>
        public ThroughDsnPhysicalInterfaceConfigurationPresenter
            (IThroughDsnPhysicalInterfaceConfigurationControlView view,
            IDsnPdhBertThroughScenarioParameterSettingsModelProvider modelProvider,
            IRxPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            :
            base(view, modelProvider.ConnectorModelProvider,
            modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }


        protected override void OnBaseRegisterViewItemPresenter()
        {
            // Gives the view the same Rx mapping that the framing switch below uses, so the view
            // and the presenters agree on the mapping shown.
            m_view.Mapping = m_layoutParam.DsnPdhMappingRx;

            // Options come from the termination reference list, and a user selection goes to
            // OnTerminationViewItemSelectionChanged, which writes the Rx setup operation.
            m_terminationListPresenter
                = ViewItemPresenterFactory.
                CreateDbDataValidListViewItemPresenter
                        (m_view.Termination,
                        new ValidListReferenceTerminationMode().ReferenceList,
                        OnTerminationViewItemSelectionChanged);

            RegisterViewItemPresenter(m_terminationListPresenter);



            m_lboListPresenter
                = ViewItemPresenterFactory.
                CreateDbDataValidListViewItemPresenter<ElectricalLbo>
                        (m_view.LBO,
                        new ValidListReferenceLbo().ReferenceList,
                        OnLboViewItemSelectionChanged);

            RegisterViewItemPresenter(m_lboListPresenter);


            m_lineCodingListPresenter
                = ViewItemPresenterFactory.
                CreateDbDataValidListViewItemPresenter
                        (m_view.SelectionLineCoding,
                        new ValidListReferenceLineCoding().ReferenceList,
                        OnLineCodingViewItemSelectionChanged);

            RegisterViewItemPresenter(m_lineCodingListPresenter);


            // Ds3, Ds3Ds1 and Ds3E1 share DS3 framing; any mapping not listed gets no framing
            // presenter, and the framing item is left unbound. These cases must match the switch
            // in OnBaseApplicationConnectModels, whose handlers use the presenter created here.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds1:
                    m_ds1FramingListPresenter
                        = ViewItemPresenterFactory.
                        CreateDbDataValidListViewItemPresenter
                                (m_view.Framing,
                                new ValidListReferenceDsnPdhDs1Framing().
                                    ReferenceList,
                                OnDs1FramingViewItemSelectionChanged);

                    RegisterViewItemPresenter(m_ds1FramingListPresenter);
                    break;

                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    m_ds3FramingListPresenter
                    = ViewItemPresenterFactory.
                    CreateDbDataValidListViewItemPresenter
                            (m_view.Framing,
                            new ValidListReferenceDsnPdhDs3Framing().
                                ReferenceList,
                            OnDs3FramingViewItemSelectionChanged);

                    RegisterViewItemPresenter(m_ds3FramingListPresenter);
                    break;

            }


            // Display-only frequency field: no selection callback is passed, and the translator is
            // given the six-significant-digit mask and a 1E-6 factor.
            m_frequencyTextPresenter
                = ViewItemPresenterFactory.
                CreateDbDataDoubleTextViewItemPresenter
                        (m_view.Frequency,
                        new ValueTranslatorDouble
                            (MaskStrings.DoubleSixSignificantDigitsFormat, 1E-6));

            RegisterViewItemPresenter(m_frequencyTextPresenter);

            // Starts the offset presenter in Ppm; OnRxFrequencyReceivedHandler replaces the unit
            // with the model's current unit on every update.
            m_offsetTextPresenter
                = ViewItemPresenterFactory.
                CreateDbDataFrequencyOffsetViewItemPresenter
                        (m_view.Offset,
                        ViewItemPresenterFactory.DataStateManagementHelper,
                        ViewItemPresenterFactory.UserBlocker,
                        new ValueTranslatorDouble(),
                        FrequencyOffsetUnit.Ppm);

            RegisterViewItemPresenter(m_offsetTextPresenter);

        }


        /// <summary>
        /// All subscriptions use DeliveryRate.Instant. The Tx setup is subscribed only for LBO, and
        /// the Rx setup feeds termination and line coding.
        /// </summary>
        protected sealed override void OnBaseApplicationConnectModels()
        {
            ModelDistributionOrder.Add
                (Distribution.
                    Of(m_modelProvider.ConnectorModelProvider.
                        ElectricalConnectorSetupRxID).
                    To(OnRxElectricalConfigurationReceivedHandler).
                    At(DeliveryRate.Instant));

            ModelDistributionOrder.Add
                (Distribution.
                     Of(m_modelProvider.ConnectorModelProvider.
                         ElectricalConnectorSetupTxID).
                     To(OnTxElectricalConfigurationReceivedHandler).
                     At(DeliveryRate.Instant));


            // Subscribes exactly one framing model for the same mappings that received a framing
            // presenter, so a framing handler is not subscribed unless its presenter exists.
            switch (m_layoutParam.DsnPdhMappingRx)
            {
                case DsnPdhMapping.Ds1:
                    ModelDistributionOrder.Add
                        (Distribution.
                            Of(m_modelProvider.DsnPdhModelProvider.
                                Ds1ConfigurationRxID).
                            To(OnDs1FramingReceivedHandler).
                            At(DeliveryRate.Instant));
                    break;

                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3E1:
                case DsnPdhMapping.Ds3Ds1:
                    ModelDistributionOrder.Add
                        (Distribution.
                            Of(m_modelProvider.DsnPdhModelProvider.
                                Ds3ConfigurationRxID).
                            To(OnDs3FramingReceivedHandler).
                            At(DeliveryRate.Instant));
                    break;
            }



            ModelDistributionOrder.Add
                (Distribution.
                     Of(m_modelProvider.ConnectorModelProvider.
                         FrequencyRxID).
                     To(OnRxFrequencyReceivedHandler).
                     At(DeliveryRate.Instant));
        }


        /// <summary>
        /// Throws ApplicationException when the delivered object is not an
        /// IDbElecConnConfigurationTx, null included, then shows only its Lbo value.
        /// </summary>
        private void OnTxElectricalConfigurationReceivedHandler
            (IModelID modelId,
            IDbObject dataModel)
        {
            var model =
                dataModel as IDbElecConnConfigurationTx;

            Guard.ThrowIfTrue(model == null, 
                new System.ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));

            m_lboListPresenter.SetDbData(model.Lbo);
        }


        /// <summary>
        /// Updates both display fields from a single model, so frequency and offset always come
        /// from the same delivery.
        /// </summary>
        private void OnRxFrequencyReceivedHandler
            (IModelID modelId,
            IDbObject dataModel)
        {
            var model =
                dataModel as IDbFrequencyRx;


            Guard.ThrowIfTrue(model == null, 
                new System.ApplicationException("dataModel must be of type IDbFrequencyRx"));


            m_frequencyTextPresenter.SetDbData(model.LiveFrequencyRx);
            m_offsetTextPresenter.SetDbData(model.LiveFrequencyOffsetRx);
            // Applies the unit after the value, so the offset shows in the unit the model
            // currently reports instead of the initial Ppm.
            m_offsetTextPresenter.SetFrequencyOffsetUnit
                (model.LiveFrequencyOffsetRx.Value.CurrentUnit);
        }

        /// <summary>
        /// The Rx electrical setup feeds two presenters; LBO is taken from the Tx setup instead.
        /// </summary>
        private void OnRxElectricalConfigurationReceivedHandler
            (IModelID modelId,
            IDbObject dataModel)
        {
            var model =
                dataModel as IDbElecConnConfigurationRx;


            Guard.ThrowIfTrue(model == null,
                new System.ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));



            m_terminationListPresenter.SetDbData(model.TerminationMode);

            m_lineCodingListPresenter.SetDbData(model.LineCoding);
        }


        /// <summary>
        /// Reached only for the Ds1 mapping, which is the only case where m_ds1FramingListPresenter
        /// is created; the DS3 handler below pairs with the DS3 presenter in the same way.
        /// </summary>
        private void OnDs1FramingReceivedHandler
            (IModelID modelId,
            IDbObject dataModel)
        {
            var model =
                dataModel as IDbDs1ConfigurationRx;


            Guard.ThrowIfTrue(model == null,
                new System.ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));



            m_ds1FramingListPresenter.SetDbData(model.Framing);
        }

        private void OnDs3FramingReceivedHandler
            (IModelID modelId,
            IDbObject dataModel)
        {
            var model =
                dataModel as IDbDs3ConfigurationRx;


            Guard.ThrowIfTrue(model == null,
                new System.ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));



            m_ds3FramingListPresenter.SetDbData(model.Framing);
        }




        /// <summary>
        /// Selection callbacks run the other way from the handlers above, writing the chosen value
        /// straight into the matching operation property.
        /// </summary>
        private void OnDs1FramingViewItemSelectionChanged(Ds1Framing args)
        {
            m_modelProvider.DsnPdhModelProvider.Ds1ConfigurationRxOperation.
                Framing = args;
        }

        private void OnDs3FramingViewItemSelectionChanged(Ds3Framing args)
        {
            m_modelProvider.DsnPdhModelProvider.Ds3ConfigurationRxOperation.
                Framing = args;
        }

        private void OnTerminationViewItemSelectionChanged
            (ElectricalTerminationMode args)
        {
            m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxOperation.
                TerminationMode = args;
        }

        private void OnLineCodingViewItemSelectionChanged
            (ElectricalLineCoding args)
        {
            m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxOperation.
                LineCoding = args;
        }

        /// <summary>
        /// LBO reads and writes the Tx electrical setup, unlike termination and line coding, which
        /// use the Rx setup.
        /// </summary>
        private void OnLboViewItemSelectionChanged(ElectricalLbo args)
        {
            m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupTxOperation.
                Lbo = args;
        }

        /// <summary>
        /// Identifies this presenter's interface by the connector's Rx interface setup ID.
        /// </summary>
        protected override IModelID GetInterfaceId()
        {
            return m_modelProvider.ConnectorModelProvider.InterfaceSetupRxID;
        }
    }
}
