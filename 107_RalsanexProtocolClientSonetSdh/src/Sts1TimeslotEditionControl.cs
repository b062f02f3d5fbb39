using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Edition control of the STS-1 timeslot: a title and one box that shows the whole masked value
    /// (fields split by '.'); key presses go to the presenter, which edits the mask and writes the text back.
    /// </summary>
    // Declared nowhere; written from Sts1TimeslotEditionControlPresenter and Sts1TimeslotTextInputForm.
    internal class Sts1TimeslotEditionControl : EditionControl
    {
        private readonly Label m_lblTitle;
        private readonly TextBox m_tbTimeslot;

        public Sts1TimeslotEditionControl()
        {
            m_lblTitle = new Label { Location = new Point(3, 3), Size = new Size(340, 20), Font = new Font("Tahoma", 9F, FontStyle.Bold) };
            m_tbTimeslot = new TextBox { Location = new Point(3, 30), Size = new Size(340, 26), Font = new Font("Tahoma", 12F), ShortcutsEnabled = false };
            m_tbTimeslot.KeyDown += TimeslotKeyDown;
            m_tbTimeslot.KeyPress += TimeslotKeyPress;
            Controls.Add(m_lblTitle);
            Controls.Add(m_tbTimeslot);
        }

        private void TimeslotKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.Back:
                case Keys.Delete:
                    OnEditionControlSpecialKeyPress(e.KeyCode, m_tbTimeslot.SelectionStart, m_tbTimeslot.SelectionLength);
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        private void TimeslotKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                OnEditionControlNormalKeyPress(e.KeyChar, m_tbTimeslot.SelectionStart, m_tbTimeslot.SelectionLength);
            }
            e.Handled = true;
        }

        public override string TitleLabelText
        {
            get { return m_lblTitle.Text; }
            set { m_lblTitle.Text = value; }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                m_tbTimeslot.Text = value;
            }
        }

        public override void SetSelectionState(int selectionStart, int selectionLenght)
        {
            m_tbTimeslot.Select(selectionStart, selectionLenght);
        }

        public override void SetFocus()
        {
            m_tbTimeslot.Focus();
        }
    }
}
