namespace USBDataMover.Move
{
    public partial class MoveView
    {
        private readonly System.ComponentModel.IContainer m_components;

        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblMovingFilesName;
        private System.Windows.Forms.ProgressBar m_moveProgressBar;
        public Ralsanex.Kernos.Windows.Controls.XLabel m_lblMoveRemaining;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnMoveCancel;
        private System.Windows.Forms.Label m_lblMoving;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_components != null)
            {
                m_components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveView));
            this.m_lblMovingFilesName = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_moveProgressBar = new System.Windows.Forms.ProgressBar();
            this.m_lblMoveRemaining = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnMoveCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblMoving = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblMovingFilesName
            // 
            this.m_lblMovingFilesName.AccessibleDescription = null;
            this.m_lblMovingFilesName.AccessibleName = null;
            resources.ApplyResources(this.m_lblMovingFilesName, "m_lblMovingFilesName");
            this.m_lblMovingFilesName.AvsRegistrationName = null;
            this.m_lblMovingFilesName.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMovingFilesName.Font = null;
            this.m_lblMovingFilesName.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblMovingFilesName.Name = "m_lblMovingFilesName";
            // 
            // m_moveProgressBar
            // 
            this.m_moveProgressBar.AccessibleDescription = null;
            this.m_moveProgressBar.AccessibleName = null;
            resources.ApplyResources(this.m_moveProgressBar, "m_moveProgressBar");
            this.m_moveProgressBar.BackgroundImage = null;
            this.m_moveProgressBar.Font = null;
            this.m_moveProgressBar.Name = "m_moveProgressBar";
            this.m_moveProgressBar.TabStop = false;
            // 
            // m_lblMoveRemaining
            // 
            this.m_lblMoveRemaining.AccessibleDescription = null;
            this.m_lblMoveRemaining.AccessibleName = null;
            resources.ApplyResources(this.m_lblMoveRemaining, "m_lblMoveRemaining");
            this.m_lblMoveRemaining.AvsRegistrationName = null;
            this.m_lblMoveRemaining.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMoveRemaining.Font = null;
            this.m_lblMoveRemaining.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblMoveRemaining.Name = "m_lblMoveRemaining";
            // 
            // m_btnMoveCancel
            // 
            this.m_btnMoveCancel.AccessibleDescription = null;
            this.m_btnMoveCancel.AccessibleName = null;
            resources.ApplyResources(this.m_btnMoveCancel, "m_btnMoveCancel");
            this.m_btnMoveCancel.AvsRegistrationName = null;
            this.m_btnMoveCancel.BackgroundImage = null;
            this.m_btnMoveCancel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnMoveCancel.Name = "m_btnMoveCancel";
            this.m_btnMoveCancel.RepeatKeyboardClick = false;
            this.m_btnMoveCancel.RepeatMouseClick = false;
            this.m_btnMoveCancel.UseVisualStyleBackColor = true;
            this.m_btnMoveCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // m_lblMoving
            // 
            this.m_lblMoving.AccessibleDescription = null;
            this.m_lblMoving.AccessibleName = null;
            resources.ApplyResources(this.m_lblMoving, "m_lblMoving");
            this.m_lblMoving.Name = "m_lblMoving";
            // 
            // MoveView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.BackgroundImage = null;
            this.Controls.Add(this.m_lblMoving);
            this.Controls.Add(this.m_btnMoveCancel);
            this.Controls.Add(this.m_lblMoveRemaining);
            this.Controls.Add(this.m_moveProgressBar);
            this.Controls.Add(this.m_lblMovingFilesName);
            this.Name = "MoveView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
