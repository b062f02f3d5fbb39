/*
 * Alarm/error page that holds one DS1 alarms-and-errors control. It registers the control after
 * designer setup. The control is exposed as DS1AlarmsErrorsView only between wrap and unwrap.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class DS1AlarmsErrorsZoomInPage : AlarmErrorPage, IDS1AlarmsErrorsZoomInView
    {
        /// <summary>
        /// This field is declared here and not in the designer file, but InitializeComponent is
        /// what creates it.
        /// </summary>
        private DS1AlarmsErrorsAppControl m_ds1AlarmsErrorsAppControl;

        public DS1AlarmsErrorsZoomInPage()
        {
            InitializeComponent();
            // Registration relies on InitializeComponent having created the control first.
            RegisterApplicationControl(m_ds1AlarmsErrorsAppControl);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            DS1AlarmsErrorsView = m_ds1AlarmsErrorsAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            DS1AlarmsErrorsView = null;
        }

        #region Implemnentation of IDS1AlarmsErrorsZoomInView

        public IDS1AlarmsErrorsView DS1AlarmsErrorsView { get; private set; }
        #endregion
    }
}
