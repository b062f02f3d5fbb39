namespace Ralsanex.Otdr.F200.UI
{
    partial class EventToolTip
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxComment = new Ralsanex.Kernos.Windows.Forms.GroupBox();
            this.labelComment = new System.Windows.Forms.Label();
            this.groupBoxComment.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxComment
            // 
            this.groupBoxComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxComment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.groupBoxComment.Controls.Add(this.labelComment);
            this.groupBoxComment.Font = new System.Drawing.Font("Tahoma", 8F);
            this.groupBoxComment.Location = new System.Drawing.Point(3, 9);
            this.groupBoxComment.Name = "groupBoxComment";
            this.groupBoxComment.Size = new System.Drawing.Size(148, 46);
            this.groupBoxComment.TabIndex = 0;
            this.groupBoxComment.Text = "!Comments Group Box";
            this.groupBoxComment.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.groupBoxComment.Click += new System.EventHandler(this.groupBoxComment_Click);
            // 
            // labelComment
            // 
            this.labelComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelComment.Font = new System.Drawing.Font("Tahoma", 8F);
            this.labelComment.Location = new System.Drawing.Point(4, 16);
            this.labelComment.Name = "labelComment";
            this.labelComment.Size = new System.Drawing.Size(141, 27);
            this.labelComment.TabIndex = 0;
            this.labelComment.Text = "!Comments Label";
            this.labelComment.Click += new System.EventHandler(this.labelComment_Click);
            // 
            // EventToolTip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(153, 57);
            this.ControlBox = false;
            this.Controls.Add(this.groupBoxComment);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventToolTip";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "EventToolTip";
            this.Click += new System.EventHandler(this.EventToolTip_Click);
            this.groupBoxComment.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        private Ralsanex.Kernos.Windows.Forms.GroupBox groupBoxComment;
        private System.Windows.Forms.Label labelComment;
    }
}
