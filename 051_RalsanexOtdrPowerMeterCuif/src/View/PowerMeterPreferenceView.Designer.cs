using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Otdr.PowerMeter.Cuif.Presenter;
namespace Ralsanex.Otdr.PowerMeter.Cuif.View
{
    partial class PowerMeterPreferenceView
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
            this.xbtnRestoreDefault = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.xrbtnCWDMWavelengths = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.xrbtnPONWavelengths = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // xbtnRestoreDefault
            // 
            this.xbtnRestoreDefault.AvsRegistrationName = null;
            this.xbtnRestoreDefault.CausesValidation = false;
            this.xbtnRestoreDefault.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xbtnRestoreDefault.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnRestoreDefault.Location = new System.Drawing.Point(259, 267);
            this.xbtnRestoreDefault.Name = "xbtnRestoreDefault";
            this.xbtnRestoreDefault.RepeatKeyboardClick = false;
            this.xbtnRestoreDefault.RepeatMouseClick = false;
            this.xbtnRestoreDefault.Size = new System.Drawing.Size(212, 32);
            this.xbtnRestoreDefault.TabIndex = 2;
            this.xbtnRestoreDefault.Text = "[Restore Factory Settings]";
            this.xbtnRestoreDefault.UseVisualStyleBackColor = true;
            // 
            // navigableZone
            // 
            this.navigableZone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.navigableZone.Controls.Add(this.xrbtnCWDMWavelengths);
            this.navigableZone.Controls.Add(this.xrbtnPONWavelengths);
            this.navigableZone.Controls.Add(this.xbtnRestoreDefault);
            this.navigableZone.DisableProcessDialogKey = false;
            this.navigableZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            this.navigableZone.Location = new System.Drawing.Point(0, 0);
            this.navigableZone.Name = "navigableZone";
            this.navigableZone.Size = new System.Drawing.Size(480, 305);
            this.navigableZone.SupportDownKeyNavigation = true;
            this.navigableZone.SupportLeftKeyNavigation = true;
            this.navigableZone.SupportRightKeyNavigation = true;
            this.navigableZone.SupportUpKeyNavigation = true;
            this.navigableZone.TabIndex = 0;
            // 
            // xrbtnCWDMWavelengths
            // 
            this.xrbtnCWDMWavelengths.AvsRegistrationName = null;
            this.xrbtnCWDMWavelengths.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xrbtnCWDMWavelengths.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrbtnCWDMWavelengths.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xrbtnCWDMWavelengths.Location = new System.Drawing.Point(6, 62);
            this.xrbtnCWDMWavelengths.Name = "xrbtnCWDMWavelengths";
            this.xrbtnCWDMWavelengths.Size = new System.Drawing.Size(185, 20);
            this.xrbtnCWDMWavelengths.TabIndex = 4;
            this.xrbtnCWDMWavelengths.TabStop = true;
            this.xrbtnCWDMWavelengths.Text = "[CWDM]";
            this.xrbtnCWDMWavelengths.UseVisualStyleBackColor = true;
            // 
            // xrbtnPONWavelengths
            // 
            this.xrbtnPONWavelengths.AvsRegistrationName = null;
            this.xrbtnPONWavelengths.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xrbtnPONWavelengths.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xrbtnPONWavelengths.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xrbtnPONWavelengths.Location = new System.Drawing.Point(6, 20);
            this.xrbtnPONWavelengths.Name = "xrbtnPONWavelengths";
            this.xrbtnPONWavelengths.Size = new System.Drawing.Size(185, 20);
            this.xrbtnPONWavelengths.TabIndex = 3;
            this.xrbtnPONWavelengths.TabStop = true;
            this.xrbtnPONWavelengths.Text = "[FTTx/PON]";
            this.xrbtnPONWavelengths.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.xrbtnPONWavelengths.UseVisualStyleBackColor = true;
            // 
            // PowerMeterPreferenceView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigableZone);
            this.Name = "PowerMeterPreferenceView";
            this.Size = new System.Drawing.Size(480, 305);
            this.navigableZone.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private XButton xbtnRestoreDefault;
        private NavigableZone navigableZone;
        private XRadioButton xrbtnPONWavelengths;
        private XRadioButton xrbtnCWDMWavelengths;
    }
}
