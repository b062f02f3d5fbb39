namespace Ralsanex.Protocol.Client.Telecom
{
    partial class Ds3DualRxAlarmsErrorsZoomInPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Ralsanex.Protocol.Client.DsnPdh.DS3AlarmsDetailedDisplay1AppControl m_ds3AlarmsAppControlP1;
        private Ralsanex.Protocol.Client.DsnPdh.DS3ErrorsDetailedAppControl m_ds3ErrorsAppControlP1;

        private Ralsanex.Protocol.Client.DsnPdh.DS3AlarmsDetailedDisplay1AppControl m_ds3AlarmsAppControlP2;
        private Ralsanex.Protocol.Client.DsnPdh.DS3ErrorsDetailedAppControl m_ds3ErrorsAppControlP2;
        
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbDs3P1;
        private Ralsanex.Selnerix.Windows.Controls.XGroupBox m_gbDs3P2;
        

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
            this.m_ds3AlarmsAppControlP1 = new Ralsanex.Protocol.Client.DsnPdh.DS3AlarmsDetailedDisplay1AppControl();
            this.m_gbDs3P1 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_ds3ErrorsAppControlP1 = new Ralsanex.Protocol.Client.DsnPdh.DS3ErrorsDetailedAppControl();
            this.m_ds3AlarmsAppControlP2 = new Ralsanex.Protocol.Client.DsnPdh.DS3AlarmsDetailedDisplay1AppControl();
            this.m_gbDs3P2 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_ds3ErrorsAppControlP2 = new Ralsanex.Protocol.Client.DsnPdh.DS3ErrorsDetailedAppControl();
            this.m_gbDs3P1.SuspendLayout();
            this.m_gbDs3P2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ds3AlarmsAppControlP1
            // 
            this.m_ds3AlarmsAppControlP1.BackColor = System.Drawing.Color.Transparent;
            this.m_ds3AlarmsAppControlP1.Location = new System.Drawing.Point(4, 15);
            this.m_ds3AlarmsAppControlP1.Name = "m_ds3AlarmsAppControlP1";
            this.m_ds3AlarmsAppControlP1.Size = new System.Drawing.Size(150, 102);
            this.m_ds3AlarmsAppControlP1.TabIndex = 2;
            // 
            // m_gbDs3P1
            // 
            this.m_gbDs3P1.AvsRegistrationName = "m_gbDs3P1";
            this.m_gbDs3P1.Controls.Add(this.m_ds3ErrorsAppControlP1);
            this.m_gbDs3P1.Controls.Add(this.m_ds3AlarmsAppControlP1);
            this.m_gbDs3P1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbDs3P1.Location = new System.Drawing.Point(5, 5);
            this.m_gbDs3P1.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbDs3P1.Name = "m_gbDs3P1";
            this.m_gbDs3P1.Size = new System.Drawing.Size(305, 230);
            this.m_gbDs3P1.TabIndex = 263;
            this.m_gbDs3P1.TabStop = false;
            this.m_gbDs3P1.Text = "Ds3 (P1)";
            // 
            // m_ds3ErrorsAppControlP1
            // 
            this.m_ds3ErrorsAppControlP1.BackColor = System.Drawing.Color.Transparent;
            this.m_ds3ErrorsAppControlP1.Location = new System.Drawing.Point(4, 122);
            this.m_ds3ErrorsAppControlP1.Name = "m_ds3ErrorsAppControlP1";
            this.m_ds3ErrorsAppControlP1.Size = new System.Drawing.Size(295, 102);
            this.m_ds3ErrorsAppControlP1.TabIndex = 3;
            // 
            // m_ds3AlarmsAppControlP2
            // 
            this.m_ds3AlarmsAppControlP2.BackColor = System.Drawing.Color.Transparent;
            this.m_ds3AlarmsAppControlP2.Location = new System.Drawing.Point(4, 15);
            this.m_ds3AlarmsAppControlP2.Name = "m_ds3AlarmsAppControlP2";
            this.m_ds3AlarmsAppControlP2.Size = new System.Drawing.Size(150, 102);
            this.m_ds3AlarmsAppControlP2.TabIndex = 2;
            // 
            // m_gbDs3P2
            // 
            this.m_gbDs3P2.AvsRegistrationName = "m_gbDs3P2";
            this.m_gbDs3P2.Controls.Add(this.m_ds3ErrorsAppControlP2);
            this.m_gbDs3P2.Controls.Add(this.m_ds3AlarmsAppControlP2);
            this.m_gbDs3P2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbDs3P2.Location = new System.Drawing.Point(325, 5);
            this.m_gbDs3P2.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbDs3P2.Name = "m_gbDs3P2";
            this.m_gbDs3P2.Size = new System.Drawing.Size(305, 230);
            this.m_gbDs3P2.TabIndex = 264;
            this.m_gbDs3P2.TabStop = false;
            this.m_gbDs3P2.Text = "Ds3 (P2)";
            // 
            // m_ds3ErrorsAppControlP2
            // 
            this.m_ds3ErrorsAppControlP2.BackColor = System.Drawing.Color.Transparent;
            this.m_ds3ErrorsAppControlP2.Location = new System.Drawing.Point(4, 122);
            this.m_ds3ErrorsAppControlP2.Name = "m_ds3ErrorsAppControlP2";
            this.m_ds3ErrorsAppControlP2.Size = new System.Drawing.Size(295, 102);
            this.m_ds3ErrorsAppControlP2.TabIndex = 3;
            // 
            // Ds3DualRxAlarmsErrorsZoomInPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_gbDs3P2);
            this.Controls.Add(this.m_gbDs3P1);
            this.ErrorinjectionStripPosition = new System.Drawing.Point(0, 315);
            this.Name = "Ds3DualRxAlarmsErrorsZoomInPage";
            this.Size = new System.Drawing.Size(666, 363);
            this.Controls.SetChildIndex(this.m_gbDs3P1, 0);
            this.Controls.SetChildIndex(this.m_gbDs3P2, 0);
            this.m_gbDs3P1.ResumeLayout(false);
            this.m_gbDs3P2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
