using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class HopLopConfigAppControl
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
            this.m_grbHoLo = new XGroupBox();
            this.m_txtHoTimeslot = new XTextBox();
            this.m_chkLoUneq = new XCheckBox();
            this.m_chkHoUneq = new XCheckBox();
            this.m_chkTcmLo = new XCheckBox();
            this.m_txtLoNumber = new XTextBox();
            this.m_lblLoNumber = new XLabel();
            this.m_chkTcmHo = new XCheckBox();
            this.m_lblHoTimeSlot = new XLabel();
            this.m_grbHoLo.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_grbHoLo
            // 
            this.m_grbHoLo.AvsRegistrationName = "m_grbHoLo";
            this.m_grbHoLo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_grbHoLo.Controls.Add(this.m_txtHoTimeslot);
            this.m_grbHoLo.Controls.Add(this.m_chkLoUneq);
            this.m_grbHoLo.Controls.Add(this.m_chkHoUneq);
            this.m_grbHoLo.Controls.Add(this.m_chkTcmLo);
            this.m_grbHoLo.Controls.Add(this.m_txtLoNumber);
            this.m_grbHoLo.Controls.Add(this.m_lblLoNumber);
            this.m_grbHoLo.Controls.Add(this.m_chkTcmHo);
            this.m_grbHoLo.Controls.Add(this.m_lblHoTimeSlot);
            this.m_grbHoLo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_grbHoLo.Location = new System.Drawing.Point(3, 3);
            this.m_grbHoLo.Name = "m_grbHoLo";
            this.m_grbHoLo.Size = new System.Drawing.Size(316, 77);
            this.m_grbHoLo.TabIndex = 0;
            this.m_grbHoLo.TabStop = false;
            this.m_grbHoLo.Text = "STS/VT";
            // 
            // m_txtHoTimeslot
            // 
            this.m_txtHoTimeslot.AvsRegistrationName = "m_txtHoTimeslot";
            this.m_txtHoTimeslot.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtHoTimeslot.Location = new System.Drawing.Point(80, 21);
            this.m_txtHoTimeslot.Name = "m_txtHoTimeslot";
            this.m_txtHoTimeslot.Size = new System.Drawing.Size(79, 22);
            this.m_txtHoTimeslot.TabIndex = 10;
            this.m_txtHoTimeslot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtHoTimeslot.TextInputManager = null;
            // 
            // m_chkLoUneq
            // 
            this.m_chkLoUneq.AvsRegistrationName = "m_chkLoUneq";
            this.m_chkLoUneq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkLoUneq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkLoUneq.Location = new System.Drawing.Point(219, 48);
            this.m_chkLoUneq.Name = "m_chkLoUneq";
            this.m_chkLoUneq.PaintSelection = false;
            this.m_chkLoUneq.Size = new System.Drawing.Size(91, 24);
            this.m_chkLoUneq.TabIndex = 8;
            this.m_chkLoUneq.Text = "TC-UNEQ-V";
            this.m_chkLoUneq.UseVisualStyleBackColor = false;
            // 
            // m_chkHoUneq
            // 
            this.m_chkHoUneq.AvsRegistrationName = "m_chkHoUneq";
            this.m_chkHoUneq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkHoUneq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkHoUneq.Location = new System.Drawing.Point(219, 20);
            this.m_chkHoUneq.Name = "m_chkHoUneq";
            this.m_chkHoUneq.PaintSelection = false;
            this.m_chkHoUneq.Size = new System.Drawing.Size(91, 24);
            this.m_chkHoUneq.TabIndex = 7;
            this.m_chkHoUneq.Text = "TC-UNEQ-P";
            this.m_chkHoUneq.UseVisualStyleBackColor = false;
            // 
            // m_chkTcmLo
            // 
            this.m_chkTcmLo.AvsRegistrationName = "m_chkTcmLo";
            this.m_chkTcmLo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkTcmLo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkTcmLo.Location = new System.Drawing.Point(165, 49);
            this.m_chkTcmLo.Name = "m_chkTcmLo";
            this.m_chkTcmLo.PaintSelection = false;
            this.m_chkTcmLo.Size = new System.Drawing.Size(54, 24);
            this.m_chkTcmLo.TabIndex = 6;
            this.m_chkTcmLo.Text = "Tcm";
            this.m_chkTcmLo.UseVisualStyleBackColor = false;
            // 
            // m_txtLoNumber
            // 
            this.m_txtLoNumber.AvsRegistrationName = "m_txtLoNumber";
            this.m_txtLoNumber.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtLoNumber.Location = new System.Drawing.Point(80, 49);
            this.m_txtLoNumber.Name = "m_txtLoNumber";
            this.m_txtLoNumber.Size = new System.Drawing.Size(79, 22);
            this.m_txtLoNumber.TabIndex = 5;
            this.m_txtLoNumber.Text = "7,4";
            this.m_txtLoNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_txtLoNumber.TextInputManager = null;
            // 
            // m_lblLoNumber
            // 
            this.m_lblLoNumber.AvsRegistrationName = "m_lblLoNumber";
            this.m_lblLoNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLoNumber.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLoNumber.Location = new System.Drawing.Point(3, 51);
            this.m_lblLoNumber.Name = "m_lblLoNumber";
            this.m_lblLoNumber.Size = new System.Drawing.Size(70, 15);
            this.m_lblLoNumber.TabIndex = 4;
            this.m_lblLoNumber.Text = "VT Number";
            this.m_lblLoNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_chkTcmHo
            // 
            this.m_chkTcmHo.AvsRegistrationName = "m_chkTcmHo";
            this.m_chkTcmHo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkTcmHo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkTcmHo.Location = new System.Drawing.Point(165, 20);
            this.m_chkTcmHo.Name = "m_chkTcmHo";
            this.m_chkTcmHo.PaintSelection = false;
            this.m_chkTcmHo.Size = new System.Drawing.Size(54, 24);
            this.m_chkTcmHo.TabIndex = 3;
            this.m_chkTcmHo.Text = "Tcm";
            this.m_chkTcmHo.UseVisualStyleBackColor = false;
            // 
            // m_lblHoTimeSlot
            // 
            this.m_lblHoTimeSlot.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.m_lblHoTimeSlot.AvsRegistrationName = "m_lblHoTimeSlot";
            this.m_lblHoTimeSlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblHoTimeSlot.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblHoTimeSlot.Location = new System.Drawing.Point(3, 19);
            this.m_lblHoTimeSlot.Name = "m_lblHoTimeSlot";
            this.m_lblHoTimeSlot.Size = new System.Drawing.Size(80, 23);
            this.m_lblHoTimeSlot.TabIndex = 2;
            this.m_lblHoTimeSlot.Text = "STS Timeslot";
            this.m_lblHoTimeSlot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // HopLopConfigAppControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_grbHoLo);
            this.Name = "HopLopConfigAppControl";
            this.Size = new System.Drawing.Size(327, 84);
            this.m_grbHoLo.ResumeLayout(false);
            this.m_grbHoLo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private XGroupBox m_grbHoLo;
        private XLabel m_lblHoTimeSlot;
        private XCheckBox m_chkTcmHo;
        private XCheckBox m_chkTcmLo;
        private XTextBox m_txtLoNumber;
        private XLabel m_lblLoNumber;
        private XCheckBox m_chkHoUneq;
        private XCheckBox m_chkLoUneq;
        private XTextBox m_txtHoTimeslot;
    }
}
