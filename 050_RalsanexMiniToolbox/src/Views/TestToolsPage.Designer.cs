namespace Ralsanex.MiniToolbox.Views
{
    partial class TestToolsPage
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageListPrograms = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.SuspendLayout();
            // 
            // imageListPrograms
            // 
            this.imageListPrograms.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListPrograms.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListPrograms.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(504, 394);
            this.panel1.TabIndex = 0;
            this.panel1.Click += new System.EventHandler(this.panel1_Click_1);
            // 
            // TestToolsPage
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TestToolsPage";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(510, 400);
            this.Resize += new System.EventHandler(this.TestToolsPage_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ImageList imageListPrograms;
        private Ralsanex.Kernos.Windows.Controls.XPanel panel1;
    }
}
