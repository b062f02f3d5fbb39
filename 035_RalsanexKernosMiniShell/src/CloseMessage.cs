/*
 * Shows a confirmation dialog with a caller-supplied caption and message, a "do not show again"
 * check box and OK and Cancel buttons. The closeCancel flag starts true and only the OK button or
 * the Return key clears it. The caller reads CloseCancel and DoNotShowAgain once the form has
 * closed to learn the choice.
 */
using System;
using System.Windows.Forms;

namespace Ralsanex.Kernos.MiniShell
{
    /// <summary>
    /// Summary description for CloseMessage.
    /// </summary>
    public class CloseMessage : System.Windows.Forms.Form
    {
        #region Private variables

        /// <summary>
        /// True means the dialog was left without confirming; only btnOK_Click and the Return
        /// branch of OnKeyUp set it false.
        /// </summary>
        bool closeCancel;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label labelTextMessage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBoxDontShow;
        private System.Windows.Forms.Button btnCancel;
        #endregion Private variables

        #region Public properties

        public bool DoNotShowAgain
        {
            // Reads the check box directly, so the value is whatever it holds when asked, not a
            // stored copy.
            get { return checkBoxDontShow.Checked; }
        }

        public bool CloseCancel
        {
            get { return closeCancel; }
        }

        public CloseMessage(Form owner, string caption, string text)
        {
            // Construct form
            InitializeComponent();

            // Close
            closeCancel = true;

            // Owner
            Owner = owner;

            // Texts
            this.Text = caption;
            // These assignments come after InitializeComponent because it applies the designer
            // resource texts, which would otherwise replace the caption, message and localized
            // button texts.
            labelTextMessage.Text = text;
            checkBoxDontShow.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.MessageCloseDoNotShow;

            // Ok and cancel
            btnOK.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.SystemInfoButtonOKText;
            btnCancel.Text = Ralsanex.Kernos.MiniShell.Properties.Resources.SystemInfoButtonCancelText;
        }

        void  btnOK_Click(object sender, EventArgs e)
        {
            // Cancel, Escape and any other way of closing leave the flag true.
            closeCancel = false;
            Close();
        }


        #endregion Public properties

        #region Overrides

        /// <summary>
        /// InitializeComponent sets KeyPreview, so keys released while a child control has focus
        /// reach this override. Return confirms like OK, Escape closes like Cancel, and other keys
        /// only reach the base handler.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    closeCancel = false;
                    Close();
                    break;
                case Keys.Escape:
                    Close();
                    break;
                default:
                    // unused for now
                    break;
            }
            base.OnKeyUp(e);
        }

        #endregion // Overrides

        #region Events

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Leaves closeCancel true; the designer also makes this the form's CancelButton with
            // DialogResult.Cancel.
            Close();
        }

        #endregion // Events


        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloseMessage));
            this.labelTextMessage = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.checkBoxDontShow = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTextMessage
            // 
            resources.ApplyResources(this.labelTextMessage, "labelTextMessage");
            this.labelTextMessage.Name = "labelTextMessage";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // checkBoxDontShow
            // 
            resources.ApplyResources(this.checkBoxDontShow, "checkBoxDontShow");
            this.checkBoxDontShow.Name = "checkBoxDontShow";
            this.checkBoxDontShow.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabStop = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CloseMessage
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.checkBoxDontShow);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelTextMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloseMessage";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion
    }
}
