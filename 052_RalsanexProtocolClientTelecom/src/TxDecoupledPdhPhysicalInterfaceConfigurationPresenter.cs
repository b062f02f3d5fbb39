using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// The TX decoupled PDH physical interface configuration presenter.
    /// </summary>
    public class TxDecoupledPdhPhysicalInterfaceConfigurationPresenter : BaseDecoupledPhysicalInterfaceConfigurationPresenter
    {      
        /// <summary>
        /// Presents the TX side: line coding, transmit frequency, frequency offset and whether the
        /// offset is applied. The model provider's TX connector provider feeds both the base class
        /// and every handler here.
        /// </summary>
        private readonly IDecoupledPdhPhysicalInterfaceConfigurationControlView m_view;
        private readonly IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider m_modelProvider;

        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        private IDbDataValueTextViewItemPresenter m_frequencyTextPresenter;
        private IDbDataDoubleIncrementalTextViewItemPresenter m_incrementalOffsetPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_offsetStatusPresenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="TxDecoupledPdhPhysicalInterfaceConfigurationPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="layoutParam">The layout param.</param>
        /// <param name="modelDistributionManager">The model distribution manager.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public TxDecoupledPdhPhysicalInterfaceConfigurationPresenter(IDecoupledPdhPhysicalInterfaceConfigurationControlView view,
            IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider.TxConnectorModelProvider, layoutParam, modelDistributionManager, viewItemPresenterFactory) 
        {
            // Checked only after the base constructor has run, and that call already reads
            // modelProvider.TxConnectorModelProvider, so a null modelProvider fails there before
            // this guard is reached.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }

        #region Handling of node specific model
        /// <summary>
        /// Subclass specific order in which to register the model receieved handlers
        /// </summary>
        protected override void OnBaseRegisterViewItemPresenter()
        {
            // The list only offers the entries in the line coding reference list. A selection is
            // written back through OnLineCodingViewItemSelectionChanged.
            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter<ElectricalLineCoding>(
                m_view.LineCoding,
                new ValidListReferenceLineCoding().ReferenceList,
                OnLineCodingViewItemSelectionChanged);
            RegisterViewItemPresenter(m_lineCodingListPresenter);
            
            // Display-only field with no change callback, so the user cannot send a frequency from
            // here. The 1e-06 factor is handed to the translator with the six-significant-digit
            // format.
            m_frequencyTextPresenter =
                ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(
                m_view.Frequency,
                new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 1e-06));
            RegisterViewItemPresenter(m_frequencyTextPresenter);

            // User-editable offset with a step of 0.1, shown with two signed decimals. Every
            // committed value goes to the TX frequency operation through
            // OnOffsetViewItemValueChanged.
            m_incrementalOffsetPresenter =
                ViewItemPresenterFactory.CreateDbDataDoubleIncrementalTextViewItemPresenter(
                m_view.IncrementalOffset, OnOffsetViewItemValueChanged, 
                new ValueTranslatorDouble(MaskStrings.SignedFloatMask2Decimal),
                0.1,
                0.1, 
                LanguageResources.OffsetCaption,
                InputManagerCreatorHelper.CreateFloatTextInputManager);
            RegisterViewItemPresenter(m_incrementalOffsetPresenter);

            // Toggling the checkbox writes FrequencyOffsetStatus on the TX frequency operation.
            // The incoming status comes from a separate injection model (see
            // OnEleConnInjectionReceivedHandler).
            m_offsetStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.OffsetStatus, 
                OnOffsetStatusChanged);
            RegisterViewItemPresenter(m_offsetStatusPresenter);
        }

        /// <summary>
        /// Subclass specific order in which to connect to model objects
        /// </summary>
        protected sealed override void OnBaseApplicationConnectModels()
        {
            // Each distribution pairs a model ID with the handler that casts it. If an ID is
            // routed to a different handler, that handler's type guard throws.
            ModelDistributionOrder.Add(Distribution
                .Of(m_modelProvider.TxConnectorModelProvider.ElectricalConnectorSetupTxID)
                .To(OnTxElectricalConfigurationReceivedHandler)
                .At(DeliveryRate.Instant));

            // One frequency model carries both the frequency and the offset, so one handler
            // refreshes both presenters.
            ModelDistributionOrder.Add(Distribution
                .Of(m_modelProvider.TxConnectorModelProvider.FrequencyTxID)
                .To(OnTxFrequencyReceivedHandler)
                .At(DeliveryRate.Instant));

            // The offset on/off state is read from the injection model but written through
            // FrequencyTxOperation. Read and write go to different models.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.TxConnectorModelProvider.ElectricalConnectorInjectionTxID)
                    .To(OnEleConnInjectionReceivedHandler)
                    .At(DeliveryRate.Instant));
        }

        #endregion

        #region OnModel handling
        /// <summary>
        /// Called when [tx electrical configuration received handler].
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // The cast fails for any other IDbObject, and the guard turns that into an
            // ApplicationException instead of a later null dereference.
            var model = dataModel as IDbElecConnConfigurationTx;
            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));

            m_lineCodingListPresenter.SetDbData(model.LineCoding);
        }

        /// <summary>
        /// Called when [tx frequency received handler].
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnTxFrequencyReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var model = dataModel as IDbFrequencyTx;
            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbFrequencyTx"));

            m_frequencyTextPresenter.SetDbData(model.FrequencyTx);
            m_incrementalOffsetPresenter.SetDbData(model.FrequencyOffsetTx);
        }

        private void OnEleConnInjectionReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var model = dataModel as IDbElecConnInjection;
            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbElecConnInjection"));

            m_offsetStatusPresenter.SetDbData(model.FrequencyOffsetStatus);
        }

        #endregion

        #region On View Handling
        /// <summary>
        /// Called when [line coding view item selection changed].
        /// </summary>
        /// <param name="args">The args.</param>
        private void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            // Only the line coding is set on the TX setup operation. TX has no termination
            // control, unlike RX.
            m_modelProvider.TxConnectorModelProvider.ElectricalConnectorSetupTxOperation.LineCoding =
                args;
        }

        /// <summary>
        /// Called when [offset view item value changed].
        /// </summary>
        /// <param name="args">The args.</param>
        private void OnOffsetViewItemValueChanged(double args)
        {
            // args is the value the incremental presenter accepted, already parsed from the float
            // input manager.
            m_modelProvider.TxConnectorModelProvider.FrequencyTxOperation.FrequencyOffsetTx = args;
        }
        /// <summary>
        /// Called when [offset status changed].
        /// </summary>
        /// <param name="args">The args.</param>
        private void OnOffsetStatusChanged(bool args)
        {
            m_modelProvider.TxConnectorModelProvider.FrequencyTxOperation.FrequencyOffsetStatus = args;
        }

        #endregion

        #region Settings Screen Management
        /// <summary>
        /// Gets the interface id. Only used by the settings screen When the configuration is tx and the instance is the first instace.
        /// </summary>
        /// <returns></returns>
        protected override IModelID GetInterfaceId()
        {
            // The TX interface setup ID. The RX presenter returns its own RX ID, so each side's
            // settings screen is tied to its own direction.
            return m_modelProvider.TxConnectorModelProvider.InterfaceSetupTxID;
        }
        #endregion
    }
}
