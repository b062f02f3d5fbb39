/*
 * Drives the status view for one port of a dual-port electrical through-mode layout, with the port
 * fixed by the layout parameter. Returning true from CheckIfDualPort stops the inherited handler
 * from renaming the port from the test configuration. Instead, the name is set from the layout
 * parameter when the view connects. Only that port's PCS receive statistics are registered, and
 * they feed the inherited LinkStatus property.
 */
#define TRACE
namespace Ralsanex.Protocol.A300.Ethernet
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Ethernet.Framework;
    using Ralsanex.Protocol.Instrument.Interop;

    #region ThroughModeDatacomElectricalDualPortStatusIndicatorPresenter
    public sealed class ThroughModeDatacomElectricalDualPortStatusIndicatorPresenter
        : DatacomPortStatusIndicatorPresenter
    {
        #region Fields

        private readonly IDatacomElectricalPerPortStatusView m_view;
        private readonly IThroughModeDatacomElectricalDualPortStatusIndicatorModelProvider m_modelProvider;
        /// <summary>
        /// Fixes which port this instance shows; it is read when connecting the view and when
        /// registering models.
        /// </summary>
        private readonly IThroughModeDatacomDualPortLayoutParam m_layoutParam;

        #endregion // Fields

        #region Constructors

        public ThroughModeDatacomElectricalDualPortStatusIndicatorPresenter(
            IDatacomElectricalPerPortStatusView view,
            IInvokable invokable,
            IThroughModeDatacomElectricalDualPortStatusIndicatorModelProvider modelProvider,
            IGlobalizationServices globalizationServices,
            IThroughModeDatacomDualPortLayoutParam layoutParam)
            : base(view, invokable, modelProvider, globalizationServices)
        {
            // Rejected at construction because both the view connection and the model registration
            // read it without a further check.
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        #endregion // Constructors

        #region DatacomPortStatusIndicatorPresenter Overrides

        protected override bool CheckIfDualPort()
        {
            // Makes the base simplified-test-configuration handler return before writing the port
            // name, so the label set on connect is not overwritten with the port in test.
            return true;
        }

        protected override void OnSharedUIItemConnectView()
        {
            // A port that is neither PortId1 nor PortId2 leaves the name untouched.
            if (m_layoutParam.PortID == EPortId.PortId1)
            {
                m_view.PortNameIndicatorText =
                          Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Port.Port1");
            }
            else if (m_layoutParam.PortID == EPortId.PortId2)
            {
                m_view.PortNameIndicatorText =
                          Globalization.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Port.Port2");
            }
        }

        protected override void OnSharedUIItemDisconnectView()
        {
        }

        protected override void OnPortRegisterBaseObjectForNotification()
        {
            // Only the chosen port's PCS model is registered. For any other port no PCS model is
            // added, so LinkStatus is never set from this class.
            if (m_layoutParam.PortID == EPortId.PortId1)
            {
                RegisterBaseObjectForNotification(
                    m_modelProvider.Port1PcsStatisticRxModel, UpdateViewFromPcsStatistics);
            }
            else if (m_layoutParam.PortID == EPortId.PortId2)
            {
                RegisterBaseObjectForNotification(
                    m_modelProvider.Port2PcsStatisticRxModel, UpdateViewFromPcsStatistics);
            }
        }

        #endregion // DatacomPortStatusIndicatorPresenter Overrides

        #region Base Object Model Handlers

        private void UpdateViewFromPcsStatistics(IBaseObject baseObject)
        {
            // Check we are handling the correct base object
            IPcsStatisticRx pcsStatisticRx = baseObject as IPcsStatisticRx;
            Guard.ThrowIfParamNull(pcsStatisticRx, "pcsStatisticRx");

            // Setting the property updates the link icon and, when the speed setting is Auto,
            // re-evaluates the negotiated rate text in the base class.
            LinkStatus = pcsStatisticRx.LinkStatus;
        }

        #endregion // Base Object Model Handlers
    }
    #endregion // ThroughModeDatacomElectricalDualPortStatusIndicatorPresenter
}
