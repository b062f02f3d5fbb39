namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.Framework.TextInput.Properties;
    using Ralsanex.Selnerix.UI.Framework.TextInput;

    /// <summary>
    /// The numeric keypad of the decimal, IP address and duration dialogs: the ten digits, Del, Back, the
    /// two arrows, the decimal point and the sign key (sent as the keypad's Add key, which the float and
    /// integer presenters read as "add or remove the minus sign"). The point and sign keys are shown only
    /// where the value takes them.
    /// </summary>
    public class DecimalKeypadControl : KeypadControl
    {
        private const int KeySize = 40;
        private const int KeyPitch = 46;

        private readonly KeypadButton m_btnDot;
        private readonly KeypadButton m_btnPlusMinus;

        public DecimalKeypadControl()
        {
            SuspendLayout();
            AddKey("1", VK.VK_1, 0, 0);
            AddKey("2", VK.VK_2, 1, 0);
            AddKey("3", VK.VK_3, 2, 0);
            AddKey(Resources.DelButton, VK.VK_DELETE, 3, 0);
            AddKey("4", VK.VK_4, 0, 1);
            AddKey("5", VK.VK_5, 1, 1);
            AddKey("6", VK.VK_6, 2, 1);
            AddKey(Resources.BackButton, VK.VK_BACK, 3, 1);
            AddKey("7", VK.VK_7, 0, 2);
            AddKey("8", VK.VK_8, 1, 2);
            AddKey("9", VK.VK_9, 2, 2);
            AddKey("<", VK.VK_LEFT, 3, 2);
            m_btnPlusMinus = AddKey("+/-", VK.VK_ADD, 0, 3);
            AddKey("0", VK.VK_0, 1, 3);
            m_btnDot = AddKey(".", VK.VK_DECIMAL, 2, 3);
            AddKey(">", VK.VK_RIGHT, 3, 3);
            Size = new Size(4 * KeyPitch + 5, 4 * KeyPitch + 5);
            ResumeLayout(false);
        }

        [DefaultValue(true)]
        public bool DotButtonEnabled
        {
            get { return m_btnDot.Visible; }
            set { m_btnDot.Visible = value; }
        }

        [DefaultValue(true)]
        public bool PlusMinusButtonEnabled
        {
            get { return m_btnPlusMinus.Visible; }
            set { m_btnPlusMinus.Visible = value; }
        }

        private KeypadButton AddKey(string text, VK keyCode, int column, int row)
        {
            KeypadButton button = new KeypadButton();
            button.Text = text;
            button.SendKeyCode = keyCode;
            button.Location = new Point(5 + column * KeyPitch, 5 + row * KeyPitch);
            button.Size = new Size(KeySize, KeySize);
            button.TabIndex = Controls.Count;
            Controls.Add(button);
            return button;
        }
    }
}
