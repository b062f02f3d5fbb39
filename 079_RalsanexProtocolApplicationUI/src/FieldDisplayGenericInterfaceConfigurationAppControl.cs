/*
 * Hosts one XTextBox, placed at x=120 and 170 pixels wide by InitializeComponent, or 95 wide
 * through the small-version constructor. The wrap override asks the supplied factory for an
 * ITextViewItem around the box, and the unwrap override drops it, so TextViewItem is null before
 * wrapping and after unwrapping.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// FieldDisplayGenericInterfaceConfigurationAppControl derives from GenericInterfaceConfigurationAppControl
    /// and displays a single text field, exposed through the TextViewItem.
    /// </summary>
    public sealed class FieldDisplayGenericInterfaceConfigurationAppControl : GenericInterfaceConfigurationAppControl
    {
        private ITextViewItem m_textViewItem;
        private XTextBox m_txt;

		/// <summary>
		/// Chains to the parameterless constructor first, so m_txt exists before its width is
		/// narrowed.
		/// </summary>
		public FieldDisplayGenericInterfaceConfigurationAppControl(bool useSmallVersion)
			: this()
        {
			if (useSmallVersion)
			{
				m_txt.Width = 95;
			}
		}

		public FieldDisplayGenericInterfaceConfigurationAppControl()
        {
            InitializeComponent();
        }

        protected override void OnBaseWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
			m_textViewItem = applicationUIFactory.CreateXTextViewItem(m_txt);
		}

        protected override void OnBaseUnwrapControlsFromViewItems()
        {
            m_textViewItem = null;
        }

        /// <summary>
        /// Returns the new right edge so the next control can follow; left 10 with the default
        /// width 170 gives 180.
        /// </summary>
        protected override int OnRepositionControl(int leftPosition)
        {
            m_txt.Left = leftPosition;
            return m_txt.Right;
        }
        
        /// <summary>
        /// Gets the text view item.
        /// </summary>
        /// <value>The text view item.</value>
        public ITextViewItem TextViewItem
        {
            get
            {
                return m_textViewItem;
            }
        }

        private void InitializeComponent()
        {
            m_txt = new XTextBox();
            SuspendLayout();
            m_txt.AvsRegistrationName = "m_txt";
            m_txt.Font = new System.Drawing.Font("Tahoma", 9F);
            m_txt.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_txt.Location = new System.Drawing.Point(120, 0);
            m_txt.Name = "m_txt";
            m_txt.Size = new System.Drawing.Size(170, 22);
            m_txt.TabIndex = 1;
            m_txt.TextInputManager = null;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            Controls.Add(m_txt);
            Name = "FieldDisplayGenericInterfaceConfigurationAppControl";
            Size = new System.Drawing.Size(293, 26);
            Controls.SetChildIndex(m_txt, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
