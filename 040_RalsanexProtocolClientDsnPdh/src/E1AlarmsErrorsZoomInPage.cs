/*
 * Hosts the single E1 alarms/errors control on an alarm-error page and registers it in the
 * constructor. The control is exposed as E1AlarmsErrorsView only while controls are wrapped, and
 * unwrapping resets the property to null.
 */
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class E1AlarmsErrorsZoomInPage : AlarmErrorPage, IE1AlarmsErrorsZoomInView
    {
        public E1AlarmsErrorsZoomInPage()
        {
            InitializeComponent();

            RegisterApplicationControl(m_e1AlarmsErrorsAppControl);
        }

        protected override void OnWrapControlsInViewItems(Application.UI.IApplicationUIFactory applicationUIFactory)
        {
            E1AlarmsErrorsView = m_e1AlarmsErrorsAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            E1AlarmsErrorsView = null;
        }

        #region IE1AlarmsErrorsZoomInView implementation

        public IE1AlarmsErrorsView E1AlarmsErrorsView { get; private set; }

        #endregion
    }
}
