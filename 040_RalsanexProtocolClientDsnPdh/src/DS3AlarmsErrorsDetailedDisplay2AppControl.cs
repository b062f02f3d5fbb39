using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class DS3AlarmsErrorsDetailedDisplay2AppControl : ApplicationControl, IDS3AlarmsErrorsView
    {
        /// <summary>
        /// Both sub-panels are created in InitializeComponent, so they can only be registered after
        /// it has run.
        /// </summary>
        public DS3AlarmsErrorsDetailedDisplay2AppControl()
        {
            InitializeComponent();
            RegisterApplicationControl(m_dS3AlarmsDetailedDisplay2AppControl);
            RegisterApplicationControl(m_dS3ErrorsDetailedAppControl);
        }

        /// <summary>
        /// Provides the child view items for this view.
        /// </summary>
        /// <param name="applicationUIFactory">Factory used to create view items</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The title wraps the group box itself, so text set on this item replaces the designer
            // caption "DS3".
            Ds3Title            = applicationUIFactory.CreateTextViewItem(m_gbDs3);
            // This layout's alarms panel is 295 by 62, against 150 by 102 in the other layout. The
            // same interface is exposed either way.
            DS3AlarmsView       = m_dS3AlarmsDetailedDisplay2AppControl;
            DS3ErrorsView       = m_dS3ErrorsDetailedAppControl;
        }

        /// <summary>
        /// Resets the view items provided by OnWrapControlsInViewItems()
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // After unwrap, all three members read null until the next wrap.
            Ds3Title            = null;
            DS3AlarmsView       = null;
            DS3ErrorsView       = null;
        }
        /// <summary>
        /// Provides the DS3 title
        /// </summary>
        public ITextViewItem Ds3Title           { get; private set; }
        public IDS3AlarmsView DS3AlarmsView     { get; private set; }
        public IDS3ErrorsView DS3ErrorsView     { get; private set; }
    }
}
