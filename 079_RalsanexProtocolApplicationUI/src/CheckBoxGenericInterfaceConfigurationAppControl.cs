/*
 * A configuration row that shows a check box followed by a caption label. The wrap hook asks the
 * factory for a boolean view item over the check box, and CheckBoxTextViewItem hands that item
 * out; it is null before wrapping and again after unwrapping. OnRepositionControl lays the check
 * box and label out left to right from a given position.
 */
namespace Ralsanex.Protocol.Application.UI
{
    using System;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Drawing = System.Drawing;
    
    
    /// <summary>
    /// CheckBoxGenericInterfaceConfigurationAppControl
    /// Displays a label and a check box.
    /// </summary>
    public sealed partial class CheckBoxGenericInterfaceConfigurationAppControl : GenericInterfaceConfigurationAppControl
    {
        #region data
        private IBooleanViewItem m_checkBoxTextViewItem;
        #endregion
        public CheckBoxGenericInterfaceConfigurationAppControl(bool useSmallVersion) : this()
        {
            // Narrows the label from the designer's 100 pixels to 45, after InitializeComponent
            // has run through this().
            m_label.Width = 45;
        }
        public CheckBoxGenericInterfaceConfigurationAppControl()
        {
            InitializeComponent();
        }
        protected override void OnBaseWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Callers that read CheckBoxTextViewItem get this item, so they see null until this
            // hook has run.
            this.m_checkBoxTextViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(this.m_checkBox);
        }
        protected override void OnBaseUnwrapControlsFromViewItems()
        {
            this.m_checkBoxTextViewItem = null;
        }
        protected override Int32 OnRepositionControl(Int32 leftPosition)
        {
            this.m_checkBox.Left = leftPosition;
            // The label starts just past the check box's right edge plus its right margin, so it
            // moves whenever the check box moves.
            this.m_label.Left = this.m_checkBox.Right + this.m_checkBox.Margin.Right;
            // The label's right edge is returned. For example, with leftPosition 10 and the
            // 24-pixel check box, Right is 34; with a right margin m and a 100-pixel label, the
            // result is 134 + m.
            return this.m_label.Right;
        }
        /// <summary>
        /// Caption
        /// </summary>
        public string Caption
        {
            // Caption can only be set; the text goes straight into the label.
            set 
            {
                this.m_label.Text = value; 
            }
        }
        public IBooleanViewItem CheckBoxTextViewItem
        {
            get { return this.m_checkBoxTextViewItem; }
        }
    }
}
