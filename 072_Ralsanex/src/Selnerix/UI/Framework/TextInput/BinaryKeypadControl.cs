/*
 * A keypad of six 40x40 buttons: 0 and 1 on the left, the left and right arrow keys on the top
 * right, and Del and Back below the arrows. Each button holds the virtual-key code it sends
 * through SendKeyCode. The constructor builds this layout, then replaces the Del and Back captions
 * with resource strings.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Selnerix.UI.Framework.TextInput.Properties;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    internal class BinaryKeypadControl : KeypadControl
    {
        private System.ComponentModel.IContainer components;
        private KeypadButton m_btn1;
        private KeypadButton m_btn0;
        private KeypadButton m_btnDel;
        private KeypadButton m_btnBack;
        private KeypadButton m_btnArrowLeft;
        private KeypadButton m_btnArrowRight;
        /// <summary>
        /// Class constructor
        /// </summary>
        public BinaryKeypadControl()
        {
            // Form designer
            InitializeComponent();

            // Strings set
            m_btnDel.Text = Resources.DelButton;
            // Must run after InitializeComponent, which sets the fixed "Del" and "Back" captions;
            // run earlier, these texts would be overwritten.
            m_btnBack.Text = Resources.BackButton;
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose() and not from the
        /// finalizer, then lets the base control release the buttons.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.m_btn1 = new KeypadButton();
            this.m_btn0 = new KeypadButton();
            this.m_btnDel = new KeypadButton();
            this.m_btnBack = new KeypadButton();
            this.m_btnArrowLeft = new KeypadButton();
            this.m_btnArrowRight = new KeypadButton();
            this.SuspendLayout();
            // 
            // m_btn1
            // 
            this.m_btn1.AvsRegistrationName = null;
            this.m_btn1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn1.Location = new System.Drawing.Point(51, 5);
            this.m_btn1.Name = "m_btn1";
            this.m_btn1.SendKeyCode = VK.VK_1;
            this.m_btn1.SendKeyString = "";
            this.m_btn1.Size = new System.Drawing.Size(40, 40);
            this.m_btn1.TabIndex = 0;
            this.m_btn1.Text = "1";
            this.m_btn1.UseVisualStyleBackColor = true;
            // 
            // m_btn0
            // 
            this.m_btn0.AvsRegistrationName = null;
            this.m_btn0.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btn0.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btn0.Location = new System.Drawing.Point(5, 5);
            this.m_btn0.Name = "m_btn0";
            this.m_btn0.SendKeyCode = VK.VK_0;
            this.m_btn0.SendKeyString = "";
            this.m_btn0.Size = new System.Drawing.Size(40, 40);
            this.m_btn0.TabIndex = 9;
            this.m_btn0.Text = "0";
            this.m_btn0.UseVisualStyleBackColor = true;
            // 
            // m_btnDel
            // 
            this.m_btnDel.AvsRegistrationName = null;
            this.m_btnDel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.m_btnDel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnDel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnDel.Location = new System.Drawing.Point(110, 51);
            this.m_btnDel.Name = "m_btnDel";
            this.m_btnDel.SendKeyCode = VK.VK_DELETE;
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
            this.m_btnBack.Location = new System.Drawing.Point(156, 51);
            this.m_btnBack.Name = "m_btnBack";
            this.m_btnBack.SendKeyCode = VK.VK_BACK;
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
            this.m_btnArrowLeft.Location = new System.Drawing.Point(110, 5);
            this.m_btnArrowLeft.Name = "m_btnArrowLeft";
            this.m_btnArrowLeft.SendKeyCode = VK.VK_LEFT;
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
            this.m_btnArrowRight.Location = new System.Drawing.Point(156, 5);
            this.m_btnArrowRight.Name = "m_btnArrowRight";
            this.m_btnArrowRight.SendKeyCode = VK.VK_RIGHT;
            this.m_btnArrowRight.SendKeyString = "";
            this.m_btnArrowRight.Size = new System.Drawing.Size(40, 40);
            this.m_btnArrowRight.TabIndex = 14;
            this.m_btnArrowRight.Text = "è";
            this.m_btnArrowRight.UseVisualStyleBackColor = false;
            // 
            // BinaryKeypadControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_btnArrowRight);
            this.Controls.Add(this.m_btnArrowLeft);
            this.Controls.Add(this.m_btnBack);
            this.Controls.Add(this.m_btnDel);
            this.Controls.Add(this.m_btn0);
            this.Controls.Add(this.m_btn1);
            this.Name = "BinaryKeypadControl";
            this.Size = new System.Drawing.Size(202, 98);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
