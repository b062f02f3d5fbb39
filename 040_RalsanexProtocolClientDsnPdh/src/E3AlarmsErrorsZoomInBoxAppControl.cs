/*
 * Groups the condensed E3 alarms and errors controls inside one zoom-in box and exposes all three
 * through IE3AlarmsErrorsZoomInBoxView. The designer code nests both condensed controls in the
 * box. Wrapping then publishes them to E3AlarmsErrorsZoomInBoxPresenter, which passes the alarms
 * and errors views to its child presenters and sets the box's Action and Text on connect.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Class <c>E3AlarmsErrorsZoomInBoxAppControl</c> is the application control for the zoom in box E3 alarms and errors view interface.
    /// </summary>
    public partial class E3AlarmsErrorsZoomInBoxAppControl : ApplicationControl, IE3AlarmsErrorsZoomInBoxView
    {
        #region constructors

        public E3AlarmsErrorsZoomInBoxAppControl()
        {
            InitializeComponent();

            // Registration follows InitializeComponent because both fields stay null until the
            // designer code creates them.
            RegisterApplicationControl(m_e3AlarmsCondensedAppControl);
            RegisterApplicationControl(m_e3ErrorsCondensedAppControl);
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
            // The factory goes unused here: the designer's own instances are published directly.
            E3AlarmsView = m_e3AlarmsCondensedAppControl;
            E3ErrorsView = m_e3ErrorsCondensedAppControl;
            E3ZoomBox = m_zbE3;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Cleared on unwrap, so the properties are null outside a wrap.
            E3AlarmsView = null;
            E3ErrorsView = null;
            E3ZoomBox = null;
        }
        #endregion

        #region properties

        public IE3AlarmsView E3AlarmsView { get; private set; }
        public IE3ErrorsView E3ErrorsView { get; private set; }
        public IZoomInBox E3ZoomBox { get; private set; }

        #endregion
    }
}
