namespace Ralsanex.FastReporter.Common.UI.Controls.JobValidator
{
    partial class JobValidatorFieldControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobValidatorFieldControl));
            this.command1 = new DevComponents.DotNetBar.Command(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBoxControlName = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelControlName = new DevComponents.DotNetBar.LabelX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelUnitControl = new DevComponents.DotNetBar.LabelX();
            this.comboBoxJobControl = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelRequiredFieldControl = new DevComponents.DotNetBar.LabelX();
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // command1
            // 
            this.command1.Name = "command1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.checkBoxControlName);
            this.panel2.Controls.Add(this.labelControlName);
            this.panel2.Name = "panel2";
            // 
            // checkBoxControlName
            // 
            this.checkBoxControlName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxControlName.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.checkBoxControlName.BackgroundStyle.TextColor = System.Drawing.Color.Black;
            this.checkBoxControlName.BackgroundStyle.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            resources.ApplyResources(this.checkBoxControlName, "checkBoxControlName");
            this.checkBoxControlName.Name = "checkBoxControlName";
            this.checkBoxControlName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxControlName.TextColor = System.Drawing.Color.Black;
            this.checkBoxControlName.CheckedChanged += new System.EventHandler(this.checkBoxControlName_CheckedChanged);
            // 
            // labelControlName
            // 
            this.labelControlName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelControlName.BackgroundStyle.TextColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelControlName, "labelControlName");
            this.labelControlName.Name = "labelControlName";
            this.labelControlName.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.labelUnitControl);
            this.panel1.Controls.Add(this.comboBoxJobControl);
            this.panel1.Controls.Add(this.labelRequiredFieldControl);
            this.panel1.Name = "panel1";
            // 
            // labelUnitControl
            // 
            this.labelUnitControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelUnitControl, "labelUnitControl");
            this.labelUnitControl.Name = "labelUnitControl";
            this.labelUnitControl.PaddingLeft = 2;
            this.labelUnitControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // comboBoxJobControl
            // 
            this.comboBoxJobControl.DisplayMember = "Text";
            resources.ApplyResources(this.comboBoxJobControl, "comboBoxJobControl");
            this.comboBoxJobControl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxJobControl.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.comboBoxJobControl.ForeColor = System.Drawing.Color.Black;
            this.comboBoxJobControl.FormattingEnabled = true;
            this.comboBoxJobControl.Name = "comboBoxJobControl";
            this.comboBoxJobControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxJobControl.DropDown += new System.EventHandler(this.comboBoxJobControl_DropDown);
            this.comboBoxJobControl.SelectedIndexChanged += new System.EventHandler(this.comboBoxJobControl_SelectedIndexChanged);
            this.comboBoxJobControl.TextChanged += new System.EventHandler(this.comboBoxJobControl_TextChanged);
            this.comboBoxJobControl.Enter += new System.EventHandler(this.comboBoxJobControl_Enter);
            this.comboBoxJobControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxJobControl_KeyDown);
            this.comboBoxJobControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxJobControl_KeyPress);
            this.comboBoxJobControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBoxJobControl_KeyUp);
            this.comboBoxJobControl.Leave += new System.EventHandler(this.comboBoxJobControl_Leave);
            this.comboBoxJobControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxJobControl_MouseClick);
            this.comboBoxJobControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxJobControl_MouseDoubleClick);
            this.comboBoxJobControl.MouseHover += new System.EventHandler(this.comboBoxJobControl_MouseHover);
            this.comboBoxJobControl.Resize += new System.EventHandler(this.comboBoxJobControl_Resize);
            this.comboBoxJobControl.Validating += new System.ComponentModel.CancelEventHandler(this.comboBoxJobControl_Validating);
            this.comboBoxJobControl.Validated += new System.EventHandler(this.comboBoxJobControl_Validated);
            // 
            // labelRequiredFieldControl
            // 
            this.labelRequiredFieldControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelRequiredFieldControl, "labelRequiredFieldControl");
            this.labelRequiredFieldControl.Name = "labelRequiredFieldControl";
            this.labelRequiredFieldControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // superTooltip
            // 
            resources.ApplyResources(this.superTooltip, "superTooltip");
            this.superTooltip.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // JobValidatorFieldControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "JobValidatorFieldControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.Command command1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxControlName;
        private DevComponents.DotNetBar.LabelX labelControlName;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.LabelX labelUnitControl;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxJobControl;
        private DevComponents.DotNetBar.LabelX labelRequiredFieldControl;
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
    }
}
