namespace USBDataMover.Move
{
    partial class MoveWorkSpace
    {
       

        #region control variables
        private System.ComponentModel.IContainer m_components;
        #endregion
        #region disposer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (m_components != null))
            {
                m_components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveWorkSpace));
            this.SuspendLayout();
            // 
            // MoveWorkSpace
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoveWorkSpace";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MoveWorkSpace_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MoveWorkSpace_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
