/*
 * Places the E4, E3 and E2 alarm-and-error panels side by side on one alarm/error page. Once
 * wrapping has run, each panel is exposed through the layer view interface it implements.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class E4E3E2AlarmsErrorsZoomInPage : AlarmErrorPage, IE4E3E2AlarmsErrorsZoomInView
    {
        public E4E3E2AlarmsErrorsZoomInPage()
        {
            // The panels are registered after InitializeComponent, since the fields are null until
            // the designer code creates them.
            InitializeComponent();
            RegisterApplicationControl(m_e4AlarmsErrorsAppControl);
            RegisterApplicationControl(m_e3AlarmsErrorsAppControl);
            RegisterApplicationControl(m_e2AlarmsErrorsAppControl);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // No view items are created here. The panels themselves serve as the layer views.
            E4AlarmsErrorsView = m_e4AlarmsErrorsAppControl;
            E3AlarmsErrorsView = m_e3AlarmsErrorsAppControl;
            E2AlarmsErrorsView = m_e2AlarmsErrorsAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Until the next wrap, anything reading these properties gets null.
            E4AlarmsErrorsView = null;
            E3AlarmsErrorsView = null;
            E2AlarmsErrorsView = null;
        }

        public IE4AlarmsErrorsView E4AlarmsErrorsView { get; private set; }
        public IE3AlarmsErrorsView E3AlarmsErrorsView { get; private set; }
        public IE2AlarmsErrorsView E2AlarmsErrorsView { get; private set; }
    }
}
