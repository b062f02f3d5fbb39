/*
 * A touch keypad for entering times. InitializeComponent lays out 40x40 buttons: digits 1–9 in
 * three rows with 0 below them, a ":" button that sends VK_DECIMAL, Del and Back, left and right
 * cursor buttons, and AM and PM buttons that send the strings "a" and "p" instead of a key code.
 * The constructor then swaps in resource captions for Del and Back, and TimeFormatType decides
 * whether AM and PM are shown.
 */
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.UI.Framework.TextInput.Properties;
namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public class TimeKeypadControl : KeypadControl
    {
		private System.ComponentModel.IContainer components;
        private KeypadButton m_btn1;
        private KeypadButton m_btn2;
        private KeypadButton m_btn3;
        private KeypadButton m_btn4;
        private KeypadButton m_btn5;
        private KeypadButton m_btn6;
        private KeypadButton m_btn7;
        private KeypadButton m_btn8;
        private KeypadButton m_btn9;
        private KeypadButton m_btn0;
        private KeypadButton m_btnPoint;
        private KeypadButton m_btnDel;
        private KeypadButton m_btnBack;
        private KeypadButton keypadButton3;
        private KeypadButton keypadButton4;
        private KeypadButton keypadButton6;
        private KeypadButton keypadButton5;

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not when disposing is
        /// false; the base call follows in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            m_btn1 = new KeypadButton();
            m_btn2 = new KeypadButton();
            m_btn3 = new KeypadButton();
            m_btn4 = new KeypadButton();
            m_btn5 = new KeypadButton();
            m_btn6 = new KeypadButton();
            m_btn7 = new KeypadButton();
            m_btn8 = new KeypadButton();
            m_btn9 = new KeypadButton();
            m_btn0 = new KeypadButton();
            m_btnPoint = new KeypadButton();
            m_btnDel = new KeypadButton();
            m_btnBack = new KeypadButton();
            keypadButton3 = new KeypadButton();
            keypadButton4 = new KeypadButton();
            keypadButton6 = new KeypadButton();
            keypadButton5 = new KeypadButton();
            SuspendLayout();
            // 
            // m_btn1
            // 
            m_btn1.AvsRegistrationName = null;
            m_btn1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btn1.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btn1.Location = new Point(5, 6);
            m_btn1.Name = "m_btn1";
            m_btn1.RepeatKeyboardClick = true;
            m_btn1.RepeatMouseClick = true;
            m_btn1.SendKeyCode = VK.VK_1;
            m_btn1.SendKeyString = "";
            m_btn1.Size = new Size(40, 40);
            m_btn1.TabIndex = 0;
            m_btn1.Text = "1";
            m_btn1.UseVisualStyleBackColor = true;
            // 
            // m_btn2
            // 
            m_btn2.AvsRegistrationName = null;
            m_btn2.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btn2.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btn2.Location = new Point(51, 6);
            m_btn2.Name = "m_btn2";
            m_btn2.RepeatKeyboardClick = true;
            m_btn2.RepeatMouseClick = true;
            m_btn2.SendKeyCode = VK.VK_2;
            m_btn2.SendKeyString = "";
            m_btn2.Size = new Size(40, 40);
            m_btn2.TabIndex = 1;
            m_btn2.Text = "2";
            m_btn2.UseVisualStyleBackColor = true;
            // 
            // m_btn3
            // 
            m_btn3.AvsRegistrationName = null;
            m_btn3.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btn3.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btn3.Location = new Point(97, 6);
            m_btn3.Name = "m_btn3";
            m_btn3.RepeatKeyboardClick = true;
            m_btn3.RepeatMouseClick = true;
            m_btn3.SendKeyCode = VK.VK_3;
            m_btn3.SendKeyString = "";
            m_btn3.Size = new Size(40, 40);
            m_btn3.TabIndex = 2;
            m_btn3.Text = "3";
            m_btn3.UseVisualStyleBackColor = true;
            // 
            // m_btn4
            // 
            m_btn4.AvsRegistrationName = null;
            m_btn4.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btn4.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btn4.Location = new Point(5, 51);
            m_btn4.Name = "m_btn4";
            m_btn4.RepeatKeyboardClick = true;
            m_btn4.RepeatMouseClick = true;
            m_btn4.SendKeyCode = VK.VK_4;
            m_btn4.SendKeyString = "";
            m_btn4.Size = new Size(40, 40);
            m_btn4.TabIndex = 3;
            m_btn4.Text = "4";
            m_btn4.UseVisualStyleBackColor = true;
            // 
            // m_btn5
            // 
            m_btn5.AvsRegistrationName = null;
            m_btn5.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btn5.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btn5.Location = new Point(51, 51);
            m_btn5.Name = "m_btn5";
            m_btn5.RepeatKeyboardClick = true;
            m_btn5.RepeatMouseClick = true;
            m_btn5.SendKeyCode = VK.VK_5;
            m_btn5.SendKeyString = "";
            m_btn5.Size = new Size(40, 40);
            m_btn5.TabIndex = 4;
            m_btn5.Text = "5";
            m_btn5.UseVisualStyleBackColor = true;
            // 
            // m_btn6
            // 
            m_btn6.AvsRegistrationName = null;
            m_btn6.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btn6.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btn6.Location = new Point(97, 51);
            m_btn6.Name = "m_btn6";
            m_btn6.RepeatKeyboardClick = true;
            m_btn6.RepeatMouseClick = true;
            m_btn6.SendKeyCode = VK.VK_6;
            m_btn6.SendKeyString = "";
            m_btn6.Size = new Size(40, 40);
            m_btn6.TabIndex = 5;
            m_btn6.Text = "6";
            m_btn6.UseVisualStyleBackColor = true;
            // 
            // m_btn7
            // 
            m_btn7.AvsRegistrationName = null;
            m_btn7.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btn7.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btn7.Location = new Point(5, 97);
            m_btn7.Name = "m_btn7";
            m_btn7.RepeatKeyboardClick = true;
            m_btn7.RepeatMouseClick = true;
            m_btn7.SendKeyCode = VK.VK_7;
            m_btn7.SendKeyString = "";
            m_btn7.Size = new Size(40, 40);
            m_btn7.TabIndex = 6;
            m_btn7.Text = "7";
            m_btn7.UseVisualStyleBackColor = true;
            // 
            // m_btn8
            // 
            m_btn8.AvsRegistrationName = null;
            m_btn8.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btn8.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btn8.Location = new Point(51, 97);
            m_btn8.Name = "m_btn8";
            m_btn8.RepeatKeyboardClick = true;
            m_btn8.RepeatMouseClick = true;
            m_btn8.SendKeyCode = VK.VK_8;
            m_btn8.SendKeyString = "";
            m_btn8.Size = new Size(40, 40);
            m_btn8.TabIndex = 7;
            m_btn8.Text = "8";
            m_btn8.UseVisualStyleBackColor = true;
            // 
            // m_btn9
            // 
            m_btn9.AvsRegistrationName = null;
            m_btn9.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btn9.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btn9.Location = new Point(97, 97);
            m_btn9.Name = "m_btn9";
            m_btn9.RepeatKeyboardClick = true;
            m_btn9.RepeatMouseClick = true;
            m_btn9.SendKeyCode = VK.VK_9;
            m_btn9.SendKeyString = "";
            m_btn9.Size = new Size(40, 40);
            m_btn9.TabIndex = 8;
            m_btn9.Text = "9";
            m_btn9.UseVisualStyleBackColor = true;
            // 
            // m_btn0
            // 
            m_btn0.AvsRegistrationName = null;
            m_btn0.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btn0.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btn0.Location = new Point(51, 143);
            m_btn0.Name = "m_btn0";
            m_btn0.RepeatKeyboardClick = true;
            m_btn0.RepeatMouseClick = true;
            m_btn0.SendKeyCode = VK.VK_0;
            m_btn0.SendKeyString = "";
            m_btn0.Size = new Size(40, 40);
            m_btn0.TabIndex = 9;
            m_btn0.Text = "0";
            m_btn0.UseVisualStyleBackColor = true;
            // 
            // m_btnPoint
            // 
            m_btnPoint.AvsRegistrationName = null;
            m_btnPoint.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btnPoint.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btnPoint.Location = new Point(97, 143);
            m_btnPoint.Name = "m_btnPoint";
            m_btnPoint.RepeatKeyboardClick = true;
            m_btnPoint.RepeatMouseClick = true;
            m_btnPoint.SendKeyCode = VK.VK_DECIMAL;
            m_btnPoint.SendKeyString = "";
            m_btnPoint.Size = new Size(40, 40);
            m_btnPoint.TabIndex = 10;
            m_btnPoint.Text = ":";
            m_btnPoint.UseVisualStyleBackColor = true;
            // 
            // m_btnDel
            // 
            m_btnDel.AvsRegistrationName = null;
            m_btnDel.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            m_btnDel.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btnDel.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btnDel.Location = new Point(152, 51);
            m_btnDel.Name = "m_btnDel";
            m_btnDel.RepeatKeyboardClick = true;
            m_btnDel.RepeatMouseClick = true;
            m_btnDel.SendKeyCode = VK.VK_DELETE;
            m_btnDel.SendKeyString = "";
            m_btnDel.Size = new Size(40, 40);
            m_btnDel.TabIndex = 11;
            m_btnDel.Text = "Del";
            m_btnDel.UseVisualStyleBackColor = false;
            // 
            // m_btnBack
            // 
            m_btnBack.AvsRegistrationName = null;
            m_btnBack.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            m_btnBack.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            m_btnBack.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            m_btnBack.Location = new Point(198, 51);
            m_btnBack.Name = "m_btnBack";
            m_btnBack.RepeatKeyboardClick = true;
            m_btnBack.RepeatMouseClick = true;
            m_btnBack.SendKeyCode = VK.VK_BACK;
            m_btnBack.SendKeyString = "";
            m_btnBack.Size = new Size(40, 40);
            m_btnBack.TabIndex = 12;
            m_btnBack.Text = "Back";
            m_btnBack.UseVisualStyleBackColor = false;
            // 
            // keypadButton3
            // 
            keypadButton3.AvsRegistrationName = null;
            keypadButton3.BackColor = Color.LightSteelBlue;
            keypadButton3.Font = new Font("Wingdings", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            keypadButton3.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            keypadButton3.Location = new Point(152, 5);
            keypadButton3.Name = "keypadButton3";
            keypadButton3.RepeatKeyboardClick = true;
            keypadButton3.RepeatMouseClick = true;
            keypadButton3.SendKeyCode = VK.VK_LEFT;
            keypadButton3.SendKeyString = "";
            keypadButton3.Size = new Size(40, 40);
            keypadButton3.TabIndex = 13;
            keypadButton3.Text = "ç";
            keypadButton3.UseVisualStyleBackColor = false;
            // 
            // keypadButton4
            // 
            keypadButton4.AvsRegistrationName = null;
            keypadButton4.BackColor = Color.LightSteelBlue;
            keypadButton4.Font = new Font("Wingdings", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            keypadButton4.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            keypadButton4.Location = new Point(198, 5);
            keypadButton4.Name = "keypadButton4";
            keypadButton4.RepeatKeyboardClick = true;
            keypadButton4.RepeatMouseClick = true;
            keypadButton4.SendKeyCode = VK.VK_RIGHT;
            keypadButton4.SendKeyString = "";
            keypadButton4.Size = new Size(40, 40);
            keypadButton4.TabIndex = 14;
            keypadButton4.Text = "è";
            keypadButton4.UseVisualStyleBackColor = false;
            // 
            // keypadButton6
            // 
            keypadButton6.AvsRegistrationName = null;
            keypadButton6.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            keypadButton6.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            keypadButton6.Location = new Point(152, 97);
            keypadButton6.Name = "keypadButton6";
            keypadButton6.RepeatKeyboardClick = true;
            keypadButton6.RepeatMouseClick = true;
            keypadButton6.SendKeyCode = VK.VK_NONE;
            keypadButton6.SendKeyString = "a";
            keypadButton6.Size = new Size(40, 40);
            keypadButton6.TabIndex = 20;
            keypadButton6.Text = "AM";
            keypadButton6.UseVisualStyleBackColor = true;
            // 
            // keypadButton5
            // 
            keypadButton5.AvsRegistrationName = null;
            keypadButton5.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            keypadButton5.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            keypadButton5.Location = new Point(198, 97);
            keypadButton5.Name = "keypadButton5";
            keypadButton5.RepeatKeyboardClick = true;
            keypadButton5.RepeatMouseClick = true;
            keypadButton5.SendKeyCode = VK.VK_NONE;
            keypadButton5.SendKeyString = "p";
            keypadButton5.Size = new Size(40, 40);
            keypadButton5.TabIndex = 21;
            keypadButton5.Text = "PM";
            keypadButton5.UseVisualStyleBackColor = true;
            // 
            // TimeKeypadControl
            // 
            BackColor = Color.Transparent;
            Controls.Add(keypadButton5);
            Controls.Add(keypadButton6);
            Controls.Add(keypadButton4);
            Controls.Add(keypadButton3);
            Controls.Add(m_btnBack);
            Controls.Add(m_btnDel);
            Controls.Add(m_btnPoint);
            Controls.Add(m_btn0);
            Controls.Add(m_btn9);
            Controls.Add(m_btn8);
            Controls.Add(m_btn7);
            Controls.Add(m_btn6);
            Controls.Add(m_btn5);
            Controls.Add(m_btn4);
            Controls.Add(m_btn3);
            Controls.Add(m_btn2);
            Controls.Add(m_btn1);
            Name = "TimeKeypadControl";
            Size = new Size(243, 189);
            ResumeLayout(false);
        }
        #endregion

        public TimeKeypadControl()
        {
            InitializeComponent();
            // Set after InitializeComponent, which would otherwise overwrite these with the fixed
            // "Del" and "Back" texts.
            m_btnDel.Text = Resources.DelButton;
            m_btnBack.Text = Resources.BackButton;
        }

        /// <summary>
        /// Write-only. US shows the AM and PM buttons, and every other value hides them. Until this
        /// is set, both stay visible, because WinForms controls are visible by default.
        /// </summary>
        public TimeFormatType TimeFormatType
        {
            set
            {
                switch (value)
                {
                    case TimeFormatType.US:
                        keypadButton6.Visible = true;
                        keypadButton5.Visible = true;
                        break;
                    default:
                        keypadButton6.Visible = false;
                        keypadButton5.Visible = false;
                        break;
                }
            }
        }
    }
}
