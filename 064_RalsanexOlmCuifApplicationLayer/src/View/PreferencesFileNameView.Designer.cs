namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    partial class PreferencesFileNameView
    {
        //  used to control events.
        //  checking whether or not mouse button has been selected.
        private bool isDirty;
        #region Designer generated code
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

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.xbtnDefault = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xlblFileNamePreview = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.gbxFileNamePreview = new System.Windows.Forms.GroupBox();
            this.xbtnDown = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.xbtnUp = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.navigableZone = new Ralsanex.Kernos.Windows.Controls.NavigableZone();
            this.dgridFileNameComponents = new XGridView();
            this.gbxFileNamePreview.SuspendLayout();
            this.navigableZone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgridFileNameComponents)).BeginInit();
            this.SuspendLayout();
            // 
            // xbtnDefault
            // 
            this.xbtnDefault.AvsRegistrationName = null;
            this.xbtnDefault.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xbtnDefault.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnDefault.Location = new System.Drawing.Point(259, 267);
            this.xbtnDefault.Name = "xbtnDefault";
            this.xbtnDefault.RepeatKeyboardClick = false;
            this.xbtnDefault.RepeatMouseClick = false;            
            this.xbtnDefault.Size = new System.Drawing.Size(212, 32);
            this.xbtnDefault.TabIndex = 2;
            this.xbtnDefault.Text = "Restore Factory Settings";    
            // 
            // xlblFileNamePreview
            // 
            this.xlblFileNamePreview.AutoEllipsis = true;
            this.xlblFileNamePreview.AvsRegistrationName = null;
            this.xlblFileNamePreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.xlblFileNamePreview.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xlblFileNamePreview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xlblFileNamePreview.Location = new System.Drawing.Point(5, 27);
            this.xlblFileNamePreview.Name = "xlblFileNamePreview";
            this.xlblFileNamePreview.Size = new System.Drawing.Size(444, 20);
            this.xlblFileNamePreview.TabIndex = 0; 
            // 
            // gbxFileNamePreview
            //            
            this.gbxFileNamePreview.Controls.Add(this.xlblFileNamePreview);
            this.gbxFileNamePreview.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxFileNamePreview.Location = new System.Drawing.Point(9, 121);
            this.gbxFileNamePreview.Name = "gbxFileNamePreview";
            this.gbxFileNamePreview.Size = new System.Drawing.Size(462, 64);
            this.gbxFileNamePreview.TabIndex = 3;
            this.gbxFileNamePreview.TabStop = false;
            this.gbxFileNamePreview.Text = "Preview";
            // 
            // xbtnDown
            // 
            this.xbtnDown.AvsRegistrationName = null;            
            this.xbtnDown.DisabledButtonImage = global::Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.ArrowDownDisabled;
            this.xbtnDown.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xbtnDown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnDown.Image = global::Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.ArrowDown;
            this.xbtnDown.Location = new System.Drawing.Point(213, 64);
            this.xbtnDown.Name = "xbtnDown";
            this.xbtnDown.RepeatKeyboardClick = false;
            this.xbtnDown.RepeatMouseClick = false;
            this.xbtnDown.Size = new System.Drawing.Size(53, 35);
            this.xbtnDown.TabIndex = 1;
            // 
            // xbtnUp
            // 
            this.xbtnUp.AvsRegistrationName = null;
            this.xbtnUp.DisabledButtonImage = global::Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.ArrowUpDisabled;
            this.xbtnUp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xbtnUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xbtnUp.Image = global::Ralsanex.Olm.Cuif.ApplicationLayer.Properties.Resources.ArrowUp;
            this.xbtnUp.Location = new System.Drawing.Point(213, 24);
            this.xbtnUp.Name = "xbtnUp";
            this.xbtnUp.RepeatKeyboardClick = false;
            this.xbtnUp.RepeatMouseClick = false;            
            this.xbtnUp.Size = new System.Drawing.Size(53, 35);
            this.xbtnUp.TabIndex = 0;
            // 
            // navigableZone
            // 
            this.navigableZone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.navigableZone.Controls.Add(this.dgridFileNameComponents);
            this.navigableZone.Controls.Add(this.gbxFileNamePreview);
            this.navigableZone.Controls.Add(this.xbtnDefault);
            this.navigableZone.Controls.Add(this.xbtnDown);
            this.navigableZone.Controls.Add(this.xbtnUp);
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
            this.navigableZone.TabIndex = 2;
            // 
            // dgridFileNameComponents
            // 
            this.dgridFileNameComponents.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgridFileNameComponents.BackgroundColor = System.Drawing.Color.White;
            this.dgridFileNameComponents.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgridFileNameComponents.Location = new System.Drawing.Point(10, 8);
            this.dgridFileNameComponents.Name = "dgridFileNameComponents";
            this.dgridFileNameComponents.RowHeadersVisible = false;            
            this.dgridFileNameComponents.Size = new System.Drawing.Size(197, 91);
            this.dgridFileNameComponents.TabIndex = 0;
            // 
            // PreferencesFileNameView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.navigableZone);
            this.Name = "PreferencesFileNameView";
            this.Size = new System.Drawing.Size(480, 305);            
            this.gbxFileNamePreview.ResumeLayout(false);
            this.navigableZone.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgridFileNameComponents)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        private System.Windows.Forms.GroupBox gbxFileNamePreview;
        private Ralsanex.Kernos.Windows.Controls.XLabel xlblFileNamePreview;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnDefault;
        private XGridView dgridFileNameComponents;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnDown;
        private Ralsanex.Kernos.Windows.Controls.XButton xbtnUp;
        private Ralsanex.Kernos.Windows.Controls.NavigableZone navigableZone;              
    }
}
