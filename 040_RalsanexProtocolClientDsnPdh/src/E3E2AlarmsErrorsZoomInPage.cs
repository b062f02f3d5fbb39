using System.Windows.Forms;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Implements the <see cref="IE3E2AlarmsErrorsZoomInView"/> interface.
    /// </summary>
    public partial class E3E2AlarmsErrorsZoomInPage : AlarmErrorPage, IE3E2AlarmsErrorsZoomInView
    {
        /// <summary>
        /// Creates a new <see cref="E3E2AlarmsErrorsZoomInPage"/>.
        /// </summary>
        public E3E2AlarmsErrorsZoomInPage()
        {
            // The child controls have to exist before they can be registered, so
            // InitializeComponent comes first.
            InitializeComponent();
            RegisterApplicationControl(m_e3AlarmsErrorsAppControl);
            RegisterApplicationControl(m_e2AlarmsErrorsAppControl);       
        }

        /// <summary>
        /// Wraps interface properties around all controls.
        /// </summary>
        /// <param name="applicationUIFactory">Defines a factory for application interface items.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The child controls themselves serve as the view interfaces; no wrapper item is
            // created for them.
            E3AlarmsErrorsView = m_e3AlarmsErrorsAppControl;
            E2AlarmsErrorsView = m_e2AlarmsErrorsAppControl;
        }

        /// <summary>
        /// Unwraps interface properties from all controls.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // After unwrapping, both view properties are null until the controls are wrapped
            // again.
            E3AlarmsErrorsView = null;
            E2AlarmsErrorsView = null;
        }

        /// <see cref="IE3E2AlarmsErrorsZoomInView.E3AlarmsErrorsView"/>
        public IE3AlarmsErrorsView E3AlarmsErrorsView { get; private set; }

        /// <see cref="IE3E2AlarmsErrorsZoomInView.E2AlarmsErrorsView"/>
        public IE2AlarmsErrorsView E2AlarmsErrorsView { get; private set; }         
    }
}
