/*
 * A touch keypad for entering hexadecimal values, built from 21 buttons: digits, letters A to F, a
 * colon, Del, Back and left/right arrows. InitializeComponent creates and places every key, and
 * the constructor then overwrites the Del and Back captions from the resource strings. Each key
 * sends a virtual key code, except the colon, which sends a literal ":" string, and
 * ColonButtonEnabled shows or hides it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Selnerix.UI.Framework.TextInput.Properties;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    public class HexadecimalKeypadControl : KeypadControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Keys are 40×40 and sit about 46 pixels apart, so columns start at x = 5, 51, 97, 143,
        /// 189 and 235.
        /// </summary>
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
        private KeypadButton m_btnColon;
        private KeypadButton m_btnDel;
        private KeypadButton m_btnBack;
        private KeypadButton m_btnArrowLeft;
        private KeypadButton m_btnArrowRight;
        private KeypadButton m_btnB;
        private KeypadButton m_btnA;
        private KeypadButton m_btnD;
        private KeypadButton m_btnC;
        private KeypadButton m_btnF;
        private KeypadButton m_btnE;

        /// <summary>
        /// Constructor
        /// </summary>
        public HexadecimalKeypadControl()
        {
            // Must run first: it creates m_btnDel and m_btnBack, which are still null before this
            // call.
            InitializeComponent();
            
            //
            // Set the Texts from the resource files
            //
            m_btnDel.Text = Resources.DelButton;
            m_btnBack.Text = Resources.BackButton;
        }

        /// <summary>
        /// Gets/Sets visibility of colon button.
        /// </summary>
        public bool ColonButtonEnabled
        {
            set
            {
                // Hiding the colon leaves an empty slot at (97, 189); the other keys do not move.
                m_btnColon.Visible = value;
            }
            get
            {
                // Control.Visible reads false while the keypad itself is not shown, even after
                // true was set.
                return m_btnColon.Visible;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btn1 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btn2 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btn3 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btn4 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btn5 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btn6 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btn7 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btn8 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btn9 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btn0 = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnColon = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnDel = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnBack = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnArrowLeft = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnArrowRight = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnB = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnA = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnD = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnC = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnF = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.m_btnE = new Ralsanex.Selnerix.UI.Framework.TextInput.KeypadButton();
            this.SuspendLayout();
            //
            // m_btn1
            //
            this.m_btn1.AvsRegistrationName = null;
            this.m_btn1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn1.Location = new System.Drawing.Point(5, 52);
            this.m_btn1.Name = "m_btn1";
            this.m_btn1.RepeatKeyboardClick = true;
            this.m_btn1.RepeatMouseClick = true;
            this.m_btn1.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_1;
            this.m_btn1.SendKeyString = "";
            this.m_btn1.Size = new System.Drawing.Size(40, 40);
            this.m_btn1.TabIndex = 0;
            this.m_btn1.Text = "1";
            this.m_btn1.UseVisualStyleBackColor = true;
            //
            // m_btn2
            //
            this.m_btn2.AvsRegistrationName = null;
            this.m_btn2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn2.Location = new System.Drawing.Point(51, 52);
            this.m_btn2.Name = "m_btn2";
            this.m_btn2.RepeatKeyboardClick = true;
            this.m_btn2.RepeatMouseClick = true;
            this.m_btn2.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_2;
            this.m_btn2.SendKeyString = "";
            this.m_btn2.Size = new System.Drawing.Size(40, 40);
            this.m_btn2.TabIndex = 1;
            this.m_btn2.Text = "2";
            this.m_btn2.UseVisualStyleBackColor = true;
            //
            // m_btn3
            //
            this.m_btn3.AvsRegistrationName = null;
            this.m_btn3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn3.Location = new System.Drawing.Point(97, 52);
            this.m_btn3.Name = "m_btn3";
            this.m_btn3.RepeatKeyboardClick = true;
            this.m_btn3.RepeatMouseClick = true;
            this.m_btn3.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_3;
            this.m_btn3.SendKeyString = "";
            this.m_btn3.Size = new System.Drawing.Size(40, 40);
            this.m_btn3.TabIndex = 2;
            this.m_btn3.Text = "3";
            this.m_btn3.UseVisualStyleBackColor = true;
            //
            // m_btn4
            //
            this.m_btn4.AvsRegistrationName = null;
            this.m_btn4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn4.Location = new System.Drawing.Point(5, 97);
            this.m_btn4.Name = "m_btn4";
            this.m_btn4.RepeatKeyboardClick = true;
            this.m_btn4.RepeatMouseClick = true;
            this.m_btn4.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_4;
            this.m_btn4.SendKeyString = "";
            this.m_btn4.Size = new System.Drawing.Size(40, 40);
            this.m_btn4.TabIndex = 3;
            this.m_btn4.Text = "4";
            this.m_btn4.UseVisualStyleBackColor = true;
            //
            // m_btn5
            //
            this.m_btn5.AvsRegistrationName = null;
            this.m_btn5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn5.Location = new System.Drawing.Point(51, 97);
            this.m_btn5.Name = "m_btn5";
            this.m_btn5.RepeatKeyboardClick = true;
            this.m_btn5.RepeatMouseClick = true;
            this.m_btn5.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_5;
            this.m_btn5.SendKeyString = "";
            this.m_btn5.Size = new System.Drawing.Size(40, 40);
            this.m_btn5.TabIndex = 4;
            this.m_btn5.Text = "5";
            this.m_btn5.UseVisualStyleBackColor = true;
            //
            // m_btn6
            //
            this.m_btn6.AvsRegistrationName = null;
            this.m_btn6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn6.Location = new System.Drawing.Point(97, 97);
            this.m_btn6.Name = "m_btn6";
            this.m_btn6.RepeatKeyboardClick = true;
            this.m_btn6.RepeatMouseClick = true;
            this.m_btn6.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_6;
            this.m_btn6.SendKeyString = "";
            this.m_btn6.Size = new System.Drawing.Size(40, 40);
            this.m_btn6.TabIndex = 5;
            this.m_btn6.Text = "6";
            this.m_btn6.UseVisualStyleBackColor = true;
            //
            // m_btn7
            //
            this.m_btn7.AvsRegistrationName = null;
            this.m_btn7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn7.Location = new System.Drawing.Point(5, 143);
            this.m_btn7.Name = "m_btn7";
            this.m_btn7.RepeatKeyboardClick = true;
            this.m_btn7.RepeatMouseClick = true;
            this.m_btn7.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_7;
            this.m_btn7.SendKeyString = "";
            this.m_btn7.Size = new System.Drawing.Size(40, 40);
            this.m_btn7.TabIndex = 6;
            this.m_btn7.Text = "7";
            this.m_btn7.UseVisualStyleBackColor = true;
            //
            // m_btn8
            //
            this.m_btn8.AvsRegistrationName = null;
            this.m_btn8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn8.Location = new System.Drawing.Point(51, 143);
            this.m_btn8.Name = "m_btn8";
            this.m_btn8.RepeatKeyboardClick = true;
            this.m_btn8.RepeatMouseClick = true;
            this.m_btn8.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_8;
            this.m_btn8.SendKeyString = "";
            this.m_btn8.Size = new System.Drawing.Size(40, 40);
            this.m_btn8.TabIndex = 7;
            this.m_btn8.Text = "8";
            this.m_btn8.UseVisualStyleBackColor = true;
            //
            // m_btn9
            //
            this.m_btn9.AvsRegistrationName = null;
            this.m_btn9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn9.Location = new System.Drawing.Point(97, 143);
            this.m_btn9.Name = "m_btn9";
            this.m_btn9.RepeatKeyboardClick = true;
            this.m_btn9.RepeatMouseClick = true;
            this.m_btn9.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_9;
            this.m_btn9.SendKeyString = "";
            this.m_btn9.Size = new System.Drawing.Size(40, 40);
            this.m_btn9.TabIndex = 8;
            this.m_btn9.Text = "9";
            this.m_btn9.UseVisualStyleBackColor = true;
            //
            // m_btn0
            //
            this.m_btn0.AvsRegistrationName = null;
            this.m_btn0.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn0.Location = new System.Drawing.Point(51, 189);
            this.m_btn0.Name = "m_btn0";
            this.m_btn0.RepeatKeyboardClick = true;
            this.m_btn0.RepeatMouseClick = true;
            this.m_btn0.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_0;
            this.m_btn0.SendKeyString = "";
            this.m_btn0.Size = new System.Drawing.Size(40, 40);
            this.m_btn0.TabIndex = 9;
            this.m_btn0.Text = "0";
            this.m_btn0.UseVisualStyleBackColor = true;
            //
            // m_btnColon
            //
            this.m_btnColon.AvsRegistrationName = null;
            this.m_btnColon.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnColon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnColon.Location = new System.Drawing.Point(97, 189);
            this.m_btnColon.Name = "m_btnColon";
            this.m_btnColon.RepeatKeyboardClick = true;
            this.m_btnColon.RepeatMouseClick = true;
            this.m_btnColon.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_NONE;
            this.m_btnColon.SendKeyString = ":";
            this.m_btnColon.Size = new System.Drawing.Size(40, 40);
            this.m_btnColon.TabIndex = 10;
            this.m_btnColon.Text = ":";
            this.m_btnColon.UseVisualStyleBackColor = true;
            //
            // m_btnDel
            //
            this.m_btnDel.AvsRegistrationName = null;
            this.m_btnDel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.m_btnDel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnDel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnDel.Location = new System.Drawing.Point(143, 97);
            this.m_btnDel.Name = "m_btnDel";
            this.m_btnDel.RepeatKeyboardClick = true;
            this.m_btnDel.RepeatMouseClick = true;
            this.m_btnDel.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_DELETE;
            this.m_btnDel.SendKeyString = "";
            this.m_btnDel.Size = new System.Drawing.Size(40, 40);
            this.m_btnDel.TabIndex = 11;
            this.m_btnDel.Text = "Del";
            this.m_btnDel.UseVisualStyleBackColor = false;
            //
            // m_btnBack
            //
            this.m_btnBack.AvsRegistrationName = null;
            this.m_btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.m_btnBack.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnBack.Location = new System.Drawing.Point(189, 97);
            this.m_btnBack.Name = "m_btnBack";
            this.m_btnBack.RepeatKeyboardClick = true;
            this.m_btnBack.RepeatMouseClick = true;
            this.m_btnBack.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_BACK;
            this.m_btnBack.SendKeyString = "";
            this.m_btnBack.Size = new System.Drawing.Size(40, 40);
            this.m_btnBack.TabIndex = 12;
            this.m_btnBack.Text = "Back";
            this.m_btnBack.UseVisualStyleBackColor = false;
            //
            // m_btnArrowLeft
            //
            this.m_btnArrowLeft.AvsRegistrationName = null;
            this.m_btnArrowLeft.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnArrowLeft.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnArrowLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnArrowLeft.Location = new System.Drawing.Point(143, 51);
            this.m_btnArrowLeft.Name = "m_btnArrowLeft";
            this.m_btnArrowLeft.RepeatKeyboardClick = true;
            this.m_btnArrowLeft.RepeatMouseClick = true;
            this.m_btnArrowLeft.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_LEFT;
            this.m_btnArrowLeft.SendKeyString = "";
            this.m_btnArrowLeft.Size = new System.Drawing.Size(40, 40);
            this.m_btnArrowLeft.TabIndex = 13;
            this.m_btnArrowLeft.Text = "ç";
            this.m_btnArrowLeft.UseVisualStyleBackColor = false;
            //
            // m_btnArrowRight
            //
            this.m_btnArrowRight.AvsRegistrationName = null;
            this.m_btnArrowRight.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnArrowRight.Font = new System.Drawing.Font("Wingdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.m_btnArrowRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnArrowRight.Location = new System.Drawing.Point(189, 51);
            this.m_btnArrowRight.Name = "m_btnArrowRight";
            this.m_btnArrowRight.RepeatKeyboardClick = true;
            this.m_btnArrowRight.RepeatMouseClick = true;
            this.m_btnArrowRight.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_RIGHT;
            this.m_btnArrowRight.SendKeyString = "";
            this.m_btnArrowRight.Size = new System.Drawing.Size(40, 40);
            this.m_btnArrowRight.TabIndex = 14;
            this.m_btnArrowRight.Text = "è";
            this.m_btnArrowRight.UseVisualStyleBackColor = false;
            //
            // m_btnB
            //
            this.m_btnB.AvsRegistrationName = null;
            this.m_btnB.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnB.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnB.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnB.Location = new System.Drawing.Point(51, 5);
            this.m_btnB.Name = "m_btnB";
            this.m_btnB.RepeatKeyboardClick = true;
            this.m_btnB.RepeatMouseClick = true;
            this.m_btnB.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_B;
            this.m_btnB.SendKeyString = "";
            this.m_btnB.Size = new System.Drawing.Size(40, 40);
            this.m_btnB.TabIndex = 19;
            this.m_btnB.Text = "B";
            this.m_btnB.UseVisualStyleBackColor = false;
            //
            // m_btnA
            //
            this.m_btnA.AvsRegistrationName = null;
            this.m_btnA.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnA.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnA.Location = new System.Drawing.Point(5, 5);
            this.m_btnA.Name = "m_btnA";
            this.m_btnA.RepeatKeyboardClick = true;
            this.m_btnA.RepeatMouseClick = true;
            this.m_btnA.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_A;
            this.m_btnA.SendKeyString = "";
            this.m_btnA.Size = new System.Drawing.Size(40, 40);
            this.m_btnA.TabIndex = 20;
            this.m_btnA.Text = "A";
            this.m_btnA.UseVisualStyleBackColor = false;
            //
            // m_btnD
            //
            this.m_btnD.AvsRegistrationName = null;
            this.m_btnD.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnD.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnD.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnD.Location = new System.Drawing.Point(143, 5);
            this.m_btnD.Name = "m_btnD";
            this.m_btnD.RepeatKeyboardClick = true;
            this.m_btnD.RepeatMouseClick = true;
            this.m_btnD.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_D;
            this.m_btnD.SendKeyString = "";
            this.m_btnD.Size = new System.Drawing.Size(40, 40);
            this.m_btnD.TabIndex = 18;
            this.m_btnD.Text = "D";
            this.m_btnD.UseVisualStyleBackColor = false;
            //
            // m_btnC
            //
            this.m_btnC.AvsRegistrationName = null;
            this.m_btnC.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnC.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnC.Location = new System.Drawing.Point(97, 5);
            this.m_btnC.Name = "m_btnC";
            this.m_btnC.RepeatKeyboardClick = true;
            this.m_btnC.RepeatMouseClick = true;
            this.m_btnC.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_C;
            this.m_btnC.SendKeyString = "";
            this.m_btnC.Size = new System.Drawing.Size(40, 40);
            this.m_btnC.TabIndex = 17;
            this.m_btnC.Text = "C";
            this.m_btnC.UseVisualStyleBackColor = false;
            //
            // m_btnF
            //
            this.m_btnF.AvsRegistrationName = null;
            this.m_btnF.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnF.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnF.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnF.Location = new System.Drawing.Point(235, 5);
            this.m_btnF.Name = "m_btnF";
            this.m_btnF.RepeatKeyboardClick = true;
            this.m_btnF.RepeatMouseClick = true;
            this.m_btnF.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_F;
            this.m_btnF.SendKeyString = "";
            this.m_btnF.Size = new System.Drawing.Size(40, 40);
            this.m_btnF.TabIndex = 16;
            this.m_btnF.Text = "F";
            this.m_btnF.UseVisualStyleBackColor = false;
            //
            // m_btnE
            //
            this.m_btnE.AvsRegistrationName = null;
            this.m_btnE.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_btnE.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnE.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnE.Location = new System.Drawing.Point(189, 5);
            this.m_btnE.Name = "m_btnE";
            this.m_btnE.RepeatKeyboardClick = true;
            this.m_btnE.RepeatMouseClick = true;
            this.m_btnE.SendKeyCode = Ralsanex.Selnerix.UI.Framework.TextInput.VK.VK_E;
            this.m_btnE.SendKeyString = "";
            this.m_btnE.Size = new System.Drawing.Size(40, 40);
            this.m_btnE.TabIndex = 15;
            this.m_btnE.Text = "E";
            this.m_btnE.UseVisualStyleBackColor = false;
            //
            // HexadecimalKeypadControl
            //
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_btnB);
            this.Controls.Add(this.m_btnA);
            this.Controls.Add(this.m_btnD);
            this.Controls.Add(this.m_btnC);
            this.Controls.Add(this.m_btnF);
            this.Controls.Add(this.m_btnE);
            this.Controls.Add(this.m_btnArrowRight);
            this.Controls.Add(this.m_btnArrowLeft);
            this.Controls.Add(this.m_btnBack);
            this.Controls.Add(this.m_btnDel);
            this.Controls.Add(this.m_btnColon);
            this.Controls.Add(this.m_btn0);
            this.Controls.Add(this.m_btn9);
            this.Controls.Add(this.m_btn8);
            this.Controls.Add(this.m_btn7);
            this.Controls.Add(this.m_btn6);
            this.Controls.Add(this.m_btn5);
            this.Controls.Add(this.m_btn4);
            this.Controls.Add(this.m_btn3);
            this.Controls.Add(this.m_btn2);
            this.Controls.Add(this.m_btn1);
            this.Name = "HexadecimalKeypadControl";
            this.Size = new System.Drawing.Size(280, 236);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
