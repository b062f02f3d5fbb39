/*
 * Hosts a single E3AlarmsErrorsAppControl on an alarm-and-error page and exposes it as
 * E3AlarmsErrorsView. The designer places the control at (5, 5), above an error injection strip at
 * (0, 315). E3AlarmsErrorsZoomInPresenter hands that view to its factory to build the one child
 * presenter it registers.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Class <c>E3AlarmsErrorsZoomInPage</c> is the zoom in page E3 alarms and errors view interface.
    /// </summary>
    public partial class E3AlarmsErrorsZoomInPage : AlarmErrorPage, IE3AlarmsErrorsZoomInView
    {
        #region constructors

        public E3AlarmsErrorsZoomInPage()
        {
            InitializeComponent();

            // Runs after InitializeComponent, which is what creates m_e3AlarmsErrorsAppControl.
            RegisterApplicationControl(m_e3AlarmsErrorsAppControl);
        }

        #endregion

        #region dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region wrap/unwrap

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            E3AlarmsErrorsView = m_e3AlarmsErrorsAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Null after unwrap, matching the wrapped lifetime of the view.
            E3AlarmsErrorsView = null;
        }
        #endregion

        #region properties
        public IE3AlarmsErrorsView E3AlarmsErrorsView { get; private set; }
        #endregion
    }
}
