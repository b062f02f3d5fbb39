/*
 * Places a check box, the base class's Label and an incremental text box on one row. Each input
 * control is exposed through a view item that the application UI factory creates when the base
 * asks for wrapping, and the items are dropped again on unwrap, so both properties return null
 * outside that window.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    public sealed partial class CheckableIncrementalTextGenericInterfaceConfigurationAppControl
        : GenericInterfaceConfigurationAppControl
    {
        private IIncrementalTextViewItem m_incrementalTextViewItem;
        private IBooleanViewItem m_checkBoxTextViewItem;

        public CheckableIncrementalTextGenericInterfaceConfigurationAppControl(bool useSmallVersion)
            : this()
        {
            // Passing true narrows the text box from its designer width of 174 to 95; otherwise
            // 174 is kept.
            if (useSmallVersion)
                m_incrementalTextBox.Width = 95;
        }

        public CheckableIncrementalTextGenericInterfaceConfigurationAppControl()
        {
            InitializeComponent();
            Label.Left = m_checkBox.Right;
        }

        protected override int GetCaptionWidth()
        {
            // The label starts at the check box's right edge, so the caption spans the check box
            // plus the label.
            return Label.Width + m_checkBox.Width;
        }

        protected override void OnBaseWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            m_incrementalTextViewItem = applicationUIFactory.CreateIncrementalTextViewItem(m_incrementalTextBox);
            m_checkBoxTextViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_checkBox);
        }

        protected override void OnBaseUnwrapControlsFromViewItems()
        {
            m_incrementalTextViewItem = null;
            m_checkBoxTextViewItem = null;
        }

        protected override int OnRepositionControl(int leftPosition)
        {
            // The label is moved back to the check box's right edge before the text box is placed
            // at the given left position.
            Label.Left = m_checkBox.Right;
            m_incrementalTextBox.Left = leftPosition;
            // Returns the text box's right edge: leftPosition 148 gives 322, or 243 in the small
            // version.
            return m_incrementalTextBox.Right;
        }
        
        public IIncrementalTextViewItem IncrementalTextViewItem
        {
            get { return m_incrementalTextViewItem; }
        }

        public IBooleanViewItem CheckBoxTextViewItem
        {
            get { return m_checkBoxTextViewItem; }
        }
    }
}
