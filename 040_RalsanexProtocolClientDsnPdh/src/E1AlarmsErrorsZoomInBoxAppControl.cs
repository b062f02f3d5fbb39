/*
 * Puts the E1 alarm and error condensed controls inside one zoom-in box and exposes all three
 * through IE1AlarmsErrorsZoomInBoxView. The view properties are filled when controls are wrapped
 * into view items and are reset to null when they are unwrapped.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class E1AlarmsErrorsZoomInBoxAppControl : ApplicationControl, IE1AlarmsErrorsZoomInBoxView
    {
        public E1AlarmsErrorsZoomInBoxAppControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates both condensed control fields that
            // are registered here.
            RegisterApplicationControl(m_e1AlarmsCondensedAppControl);
            RegisterApplicationControl(m_e1ErrorsCondensedAppControl);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            E1AlarmsView = m_e1AlarmsCondensedAppControl;
            E1ErrorsView = m_e1ErrorsCondensedAppControl;
            E1ZoomBox = m_zbE1;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            E1AlarmsView = null;
            E1ErrorsView = null;
            E1ZoomBox = null;
        }

        #region IE1AlarmsErrorsZoomInBoxView implementation

        public IE1AlarmsView E1AlarmsView { get; private set; }
        public IE1ErrorsView E1ErrorsView { get; private set; }
        public IZoomInBox E1ZoomBox { get; private set; }

        #endregion
    }
}
