using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// The drop-down list of a combo button: one row per item, as wide as the button; a click on a
    /// row commits that item's index to the button and closes the list.
    /// </summary>
    internal sealed class ComboButtonDropDownForm : Form
    {
        private readonly ComboButton m_owner;
        private readonly ListBox m_list = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, BorderStyle = BorderStyle.FixedSingle };

        public ComboButtonDropDownForm(ComboButton owner)
        {
            m_owner = owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Controls.Add(m_list);
            m_list.MouseClick += (sender, e) =>
            {
                int index = m_list.IndexFromPoint(e.Location);
                if (index != ListBox.NoMatches)
                {
                    Hide();
                    m_owner.CommitSelectedIndex(index);
                }
            };
        }

        /// <summary>
        /// Fills the list from the button's items and gives the size that shows them all.
        /// </summary>
        public Size GetDropDownSize()
        {
            m_list.Font = m_owner.Font;
            m_list.Items.Clear();
            for (int index = 0; index < m_owner.Items.Count; index++)
            {
                m_list.Items.Add(m_owner.Items[index].Text);
            }
            m_list.SelectedIndex = m_owner.SelectedIndex;
            return new Size(m_owner.Width, Math.Max(1, m_owner.Items.Count) * m_list.ItemHeight + 2);
        }
    }
}
