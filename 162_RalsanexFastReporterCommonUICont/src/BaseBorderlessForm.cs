using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public class BaseBorderlessForm : BaseForm
    {
        private System.ComponentModel.IContainer components;

        public BaseBorderlessForm()
            : base("")
        {
            this.Text = "";
            this.ControlBox = false;
            // Runs after the title settings and sets AutoScaleMode to Font.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
