namespace Ralsanex.Otdr.F200.UI
{
    partial class ThresholdApplyWavelengthPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.Name = "ThresholdApplyWavelengthPage";
            this.Size = new System.Drawing.Size(438, 192);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
