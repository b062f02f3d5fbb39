using System.Windows.Forms;

using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Class describing the control which is the GUI embedded into the Form/GUI client for transmitting FDL bit-oriented messages.
    /// </summary>
    public partial class FdlBitOrientedMessagesTxPage : ApplicationControl, IFdlBitOrientedMessagesTxView, IApplicationViewContent
    {
        /// <summary>
        /// Standard constructor of the class.
        /// </summary>
        public FdlBitOrientedMessagesTxPage()
        {
            // InitializeComponent must run before LoadStrings, because the controls do not exist
            // until it has created them. LoadStrings then replaces the English designer texts with
            // localized ones.
            InitializeComponent();

            //STRINGRESOURCES
            LoadStrings();
        }

        /// <summary>
        /// Wraps each designer control in a view item from the factory, and exposes it through the
        /// view properties. Until this runs, every view property is null.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            CodewordPriorityViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbPriorityCodeword);
            CodewordPriorityLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblPriorityCodeword);

            CodewordCommandResponseViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbCommandResponseCodeword);
            CodewordCommandResponseLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblCommandResponseCodeword);
            // The amount is a free text field, not a numeric control, so the text is not limited
            // to numbers at this point.
            AmountCommandResponseViewItem = applicationUIFactory.CreateXTextViewItem(m_txtCommandResponseAmount);
            AmountCommandResponseLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblCommandResponseAmount);

            // The priority inject button is a LED button wrapped as a boolean item, so it carries
            // an on/off state. The command/response inject button is wrapped as a plain button
            // item, so it acts as a one-shot press.
            InjectPriorityViewItem = applicationUIFactory.CreateXLedButtonBooleanViewItem(m_btnPriorityInject);
            InjectCommandResponseViewItem = applicationUIFactory.CreateXButtonButtonViewItem(m_btnCommandResponseInject);
        }

        /// <summary>
        /// Clears every view item so that no property still refers to a control after unwrapping.
        /// Add a line here for each view item added in OnWrapControlsInViewItems.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            CodewordPriorityViewItem = null;
            CodewordPriorityLabelViewItem = null;

            CodewordCommandResponseViewItem = null;
            CodewordCommandResponseLabelViewItem = null;
            AmountCommandResponseViewItem = null;
            AmountCommandResponseLabelViewItem = null;

            InjectPriorityViewItem = null;
            InjectCommandResponseViewItem = null;
        }

        /// <summary>
        /// Loads all the strings from the string resources.
        /// </summary>
        private void LoadStrings()
        {
            // These assignments overwrite the texts set in the designer, so the designer strings
            // only show when no resource replaces them.
            m_sepGeneratedMessages.Text = Properties.LanguageResources.GeneratedMessages;

            m_gbPriority.Text = Properties.LanguageResources.Priority;
            m_gbCommandResponse.Text = Properties.LanguageResources.CommandResponse;

            m_lblPriorityCodeword.Text = Properties.LanguageResources.Codeword;
            
            m_btnPriorityInject.Text = Properties.LanguageResources.Inject;

            // Both groups share the same Codeword and Inject resources, so changing one resource
            // changes the label in both groups.
            m_lblCommandResponseCodeword.Text = Properties.LanguageResources.Codeword;
            m_lblCommandResponseAmount.Text = Properties.LanguageResources.Amount;
            m_btnCommandResponseInject.Text = Properties.LanguageResources.Inject;            
        }

        /// <summary>
        /// Gets the list view item of the codeword priority field.
        /// </summary>
        /// <value>The list view item of the codeword priority field.</value>
        public IListViewItem CodewordPriorityViewItem { get; private set; }

        /// <summary>
        /// Gets the text label item of the codeword priority field.
        /// </summary>
        /// <value>The text label item of the codeword priority field.</value>
        public ITextViewItem CodewordPriorityLabelViewItem { get; private set; }

        /// <summary>
        /// Gets the list view item of the codeword command/response field.
        /// </summary>
        /// <value>The list view item of the codeword command/response field.</value>
        public IListViewItem CodewordCommandResponseViewItem { get; private set; }

        /// <summary>
        /// Gets the text label item of the codeword command/response field.
        /// </summary>
        /// <value>The text label item of the codeword command/response field.</value>
        public ITextViewItem CodewordCommandResponseLabelViewItem { get; private set; }

        /// <summary>
        /// Gets the text view item of the amount command/response field.
        /// </summary>
        /// <value>The text view item of the amount command/response field.</value>
        public ITextViewItem AmountCommandResponseViewItem { get; private set; }

        /// <summary>
        /// Gets the text label item of the amount command/response field.
        /// </summary>
        /// <value>The text label item of the amount command/response field.</value>
        public ITextViewItem AmountCommandResponseLabelViewItem { get; private set; }

        /// <summary>
        /// Gets the boolean view item of the priority inject command.
        /// </summary>
        /// <value>The boolean view item of the priority inject command.</value>
        public IBooleanViewItem InjectPriorityViewItem { get; private set; }

        /// <summary>
        /// Gets the View item of the inject command response button.
        /// </summary>
        /// <value>The View item of the inject command response button.</value>
        public IButtonViewItem InjectCommandResponseViewItem { get; private set; }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container can be null when the designer added no components that need
            // it, so it is only disposed when it exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always call the base dispose so the child controls are disposed too, even when
            // components is null.
            base.Dispose(disposing);
        }
    }
}
