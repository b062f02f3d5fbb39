/*
 * Modal, borderless wait dialog that shows a message beside a spinning indicator. StartWait shows
 * the form with ShowDialog, so the caller blocks there until StopWait closes and disposes the
 * form. When StopWait is called from another thread, it reruns itself on the UI thread.
 * WaitMessage changes the text while the dialog is open.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Platform.UpdateManager
{
    public class WaitMessageBox : System.Windows.Forms.Form
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label WaitMessageLabel;
        private SpinProgressIndicator progressIndicator;
        private GroupBox groupBox1;

        public WaitMessageBox()
        {
            InitializeComponent();
        }

        public void StartWait()
        {
            // ShowDialog throws on a form that is already visible, so this overload skips the call
            // in that case.
            if (!Visible)
                ShowDialog();
        }

        public void StartWait(string waitMsg)
        {
            WaitMessageLabel.Text = waitMsg;
            ShowDialog();
        }

        private delegate void InvokeDelegate();

        public void StopWait()
        {
            // Invoke runs this method again on the thread that owns the form and waits for it to
            // finish. The return keeps the calling thread from touching the form itself.
            if (InvokeRequired)
            {
                // We're not in the UI thread, so we need to call Invoke
                Invoke(new InvokeDelegate(StopWait));
                return;
            }
            Close();
            Dispose();
        }

        public string WaitMessage
        {
            get
            {
                return WaitMessageLabel.Text;
            }
            set
            {
                WaitMessageLabel.Text = value;
                // Refresh repaints the form at once, so the new text appears without waiting for a
                // later paint.
                this.Refresh();
            }
        }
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
        /// Windows Designer
        /// </summary>
        private void InitializeComponent()
        {
            WaitMessageLabel = new System.Windows.Forms.Label();
            progressIndicator = new SpinProgressIndicator();
            groupBox1 = new System.Windows.Forms.GroupBox();
            SuspendLayout();
            // 
            // WaitMessageLabel
            // 
            WaitMessageLabel.AutoSize = true;
            WaitMessageLabel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            WaitMessageLabel.Location = new System.Drawing.Point(29, 54);
            WaitMessageLabel.Name = "WaitMessageLabel";
            WaitMessageLabel.Size = new System.Drawing.Size(87, 16);
            WaitMessageLabel.TabIndex = 0;
            WaitMessageLabel.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.WaitMes;
            // 
            // progressIndicator
            // 
            progressIndicator.ActiveSegmentColour = System.Drawing.Color.RoyalBlue;
            progressIndicator.AutoIncrementFrequency = 100D;
            progressIndicator.InactiveSegmentColour = System.Drawing.Color.White;
            progressIndicator.Location = new System.Drawing.Point(421, 45);
            progressIndicator.Name = "progressIndicator";
            progressIndicator.Size = new System.Drawing.Size(30, 30);
            progressIndicator.TabIndex = 1;
            progressIndicator.TransistionSegment = 11;
            progressIndicator.TransistionSegmentColour = System.Drawing.Color.Navy;
            // 
            // groupBox1
            // 
            groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            groupBox1.Location = new System.Drawing.Point(2, -2);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(476, 120);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            // 
            // WaitMessageBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.LightSteelBlue;
            ClientSize = new System.Drawing.Size(480, 120);
            ControlBox = false;
            Controls.Add(WaitMessageLabel);
            Controls.Add(progressIndicator);
            Controls.Add(groupBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "WaitMessageBox";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "WaitMessageBox";
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
