namespace Ralsanex.FastReporter.PPMPlug350.UI.PPMConfigurationControl
{
    partial class UserDefinedStandardControl
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDefinedStandardControl));
            radStandard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            radUserDefined = new DevComponents.DotNetBar.Controls.CheckBoxX();
            grpDownStreamThreshold = new DevComponents.DotNetBar.Controls.GroupPanel();
            userDefineDownstreamLossThreshold = new UserDefinedStandards(false, true);
            userDefineDownstreamPowerThreshold = new UserDefinedStandards(true, true);
            grpStandard = new DevComponents.DotNetBar.Controls.GroupPanel();
            ppmStandardControl1 = new PpmStandardControl();
            grpUpStreamThreshold = new DevComponents.DotNetBar.Controls.GroupPanel();
            userDefineUpstreamPowerThreshold = new UserDefinedStandards(true, false);
            btnResetThresholds = new DevComponents.DotNetBar.ButtonX();
            cmbWavelegth = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            lblWavelegth = new DevComponents.DotNetBar.LabelX();
            grpDownStreamThreshold.SuspendLayout();
            grpStandard.SuspendLayout();
            grpUpStreamThreshold.SuspendLayout();
            SuspendLayout();
            // radStandard
            radStandard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            radStandard.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            radStandard.Checked = true;
            radStandard.CheckState = System.Windows.Forms.CheckState.Checked;
            radStandard.CheckValue = "Y";
            resources.ApplyResources(radStandard, "radStandard");
            radStandard.Name = "radStandard";
            radStandard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            radStandard.CheckedChanged += radStandard_CheckedChanged;
            // radUserDefined
            radUserDefined.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            radUserDefined.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(radUserDefined, "radUserDefined");
            radUserDefined.Name = "radUserDefined";
            radUserDefined.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            radUserDefined.CheckedChanged += radUserDefined_CheckedChanged;
            // grpDownStreamThreshold
            grpDownStreamThreshold.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            grpDownStreamThreshold.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            grpDownStreamThreshold.Style.BackColorGradientAngle = 90;
            grpDownStreamThreshold.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grpDownStreamThreshold.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpDownStreamThreshold.Style.BorderBottomWidth = 1;
            grpDownStreamThreshold.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grpDownStreamThreshold.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpDownStreamThreshold.Style.BorderLeftWidth = 1;
            grpDownStreamThreshold.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpDownStreamThreshold.Style.BorderRightWidth = 1;
            grpDownStreamThreshold.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpDownStreamThreshold.Style.BorderTopWidth = 1;
            grpDownStreamThreshold.Style.CornerDiameter = 4;
            grpDownStreamThreshold.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grpDownStreamThreshold.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            grpDownStreamThreshold.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            grpDownStreamThreshold.CanvasColor = System.Drawing.SystemColors.Control;
            grpDownStreamThreshold.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            grpDownStreamThreshold.Controls.Add(cmbWavelegth);
            grpDownStreamThreshold.Controls.Add(lblWavelegth);
            grpDownStreamThreshold.Controls.Add(userDefineDownstreamLossThreshold);
            grpDownStreamThreshold.Controls.Add(userDefineDownstreamPowerThreshold);
            grpDownStreamThreshold.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(grpDownStreamThreshold, "grpDownStreamThreshold");
            grpDownStreamThreshold.Name = "grpDownStreamThreshold";
            grpDownStreamThreshold.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpDownStreamThreshold.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // grpStandard
            grpStandard.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            grpStandard.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            grpStandard.Style.BackColorGradientAngle = 90;
            grpStandard.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grpStandard.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpStandard.Style.BorderBottomWidth = 1;
            grpStandard.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grpStandard.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpStandard.Style.BorderLeftWidth = 1;
            grpStandard.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpStandard.Style.BorderRightWidth = 1;
            grpStandard.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpStandard.Style.BorderTopWidth = 1;
            grpStandard.Style.CornerDiameter = 4;
            grpStandard.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grpStandard.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            grpStandard.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            grpStandard.CanvasColor = System.Drawing.SystemColors.Control;
            grpStandard.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            grpStandard.Controls.Add(ppmStandardControl1);
            grpStandard.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(grpStandard, "grpStandard");
            grpStandard.Name = "grpStandard";
            grpStandard.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpStandard.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // grpUpStreamThreshold
            grpUpStreamThreshold.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            grpUpStreamThreshold.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            grpUpStreamThreshold.Style.BackColorGradientAngle = 90;
            grpUpStreamThreshold.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            grpUpStreamThreshold.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpUpStreamThreshold.Style.BorderBottomWidth = 1;
            grpUpStreamThreshold.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            grpUpStreamThreshold.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpUpStreamThreshold.Style.BorderLeftWidth = 1;
            grpUpStreamThreshold.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpUpStreamThreshold.Style.BorderRightWidth = 1;
            grpUpStreamThreshold.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            grpUpStreamThreshold.Style.BorderTopWidth = 1;
            grpUpStreamThreshold.Style.CornerDiameter = 4;
            grpUpStreamThreshold.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            grpUpStreamThreshold.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            grpUpStreamThreshold.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            grpUpStreamThreshold.CanvasColor = System.Drawing.SystemColors.Control;
            grpUpStreamThreshold.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            grpUpStreamThreshold.Controls.Add(userDefineUpstreamPowerThreshold);
            grpUpStreamThreshold.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(grpUpStreamThreshold, "grpUpStreamThreshold");
            grpUpStreamThreshold.Name = "grpUpStreamThreshold";
            grpUpStreamThreshold.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            grpUpStreamThreshold.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // btnResetThresholds
            btnResetThresholds.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            btnResetThresholds.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(btnResetThresholds, "btnResetThresholds");
            btnResetThresholds.Name = "btnResetThresholds";
            btnResetThresholds.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            btnResetThresholds.Click += btnResetThresholds_Click;
            // userDefineUpstreamPowerThreshold
            userDefineUpstreamPowerThreshold.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(userDefineUpstreamPowerThreshold, "userDefineUpstreamPowerThreshold");
            userDefineUpstreamPowerThreshold.Name = "userDefineUpstreamPowerThreshold";
            userDefineUpstreamPowerThreshold.Thresholds = null;
            // ppmStandardControl1
            ppmStandardControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(ppmStandardControl1, "ppmStandardControl1");
            ppmStandardControl1.Name = "ppmStandardControl1";
            ppmStandardControl1.SelectedBitRate = null;
            ppmStandardControl1.SelectedClass = null;
            ppmStandardControl1.SelectedParticularity = null;
            ppmStandardControl1.SelectedStandard = Ralsanex.Ppm.Data.LayerStandard.Custom;
            ppmStandardControl1.StandardFullName = null;
            // userDefineDownstreamLossThreshold
            userDefineDownstreamLossThreshold.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(userDefineDownstreamLossThreshold, "userDefineDownstreamLossThreshold");
            userDefineDownstreamLossThreshold.Name = "userDefineDownstreamLossThreshold";
            userDefineDownstreamLossThreshold.Thresholds = null;
            // userDefineDownstreamPowerThreshold
            userDefineDownstreamPowerThreshold.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(userDefineDownstreamPowerThreshold, "userDefineDownstreamPowerThreshold");
            userDefineDownstreamPowerThreshold.Name = "userDefineDownstreamPowerThreshold";
            userDefineDownstreamPowerThreshold.Thresholds = null;
            // cmbWavelegth
            cmbWavelegth.DisplayMember = "Text";
            cmbWavelegth.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cmbWavelegth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbWavelegth.FormattingEnabled = true;
            resources.ApplyResources(cmbWavelegth, "cmbWavelegth");
            cmbWavelegth.Name = "cmbWavelegth";
            cmbWavelegth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            cmbWavelegth.SelectedIndexChanged += cmbWavelegth_SelectedIndexChanged;
            // lblWavelegth
            resources.ApplyResources(lblWavelegth, "lblWavelegth");
            lblWavelegth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblWavelegth.Name = "lblWavelegth";
            // UserDefinedStandardControl
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(btnResetThresholds);
            Controls.Add(grpUpStreamThreshold);
            Controls.Add(grpStandard);
            Controls.Add(grpDownStreamThreshold);
            Controls.Add(radUserDefined);
            Controls.Add(radStandard);
            Name = "UserDefinedStandardControl";
            grpDownStreamThreshold.ResumeLayout(false);
            grpDownStreamThreshold.PerformLayout();
            grpStandard.ResumeLayout(false);
            grpUpStreamThreshold.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private DevComponents.DotNetBar.Controls.CheckBoxX radStandard;
        private DevComponents.DotNetBar.Controls.CheckBoxX radUserDefined;
        private DevComponents.DotNetBar.Controls.GroupPanel grpDownStreamThreshold;
        internal UserDefinedStandards userDefineDownstreamLossThreshold;
        internal UserDefinedStandards userDefineDownstreamPowerThreshold;
        private DevComponents.DotNetBar.Controls.GroupPanel grpStandard;
        private PpmStandardControl ppmStandardControl1;
        private DevComponents.DotNetBar.Controls.GroupPanel grpUpStreamThreshold;
        internal UserDefinedStandards userDefineUpstreamPowerThreshold;
        private DevComponents.DotNetBar.ButtonX btnResetThresholds;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx cmbWavelegth;
        private DevComponents.DotNetBar.LabelX lblWavelegth;
    }
}
