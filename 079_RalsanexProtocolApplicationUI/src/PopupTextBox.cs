using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// A text box too narrow for its whole text (trace labels, identifiers) with a button that opens a popup
    /// showing the whole text, PopupWidth by PopupHeight, placed beside the control as Position says.
    /// </summary>
    // Declared nowhere; written from its callers (107's trace label pages).
    public class PopupTextBox : UserControl
    {
        public enum PopupPosition { TopLeft, BottomLeft, BelowRight, Right, After, Before }

        private readonly XTextBox m_textBox = new XTextBox();
        private readonly Button m_button = new Button();
        private readonly ToolStripDropDown m_popup = new ToolStripDropDown();
        private readonly Label m_popupLabel = new Label();
        private bool m_enablePopupButtonWhenTextboxIsDisabled;

        public PopupTextBox()
        {
            m_button.Text = "...";
            m_button.Dock = DockStyle.Right;
            m_button.Width = 28;
            m_button.Click += (sender, e) => ShowPopup();
            m_textBox.Dock = DockStyle.Fill;
            m_textBox.EnabledChanged += (sender, e) => UpdateButtonEnabled();
            Controls.Add(m_textBox);
            Controls.Add(m_button);
            m_popupLabel.AutoSize = false;
            m_popupLabel.Dock = DockStyle.Fill;
            m_popup.Items.Add(new ToolStripControlHost(m_popupLabel) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty });
            PopupWidth = 190;
            PopupHeight = 25;
        }

        /// <summary>The text box the value is shown in; view items wrap it.</summary>
        public XTextBox TextBox { get { return m_textBox; } }

        public int PopupWidth { get; set; }
        public int PopupHeight { get; set; }
        public PopupPosition Position { get; set; }

        /// <summary>Leaves the popup button usable while the text box is disabled (a read-only result).</summary>
        public bool EnablePopupButtonWhenTextboxIsDisabled
        {
            get { return m_enablePopupButtonWhenTextboxIsDisabled; }
            set { m_enablePopupButtonWhenTextboxIsDisabled = value; UpdateButtonEnabled(); }
        }

        private void UpdateButtonEnabled()
        {
            m_button.Enabled = m_textBox.Enabled || m_enablePopupButtonWhenTextboxIsDisabled;
        }

        /// <summary>Where the popup's top-left corner goes, in this control's coordinates.</summary>
        internal Point PopupLocation()
        {
            switch (Position)
            {
                case PopupPosition.TopLeft: return new Point(0, -PopupHeight);
                case PopupPosition.BottomLeft: return new Point(0, Height);
                case PopupPosition.BelowRight: return new Point(Width - PopupWidth, Height);
                case PopupPosition.Before: return new Point(-PopupWidth, 0);
                default: return new Point(Width, 0);
            }
        }

        private void ShowPopup()
        {
            m_popupLabel.Font = m_textBox.Font;
            m_popupLabel.Text = m_textBox.Text;
            m_popup.Items[0].Size = new Size(PopupWidth, PopupHeight);
            m_popup.Show(this, PopupLocation());
        }
    }
}
