/*
 * Binds the DS1 physical interface controls of an NICSU emulation view to instrument models in
 * both directions. The electrical Tx setup, the electrical Rx setup and the DS1 Rx configuration
 * arrive through the distribution order and are pushed into list presenters, which show the
 * current value. A user selection comes back through the matching callback and is written to an
 * operation object on the model provider. The list presenters are created in
 * OnBaseRegisterViewItemPresenter and cleared in OnApplicationDisconnectView, so the receive
 * handlers depend on running between those two calls. The auto-detect button starts a detection
 * and opens a form taken from the layout parameter.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.DsnPdh;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;


    public class NICSUEmulationPhysicalInterfaceConfigurationPresenter : PhysicalInterfaceConfigurationPresenter
    {
        /// <summary>
        /// The view whose controls are bound; its Mapping is set during registration.
        /// </summary>
        private readonly INICSUEmulationPhysicalInterfaceConfigurationControlView m_view;
        /// <summary>
        /// Source of both the model IDs subscribed to and the operation objects that user
        /// selections are written to.
        /// </summary>
        private readonly INICSUEmulationScenarioParameterSettingsModelProvider m_modelProvider;
        /// <summary>
        /// Used only to reach the auto-detect form shown on a button click.
        /// </summary>
        private readonly IAutoDetectFormGetterLayoutParam m_autoDetectFormGetterLayoutParam;

        /// <summary>
        /// Created in OnBaseRegisterViewItemPresenter and set to null in
        /// OnApplicationDisconnectView; each one displays a model value and reports the user's
        /// selection through its callback.
        /// </summary>
        private IDbDataValidListViewItemPresenter<ElectricalTerminationMode> m_terminationListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLineCoding> m_lineCodingListPresenter;
        private IDbDataValidListViewItemPresenter<ElectricalLbo> m_lboListPresenter;
        private IDbDataValidListViewItemPresenter<Ds1Framing> m_ds1FramingListPresenter;
        /// <summary>
        /// Button presenter whose click runs OnAutoDetectButtonClick.
        /// </summary>
        private IDbDataButtonViewItemPresenter m_autoDetectPresenter;

        /// <summary>
        /// Initializes a new instance of the <see cref="NICSUEmulationPhysicalInterfaceConfigurationPresenter"/> class.
        /// </summary>
        /// <param name="view">
        /// A function view realization which this presenter is attached to.
        /// </param>
        /// <param name="modelProvider">
        /// A function model provider realization which provides models this presenter depends on.
        /// </param>
        public NICSUEmulationPhysicalInterfaceConfigurationPresenter(
            INICSUEmulationPhysicalInterfaceConfigurationControlView view,
            INICSUEmulationScenarioParameterSettingsModelProvider modelProvider,
            IAutoDetectFormGetterLayoutParam autoDetectFormGetterLayoutParam,
            IModelDistributionManagerFactory modelDistributionManager,
            IViewItemPresenterFactory viewItemPresenterFactory) :
            base(view, modelProvider.ConnectorModelProvider, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(autoDetectFormGetterLayoutParam, "autoDetectFormGetterLayoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_autoDetectFormGetterLayoutParam = autoDetectFormGetterLayoutParam;
        }

        protected override void OnBaseRegisterViewItemPresenter()
        {
            // The view is fixed to the DS1 mapping, which matches the DS1 framing list created
            // below and the Ds1ConfigurationRx model this presenter subscribes to.
            m_view.Mapping = DsnPdhMapping.Ds1;

            // Each list presenter couples a view control with the reference list of allowed values
            // and the callback that writes a selected value back; it is registered with the base
            // presenter right after it is created.
            m_terminationListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Termination, new ValidListReferenceTerminationMode().ReferenceList, OnTerminationViewItemSelectionChanged);
            RegisterViewItemPresenter(m_terminationListPresenter);

            m_lboListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.LBO, new ValidListReferenceLbo().ReferenceList, OnLboViewItemSelectionChanged);
            RegisterViewItemPresenter(m_lboListPresenter);

            m_lineCodingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.SelectionLineCoding, new ValidListReferenceLineCoding().ReferenceList, OnLineCodingViewItemSelectionChanged);
            RegisterViewItemPresenter(m_lineCodingListPresenter);

            m_ds1FramingListPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_view.Framing, new ValidListReferenceDsnPdhDs1Framing().ReferenceList, OnDs1FramingViewItemSelectionChanged);
            RegisterViewItemPresenter(m_ds1FramingListPresenter);

            // The button presenter has no model data, only a click callback.
            m_autoDetectPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(m_view.AutoDetect, OnAutoDetectButtonClick);
            RegisterViewItemPresenter(m_autoDetectPresenter);
        }

        /// <summary>
        /// The method is called when a the presenter is connected to the application.
        /// </summary>
        protected sealed override void OnBaseApplicationConnectModels()
        {
            // Tx setup feeds only the LBO list, Rx setup feeds termination and line coding, and
            // the DS1 Rx configuration feeds framing; all three use DeliveryRate.Instant.
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupTxID).To(OnTxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxID).To(OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.Instant));
            ModelDistributionOrder.Add(Distribution.Of(m_modelProvider.DsnPdhModelProvider.Ds1ConfigurationRxID).To(OnDs1FramingReceivedHandler).At(DeliveryRate.Instant));
        }

        /// <summary>
        /// The method is called when the attached view is disconnected from the presenter.
        /// It meant that the method should release all the lower level resources which are no longer needed.
        /// </summary>
        /// <remarks>
        /// Current implementation should be used only in case if Garbage Collection of the presenter can guaranty view memory release. 
        /// </remarks>
        protected override void OnApplicationDisconnectView()
        {
            // Dropping these references lets the view controls be collected together with the
            // presenter; a model delivered after this point would reach a null list presenter.
            m_terminationListPresenter = null;
            m_lineCodingListPresenter = null;
            m_lboListPresenter = null;
            m_ds1FramingListPresenter = null;
            m_autoDetectPresenter = null;
        }

        private void OnTxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // `as` gives null for a model of another type, and the guard below turns that into an
            // ApplicationException instead of a null dereference on the next line.
            IDbElecConnConfigurationTx model = dataModel as IDbElecConnConfigurationTx;

            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationTx"));

            m_lboListPresenter.SetDbData(model.Lbo);
        }

        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbElecConnConfigurationRx model = dataModel as IDbElecConnConfigurationRx;

            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbElecConnConfigurationRx"));

            // Termination mode and line coding both come from the same Rx model, so a single
            // delivery refreshes both lists.
            m_terminationListPresenter.SetDbData(model.TerminationMode);
            m_lineCodingListPresenter.SetDbData(model.LineCoding);
        }

        private void OnDs1FramingReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            IDbDs1ConfigurationRx model = dataModel as IDbDs1ConfigurationRx;

            Guard.ThrowIfTrue(model == null, new ApplicationException("dataModel must be of type IDbDs1ConfigurationRx"));

            // Only framing is taken from the DS1 Rx configuration model.
            m_ds1FramingListPresenter.SetDbData(model.Framing);
        }

        private void OnDs1FramingViewItemSelectionChanged(Ds1Framing args)
        {
            // Writes the selected framing to the DS1 Rx configuration operation, the write side of
            // the model shown by OnDs1FramingReceivedHandler.
            m_modelProvider.DsnPdhModelProvider.Ds1ConfigurationRxOperation.Framing = args;
        }

        private void OnDs3FramingViewItemSelectionChanged(Ds3Framing args)
        {
            m_modelProvider.DsnPdhModelProvider.Ds3ConfigurationRxOperation.Framing = args;
        }

        private void OnTerminationViewItemSelectionChanged(ElectricalTerminationMode args)
        {
            ((IConnectorRxSetupModelProvider)m_modelProvider.ConnectorModelProvider).ElectricalConnectorSetupRxOperation.TerminationMode = args;
        }

        private void OnLineCodingViewItemSelectionChanged(ElectricalLineCoding args)
        {
            // Line coding is written to the same Rx setup operation as termination mode, mirroring
            // the Rx model that fills both lists.
            m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupRxOperation.LineCoding = args;
        }

        private void OnLboViewItemSelectionChanged(ElectricalLbo args)
        {
            // LBO is read from the Tx setup model, so the selection goes to the Tx setup operation
            // while termination and line coding go to Rx.
            m_modelProvider.ConnectorModelProvider.ElectricalConnectorSetupTxOperation.Lbo = args;
        }

        private void OnAutoDetectButtonClick()
        {
            // Detection is started before the form is shown; if ShowDialog is modal, swapping the
            // two calls would start detection only after the form closes.
            this.m_modelProvider.AutoDetectModelProvider.SignalAutoDetectInjectionOperation.StartDetection();
            m_autoDetectFormGetterLayoutParam.AutoDetectForm.ShowDialog();
        }

        protected override IModelID GetInterfaceId()
        {
            // Hands the base presenter the Rx interface setup model ID.
            return m_modelProvider.ConnectorModelProvider.InterfaceSetupRxID;
        }
    }

}
