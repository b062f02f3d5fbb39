/*
 * Places the condensed DS1 alarms and DS1 errors controls inside a zoom-in box and exposes all
 * three through IDS1AlarmsErrorsZoomInBoxView. The constructor builds the designer layout and then
 * registers both child controls. The three view properties are non-null only between
 * OnWrapControlsInViewItems and OnUnwrapControlsFromViewItems.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class DS1AlarmsErrorsZoomInBoxAppControl : ApplicationControl, IDS1AlarmsErrorsZoomInBoxView
    {
        public DS1AlarmsErrorsZoomInBoxAppControl()
        {
            InitializeComponent();
            // Registration has to follow InitializeComponent, because the child control fields
            // stay null until it has run.
            RegisterApplicationControl(m_ds1AlarmsCondensedAppControl);
            RegisterApplicationControl(m_ds1ErrorsCondensedAppControl);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            DS1AlarmsView = m_ds1AlarmsCondensedAppControl;
            DS1ErrorsView = m_ds1ErrorsCondensedAppControl;
            DS1ZoomBox = m_zbDs1;
        }
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Clearing all three properties keeps the view from exposing controls that are no
            // longer wrapped.
            DS1AlarmsView = null;
            DS1ErrorsView = null;
            DS1ZoomBox = null;
        }

        #region Implemnentation of IDS1AlarmsErrorsZoomInBoxView

        public IDS1AlarmsView DS1AlarmsView { get; private set; }
        public IDS1ErrorsView DS1ErrorsView { get; private set; }
        public IZoomInBox DS1ZoomBox { get; private set;  }

        #endregion
    }
}
