using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E4AlarmsErrorsAppControl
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
            this.m_gbE4 = new XGroupBox();
            this.m_e4AlarmsDetailedAppControl = new Ralsanex.Protocol.Client.DsnPdh.E4AlarmsDetailedAppControl();
            this.m_e4ErrorsDetailedAppControl = new Ralsanex.Protocol.Client.DsnPdh.E4ErrorsDetailedAppControl();
            this.m_gbE4.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbE4
            // 
            this.m_gbE4.AvsRegistrationName = "m_gbE4";
            this.m_gbE4.Controls.Add(this.m_e4ErrorsDetailedAppControl);
            this.m_gbE4.Controls.Add(this.m_e4AlarmsDetailedAppControl);
            this.m_gbE4.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_gbE4.Location = new System.Drawing.Point(0, 0);
            this.m_gbE4.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbE4.Name = "m_gbE4";
            this.m_gbE4.Size = new System.Drawing.Size(305, 145);
            this.m_gbE4.TabIndex = 263;
            this.m_gbE4.TabStop = false;
            this.m_gbE4.Text = "E4";
            // 
            // m_e4AlarmsDetailedAppControl
            // 
            this.m_e4AlarmsDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e4AlarmsDetailedAppControl.Location = new System.Drawing.Point(5, 15);
            this.m_e4AlarmsDetailedAppControl.Name = "m_e4AlarmsDetailedAppControl";
            this.m_e4AlarmsDetailedAppControl.Size = new System.Drawing.Size(150, 82);
            this.m_e4AlarmsDetailedAppControl.TabIndex = 0;
            // 
            // m_e4ErrorsDetailedAppControl
            // 
            this.m_e4ErrorsDetailedAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e4ErrorsDetailedAppControl.Location = new System.Drawing.Point(5, 99);
            this.m_e4ErrorsDetailedAppControl.Name = "m_e4ErrorsDetailedAppControl";
            this.m_e4ErrorsDetailedAppControl.Size = new System.Drawing.Size(295, 42);
            this.m_e4ErrorsDetailedAppControl.TabIndex = 1;
            // 
            // E4AlarmsErrorsAppControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbE4);
            this.Name = "E4AlarmsErrorsAppControl";
            this.Size = new System.Drawing.Size(305, 145);
            this.m_gbE4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private XGroupBox m_gbE4;
        private E4ErrorsDetailedAppControl m_e4ErrorsDetailedAppControl;
        private E4AlarmsDetailedAppControl m_e4AlarmsDetailedAppControl;

    }
}
