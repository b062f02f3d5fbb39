using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E1AlarmsErrorsAppControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.m_gbE1 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_e1AlarmsDetailedAppControl = new E1AlarmsDetailedAppControl();
            this.m_e1ErrorsDetailedAppControl = new E1ErrorsDetailedAppControl();
            this.m_gbE1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbE1
            // 
            this.m_gbE1.AvsRegistrationName = "m_gbE1";
            this.m_gbE1.Controls.Add(this.m_e1ErrorsDetailedAppControl);
            this.m_gbE1.Controls.Add(this.m_e1AlarmsDetailedAppControl);
            this.m_gbE1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbE1.Location = new System.Drawing.Point(0, 0);
            this.m_gbE1.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbE1.Name = "m_gbE1";
            this.m_gbE1.Size = new System.Drawing.Size(305, 245);
            this.m_gbE1.TabIndex = 262;
            this.m_gbE1.TabStop = false;
            this.m_gbE1.Text = "E1";
            // 
            // m_e1AlarmsDetailedAppControl
            // 
            this.m_e1AlarmsDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e1AlarmsDetailedAppControl.Location = new System.Drawing.Point(5, 15);
            this.m_e1AlarmsDetailedAppControl.Name = "m_e1AlarmsDetailedAppControl";
            this.m_e1AlarmsDetailedAppControl.Size = new System.Drawing.Size(150, 142);
            this.m_e1AlarmsDetailedAppControl.TabIndex = 0;
            // 
            // m_e1ErrorsDetailedAppControl
            // 
            this.m_e1ErrorsDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e1ErrorsDetailedAppControl.Location = new System.Drawing.Point(5, 160);
            this.m_e1ErrorsDetailedAppControl.Name = "m_e1ErrorsDetailedAppControl";
            this.m_e1ErrorsDetailedAppControl.Size = new System.Drawing.Size(295, 82);
            this.m_e1ErrorsDetailedAppControl.TabIndex = 1;
            // 
            // E1AlarmsErrorsAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbE1);
            this.Name = "E1AlarmsErrorsAppControl";
            this.Size = new System.Drawing.Size(305, 245);
            this.m_gbE1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private XGroupBox m_gbE1;
        private E1ErrorsDetailedAppControl m_e1ErrorsDetailedAppControl;
        private E1AlarmsDetailedAppControl m_e1AlarmsDetailedAppControl;
    }
}
