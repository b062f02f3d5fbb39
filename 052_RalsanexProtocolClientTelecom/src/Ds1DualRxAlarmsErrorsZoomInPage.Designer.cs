namespace Ralsanex.Protocol.Client.Telecom
{
	partial class Ds1DualRxAlarmsErrorsZoomInPage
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
            this.m_ds1AlarmsAppControlP1 = new Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsDetailedAppControl();
            this.m_gbDs1P1 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_ds1ErrorsAppControlP1 = new Ralsanex.Protocol.Client.DsnPdh.DS1ErrorsDetailedAppControl();
            this.m_ds1AlarmsAppControlP2 = new Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsDetailedAppControl();
            this.m_gbDs1P2 = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_ds1ErrorsAppControlP2 = new Ralsanex.Protocol.Client.DsnPdh.DS1ErrorsDetailedAppControl();
            this.m_gbDs1P1.SuspendLayout();
            this.m_gbDs1P2.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ds1AlarmsAppControlP1
            // 
            this.m_ds1AlarmsAppControlP1.BackColor = System.Drawing.Color.Transparent;
            this.m_ds1AlarmsAppControlP1.Location = new System.Drawing.Point(4, 15);
            this.m_ds1AlarmsAppControlP1.Name = "m_ds1AlarmsAppControlP1";
            this.m_ds1AlarmsAppControlP1.Size = new System.Drawing.Size(150, 82);
            this.m_ds1AlarmsAppControlP1.TabIndex = 2;
            // 
            // m_gbDs1P1
            // 
            this.m_gbDs1P1.AvsRegistrationName = "m_gbDs1P1";
            this.m_gbDs1P1.Controls.Add(this.m_ds1ErrorsAppControlP1);
            this.m_gbDs1P1.Controls.Add(this.m_ds1AlarmsAppControlP1);
            this.m_gbDs1P1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbDs1P1.Location = new System.Drawing.Point(5, 5);
            this.m_gbDs1P1.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbDs1P1.Name = "m_gbDs1P1";
            this.m_gbDs1P1.Size = new System.Drawing.Size(305, 170);
            this.m_gbDs1P1.TabIndex = 263;
            this.m_gbDs1P1.TabStop = false;
            this.m_gbDs1P1.Text = "Ds1 (P1)";
            // 
            // m_ds1ErrorsAppControlP1
            // 
            this.m_ds1ErrorsAppControlP1.BackColor = System.Drawing.Color.Transparent;
            this.m_ds1ErrorsAppControlP1.Location = new System.Drawing.Point(4, 100);
            this.m_ds1ErrorsAppControlP1.Name = "m_ds1ErrorsAppControlP1";
            this.m_ds1ErrorsAppControlP1.Size = new System.Drawing.Size(295, 62);
            this.m_ds1ErrorsAppControlP1.TabIndex = 3;
            // 
            // m_ds1AlarmsAppControlP2
            // 
            this.m_ds1AlarmsAppControlP2.BackColor = System.Drawing.Color.Transparent;
            this.m_ds1AlarmsAppControlP2.Location = new System.Drawing.Point(4, 15);
            this.m_ds1AlarmsAppControlP2.Name = "m_ds1AlarmsAppControlP2";
            this.m_ds1AlarmsAppControlP2.Size = new System.Drawing.Size(150, 82);
            this.m_ds1AlarmsAppControlP2.TabIndex = 2;
            // 
            // m_gbDs1P2
            // 
            this.m_gbDs1P2.AvsRegistrationName = "m_gbDs1P2";
            this.m_gbDs1P2.Controls.Add(this.m_ds1ErrorsAppControlP2);
            this.m_gbDs1P2.Controls.Add(this.m_ds1AlarmsAppControlP2);
            this.m_gbDs1P2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbDs1P2.Location = new System.Drawing.Point(325, 5);
            this.m_gbDs1P2.Margin = new System.Windows.Forms.Padding(0);
            this.m_gbDs1P2.Name = "m_gbDs1P2";
            this.m_gbDs1P2.Size = new System.Drawing.Size(305, 170);
            this.m_gbDs1P2.TabIndex = 264;
            this.m_gbDs1P2.TabStop = false;
            this.m_gbDs1P2.Text = "Ds1 (P2)";
            // 
            // m_ds1ErrorsAppControlP2
            // 
            this.m_ds1ErrorsAppControlP2.BackColor = System.Drawing.Color.Transparent;
            this.m_ds1ErrorsAppControlP2.Location = new System.Drawing.Point(4, 100);
            this.m_ds1ErrorsAppControlP2.Name = "m_ds1ErrorsAppControlP2";
            this.m_ds1ErrorsAppControlP2.Size = new System.Drawing.Size(295, 62);
            this.m_ds1ErrorsAppControlP2.TabIndex = 3;
            // 
            // Ds1DualRxAlarmsErrorsZoomInPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242))))); ;
            this.Controls.Add(this.m_gbDs1P2);
            this.Controls.Add(this.m_gbDs1P1);
            this.ErrorinjectionStripPosition = new System.Drawing.Point(0, 315);
            this.Name = "Ds1DualRxAlarmsErrorsZoomInPage";
            this.Size = new System.Drawing.Size(666, 363);
            this.Controls.SetChildIndex(this.m_gbDs1P1, 0);
            this.Controls.SetChildIndex(this.m_gbDs1P2, 0);
            this.m_gbDs1P1.ResumeLayout(false);
            this.m_gbDs1P2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

		#region Private Member Declarations
        private Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsDetailedAppControl m_ds1AlarmsAppControlP1;
        private Ralsanex.Protocol.Client.DsnPdh.DS1ErrorsDetailedAppControl m_ds1ErrorsAppControlP1;
        private Selnerix.Windows.Controls.XGroupBox m_gbDs1P1;
        private Ralsanex.Protocol.Client.DsnPdh.DS1AlarmsDetailedAppControl m_ds1AlarmsAppControlP2;
        private Ralsanex.Protocol.Client.DsnPdh.DS1ErrorsDetailedAppControl m_ds1ErrorsAppControlP2;
        private Selnerix.Windows.Controls.XGroupBox m_gbDs1P2;
        #endregion
    }
}
