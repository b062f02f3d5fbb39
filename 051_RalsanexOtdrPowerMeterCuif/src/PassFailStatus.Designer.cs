namespace Ralsanex.Otdr.PowerMeter.Cuif
{
    partial class PassFailStatus
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lblPassFailText = new System.Windows.Forms.Label();
            this.pBoxPassFailImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxPassFailImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPassFailText
            // 
            this.lblPassFailText.AutoSize = true;
            this.lblPassFailText.Font = new System.Drawing.Font(PowerMeterContants.FONT_FAMILY_NAME, 9.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassFailText.Location = new System.Drawing.Point(3, 13);
            this.lblPassFailText.Size = new System.Drawing.Size(0, 18);
            
            // 
            // pBoxPassFailImage
            // 
            this.pBoxPassFailImage.Location = new System.Drawing.Point(65, 13);
            this.pBoxPassFailImage.Size = new System.Drawing.Size(19, 19);
            // 
            // PassFailStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pBoxPassFailImage);
            this.Controls.Add(this.lblPassFailText);
            this.Size = new System.Drawing.Size(103, 34);
            ((System.ComponentModel.ISupportInitialize)(this.pBoxPassFailImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblPassFailText;
        private System.Windows.Forms.PictureBox pBoxPassFailImage;



    }
}
