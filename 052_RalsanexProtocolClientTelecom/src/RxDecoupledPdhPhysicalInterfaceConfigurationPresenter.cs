/*
 * Binds the receive side of a PDH electrical interface settings view to instrument data models,
 * using the Rx connector model provider that is also handed to the base class.
 * OnBaseRegisterViewItemPresenter creates and registers four view item presenters, and
 * OnBaseApplicationConnectModels queues handlers for the Rx electrical setup and Rx frequency
 * models. Each incoming model is pushed into the matching presenters through SetDbData, so the
 * presenters must exist before any model is delivered. Termination and line coding selections made
 * in the view are written back to the Rx electrical setup operation object, while frequency and
 * offset get no change callback here.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// The RX SimpleBert DSN :PDH physical interface configuration presenter.
    /// </summary>
    public class RxDecoupledPdhPhysicalInterfaceConfigurationPresenter : BaseDecoupledPhysicalInterfaceConfigurationPresenter
    {
        /// <summary>
        /// Supplies the termination, line coding, frequency and offset view items that the
        /// presenters below are attached to.
        /// </summary>
        private readonly IDecoupledPdhPhysicalInterfaceConfigurationControlView m_view;
        /// <summary>
        /// Kept whole rather than just its Rx part so that handlers and GetInterfaceId can reach
        /// the Rx connector model provider and its IDs.
        /// </summary>
        private readonly IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider m_modelProvider;

        /// <summary>
        /// Stays null until OnBaseRegisterViewItemPresenter runs; the model handlers dereference it
        /// without a check.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        private IDbDataValueTextViewItemPresenter m_frequencyTextPresenter;
        private IDbDataFrequencyOffsetViewItemPresenter m_offsetTextPresenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="RxDecoupledPdhPhysicalInterfaceConfigurationPresenter"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="modelProvider">The model provider.</param>
        /// <param name="layoutParam">The layout param.</param>
        /// <param name="modelDistributionManager">The model distribution manager.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public RxDecoupledPdhPhysicalInterfaceConfigurationPresenter(IDecoupledPdhPhysicalInterfaceConfigurationControlView view,
            IDsnPdhBertDecoupledScenarioParameterSettingsModelProvider modelProvider,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelProvider.RxConnectorModelProvider, layoutParam, modelDistributionManager, viewItemPresenterFactory) 
        {
            // Rejects null arguments before they are stored for the registration and handler
            // methods.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }

        #region Handling of spessific model required by any subclass
        /// <summary>
        /// Subclass specific order in which to register the model receieved handlers
        /// </summary>
        protected override void OnBaseRegisterViewItemPresenter()
        {
            // The selectable values come from the termination reference list, and each new choice
            // is routed to OnTerminationViewItemSelectionChanged.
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

            // No change callback is passed, so the frequency field only shows model values; the
            // translator uses the six-significant-digit mask with the 1e-06 argument.
            m_frequencyTextPresenter =
            ViewItemPresenterFactory.CreateDbDataDoubleTextViewItemPresenter(
            m_view.Frequency,
            new ValueTranslatorDouble(MaskStrings.DoubleSixSignificantDigitsFormat, 1e-06));
            RegisterViewItemPresenter(m_frequencyTextPresenter);

            // Starts with Ppm as its unit and the default double translator;
            // OnRxFrequencyReceivedHandler later replaces the unit with the one the model carries.
            m_offsetTextPresenter =
                ViewItemPresenterFactory.CreateDbDataFrequencyOffsetViewItemPresenter(
                m_view.TextOffset,
                ViewItemPresenterFactory.DataStateManagementHelper,
                ViewItemPresenterFactory.UserBlocker,
                new ValueTranslatorDouble(),
                FrequencyOffsetUnit.Ppm);
            RegisterViewItemPresenter(m_offsetTextPresenter);
        }

        /// <summary>
        /// Subclass specific order in which to connect to model objects
        /// </summary>
        protected sealed override void OnBaseApplicationConnectModels()
        {
            // Both subscriptions use instant delivery; the electrical setup subscription is queued
            // before the frequency one.
            ModelDistributionOrder.Add(Distribution
                .Of(m_modelProvider.RxConnectorModelProvider.ElectricalConnectorSetupRxID)
                .To(OnRxElectricalConfigurationReceivedHandler)
                .At(DeliveryRate.Instant));

            ModelDistributionOrder.Add(Distribution
                .Of(m_modelProvider.RxConnectorModelProvider.FrequencyRxID)
                .To(OnRxFrequencyReceivedHandler)
                .At(DeliveryRate.Instant));

        }

        #endregion

        #region Handling of spessific model required for SimpleBertDsPdhController
        private void OnRxFrequencyReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var model = dataModel as IDbFrequencyRx;
            // The as-cast yields null for any other model type, and this guard turns that into an
            // ApplicationException instead of a later null dereference.
            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbFrequencyRx"));

            // The live Rx frequency and offset are shown, not configured values, matching the
            // absence of write-back for these fields.
            m_frequencyTextPresenter.SetDbData(model.LiveFrequencyRx);
            m_offsetTextPresenter.SetDbData(model.LiveFrequencyOffsetRx);
            // Reads the unit from the offset's current value each time a frequency model arrives,
            // so the displayed unit follows the instrument rather than staying at Ppm.
            m_offsetTextPresenter.SetFrequencyOffsetUnit(model.LiveFrequencyOffsetRx.Value.CurrentUnit);
        }

        /// <summary>
        /// Called when [rx electrical configuration received handler].
        /// </summary>
        /// <param name="modelId">The model id.</param>
        /// <param name="dataModel">The data model.</param>
        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            var model = dataModel as IDbElecConnConfigurationRx;
            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            // Both list presenters are filled from the same electrical configuration model, so
            // they refresh together.
            m_terminationListPresenter.SetDbData(model.TerminationMode);
            m_lineCodingListPresenter.SetDbData(model.LineCoding);
        }
        #endregion

        #region On View Handling
        /// <summary>
        /// Called when [line coding view item selection changed].
        /// </summary>
        /// <param name="args">The args.</param>
        private void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            // The selection is passed straight to the operation object with no checks here; only
            // values offered by the line coding reference list can reach it.
            m_modelProvider.RxConnectorModelProvider.ElectricalConnectorSetupRxOperation.LineCoding = args;
        }

        /// <summary>
        /// Called when [termination view item selection changed].
        /// </summary>
        /// <param name="args">The args.</param>
        private void OnTerminationViewItemSelectionChanged(ElectricalTerminationMode args)
        {
            // Writes the chosen termination mode to the same Rx electrical setup operation object
            // used for line coding.
            m_modelProvider.RxConnectorModelProvider.ElectricalConnectorSetupRxOperation.TerminationMode = args;
        }

        #endregion

        #region Settings Screen Management
        /// <summary>
        /// Gets the interface id.
        /// </summary>
        /// <returns></returns>
        protected override IModelID GetInterfaceId()
        {
            // Returns the Rx interface setup ID, tying this presenter to the receive interface
            // rather than the transmit one.
            return m_modelProvider.RxConnectorModelProvider.InterfaceSetupRxID;
        }
        #endregion
    }
}
