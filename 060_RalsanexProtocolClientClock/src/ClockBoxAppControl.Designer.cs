namespace Ralsanex.Protocol.Client.Clock
{
    partial class ClockBoxAppControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            pictureBox1 = new System.Windows.Forms.PictureBox();
            m_arrow = new Application.UI.XArrow();
            m_lblClockMode = new Kernos.Windows.Controls.XLabel();
            m_lblInterface = new Kernos.Windows.Controls.XLabel();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = System.Drawing.Color.Black;
            pictureBox1.Location = new System.Drawing.Point(6, 30);
            pictureBox1.Margin = new System.Windows.Forms.Padding(1);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(38, 38);
            pictureBox1.TabIndex = 7;
            pictureBox1.TabStop = false;
            // 
            // m_arrow
            // 
            m_arrow.ArrowForeColor = System.Drawing.Color.Black;
            m_arrow.ArrowThickness = 3F;
            m_arrow.ArrowType = Application.UI.XArrow.Arrows.LeftWard;
            m_arrow.Location = new System.Drawing.Point(46, -1);
            m_arrow.Margin = new System.Windows.Forms.Padding(1);
            m_arrow.Name = "m_arrow";
            m_arrow.Size = new System.Drawing.Size(30, 100);
            m_arrow.TabIndex = 6;
            // 
            // m_lblClockMode
            // 
            m_lblClockMode.AvsRegistrationName = null;
            m_lblClockMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblClockMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_lblClockMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblClockMode.Location = new System.Drawing.Point(0, 76);
            m_lblClockMode.Name = "m_lblClockMode";
            m_lblClockMode.Size = new System.Drawing.Size(58, 23);
            m_lblClockMode.TabIndex = 8;
            m_lblClockMode.Text = "EXT. CLK";
            // 
            // m_lblInterface
            // 
            m_lblInterface.AvsRegistrationName = null;
            m_lblInterface.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblInterface.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            m_lblInterface.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblInterface.Location = new System.Drawing.Point(46, 28);
            m_lblInterface.Name = "m_lblInterface";
            m_lblInterface.Size = new System.Drawing.Size(27, 18);
            m_lblInterface.TabIndex = 8;
            m_lblInterface.Text = "DS1";
            m_lblInterface.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ClockBoxAppControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            Controls.Add(m_lblClockMode);
            Controls.Add(pictureBox1);
            Controls.Add(m_lblInterface);
            Controls.Add(m_arrow);
            Name = "ClockBoxAppControl";
            Size = new System.Drawing.Size(75, 103);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private Application.UI.XArrow m_arrow;
        private Kernos.Windows.Controls.XLabel m_lblClockMode;
        private Kernos.Windows.Controls.XLabel m_lblInterface;
    }
}
