namespace Ralsanex.FastReporter.Common.UI.Controls.CustomDropDown
{
    partial class CustomDropDown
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomDropDown));
            this.displayTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.itemPanel1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.visualClueLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // displayTextBox
            // 
            this.displayTextBox.Border.Class = "TextBoxBorder";
            this.displayTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.displayTextBox, "displayTextBox");
            this.displayTextBox.Name = "displayTextBox";
            this.displayTextBox.PreventEnterBeep = true;
            this.displayTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.displayTextBox_KeyDown);
            this.displayTextBox.MouseHover += new System.EventHandler(this.displayTextBox_MouseHover);
            this.displayTextBox.Validated += new System.EventHandler(this.displayTextBox_Validated);
            //
            // superTooltip1 
            // 
            resources.ApplyResources(this.superTooltip1, "superTooltip1");
            this.superTooltip1.LicenseKey = "YOUR-LICENSE-KEY";
            // 
            // itemPanel1
            // 
            this.itemPanel1.DisplayMember = "Text";
            this.itemPanel1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.itemPanel1.FormattingEnabled = true;
            resources.ApplyResources(this.itemPanel1, "itemPanel1");
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.itemPanel1.SelectedIndexChanged += new System.EventHandler(this.itemPanel1_SelectedIndexChanged);
            // 
            // visualClueLabel 
            // 
            resources.ApplyResources(this.visualClueLabel, "visualClueLabel");
            this.visualClueLabel.Name = "visualClueLabel";
            // 
            // CustomDropDown
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.visualClueLabel);
            this.Controls.Add(this.displayTextBox);
            this.Controls.Add(this.itemPanel1);
            this.Name = "CustomDropDown";
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.TextBoxX displayTextBox;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx itemPanel1;
        private System.Windows.Forms.Label visualClueLabel;
    }
}
