namespace Ralsanex.FastReporter.PPMPlug350.UI.PPMConfigurationControl
{
    partial class PpmStandardControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PpmStandardControl));
            this.cmbClass = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblClass = new DevComponents.DotNetBar.LabelX();
            this.lblBitRate = new DevComponents.DotNetBar.LabelX();
            this.cmbBitRate = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblParticularity = new DevComponents.DotNetBar.LabelX();
            this.cmbParticularity = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.SuspendLayout();
            // 
            // cmbClass
            // 
            this.cmbClass.DisplayMember = "Text";
            this.cmbClass.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass.ForeColor = System.Drawing.Color.Black;
            this.cmbClass.FormattingEnabled = true;
            resources.ApplyResources(this.cmbClass, "cmbClass");
            this.cmbClass.Name = "cmbClass";
            this.cmbClass.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbClass.SelectedIndexChanged += new System.EventHandler(this.cmbClass_SelectedIndexChanged);
            this.cmbClass.MouseHover += new System.EventHandler(this.cmb_MouseHover);
            // 
            // lblClass
            // 
            this.lblClass.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblClass, "lblClass");
            this.lblClass.Name = "lblClass";
            // 
            // lblBitRate
            // 
            this.lblBitRate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblBitRate, "lblBitRate");
            this.lblBitRate.Name = "lblBitRate";
            // 
            // cmbBitRate
            // 
            this.cmbBitRate.DisplayMember = "Text";
            this.cmbBitRate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBitRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBitRate.ForeColor = System.Drawing.Color.Black;
            this.cmbBitRate.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBitRate, "cmbBitRate");
            this.cmbBitRate.Name = "cmbBitRate";
            this.cmbBitRate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbBitRate.SelectedIndexChanged += new System.EventHandler(this.cmbBitRate_SelectedIndexChanged);
            this.cmbBitRate.MouseHover += new System.EventHandler(this.cmb_MouseHover);
            // 
            // lblParticularity
            // 
            this.lblParticularity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblParticularity, "lblParticularity");
            this.lblParticularity.Name = "lblParticularity";
            // 
            // cmbParticularity
            // 
            this.cmbParticularity.DisplayMember = "Text";
            this.cmbParticularity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbParticularity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParticularity.ForeColor = System.Drawing.Color.Black;
            this.cmbParticularity.FormattingEnabled = true;
            resources.ApplyResources(this.cmbParticularity, "cmbParticularity");
            this.cmbParticularity.Name = "cmbParticularity";
            this.cmbParticularity.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbParticularity.SelectedIndexChanged += new System.EventHandler(this.cmbParticularity_SelectedIndexChanged);
            this.cmbParticularity.MouseHover += new System.EventHandler(this.cmb_MouseHover);
            // 
            // superTooltip1
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "YOUR-LICENSE-KEY";
            // 
            // PpmStandardControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblParticularity);
            this.Controls.Add(this.cmbParticularity);
            this.Controls.Add(this.lblBitRate);
            this.Controls.Add(this.cmbBitRate);
            this.Controls.Add(this.lblClass);
            this.Controls.Add(this.cmbClass);
            this.Name = "PpmStandardControl";
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbClass;
        private DevComponents.DotNetBar.LabelX lblClass;
        private DevComponents.DotNetBar.LabelX lblBitRate;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbBitRate;
        private DevComponents.DotNetBar.LabelX lblParticularity;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbParticularity;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
    }
}
