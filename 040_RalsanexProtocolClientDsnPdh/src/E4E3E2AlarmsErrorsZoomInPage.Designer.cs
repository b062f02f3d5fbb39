using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    partial class E4E3E2AlarmsErrorsZoomInPage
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
            this.m_e4AlarmsErrorsAppControl = new E4AlarmsErrorsAppControl();
            this.m_e3AlarmsErrorsAppControl = new E3AlarmsErrorsAppControl();
            this.m_e2AlarmsErrorsAppControl = new E2AlarmsErrorsAppControl();
            this.SuspendLayout();
            // 
            // m_e4AlarmsErrorsAppControl
            // 
            this.m_e4AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e4AlarmsErrorsAppControl.Location = new System.Drawing.Point(5, 3);
            this.m_e4AlarmsErrorsAppControl.Name = "m_e4AlarmsErrorsAppControl";
            this.m_e4AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 145);
            this.m_e4AlarmsErrorsAppControl.TabIndex = 0;
            // 
            // m_e3AlarmsErrorsAppControl
            // 
            this.m_e3AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e3AlarmsErrorsAppControl.Location = new System.Drawing.Point(325, 3);
            this.m_e3AlarmsErrorsAppControl.Name = "m_e3AlarmsErrorsAppControl";
            this.m_e3AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 145);
            this.m_e3AlarmsErrorsAppControl.TabIndex = 1;
            // 
            // m_e2AlarmsErrorsAppControl
            // 
            this.m_e2AlarmsErrorsAppControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_e2AlarmsErrorsAppControl.Location = new System.Drawing.Point(5, 154);
            this.m_e2AlarmsErrorsAppControl.Name = "m_e2AlarmsErrorsAppControl";
            this.m_e2AlarmsErrorsAppControl.Size = new System.Drawing.Size(305, 145);
            this.m_e2AlarmsErrorsAppControl.TabIndex = 4;
            // 
            // E4E3E2AlarmsErrorsZoomInPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_e2AlarmsErrorsAppControl);
            this.Controls.Add(this.m_e3AlarmsErrorsAppControl);
            this.Controls.Add(this.m_e4AlarmsErrorsAppControl);
            this.ErrorinjectionStripPosition = new System.Drawing.Point(0, 315);
            this.Name = "E4E3E2AlarmsErrorsZoomInPage";
            this.Size = new System.Drawing.Size(670, 363);
            this.Controls.SetChildIndex(this.m_e4AlarmsErrorsAppControl, 0);
            this.Controls.SetChildIndex(this.m_e3AlarmsErrorsAppControl, 0);
            this.Controls.SetChildIndex(this.m_e2AlarmsErrorsAppControl, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private E4AlarmsErrorsAppControl m_e4AlarmsErrorsAppControl;
        private E3AlarmsErrorsAppControl m_e3AlarmsErrorsAppControl;
        private E2AlarmsErrorsAppControl m_e2AlarmsErrorsAppControl;
    }
}
