using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Implements the <see cref="IE3AlarmsErrorsView"/> interface.
    /// </summary>
    public partial class E3AlarmsErrorsAppControl: ApplicationControl, IE3AlarmsErrorsView
    {
        /// <summary>
        /// Creates a new <see cref="E3AlarmsErrorsAppControl"/>.
        /// </summary>
        public E3AlarmsErrorsAppControl()
        {
            InitializeComponent();
            RegisterApplicationControl(m_e3AlarmsDetailedAppControl);
            RegisterApplicationControl(m_e3ErrorsDetailedAppControl);            
        }
          
        /// <summary>
        /// Wraps interface properties around all controls.
        /// </summary>
        /// <param name="applicationUIFactory">Defines a factory for application interface items.</param>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The group box caption becomes a text view item, which lets a presenter replace the
            // designer text with a localised caption.
            E3Title = applicationUIFactory.CreateTextViewItem(m_gbE3);
            E3AlarmsView = m_e3AlarmsDetailedAppControl;
            E3ErrorsView = m_e3ErrorsDetailedAppControl;
        }

        /// <summary>
        /// Unwraps interface properties from all controls.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Nulling the properties ties their lifetime to the wrap and unwrap cycle of the
            // control.
            E3Title = null;
            E3AlarmsView = null;
            E3ErrorsView = null;
        }

        /// <see cref="IE3AlarmsErrorsView.E3Title"/>
        public ITextViewItem E3Title { get; private set; }
        /// <see cref="IE3AlarmsErrorsView.E3AlarmsView"/>
        public IE3AlarmsView E3AlarmsView { get; private set; }
        /// <see cref="IE3AlarmsErrorsView.E3ErrorsView"/>
        public IE3ErrorsView E3ErrorsView { get; private set; }        
    }
}
