/*
 * Shows two DS3 receive panels side by side, one per port. Each panel is a group box holding a
 * detailed alarms control above a detailed errors control. The constructor registers the four
 * inner controls, wrapping exposes them and a text item over each group box through the view
 * properties the presenter reads, and unwrapping clears those properties.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class Ds3DualRxAlarmsErrorsZoomInPage : AlarmErrorPage, IDs3DualRxAlarmsErrorsZoomInView
    {
        public Ds3DualRxAlarmsErrorsZoomInPage()
        {
            // Must come first, because the four controls registered below are created inside
            // InitializeComponent and are null before it.
            InitializeComponent();
            
            RegisterApplicationControl(m_ds3AlarmsAppControlP1);
            RegisterApplicationControl(m_ds3ErrorsAppControlP1);
            RegisterApplicationControl(m_ds3AlarmsAppControlP2);
            RegisterApplicationControl(m_ds3ErrorsAppControlP2);
        }

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            this.Port1Title = applicationUIFactory.CreateTextViewItem(m_gbDs3P1);
            this.DS3AlarmsViewP1 = m_ds3AlarmsAppControlP1;
            this.DS3ErrorsViewP1 = m_ds3ErrorsAppControlP1;
            
            this.Port2Title = applicationUIFactory.CreateTextViewItem(m_gbDs3P2);
            this.DS3AlarmsViewP2 = m_ds3AlarmsAppControlP2;
            this.DS3ErrorsViewP2 = m_ds3ErrorsAppControlP2;

        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Resets all six properties to null, the state they hold before wrapping.
            this.Port1Title = null;
            this.DS3AlarmsViewP1 = null;
            this.DS3ErrorsViewP1 = null;

            this.Port2Title = null;
            this.DS3AlarmsViewP2 = null;
            this.DS3ErrorsViewP2 = null;

        }

        /// <summary>
        /// These stay null until OnWrapControlsInViewItems runs, so the page must be wrapped before
        /// a presenter reads them.
        /// </summary>
        public ITextViewItem Port1Title { get; private set; }
        public IDS3AlarmsView DS3AlarmsViewP1 { get; private set; }
        public IDS3ErrorsView DS3ErrorsViewP1 { get; private set; }

        public ITextViewItem Port2Title { get; private set; }
        public IDS3AlarmsView DS3AlarmsViewP2 { get; private set; }
        public IDS3ErrorsView DS3ErrorsViewP2 { get; private set; }

    }
}
