/*
 * Presents the second receive interface's configuration: electrical termination, line coding, and
 * the live frequency with its offset. Registration creates the view item presenters, and model
 * connection subscribes the electrical setup, when its ID is present, and the Rx2 frequency
 * object. The delivery handlers push data into those presenters, so registration must have run
 * before any delivery. User selections flow the other way and are written to the electrical setup
 * operation on the model provider. Line coding exists only outside the Direct topology, so its
 * presenter is null there and each use repeats the topology check.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    public class DualRxInterfaceConfigurationPresenter : InterfaceConfigurationPresenter
    {
        readonly IRxInterfaceConfigurationControlView m_view;
        readonly IConnectorRx2SetupModelProvider m_modelProvider;
        readonly IInterfaceConfigurationLayoutParam m_layoutParam;

        IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        IDbDataValueTextViewItemPresenter m_frequencyTextPresenter;
        IDbDataFrequencyOffsetViewItemPresenter m_offsetPresenter;

        public DualRxInterfaceConfigurationPresenter(IRxInterfaceConfigurationControlView view, IConnectorRx2SetupModelProvider modelProvider, IInterfaceConfigurationLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only these three are checked here; the two factories go straight to the base
            // constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        protected override void OnBaseRegisterViewItemPresenter()
        {
            // The choices come from a fresh reference list, and the selection callback writes
            // straight to the setup operation without touching the view.
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Termination, new ValidListReferenceTerminationMode().ReferenceList, OnTerminationViewItemSelectionChanged);

            if (m_layoutParam.Topology != Topology.Direct) // Triple-play Balanced topology doesn't support multiple electrical settings
            {
                m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LineCoding, new ValidListReferenceLineCoding().ReferenceList, OnLineCodingViewItemSelectionChanged);
                RegisterViewItemPresenter(m_lineCodingListPresenter);
            }

            // Frequency is shown through a double translator with six significant digits and a
            // 1.0E-06 factor. The offset presenter below uses a default translator and is created
            // in MHz, though each frequency delivery resets its unit.
            m_frequencyTextPresenter = ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(m_view.Frequency, new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 1.0E-06));

            m_offsetPresenter = ViewItemPresenterFactory.CreateDbDataFrequencyOffsetViewItemPresenter(m_view.Offset, ViewItemPresenterFactory.DataStateManagementHelper, ViewItemPresenterFactory.UserBlocker, new ValueTranslatorDouble(), FrequencyOffsetUnit.MHz);

            RegisterViewItemPresenter(m_terminationListPresenter);
            RegisterViewItemPresenter(m_frequencyTextPresenter);
            RegisterViewItemPresenter(m_offsetPresenter);
        }

        protected sealed override void OnBaseApplicationConnectModels()
        {
            // When the electrical setup ID is null, no electrical subscription is made, and this
            // class never gives the termination and line coding presenters any data.
            if (m_modelProvider.ElectricalConnectorSetupRxID != null)
            {
                ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ElectricalConnectorSetupRxID).To(OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));
            }

            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.FrequencyRx2ID).To(OnRxFrequencyReceivedHandler).At(DeliveryRate.Instant));
        }

        void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var configurationModel = dataModel as IDbElecConnConfigurationRx;
            // A delivery of another type throws ApplicationException instead of leaving the
            // presenters with old values.
            Guard.ThrowIfTrue(configurationModel == null, new System.ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            m_terminationListPresenter.SetDbData(configurationModel.TerminationMode);

            // Same check as at registration: outside Direct the line coding presenter exists,
            // while in Direct it is null and must not be touched.
            if (m_layoutParam.Topology != Topology.Direct)
            {
                m_lineCodingListPresenter.SetDbData(configurationModel.LineCoding);
            }
        }

        void OnRxFrequencyReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbFrequencyRx frequencyRx = dataModel as IDbFrequencyRx;
            Guard.ThrowIfTrue(frequencyRx == null, new System.ApplicationException("dataModel must be of type IDbFrequencyRx"));

            // Both presenters show the live fields, not the measured FrequencyRx and
            // FrequencyOffsetRx.
            m_frequencyTextPresenter.SetDbData(frequencyRx.LiveFrequencyRx);

            m_offsetPresenter.SetDbData(frequencyRx.LiveFrequencyOffsetRx);
            // The unit is set again on every delivery, so the presenter follows the unit the
            // container currently carries instead of staying on MHz.
            m_offsetPresenter.SetFrequencyOffsetUnit(frequencyRx.LiveFrequencyOffsetRx.Value.CurrentUnit);
        }

        /// <summary>
        /// Only the setup operation is written here; the termination presenter is refreshed when
        /// OnRxElectricalConfigurationReceivedHandler runs.
        /// </summary>
        void OnTerminationViewItemSelectionChanged(ElectricalTerminationMode args)
        {
            m_modelProvider.ElectricalConnectorSetupRxOperation.TerminationMode = args;
        }

        void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            m_modelProvider.ElectricalConnectorSetupRxOperation.LineCoding = args;
        }

        #region implements abstracts

        /// <summary>
        /// Both IDs handed to the base class come from the model provider's Rx setup.
        /// </summary>
        protected override IModelID GetConnectorId()
        {
            return m_modelProvider.ConnectorSetupRxID;
        }

        protected override IModelID GetInterfaceId()
        {
            return m_modelProvider.InterfaceSetupRxID;
        }

        #endregion

    }
}
