using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core.Control;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Configuration row whose input is an incremental text box placed to the right of the caption.
    /// Wrapping asks the factory for a view item around that box and keeps it for
    /// IncrementalTextViewItem. Unwrapping drops it again, so that property is null before the
    /// first wrap and after each unwrap.
    /// </summary>
    public sealed class IncrementalTextGenericInterfaceConfigurationAppControl : GenericInterfaceConfigurationAppControl
    {
        private IIncrementalTextViewItem m_incrementalTextViewItem;
        private IncrementalTextBox m_incrementalTextBox;

        public IncrementalTextGenericInterfaceConfigurationAppControl(bool useSmallVersion)
            : this()
        {
            // The small version only narrows the box, after InitializeComponent has given it its
            // default size.
            if (useSmallVersion)
            {
                m_incrementalTextBox.Width = 99;
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="Controls are child's owner")]
        public IncrementalTextGenericInterfaceConfigurationAppControl()
        {
            InitializeComponent();
        }

        protected override void OnBaseWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            m_incrementalTextViewItem = applicationUIFactory.CreateIncrementalTextViewItem(m_incrementalTextBox);            
        }

        protected override void OnBaseUnwrapControlsFromViewItems()
        {
            m_incrementalTextViewItem = null;
        }

        protected override int OnRepositionControl(int leftPosition)
        {
            // Places the box 2 pixels left of the given position and returns its right edge. For
            // example, leftPosition 155 with the default width 174 gives Left 153 and Right 327,
            // and with no right padding the row's width becomes 327.
            m_incrementalTextBox.Left = leftPosition - 2;
            return m_incrementalTextBox.Right;
        }

        public IIncrementalTextViewItem IncrementalTextViewItem
        {
            get
            {
                return m_incrementalTextViewItem;
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.m_incrementalTextBox = new IncrementalTextBox();
            this.SuspendLayout();
            //
            // m_incrementalTextBox
            //
            this.m_incrementalTextBox.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_incrementalTextBox.Location = new System.Drawing.Point(120, 0);
            this.m_incrementalTextBox.Name = "m_incrementalTextBox";
            this.m_incrementalTextBox.Size = new System.Drawing.Size(174, 24);
            this.m_incrementalTextBox.TabIndex = 1;
            this.m_incrementalTextBox.Font = new System.Drawing.Font("Tahoma", 9F);
            //
            // IncrementalTextGenericInterfaceConfigurationAppControl
            //
            this.Controls.Add(this.m_incrementalTextBox);
            this.Height = 22;
            this.Padding = new Padding(0, 1, 0, 2);
            this.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
