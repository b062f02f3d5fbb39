/*
 * Drives the status view for one port of a dual-port optical through-mode layout, with the port
 * fixed by the layout parameter. CheckIfDualPort returns true, so the inherited configuration
 * handler leaves the port name alone, and OnSharedUIItemConnectView labels the port from the
 * layout parameter instead. The PCS and optical receive statistics of the chosen port are
 * registered. A single connector injection model is registered for either port, so both port
 * instances show the same laser state.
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
    using Ralsanex.Kernos.Windows.Controls;

    #region ThroughModeDatacomOpticalDualPortStatusIndicatorPresenter
    public sealed class ThroughModeDatacomOpticalDualPortStatusIndicatorPresenter
        : DatacomPortStatusIndicatorPresenter
    {
        #region Fields

        private readonly IDatacomOpticalPerPortStatusView m_view;
        private readonly IThroughModeDatacomOpticalDualPortStatusIndicatorModelProvider m_modelProvider;
        /// <summary>
        /// Selects the port label and which per-port models get registered.
        /// </summary>
        private readonly IThroughModeDatacomDualPortLayoutParam m_layoutParam;

        #endregion // Fields

        #region Constructors

        public ThroughModeDatacomOpticalDualPortStatusIndicatorPresenter(
            IDatacomOpticalPerPortStatusView view,
            IInvokable invokable,
            IThroughModeDatacomOpticalDualPortStatusIndicatorModelProvider modelProvider,
            IGlobalizationServices globalizationServices,
            IThroughModeDatacomDualPortLayoutParam layoutParam)
            : base(view, invokable, modelProvider, globalizationServices)
        {
            // Checked here because the connect and registration overrides read it without a
            // further check.
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_view = view;
            m_modelProvider = modelProvider;
            m_layoutParam = layoutParam;
        }

        #endregion // Constructors

        #region DatacomPortStatusIndicatorPresenter Overrides

        protected override bool CheckIfDualPort()
        {
            // Stops the base handler from replacing the port label with the port in test.
            return true;
        }

        protected override void OnSharedUIItemConnectView()
        {
            // The label is set when the view connects; a port other than 1 or 2 gets no label from
            // here.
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
            // The PCS and power readings are taken from the chosen port's own models.
            if (m_layoutParam.PortID == EPortId.PortId1)
            {
                RegisterBaseObjectForNotification(m_modelProvider.Port1PcsStatisticRxModel, UpdateViewFromPcsStatistics);
                RegisterBaseObjectForNotification(m_modelProvider.Port1OpticalConnectorStatisticRxModel, UpdateViewFromOpticalConnectorStatisticRx);
            }
            else if (m_layoutParam.PortID == EPortId.PortId2)
            {
                RegisterBaseObjectForNotification(m_modelProvider.Port2PcsStatisticRxModel, UpdateViewFromPcsStatistics);
                RegisterBaseObjectForNotification(m_modelProvider.Port2OpticalConnectorStatisticRxModel, UpdateViewFromOpticalConnectorStatisticRx);
            }
            // Registered outside the port test, so the one injection model drives the laser icon
            // on both port instances, and also on a port that is neither 1 nor 2.
            RegisterBaseObjectForNotification(m_modelProvider.PortOpticalConnectorInjectionModel, UpdateViewFromOpticalConnectorInjection);
        }

        #endregion // DatacomPortStatusIndicatorPresenter Overrides

        #region Base Object Model Handlers

        private void UpdateViewFromPcsStatistics(IBaseObject baseObject)
        {
            // Check we are handling the correct base object
            IPcsStatisticRx pcsStatisticRx = baseObject as IPcsStatisticRx;
            Guard.ThrowIfParamNull(pcsStatisticRx, "pcsStatisticRx");

            // Goes through the property so the base class updates the link icon and, for an Auto
            // speed setting, the rate text.
            LinkStatus = pcsStatisticRx.LinkStatus;
        }

        private void UpdateViewFromOpticalConnectorStatisticRx(IBaseObject baseObject)
        {
            // Check we are handling the correct base object
            IOpticalConnectorStatisticRx opticalConnectorStatisticRx = baseObject as IOpticalConnectorStatisticRx;
            Guard.ThrowIfParamNull(opticalConnectorStatisticRx, "opticalConnectorStatisticRx");

            // An unapplicable PowerLevel shows two dashes and the unit. Otherwise the value is
            // formatted with the current culture, so a PowerLevel of -12.4 with a unit string of
            // dBm reads "-12.4 dBm".
            string displayString = (opticalConnectorStatisticRx.GetMemberState("PowerLevel") == EObjectState.ObjectStateUnapplicable) ?
                string.Format("-- {0}", Globalization.GetString(LanguageDesign.ID, "Design.Unit.dBm")) :
                string.Format("{0} {1}", opticalConnectorStatisticRx.PowerLevel, Globalization.GetString(LanguageDesign.ID, "Design.Unit.dBm"));
            m_view.PowerIndicatorText = displayString;
        }

        private void UpdateViewFromOpticalConnectorInjection(IBaseObject baseObject)
        {
            // Check we are handling the correct base object
            IOpticalConnectorInjection opticalConnectorInjection = baseObject as IOpticalConnectorInjection;
            Guard.ThrowIfParamNull(opticalConnectorInjection, "opticalConnectorInjection");

            // A laser that is off clears the icon to null instead of showing an off-state image.
            m_view.LaserIndicatorIcon = opticalConnectorInjection.LaserStatus ? Properties.Resources.LaserIcon16_16 : null;
        }

        #endregion // Base Object Model Handlers
    }
    #endregion // ThroughModeDatacomOpticalDualPortStatusIndicatorPresenter
}
