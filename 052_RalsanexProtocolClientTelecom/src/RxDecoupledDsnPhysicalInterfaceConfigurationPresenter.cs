/*
 * Shows and edits the receive-side electrical interface settings of a DSn/PDH BERT scenario:
 * termination, line coding, one framing selector, live frequency and frequency offset.
 * OnBaseRegisterViewItemPresenter creates a presenter for each view item, choosing the framing
 * type from RxMapping. OnBaseApplicationConnectModels then subscribes handlers to model IDs
 * through a matching switch, and those handlers push incoming model data into the presenters.
 * Selections the user makes in the lists travel back through the operation request handlers, which
 * write to operation objects on the model provider.
 */
using System;
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Telecom;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Its base receives only modelProvider.RxConnectorModelProvider, while this class keeps the
    /// whole provider so it can also reach the DSn/PDH models.
    /// </summary>
    public class RxDecoupledDsnPhysicalInterfaceConfigurationPresenter : BaseDecoupledPhysicalInterfaceConfigurationPresenter
    {
        IDecoupledDsnPhysicalInterfaceConfigurationControlView m_view;
        IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider m_modelProvider;
        /// <summary>
        /// Of the three framing presenters below, only the one matching RxMapping is ever assigned;
        /// the other two stay null for the life of the instance.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        private IDbDataValidListViewItemPresenter<Ds3Framing> m_ds3FramingListPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;
        private IDbDataValidListViewItemPresenter<E1Framing> m_e1FramingListPresenter;

        private IDbDataValueTextViewItemPresenter m_frequencyTextPresenter;
        private IDbDataFrequencyOffsetViewItemPresenter m_offsetTextPresenter;        

        public RxDecoupledDsnPhysicalInterfaceConfigurationPresenter(
            IDecoupledDsnPhysicalInterfaceConfigurationControlView view,
            IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory
            )
            : base(view, modelProvider.RxConnectorModelProvider, layoutParam, modelDistributionManager, viewItemPresenterFactory)
        {
            // Both arguments are kept in fields and dereferenced by every handler, so a null here
            // is rejected up front.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            m_view = view;
            m_modelProvider = modelProvider;
        }

        protected override void OnBaseRegisterViewItemPresenter()
        {
            // The valid choices come from the reference list of ValidListReferenceTerminationMode,
            // and each change of selection calls OnTerminationViewItemSelectionChanged.
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalTerminationMode>(
           m_view.Termination,
           new ValidListReferenceTerminationMode().ReferenceList,
           OnTerminationViewItemSelectionChanged);
            RegisterViewItemPresenter(m_terminationListPresenter);

            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLineCoding>(
            m_view.LineCoding,
            new ValidListReferenceLineCoding().ReferenceList,
            OnLineCodingViewItemSelectionChanged);
            RegisterViewItemPresenter(m_lineCodingListPresenter);

            // All three framing presenters bind to the same m_view.Framing item, which is why only
            // one is created. Ds3, Ds3Ds1 and Ds3E1 all get DS3 framing, while a mapping not
            // listed here gets no framing presenter.
            switch(RxMapping)
            {
                case DsnPdhMapping.Ds1:
                {
                    m_ds1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds1Framing>(
                    m_view.Framing,
                    new ValidListReferenceDsnPdhDs1Framing().ReferenceList,
                    OnDs1FramingViewItemSelectionChanged);
                    RegisterViewItemPresenter(m_ds1FramingListPresenter);
                    break;
                }
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                {
                    m_ds3FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<Ds3Framing>(
                    m_view.Framing,
                    new ValidListReferenceDsnPdhDs3Framing().ReferenceList,
                    OnDs3FramingViewItemSelectionChanged);
                    RegisterViewItemPresenter(m_ds3FramingListPresenter);
                    break;
                }
                case DsnPdhMapping.E1:
                {
                    m_e1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<E1Framing>(
                    m_view.Framing,
                    new ValidListReferenceDsnPdhE1Framing().ReferenceList,
                    OnE1FramingViewItemSelectionChanged);
                    RegisterViewItemPresenter(m_e1FramingListPresenter);
                    break;
                }
            }
            
            // The translator is given the factor 1e-6 and a six significant digit format; the
            // conversion itself happens inside ValueTranslatorDouble.
            m_frequencyTextPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(
               m_view.Frequency,
               new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 1e-6)
               );
            RegisterViewItemPresenter(m_frequencyTextPresenter);

            // The offset starts in Ppm, but OnRxFrequencyReceivedHandler switches the unit to the
            // one carried by each received value.
            m_offsetTextPresenter = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetViewItemPresenter(m_view.TextOffset, ViewItemPresenterFactory.DataStateManagementHelper,
                ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(), FrequencyOffsetUnit.Ppm);
            RegisterViewItemPresenter(m_offsetTextPresenter);
        }


        /// <summary>
        /// Sealed, so subclasses cannot change which models feed this view. Every subscription is
        /// delivered at DeliveryRate.Instant.
        /// </summary>
        protected sealed override void OnBaseApplicationConnectModels()
        {
            // The electrical setup model is the single source for both the termination and the
            // line coding lists.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.RxConnectorModelProvider.ElectricalConnectorSetupRxID).To(this.OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));

            // This switch must stay in step with the one in OnBaseRegisterViewItemPresenter,
            // because each framing handler dereferences the presenter created only for the same
            // mapping, for example Ds1 here with m_ds1FramingListPresenter there.
            switch(RxMapping)
            {

                case DsnPdhMapping.Ds1:
                {
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.RxDsnPdhModelProvider.Ds1ConfigurationRxID).To(this.OnDs1FramingReceivedHandler).At(DeliveryRate.Instant));                
                    break;
                }
                case DsnPdhMapping.Ds3:
                case DsnPdhMapping.Ds3Ds1:
                case DsnPdhMapping.Ds3E1:
                {
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.RxDsnPdhModelProvider.Ds3ConfigurationRxID).To(this.OnDs3FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;
                }
                case DsnPdhMapping.E1:
                {
                    ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.RxDsnPdhModelProvider.E1ConfigurationRxID).To(this.OnE1FramingReceivedHandler).At(DeliveryRate.Instant));
                    break;
                }
            }

            // Frequency and offset arrive together in one IDbFrequencyRx model and are split
            // across two presenters.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.RxConnectorModelProvider.FrequencyRxID).To(this.OnRxFrequencyReceivedHandler).At(DeliveryRate.Instant));

        }

        #region distribution handler       

        /// <summary>
        /// Subscribed to the electrical setup model. A dataModel of any other type makes Guard
        /// throw an ApplicationException before any presenter is touched.
        /// </summary>
        void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            // These presenters are assigned during registration, so registration must already have
            // run when model data arrives.
            m_terminationListPresenter.SetDbData(data.TerminationMode);
            m_lineCodingListPresenter.SetDbData(data.LineCoding);

        }

        void OnRxFrequencyReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbFrequencyRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbFrequencyRx"));

            m_frequencyTextPresenter.SetDbData(data.LiveFrequencyRx);           
            m_offsetTextPresenter.SetDbData(data.LiveFrequencyOffsetRx);
            // The offset value is set before its unit, and the unit is read from the same
            // LiveFrequencyOffsetRx value, so text and unit describe one sample.
            m_offsetTextPresenter.SetFrequencyOffsetUnit(data.LiveFrequencyOffsetRx.Value.CurrentUnit);
        }

        /// <summary>
        /// Subscribed only when RxMapping is Ds1, which is also the only case in which
        /// m_ds1FramingListPresenter is created.
        /// </summary>
        void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbDs1ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

            this.m_ds1FramingListPresenter.SetDbData(data.Framing);
        }

        /// <summary>
        /// Reached for the Ds3, Ds3Ds1 and Ds3E1 mappings, matching where m_ds3FramingListPresenter
        /// is created.
        /// </summary>
        void OnDs3FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbDs3ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbDs3ConfigurationRx"));

            this.m_ds3FramingListPresenter.SetDbData(data.Framing);
        }

        /// <summary>
        /// Reached only for the E1 mapping, matching where m_e1FramingListPresenter is created.
        /// </summary>
        void OnE1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var data = dataModel as IDbE1ConfigurationRx;
            Guard.ThrowIfTrue(data == null, new ApplicationException("dataModel must be of type IDbE1ConfigurationRx"));

            this.m_e1FramingListPresenter.SetDbData(data.Framing);
        }
        #endregion distribution handler

        #region operation requests        

        /// <summary>
        /// Called by the E1 framing list on a change of selection. The new value is only assigned
        /// to the operation object's Framing property; any request that follows is that object's
        /// concern.
        /// </summary>
        void OnE1FramingViewItemSelectionChanged(E1Framing args)
        {
            m_modelProvider.RxDsnPdhModelProvider.E1ConfigurationRxOperation.Framing = args;
        }
        void OnDs1FramingViewItemSelectionChanged(Ds1Framing args)
        {
            m_modelProvider.RxDsnPdhModelProvider.Ds1ConfigurationRxOperation.Framing = args;
        }

        void OnDs3FramingViewItemSelectionChanged(Ds3Framing args)
        {
            m_modelProvider.RxDsnPdhModelProvider.Ds3ConfigurationRxOperation.Framing = args;
        }

        /// <summary>
        /// The line coding and termination handlers write to the same
        /// ElectricalConnectorSetupRxOperation, each setting only its own property.
        /// </summary>
        void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            m_modelProvider.RxConnectorModelProvider.ElectricalConnectorSetupRxOperation.LineCoding = args;
        }

        void OnTerminationViewItemSelectionChanged(ElectricalTerminationMode args)
        {
            m_modelProvider.RxConnectorModelProvider.ElectricalConnectorSetupRxOperation.TerminationMode = args;
        }
        #endregion operation requests

        /// <summary>
        /// Gives the base the receive interface setup ID, taken from the Rx connector provider
        /// rather than the DSn/PDH provider.
        /// </summary>
        protected override IModelID GetInterfaceId()
        {
            return m_modelProvider.RxConnectorModelProvider.InterfaceSetupRxID;
        }
    }
}
