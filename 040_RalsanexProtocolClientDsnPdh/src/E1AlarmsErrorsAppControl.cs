/*
 * Groups an alarms panel and an errors panel under one "E1" group box. Once the base class asks
 * for wrapping, it exposes the box's caption as a text view item and each panel as its own view
 * interface.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public partial class E1AlarmsErrorsAppControl : ApplicationControl, IE1AlarmsErrorsView
    {
        #region Constructor

        public E1AlarmsErrorsAppControl()
        {
            InitializeComponent();
            // Both panels are registered only after InitializeComponent has created them, because
            // the fields are still null before that call.
            RegisterApplicationControl(m_e1AlarmsDetailedAppControl);
            RegisterApplicationControl(m_e1ErrorsDetailedAppControl);
        }
        #endregion

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            E1Title = applicationUIFactory.CreateTextViewItem(m_gbE1);
            E1AlarmsView = m_e1AlarmsDetailedAppControl;
            E1ErrorsView = m_e1ErrorsDetailedAppControl;
        }

        /// <summary>
        /// All three properties read null again here, just as they do before the first wrap.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            E1Title = null;
            E1AlarmsView = null;
            E1ErrorsView = null;
        }

        public ITextViewItem E1Title { get; private set; }
        public IE1AlarmsView E1AlarmsView { get; private set; }
        public IE1ErrorsView E1ErrorsView { get; private set; }
    }
}
