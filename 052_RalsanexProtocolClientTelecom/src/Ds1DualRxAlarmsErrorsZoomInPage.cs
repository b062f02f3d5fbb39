using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Pattern;


namespace Ralsanex.Protocol.Client.Telecom
{
	public partial class Ds1DualRxAlarmsErrorsZoomInPage : AlarmErrorPage, IDs1DualRxAlarmsErrorsZoomInView
	{
        #region Constructor

        /// <summary>
        /// Ds1 ZoomIn Page constructor, must not do anything that invokes a virtual member
        /// </summary>
		public Ds1DualRxAlarmsErrorsZoomInPage()
		{
            // Required for Windows Form Designer support
			InitializeComponent();

            // Register all controls which are used in this view - required to initalize/reset all controls
            RegisterApplicationControl(m_ds1AlarmsAppControlP1);
            // The four registrations cover every child control so the base class can initialize
            // and reset each one; a control left out here would keep stale values.
            RegisterApplicationControl(m_ds1ErrorsAppControlP1);
            RegisterApplicationControl(m_ds1AlarmsAppControlP2);
            RegisterApplicationControl(m_ds1ErrorsAppControlP2);
		}

        #endregion

        #region ApplicationComponent Overrides

        /// <summary>
        /// Wrapping assigns the view properties the presenter reads; only the group boxes get text
        /// view items, so titles can be set from the model, while the child controls are exposed
        /// directly as their own views.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Wrap all controls in their view items (model presenter framework)
            Port1Title = applicationUIFactory.CreateTextViewItem(m_gbDs1P1);
            DS1AlarmsViewP1 = m_ds1AlarmsAppControlP1;
            DS1ErrorsViewP1 = m_ds1ErrorsAppControlP1;

            Port2Title = applicationUIFactory.CreateTextViewItem(m_gbDs1P2);
            DS1AlarmsViewP2 = m_ds1AlarmsAppControlP2;
            DS1ErrorsViewP2 = m_ds1ErrorsAppControlP2;

        }

        /// <summary>
        /// Clears every property set by the wrap step, so after unwrapping no view item still
        /// points at a control of this page.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Unwrap all controls from their view items (model presenter framework)
            Port1Title = null;
            DS1AlarmsViewP1 = null;
            DS1ErrorsViewP1 = null;

            Port2Title = null;
            DS1AlarmsViewP2 = null;
            DS1ErrorsViewP2 = null;
        }

        #endregion

        #region Port1

        /// <summary>
        /// Gets the gbPort1 view item.
        /// </summary>
        /// <value>The group box title item.</value>
        public ITextViewItem Port1Title { get; private set; }

        /// <summary>
        /// Gets Ds1 Alarms view.
        /// </summary>
        /// <value>ds1 alarms view.</value>
        public IDS1AlarmsView DS1AlarmsViewP1 { get; private set; }

        /// <summary>
        /// Gets PDH Errors view.
        /// </summary>
        /// <value>The PDH errors view.</value>
        public IDS1ErrorsView DS1ErrorsViewP1 { get; private set; }

        #endregion

        #region Port2

        /// <summary>
        /// Gets the gbPort2 view item.
        /// </summary>
        /// <value>The group box title item.</value>
        public ITextViewItem Port2Title { get; private set; }

        /// <summary>
        /// Gets Ds1 Alarms view.
        /// </summary>
        /// <value>ds1 alarms view.</value>
        public IDS1AlarmsView DS1AlarmsViewP2 { get; private set; }

        /// <summary>
        /// Gets PDH Errors view.
        /// </summary>
        /// <value>The PDH errors view.</value>
        public IDS1ErrorsView DS1ErrorsViewP2 { get; private set; }

        #endregion
    }
}
