using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Creates presenter instances using the CastlePresenterFactory
    /// object.
    /// </summary>
    /// <remarks>
    /// Available here:
    /// Ralsanex.Protocol.Application.FrameworkTypes
    /// Marks the interface for windsor typed factory facilities.
    /// </remarks>
    public interface IDsnPdhInterfacePageAppControlPresenterFactory : IInterfacePageAppControlPresenterFactory
    {
        /// <summary>
        /// Creates an tx dual rx interface configuration presenter. 
        /// </summary>
        /// <remarks>
        /// The method name refers to the Windsor configuration.
        /// Windsor invokes a constructor with two instances as arguments.
        /// The definition of the appropriate runtime binding is described in:
        /// Ralsanex.Protocol.Client.CastleWindsorIntegration\ClientExtensions.xml
        /// </remarks>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="modelProvider">Provides access to the data model</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view and model access.</returns>
        TxInterfaceConfigurationPresenter CreateTx1DualRxInterfaceConfigurationPresenter(
            ITxInterfaceConfigurationControlView view,
            IConnectorTxSetupModelProvider modelProvider,
            IInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates an rx1 dual rx interface configuration presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="modelProvider">Provides access to the data model</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view and model access.</returns>
        RxInterfaceConfigurationPresenter CreateRx1DualRxInterfaceConfigurationPresenter(
            IRxInterfaceConfigurationControlView view,
            IConnectorRxSetupModelProvider modelProvider,
            IInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates an rx2 dual rx interface configuration presenter. 
        /// </summary>
        /// <remarks>In case of same signal for the two Rx</remarks>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="modelProvider">Provides access to the data model</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view and model access.</returns>
        DualRxInterfaceConfigurationPresenter CreateRx2DualRxInterfaceConfigurationPresenter(
            IRxInterfaceConfigurationControlView view,
            IConnectorRx2SetupModelProvider modelProvider,
            IInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates a DSN coupled interface configuration presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        CoupledDsnPhysicalInterfaceConfigurationPresenter CreateDsnCoupledInterfaceConfigurationPresenter(
            ICoupledDsnPhysicalInterfaceConfigurationControlView view,
            ITxPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates a PDH coupled interface configuration presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        CoupledPdhPhysicalInterfaceConfigurationPresenter CreatePdhCoupledInterfaceConfigurationPresenter(
            ICoupledPdhPhysicalInterfaceConfigurationControlView view,
            ITxPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates a DSN through interface configuration presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        ThroughDsnPhysicalInterfaceConfigurationPresenter CreateDsnThroughInterfaceConfigurationPresenter(
            IThroughDsnPhysicalInterfaceConfigurationControlView view,
            IRxPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates a PDH through interface configuration presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        ThroughPdhPhysicalInterfaceConfigurationPresenter CreatePdhThroughInterfaceConfigurationPresenter(
            IThroughPdhPhysicalInterfaceConfigurationControlView view,
            IRxPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates a tx DSN decoupled interface configuration presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        TxDecoupledDsnPhysicalInterfaceConfigurationPresenter CreateTxDsnDecoupledInterfaceConfigurationPresenter(
            IDecoupledDsnPhysicalInterfaceConfigurationControlView view,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates an rx DSN decoupled interface configuration presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        RxDecoupledDsnPhysicalInterfaceConfigurationPresenter CreateRxDsnDecoupledInterfaceConfigurationPresenter(
            IDecoupledDsnPhysicalInterfaceConfigurationControlView view,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates a tx PDH decoupled interface configuration presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        TxDecoupledPdhPhysicalInterfaceConfigurationPresenter CreateTxPdhDecoupledInterfaceConfigurationPresenter(
            IDecoupledPdhPhysicalInterfaceConfigurationControlView view,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates an rx PDH decoupled interface configuration presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        RxDecoupledPdhPhysicalInterfaceConfigurationPresenter CreateRxPdhDecoupledInterfaceConfigurationPresenter(
            IDecoupledPdhPhysicalInterfaceConfigurationControlView view,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates an rx PDH decoupled muxed configuration control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        RxPdhMuxedAppCtrlPresenter CreateRxPdhDecoupledhMuxedConfigurationControlPresenter(
            IDecoupledDsnPdhMuxedAppControlView view,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates a tx PDH decoupled muxed configuration control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        TxPdhMuxedAppCtrlPresenter CreateTxPdhDecoupledhMuxedConfigurationControlPresenter(
            IDecoupledDsnPdhMuxedAppControlView view,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates an rx DSN decoupled muxed configuration control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        RxDsnMuxedAppCtrlPresenter CreateRxDsnDecoupledhMuxedConfigurationControlPresenter(
            IDecoupledDsnPdhMuxedAppControlView view,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates a tx DSN decoupled muxed configuration control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <param name="layoutParam">Provides access to layout information</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        TxDsnMuxedAppCtrlPresenter CreateTxDsnDecoupledhMuxedConfigurationControlPresenter(
            IDecoupledDsnPdhMuxedAppControlView view,
            IDecoupledPhysicalInterfaceConfigurationLayoutParam layoutParam);

        /// <summary>
        /// Creates a coupled DSN and PDH muxed configuration control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        CoupledDsnPdhMuxedConfigurationPresenter CreateCoupledDsnPdhMuxedConfigurationControlPresenter(
            ICoupledDSnPDHMuxedAppControlView view);

        /// <summary>
        /// Creates a through DSN and PDH muxed configuration control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        ThroughDsnPdhMuxedConfigurationPresenter CreateThroughDsnPdhMuxedConfigurationControlPresenter(
            IThroughDSnPDHMuxedAppControlView view);

        /// <summary>
        /// Creates a dual rx DSN and PDH muxed configuration control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        DualRxDsnPdhMuxedConfigurationPresenter CreateDualRxDsnPdhMuxedConfigurationControlPresenter(
            IDualRxDSnPDHMuxedAppControlView view);

        /// <summary>
        /// Creates an auto detect app control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        AutoDetectAppControlPresenter AutoDetectAppControlPresenter(IAutoDetectAppControlView view);

        /// <summary>
        /// Creates a DS1 loopback app control presenter. 
        /// </summary>
        /// <param name="view">Provides access to the user interface events</param>
        /// <returns>A presenter instance that is injected with view access.</returns>
        Ds1LoopbackAppControlPresenter Ds1LoopbackAppControlPresenter(IDs1LoopbackAppControlView view);
    }
}
