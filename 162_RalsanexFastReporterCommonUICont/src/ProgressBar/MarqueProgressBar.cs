/*
 * A borderless busy window with a marquee bar that runs every PerformOperation subscriber as soon
 * as it is shown. It then closes and disposes itself, whether the operation returns or throws.
 * Callers subscribe first and then call CustShowDialog, which shows it modally on the parent's
 * thread.
 */
namespace Ralsanex.FastReporter.Common.UI.Controls.ProgressBar
{
    using System;
    using System.Windows.Forms;

    public sealed class MarqueProgressBar : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar prgBar;
        private System.Windows.Forms.Label lblMessage;

        private delegate DialogResult InvokeDelegate(System.Windows.Forms.Form parent);

        public delegate void OperationHandle();
        /// <summary>
        /// The subscribers run synchronously on the UI thread inside OnShown.
        /// </summary>
        public event OperationHandle PerformOperation;

        public MarqueProgressBar()
        {
            InitializeComponent();
            lblMessage.Text = Ralsanex.FastReporter.Common.Properties.Resources.ActivityBarMessage;
            Text = Application.ProductName;
            SetDpi();
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            try
            {
                if (PerformOperation != null)
                {
                    PerformOperation();
                }
            }
            finally
            {
                // The finally block closes the window even when the operation throws, and the
                // exception still propagates. After Dispose the instance cannot be shown again.
                Close();
                Dispose();
            }
        }

        public DialogResult CustShowDialog(Form parent)
        {
            // The delegate points back at this method, so a call marshalled onto the parent's
            // thread re-enters here and takes the ShowDialog branch.
            InvokeDelegate invoke = CustShowDialog;
            object[] objectArray = new object[] { parent };

            if (!parent.InvokeRequired)
            {
                return ShowDialog(parent);
            }
            else
            {
                Application.DoEvents();
                return (DialogResult)parent.Invoke(invoke, objectArray);
            }
        }

        private void SetDpi()
        {
            DpiSetter.SetSize(this);
            DpiSetter.SetSizeAndLocation(prgBar);
            DpiSetter.SetSizeAndLocation(lblMessage);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // prgBar
            // 
            this.prgBar.Location = new System.Drawing.Point(8, 32);
            this.prgBar.MarqueeAnimationSpeed = 20;
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(391, 24);
            this.prgBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgBar.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(8, 8);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(35, 13);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.Text = "label1";
            // 
            // MarqueProgressBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(411, 63);
            this.ControlBox = false;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.prgBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MarqueProgressBar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FastReporter 2";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
