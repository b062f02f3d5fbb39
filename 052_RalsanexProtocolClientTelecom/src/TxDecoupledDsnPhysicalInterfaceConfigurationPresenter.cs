/*
 * Links the transmitter side of a DSn/PDH physical interface view to its database models in both
 * directions. OnBaseRegisterViewItemPresenter creates one presenter per view item (LBO, line
 * coding, framing, frequency, offset and offset status) and registers each with the base.
 * OnBaseApplicationConnectModels then subscribes handlers to the matching Tx model IDs. Incoming
 * models are pushed into those presenters through SetDbData. User edits come back through the
 * selection and value handlers, which write into the provider's Tx operation objects. Framing
 * depends on the mapping: TxMapping selects at most one of the DS1, DS3 or E1 framing presenters
 * and its matching subscription, and the model handlers expect the presenters to exist already.
 */
using System;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Kernos.UI.Framework.TextInput;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;

using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Presenter for the transmitter side of the decoupled DSn physical interface configuration.
    /// </summary>
    public class TxDecoupledDsnPhysicalInterfaceConfigurationPresenter : BaseDecoupledPhysicalInterfaceConfigurationPresenter
    {
        /// <summary>
        /// Only the Tx connector provider goes to the base, while the full scenario provider is
        /// kept because framing lives under TxDsnPdhModelProvider. The base-call argument
        /// dereferences modelProvider before the guard below runs. A null modelProvider therefore
        /// fails there and never reaches the guard.
        /// </summary>
        public TxDecoupledDsnPhysicalInterfaceConfigurationPresenter(
			IDecoupledDsnPhysicalInterfaceConfigurationControlView view,
			IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(
                view, 
                modelProvider.TxConnectorModelProvider, 
                layoutParam,
                modelDistributionManager,
                viewItemPresenterFactory)
        {
			Guard.ThrowIfParamNull(view, "view");
			Guard.ThrowIfParamNull(modelProvider, "modelProvider");

			m_view        = view;
			m_modelProvider = modelProvider;
        }


        protected override void OnBaseRegisterViewItemPresenter()
        { 
            // ==================================
            // Presenter for Lbo combobox
            // ==================================
            m_lboListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                m_view.LBO, 
                (new ValidListReferenceLbo()).ReferenceList,
                        new PresenterOpHandler<ElectricalLbo>(OnLboViewItemSelectionChanged));
            // LBO edits flow to OnLboViewItemSelectionChanged. The incoming value arrives from the
            // connector setup model in OnTxElectricalConfigurationReceivedHandler.
            base.RegisterViewItemPresenter(m_lboListPresenter);


            // ==================================
            // Presenter for LineCoding combobox
            // ==================================
            m_lineCodingListPresenter = base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                ((IDecoupledPhysicalInterfaceConfigurationControlView)m_view).LineCoding, 
				(new ValidListReferenceLineCoding()).ReferenceList,
                        new PresenterOpHandler<ElectricalLineCoding>(OnLineCodingViewItemSelectionChanged));
            // The view is cast to the base view interface to reach LineCoding, Framing, Frequency
            // and the offset items. Only LBO is read from the DSn-specific view.
            base.RegisterViewItemPresenter(m_lineCodingListPresenter);


            // ==================================
            // Presenter for Framing combobox
            // ==================================
            switch (TxMapping)
            {
			    // DS1
                case DsnPdhMapping.Ds1:
                    // DS1 mapping: the shared Framing view item gets the DS1 framing list, and
                    // edits go to the DS1 configuration operation.
                    m_ds1FramingListPresenter =
                    base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                        ((IDecoupledPhysicalInterfaceConfigurationControlView)m_view).Framing, 
	                    (new ValidListReferenceDsnPdhDs1Framing()).ReferenceList,
                        new PresenterOpHandler<Ds1Framing>(OnDs1FramingViewItemSelectionChanged));
                    base.RegisterViewItemPresenter(m_ds1FramingListPresenter);
                    break;

                // DS3 types          
                case DsnPdhMapping.Ds3:
                // Ds3, Ds3Ds1 and Ds3E1 all fall through to the DS3 framing list and DS3
                // configuration model. A mapping outside these five cases gets no framing
                // presenter at all.
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                    m_ds3FramingListPresenter =
                        base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                        ((IDecoupledPhysicalInterfaceConfigurationControlView)m_view).Framing, 
	                        (new ValidListReferenceDsnPdhDs3Framing()).ReferenceList,
                            new PresenterOpHandler<Ds3Framing>(OnDs3FramingViewItemSelectionChanged));
                    base.RegisterViewItemPresenter(m_ds3FramingListPresenter);
                break;

                // E1
                case DsnPdhMapping.E1:
                    // E1 mapping uses the E1 framing list. The switch in
                    // OnBaseApplicationConnectModels must pick the same branch, or the framing
                    // handler would find a null presenter.
                    m_e1FramingListPresenter =
					    base.ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
						    ((IDecoupledPhysicalInterfaceConfigurationControlView)m_view).Framing,
	                        (new ValidListReferenceDsnPdhE1Framing()).ReferenceList,
                            new PresenterOpHandler<E1Framing>(OnE1FramingViewItemSelectionChanged));
                    base.RegisterViewItemPresenter(m_e1FramingListPresenter);
                    break;
            }


            // ==================================
            // Presenter for Frequency Text Box
            // ==================================
            m_frequencyTextPresenter = base.ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(
                ((IDecoupledPhysicalInterfaceConfigurationControlView)m_view).Frequency, 
                new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 1e-06));
            
            // No change handler is passed, so frequency is display only. The model's FrequencyTx
            // is shown but never written back from here.
            base.RegisterViewItemPresenter(m_frequencyTextPresenter);


            // ==================================
            // Presenter for Incremental Offset
            // ==================================
            m_incrementalOffsetPresenter =
                base.ViewItemPresenterFactory.CreateDbDataDoubleIncrementalTextViewItemPresenter(
                ((IDecoupledPhysicalInterfaceConfigurationControlView)m_view).IncrementalOffset, 
                new PresenterOpHandler<double>(OnOffsetViewItemValueChanged),
                new ValueTranslatorDouble(MaskStrings.SignedFloatMask2Decimal),
                0.1,
                0.1,
                LanguageResources.OffsetCaption,
                new CreateDoubleTextInputManagerDelegate(InputManagerCreatorHelper.CreateFloatTextInputManager));
            // The offset is a signed value entered through a float text input manager, with
            // changes sent to OnOffsetViewItemValueChanged. It is refreshed from the same
            // frequency model as the frequency text.
            base.RegisterViewItemPresenter(m_incrementalOffsetPresenter);

            
            // ==================================
            // Presenter for checkable Incremental Offset
            // ==================================
            m_offsetStatusPresenter =
                base.ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(((IDecoupledPhysicalInterfaceConfigurationControlView)m_view).OffsetStatus, 
                new PresenterOpHandler<bool>(OnOffsetStatusChanged));
            // The checkbox state goes to OnOffsetStatusChanged, which sets FrequencyOffsetStatus
            // independently of the offset value.
            base.RegisterViewItemPresenter(m_offsetStatusPresenter);
        }



        protected sealed override void OnBaseApplicationConnectModels()
        {
            // The connector setup subscription is added for every mapping. It feeds both the LBO
            // and the line coding presenters.
            base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TxConnectorModelProvider.ElectricalConnectorSetupTxID).To(new ModelReceivedHandler(OnTxElectricalConfigurationReceivedHandler)).At(DeliveryRate.Instant));

            // add object subscriptions
            switch (TxMapping)
            {
                // Ds1 
                case DsnPdhMapping.Ds1:
                    // Subscribed only for DS1, matching the presenter created for DS1 in
                    // OnBaseRegisterViewItemPresenter.
                    base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TxDsnPdhModelProvider.Ds1ConfigurationTxID).To(new ModelReceivedHandler(OnDs1FramingReceivedHandler)).At(DeliveryRate.Instant));
                    break;

                // Ds3 
                case DsnPdhMapping.Ds3: 
                case DsnPdhMapping.Ds3Ds1: 
                case DsnPdhMapping.Ds3E1: 
                    // All three DS3-carried mappings subscribe to the DS3 configuration model, in
                    // line with the shared DS3 framing presenter.
                    base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TxDsnPdhModelProvider.Ds3ConfigurationTxID).To(new ModelReceivedHandler(OnDs3FramingReceivedHandler)).At(DeliveryRate.Instant));
                    break;

                // E1 
                case DsnPdhMapping.E1:
                    // The E1 subscription. As with the other framing cases, a mapping not listed
                    // here gets no framing subscription.
                    base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TxDsnPdhModelProvider.E1ConfigurationTxID).To(new ModelReceivedHandler(OnE1FramingReceivedHandler)).At(DeliveryRate.Instant));
                    break;
            }

            // add the frequency object subscription
            base.ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TxConnectorModelProvider.FrequencyTxID).To(new ModelReceivedHandler(OnTxFrequencyReceivedHandler)).At(DeliveryRate.Instant));
        }











        // ############# Model Received handlers #################
        // =======================================================

        private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
	        IDbElecConnConfigurationTx lclDataModel = dataModel as IDbElecConnConfigurationTx;
            // The Guard throws an ApplicationException when the delivered object is not the
            // expected Tx electrical configuration, so a mismatched model ID fails loudly instead
            // of leaving the presenters stale.
            Guard.ThrowIfTrue(lclDataModel == null, new System.ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));
            
            ((IDbDataStateViewItemPresenter)m_lboListPresenter).SetDbData(lclDataModel.Lbo);
            ((IDbDataStateViewItemPresenter)m_lineCodingListPresenter).SetDbData(lclDataModel.LineCoding);
        }

        private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
		    IDbDs1ConfigurationTx lclDataModel = dataModel as IDbDs1ConfigurationTx;
            // Reached only when TxMapping is Ds1, so m_ds1FramingListPresenter has been assigned
            // by registration.
            Guard.ThrowIfTrue(lclDataModel == null, new System.ApplicationException("dataModel must be of type IDbDs1ConfigurationTx"));
            
            ((IDbDataStateViewItemPresenter)m_ds1FramingListPresenter).SetDbData(lclDataModel.Framing);
        }

        private void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
		    IDbDs3ConfigurationTx lclDataModel = dataModel as IDbDs3ConfigurationTx;
            // Shared by Ds3, Ds3Ds1 and Ds3E1, each of which created m_ds3FramingListPresenter.
            Guard.ThrowIfTrue(lclDataModel == null, new System.ApplicationException("dataModel must be of type IDbDs3ConfigurationTx"));
            
            ((IDbDataStateViewItemPresenter)m_ds3FramingListPresenter).SetDbData(lclDataModel.Framing);
        }

        private void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbE1ConfigurationTx lclDataModel = dataModel as IDbE1ConfigurationTx;
            // Reached only for the E1 mapping. The model's Framing value becomes the selected item
            // in the E1 list.
            Guard.ThrowIfTrue(lclDataModel == null, new System.ApplicationException("dataModel must be of type IDbE1ConfigurationTx"));
            
            ((IDbDataStateViewItemPresenter)m_e1FramingListPresenter).SetDbData(lclDataModel.Framing);
        }

        private void OnTxFrequencyReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
		    IDbFrequencyTx lclDataModel = dataModel as IDbFrequencyTx;
            // One frequency model fills three presenters: the frequency text, the offset value and
            // the offset checkbox. The whole offset composite is therefore refreshed together.
            Guard.ThrowIfTrue(lclDataModel == null, new System.ApplicationException("dataModel must be of type IDbFrequencyTx"));

            ((IDbDataStateViewItemPresenter)m_frequencyTextPresenter).SetDbData(lclDataModel.FrequencyTx);
            ((IDbDataStateViewItemPresenter)m_incrementalOffsetPresenter).SetDbData(lclDataModel.FrequencyOffsetTx);
            ((IDbDataStateViewItemPresenter)m_offsetStatusPresenter).SetDbData(lclDataModel.FrequencyOffsetStatus);
        }





        
        // ################### View Changed Event handlers #####################
        // =====================================================================

        private void OnE1FramingViewItemSelectionChanged(E1Framing args)
        {
            // Writes straight into the E1 configuration operation. This callback is only wired up
            // when TxMapping is E1.
            m_modelProvider.TxDsnPdhModelProvider.E1ConfigurationTxOperation.Framing = args;
        }

        private void OnDs1FramingViewItemSelectionChanged(Ds1Framing args)
        {
            m_modelProvider.TxDsnPdhModelProvider.Ds1ConfigurationTxOperation.Framing = args;
        }

        private void OnDs3FramingViewItemSelectionChanged(Ds3Framing args)
        {
            // The DS3 framing choice is written to the DS3 operation for all three DS3-carried
            // mappings.
            m_modelProvider.TxDsnPdhModelProvider.Ds3ConfigurationTxOperation.Framing = args;
        }

        private void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            m_modelProvider.TxConnectorModelProvider.ElectricalConnectorSetupTxOperation.LineCoding = args;
        }

        private void OnLboViewItemSelectionChanged(ElectricalLbo args)
        {
            // LBO and line coding both write into the same ElectricalConnectorSetupTxOperation,
            // mirroring how one connector model feeds both presenters.
            m_modelProvider.TxConnectorModelProvider.ElectricalConnectorSetupTxOperation.Lbo = args;
        }

        private void OnOffsetViewItemValueChanged(double args)
        {
            // The offset value is written separately from its enable flag. Changing the number
            // does not change FrequencyOffsetStatus.
            m_modelProvider.TxConnectorModelProvider.FrequencyTxOperation.FrequencyOffsetTx = args;
        }

        private void OnOffsetStatusChanged(bool args)
        {
            m_modelProvider.TxConnectorModelProvider.FrequencyTxOperation.FrequencyOffsetStatus = args;
        }

        protected override IModelID GetInterfaceId()
        {
            // Gives the base the Tx interface-setup model ID, which ties this presenter to the
            // transmitter interface.
            return m_modelProvider.TxConnectorModelProvider.InterfaceSetupTxID;
        }

        // =====================================================================
        // =====================================================================

        #region Private Data

        private readonly IDecoupledDsnPhysicalInterfaceConfigurationControlView              m_view;
        /// <summary>
        /// Both readonly fields are set once in the constructor after the guards.
        /// </summary>
        private readonly IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider          m_modelProvider;
			
		/// <summary>
		/// The presenters are assigned during registration, not in the constructor, so they are
		/// null until OnBaseRegisterViewItemPresenter runs. At most one of the three framing
		/// presenters is ever set.
		/// </summary>
		private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
		private IDbDataValidListViewItemPresenter<ElectricalLbo> m_lboListPresenter;
		private IDbDataValidListViewItemPresenter<Ds3Framing> m_ds3FramingListPresenter;
		private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;
		private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;
		private IDbDataValueTextViewItemPresenter m_frequencyTextPresenter;
        private IDbDataDoubleIncrementalTextViewItemPresenter m_incrementalOffsetPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_offsetStatusPresenter;

        #endregion
    }
}
