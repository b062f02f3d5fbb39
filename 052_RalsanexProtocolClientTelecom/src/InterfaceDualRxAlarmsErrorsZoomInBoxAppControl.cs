/*
 * Builds a zoom-in box that shows interface alarms and errors for two receive ports in two columns
 * under port labels. The constructor registers the four condensed controls and loads localized
 * strings. Wrapping exposes those controls and the zoom box itself through view properties that a
 * presenter reads, and unwrapping sets them back to null.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.Connectors;


namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class InterfaceDualRxAlarmsErrorsZoomInBoxAppControl : ApplicationControl, IInterfaceDualRxAlarmsErrorsZoomInBoxView
    {
        public InterfaceDualRxAlarmsErrorsZoomInBoxAppControl()
        {
            InitializeComponent();

            RegisterApplicationControl(m_interfaceAlarmsP1);
            RegisterApplicationControl(m_interfaceErrorsP1);
            RegisterApplicationControl(m_interfaceAlarmsP2);
            RegisterApplicationControl(m_interfaceErrorsP2);

            // Runs after InitializeComponent and overwrites its designer texts "P1" and "P2" with
            // the localized port names; the zoom box title is set only here.
            LoadStrings();
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            InterfaceAlarmsP1View = m_interfaceAlarmsP1;
            InterfaceErrorsP1View = m_interfaceErrorsP1;

            // Port 2 alarms use the dual-receive alarms control and interface type, unlike the
            // plain alarms control used for port 1.
            InterfaceDualRxPort2AlarmsView = m_interfaceAlarmsP2;
            InterfaceErrorsP2View = m_interfaceErrorsP2;

            InterfaceDualRxZoomBox = m_zbInterfaceDualRx;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceAlarmsP1View = null;
            InterfaceErrorsP1View = null;

            InterfaceDualRxPort2AlarmsView = null;
            InterfaceErrorsP2View = null;

            InterfaceDualRxZoomBox = null;
        }

        private void LoadStrings()
        {
            m_zbInterfaceDualRx.Text = LanguageResources.Interface;
            m_lblPort1.Text = LanguageResources.PortPosition_Port1;
            m_lblPort2.Text = LanguageResources.PortPosition_Port2;
        }
        /// <summary>
        /// All five properties stay null until OnWrapControlsInViewItems runs.
        /// </summary>
        public IInterfaceAlarmsView InterfaceAlarmsP1View { get; private set; }
        public IInterfaceErrorsView InterfaceErrorsP1View { get; private set; }
        public IInterfaceDualRxPort2AlarmsView InterfaceDualRxPort2AlarmsView { get; private set; }
        public IInterfaceErrorsView InterfaceErrorsP2View { get; private set; }
        public IZoomInBox InterfaceDualRxZoomBox { get; private set; }

       
    }
}
