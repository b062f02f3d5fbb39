/*
 * Binds the transmit-side interface settings of a connector to a view. LBO and, unless the layout
 * topology is Direct, line coding come from the electrical Tx setup model, while frequency,
 * frequency offset and offset status come from the frequency Tx model. The base class calls
 * OnBaseRegisterViewItemPresenter to build one sub-presenter per view item, and
 * OnBaseApplicationConnectModels to subscribe to the models. Incoming models reach the
 * sub-presenters through SetDbData, and user edits return through change callbacks that write to
 * the operation objects on the model provider.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Client.Connectors.Properties;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class TxInterfaceConfigurationPresenter : InterfaceConfigurationPresenter
    {
        #region Fields
        private readonly ITxInterfaceConfigurationControlView m_view;
        private readonly IConnectorTxSetupModelProvider m_modelProvider;
        private readonly IInterfaceConfigurationLayoutParam m_layoutParam;

        private IDbDataValidListViewItemPresenter<ElectricalLbo> m_lboListPresenter;
        /// <summary>
        /// Stays null when the topology is Direct, so every place that uses it checks the topology
        /// first.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        private IDbDataValueTextViewItemPresenter m_frequencyTextPresenter;
        private IDbDataDoubleIncrementalTextViewItemPresenter m_offsetIncrementalPresenter;
        private IDbDataBoolBooleanViewItemPresenter m_offsetStatusPresenter;
        #endregion

        #region Constructors

        public TxInterfaceConfigurationPresenter(ITxInterfaceConfigurationControlView view, IConnectorTxSetupModelProvider modelProvider, IInterfaceConfigurationLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // The base constructor also receives view and modelProvider; this class rejects a null
            // view, modelProvider or layoutParam, and passes the other two arguments on without a
            // check of its own.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }
        #endregion

        protected override void OnBaseRegisterViewItemPresenter()
        {
            m_lboListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                                        m_view.LBO,
                                        new ValidListReferenceLbo().ReferenceList,
                                        OnLboViewItemSelectionChanged);

            // Line coding gets a presenter, and is registered, only outside the Direct topology;
            // with Direct its view item has no presenter at all.
            if (m_layoutParam.Topology != Topology.Direct)
            {
                m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(
                                 m_view.LineCoding,
                                 new ValidListReferenceLineCoding().ReferenceList,
                                 OnLineCodingViewItemSelectionChanged);
                RegisterViewItemPresenter(m_lineCodingListPresenter);
            }

            // Frequency gets a text presenter with no change callback, so this class never writes
            // a user-edited frequency back to a model.
            m_frequencyTextPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(
                m_view.Frequency,
                new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 0.000001));

            // The offset is edited in steps, and each new value is passed to
            // OnOffsetViewItemValueChanged.
            m_offsetIncrementalPresenter = ViewItemPresenterFactory
                                .CreateDbDataDoubleIncrementalTextViewItemPresenter(m_view.Offset, OnOffsetViewItemValueChanged, new ValueTranslatorDouble(MaskStrings.SignedFloatMask2Decimal), 0.1, 0.1, LanguageResources.OffsetCaption, InputManagerCreatorHelper.CreateFloatTextInputManager);                

            m_offsetStatusPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_view.OffsetStatus, OnOffsetStatusChanged);

            RegisterViewItemPresenter(m_lboListPresenter);
            RegisterViewItemPresenter(m_frequencyTextPresenter);
            RegisterViewItemPresenter(m_offsetIncrementalPresenter);
            RegisterViewItemPresenter(m_offsetStatusPresenter);
        }

        protected sealed override void OnBaseApplicationConnectModels()
        {
            // The electrical setup subscription is skipped when the provider has no ID for it, and
            // then LBO and line coding receive no model data; the frequency model is always
            // subscribed.
            if (m_modelProvider.ElectricalConnectorSetupTxID != null)
            {
                ModelDistributionOrder.Add(
                    Distribution.Of(m_modelProvider.ElectricalConnectorSetupTxID)
                                .To(OnTxElectricalConfigurationReceivedHandler)
                                .At(DeliveryRate.Instant));
            }

            ModelDistributionOrder.Add(
                Distribution.Of(m_modelProvider.FrequencyTxID)
                            .To(OnTxFrequencyReceivedHandler)
                            .At(DeliveryRate.Instant));
        }

        private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var model = dataModel as IDbElecConnConfigurationTx;
            // A null model, or a model of any other type, throws ApplicationException before any
            // view item is touched.
            Guard.ThrowIfTrue(model == null, new System.ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));
            m_lboListPresenter.SetDbData(model.Lbo);

            // Must mirror the check in OnBaseRegisterViewItemPresenter, since the line-coding
            // presenter is null for Direct.
            if (m_layoutParam.Topology != Topology.Direct)
            {
                m_lineCodingListPresenter.SetDbData(model.LineCoding);                
            }           
        }

        private void OnTxFrequencyReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var model = dataModel as IDbFrequencyTx;
            Guard.ThrowIfTrue(model == null, new System.ApplicationException("dataModel must be of type IDbFrequencyTx"));

            // One frequency model feeds three view items: the frequency text, the offset editor
            // and the offset on/off switch.
            m_frequencyTextPresenter.SetDbData(model.FrequencyTx);
            m_offsetIncrementalPresenter.SetDbData(model.FrequencyOffsetTx);
            m_offsetStatusPresenter.SetDbData(model.FrequencyOffsetStatus);
        }

        /// <summary>
        /// These callbacks close the loop. Each writes the user's value to the matching property of
        /// an operation object on the model provider: LBO and line coding on the electrical setup
        /// operation, and the offset and its status on the frequency operation.
        /// </summary>
        private void OnLboViewItemSelectionChanged(ElectricalLbo args)
        {
            m_modelProvider.ElectricalConnectorSetupTxOperation.Lbo = args;
        }

        private void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            m_modelProvider.ElectricalConnectorSetupTxOperation.LineCoding = args;
        }

        private void OnOffsetStatusChanged(bool args)
        {
            m_modelProvider.FrequencyTxOperation.FrequencyOffsetStatus = args;
        }

        private void OnOffsetViewItemValueChanged(double args)
        {
            m_modelProvider.FrequencyTxOperation.FrequencyOffsetTx = args;
        }

        /// <summary>
        /// Give the base class the Tx-side connector and interface setup IDs.
        /// </summary>
        protected override IModelID GetConnectorId()
        {
            return m_modelProvider.ConnectorSetupTxID;
        }

        protected override IModelID GetInterfaceId()
        {
            return m_modelProvider.InterfaceSetupTxID;
        }
    }
}
