using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.Connectors
{
    partial class ConnectorBlockAppControl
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.xArrow1 = new XArrow();
            this.m_lblConnector = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblMismatch = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblDirection = new Ralsanex.Kernos.Windows.Controls.XLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Location = new System.Drawing.Point(6, 29);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 38);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // xArrow1
            // 
            this.xArrow1.ArrowForeColor = System.Drawing.Color.Black;
            this.xArrow1.ArrowThickness = 3F;
            this.xArrow1.ArrowType = Ralsanex.Protocol.Application.UI.XArrow.Arrows.MultiDirectionHorizontal;
            this.xArrow1.Location = new System.Drawing.Point(45, -2);
            this.xArrow1.Margin = new System.Windows.Forms.Padding(1);
            this.xArrow1.Name = "xArrow1";
            this.xArrow1.Size = new System.Drawing.Size(30, 100);
            this.xArrow1.TabIndex = 6;
            // 
            // m_lblConnector
            // 
            this.m_lblConnector.AvsRegistrationName = null;
            this.m_lblConnector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblConnector.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblConnector.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblConnector.Location = new System.Drawing.Point(-2, 72);
            this.m_lblConnector.Name = "m_lblConnector";
            this.m_lblConnector.Size = new System.Drawing.Size(52, 26);
            this.m_lblConnector.TabIndex = 8;
            this.m_lblConnector.Text = "CFP Interface";
            this.m_lblConnector.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMismatch
            // 
            this.m_lblMismatch.AvsRegistrationName = null;
            this.m_lblMismatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblMismatch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblMismatch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMismatch.Location = new System.Drawing.Point(0, 3);
            this.m_lblMismatch.Name = "m_lblMismatch";
            this.m_lblMismatch.Size = new System.Drawing.Size(52, 23);
            this.m_lblMismatch.TabIndex = 9;
            this.m_lblMismatch.Text = "Mismatch";
            this.m_lblMismatch.Visible = false;
            // 
            // m_lblDirection
            // 
            this.m_lblDirection.AvsRegistrationName = null;
            this.m_lblDirection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDirection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDirection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDirection.Location = new System.Drawing.Point(44, 30);
            this.m_lblDirection.Name = "m_lblDirection";
            this.m_lblDirection.Size = new System.Drawing.Size(43, 15);
            this.m_lblDirection.TabIndex = 9;
            this.m_lblDirection.Text = "RX/TX";
            // 
            // ConnectorBlockAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_lblDirection);
            this.Controls.Add(this.m_lblMismatch);
            this.Controls.Add(this.m_lblConnector);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.xArrow1);
            this.Name = "ConnectorBlockAppControl";
            this.Size = new System.Drawing.Size(75, 102);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private XArrow xArrow1;
        private XLabel m_lblConnector;
        private XLabel m_lblMismatch;
        private XLabel m_lblDirection;
    }
}
