/*
 * Hosts an interface alarms/errors control and an RS/MS alarms/errors control on an alarm/error
 * zoom-in page. The constructor creates both controls and registers them with the base page. The
 * wrap hook exposes them through the view-interface properties, and the unwrap hook sets both
 * properties back to null.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.SonetSdh;
    using Ralsanex.Protocol.Client.DsnPdh;

    /// <summary>
    /// This is the generated page.
    /// </summary>
    public partial class InterfaceAndRsMsAlarmsErrorsZoomInPage : AlarmErrorPage, IInterfaceAndRsMsAlarmsErrorsZoomInView
    {
        #region Constructors   

        /// <summary>
        /// Creates a new instance of the <see cref="InterfaceAndRsMsAlarmsErrorsZoomInPage"/> class.
        /// </summary>
        public InterfaceAndRsMsAlarmsErrorsZoomInPage()
        {
            // Must run first, because it creates the two control fields that the next lines
            // register. Registering before it would pass null.
            InitializeComponent();
            RegisterApplicationControl(m_interfaceAlarmsErrorsDetailedAppControl);
            RegisterApplicationControl(m_rsMsAlarmsErrorsDetailedDisplay1AppControl);

        }
        #endregion Constructors

        #region IAlarmErrorView methods

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {            
            // Until this hook runs, both view properties stay null, so a presenter must not read
            // them before wrapping.
            InterfaceAlarmsErrorsView = m_interfaceAlarmsErrorsDetailedAppControl;
            RsMsAlarmsErrorsView = m_rsMsAlarmsErrorsDetailedDisplay1AppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceAlarmsErrorsView = null;
            RsMsAlarmsErrorsView = null;
        }
        #endregion IAlarmErrorView methods

        #region IInterfaceAndRsMsAlarmsErrorsZoomInView implementation

        /// <summary>
        /// The private setter means that only the wrap and unwrap hooks change this value.
        /// </summary>
        public IInterfaceAlarmsErrorsView InterfaceAlarmsErrorsView
        {
            get; private set;
        }
        
        public IRsMsAlarmsErrorsView RsMsAlarmsErrorsView
        {
            get; private set;
        }

        #endregion IInterfaceAndRsMsAlarmsErrorsZoomInView implementation
    }
}
