/*
 * Designer layout of the license dialog: a read-only rich text box and a close button returning
 * DialogResult.OK, inside a navigable zone that fills the form and is driven by a zone activation
 * manager.
 */
namespace Ralsanex.Protocol.Application.Core
{
    partial class LicenseAgreementForm
    {
        #region Form Designer Fields
        /// <summary>
        /// Owns the zone activation manager and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Form Designer Methods
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_navigableZone = new Kernos.Windows.Controls.NavigableZone();
            this.m_txtText = new System.Windows.Forms.RichTextBox();
            this.m_btnClose = new Kernos.Windows.Controls.XButton();
            this.m_zoneActivationManager = new Kernos.Windows.Controls.ZoneActivationManager(this.components);
            this.m_navigableZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_navigableZone
            // 
            this.m_navigableZone.Controls.Add(this.m_txtText);
            this.m_navigableZone.Controls.Add(this.m_btnClose);
            this.m_navigableZone.DisableProcessDialogKey = false;
            this.m_navigableZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_navigableZone.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(211)))), ((int)(((byte)(147)))));
            this.m_navigableZone.Location = new System.Drawing.Point(0, 0);
            this.m_navigableZone.Name = "m_navigableZone";
            this.m_navigableZone.Size = new System.Drawing.Size(622, 416);
            this.m_navigableZone.SupportDownKeyNavigation = true;
            this.m_navigableZone.SupportLeftKeyNavigation = true;
            this.m_navigableZone.SupportRightKeyNavigation = true;
            this.m_navigableZone.SupportUpKeyNavigation = true;
            this.m_navigableZone.TabIndex = 23;
            this.m_navigableZone.ZoneActivationManager = this.m_zoneActivationManager;
            this.m_navigableZone.ZoneNavigationEnabled = true;
            // 
            // m_txtText
            // 
            this.m_txtText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtText.Location = new System.Drawing.Point(12, 12);
            this.m_txtText.Name = "m_txtText";
            this.m_txtText.ReadOnly = true;
            this.m_txtText.Size = new System.Drawing.Size(598, 360);
            this.m_txtText.TabIndex = 3;
            this.m_txtText.Text = "";
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnClose.AnimationColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(224)))), ((int)(((byte)(166)))));
            this.m_btnClose.AnimationFrameDuration = 100;
            this.m_btnClose.AnimationOnClick = false;
            this.m_btnClose.AvsRegistrationName = "m_btnClose";
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnClose.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnClose.Location = new System.Drawing.Point(529, 381);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.NumberOfAnimationFrames = 10;
            this.m_btnClose.RepeatKeyboardClick = false;
            this.m_btnClose.RepeatMouseClick = false;
            this.m_btnClose.Size = new System.Drawing.Size(81, 32);
            this.m_btnClose.TabIndex = 2;
            this.m_btnClose.Text = "[Close]";
            this.m_btnClose.UseVisualStyleBackColor = true;
            // 
            // m_zoneActivationManager
            // 
            this.m_zoneActivationManager.Enabled = true;
            this.m_zoneActivationManager.ParentForm = this;
            // 
            // LicenseAgreementForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.ClientSize = new System.Drawing.Size(622, 416);
            this.Controls.Add(this.m_navigableZone);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseAgreementForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.m_navigableZone.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Fields Declaration
        private Kernos.Windows.Controls.XButton m_btnClose;
        private System.Windows.Forms.RichTextBox m_txtText;
        private Kernos.Windows.Controls.NavigableZone m_navigableZone;
        private Kernos.Windows.Controls.ZoneActivationManager m_zoneActivationManager;
        #endregion
    }
}
