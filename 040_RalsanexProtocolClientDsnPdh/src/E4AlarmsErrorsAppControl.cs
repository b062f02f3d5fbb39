using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Class that manages the E4 Alarms and Errors.
    /// </summary>
    public partial class E4AlarmsErrorsAppControl : ApplicationControl, IE4AlarmsErrorsView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="E4AlarmsErrorsAppControl"/> class.
        /// </summary>
        public E4AlarmsErrorsAppControl()
        {
            InitializeComponent();
            // Both embedded controls are registered with this control right after
            // InitializeComponent creates them. They must exist before registration.
            RegisterApplicationControl(m_e4AlarmsDetailedAppControl);
            RegisterApplicationControl(m_e4ErrorsDetailedAppControl);
        }

        /// <summary>
        /// Called before connecting the visual items to view items.
        /// </summary>
        /// <param name="applicationUIFactory">Application UI factory instance.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory) // should never be null
        {
            // Only the group box caption is wrapped, as a text view item. Its designer text "E4"
            // is later replaced by the presenter.
            E4Title = applicationUIFactory.CreateTextViewItem(m_gbE4);
            // The embedded controls are exposed directly as the alarms and errors sub-views,
            // without wrapping. They already implement IE4AlarmsView and IE4ErrorsView.
            E4AlarmsView = m_e4AlarmsDetailedAppControl;
            E4ErrorsView = m_e4ErrorsDetailedAppControl;
        }

        /// <summary>
        /// Called after disconnecting the visual items from view items.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Unwrap clears all three properties, mirroring the wrap step.
            E4Title = null;
            E4AlarmsView = null;
            E4ErrorsView = null;
        }

        #region IE4AlarmsErrorsView Members

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public ITextViewItem E4Title { get; private set; }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public IE4AlarmsView E4AlarmsView { get; private set; }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public IE4ErrorsView E4ErrorsView { get; private set; }
        #endregion
    }
}
