namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public sealed partial class BidirectionalForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BidirectionalForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbBox_Separatingcharacter = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.rbtnAutoNaming = new System.Windows.Forms.RadioButton();
            this.rdb_Identifier = new System.Windows.Forms.RadioButton();
            this.rbtnBToAFileName = new System.Windows.Forms.RadioButton();
            this.rbtnAToBFileName = new System.Windows.Forms.RadioButton();
            this.txtSuffix = new System.Windows.Forms.TextBox();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.lbl_Suffix = new System.Windows.Forms.Label();
            this.lbl_Prefix = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbtnCopyBToADocumentation = new System.Windows.Forms.RadioButton();
            this.rbtnCopyAToBDocumentation = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkboxKeepOriginal = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtFilePath
            // 
            resources.ApplyResources(this.txtFilePath, "txtFilePath");
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            // 
            // btnSelectFolder
            // 
            resources.ApplyResources(this.btnSelectFolder, "btnSelectFolder");
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.selectFolder_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbBox_Separatingcharacter);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.rbtnAutoNaming);
            this.groupBox1.Controls.Add(this.rdb_Identifier);
            this.groupBox1.Controls.Add(this.rbtnBToAFileName);
            this.groupBox1.Controls.Add(this.rbtnAToBFileName);
            this.groupBox1.Controls.Add(this.txtSuffix);
            this.groupBox1.Controls.Add(this.txtPrefix);
            this.groupBox1.Controls.Add(this.lbl_Suffix);
            this.groupBox1.Controls.Add(this.lbl_Prefix);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmbBox_Separatingcharacter
            // 
            this.cmbBox_Separatingcharacter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbBox_Separatingcharacter, "cmbBox_Separatingcharacter");
            this.cmbBox_Separatingcharacter.FormattingEnabled = true;
            this.cmbBox_Separatingcharacter.Name = "cmbBox_Separatingcharacter";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // rbtnAutoNaming
            // 
            resources.ApplyResources(this.rbtnAutoNaming, "rbtnAutoNaming");
            this.rbtnAutoNaming.Name = "rbtnAutoNaming";
            this.rbtnAutoNaming.TabStop = true;
            this.rbtnAutoNaming.UseVisualStyleBackColor = true;
            this.rbtnAutoNaming.CheckedChanged += new System.EventHandler(this.fileNameOption_CheckedChanged);
            // 
            // rdb_Identifier
            // 
            resources.ApplyResources(this.rdb_Identifier, "rdb_Identifier");
            this.rdb_Identifier.Name = "rdb_Identifier";
            this.rdb_Identifier.TabStop = true;
            this.rdb_Identifier.UseVisualStyleBackColor = true;
            this.rdb_Identifier.CheckedChanged += new System.EventHandler(this.fileNameOption_CheckedChanged);
            // 
            // rbtnBToAFileName
            // 
            resources.ApplyResources(this.rbtnBToAFileName, "rbtnBToAFileName");
            this.rbtnBToAFileName.Name = "rbtnBToAFileName";
            this.rbtnBToAFileName.TabStop = true;
            this.rbtnBToAFileName.UseVisualStyleBackColor = true;
            this.rbtnBToAFileName.CheckedChanged += new System.EventHandler(this.fileNameOption_CheckedChanged);
            // 
            // rbtnAToBFileName
            // 
            resources.ApplyResources(this.rbtnAToBFileName, "rbtnAToBFileName");
            this.rbtnAToBFileName.Name = "rbtnAToBFileName";
            this.rbtnAToBFileName.TabStop = true;
            this.rbtnAToBFileName.UseVisualStyleBackColor = true;
            this.rbtnAToBFileName.CheckedChanged += new System.EventHandler(this.fileNameOption_CheckedChanged);
            // 
            // txtSuffix
            // 
            resources.ApplyResources(this.txtSuffix, "txtSuffix");
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Enter += new System.EventHandler(this.txtSuffix_Enter);
            this.txtSuffix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuffix_KeyPress);
            this.txtSuffix.Leave += new System.EventHandler(this.txtSuffix_Leave);
            // 
            // txtPrefix
            // 
            resources.ApplyResources(this.txtPrefix, "txtPrefix");
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrefix_KeyPress);
            this.txtPrefix.Leave += new System.EventHandler(this.txtPrefix_Leave);
            // 
            // lbl_Suffix
            // 
            resources.ApplyResources(this.lbl_Suffix, "lbl_Suffix");
            this.lbl_Suffix.Name = "lbl_Suffix";
            // 
            // lbl_Prefix
            // 
            resources.ApplyResources(this.lbl_Prefix, "lbl_Prefix");
            this.lbl_Prefix.Name = "lbl_Prefix";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbtnCopyBToADocumentation);
            this.groupBox2.Controls.Add(this.rbtnCopyAToBDocumentation);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rbtnCopyBToADocumentation
            // 
            resources.ApplyResources(this.rbtnCopyBToADocumentation, "rbtnCopyBToADocumentation");
            this.rbtnCopyBToADocumentation.Name = "rbtnCopyBToADocumentation";
            this.rbtnCopyBToADocumentation.TabStop = true;
            this.rbtnCopyBToADocumentation.UseVisualStyleBackColor = true;
            // 
            // rbtnCopyAToBDocumentation
            // 
            resources.ApplyResources(this.rbtnCopyAToBDocumentation, "rbtnCopyAToBDocumentation");
            this.rbtnCopyAToBDocumentation.Name = "rbtnCopyAToBDocumentation";
            this.rbtnCopyAToBDocumentation.TabStop = true;
            this.rbtnCopyAToBDocumentation.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // chkboxKeepOriginal
            // 
            resources.ApplyResources(this.chkboxKeepOriginal, "chkboxKeepOriginal");
            this.chkboxKeepOriginal.Name = "chkboxKeepOriginal";
            this.chkboxKeepOriginal.UseVisualStyleBackColor = true;
            // 
            // BidirectionalForm
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkboxKeepOriginal);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSelectFolder);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BidirectionalForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnSelectFolder;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label lbl_Suffix;
        private System.Windows.Forms.Label lbl_Prefix;
        private System.Windows.Forms.RadioButton rbtnAutoNaming;
        private System.Windows.Forms.RadioButton rdb_Identifier;
        private System.Windows.Forms.RadioButton rbtnBToAFileName;
        private System.Windows.Forms.RadioButton rbtnAToBFileName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbBox_Separatingcharacter;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbtnCopyBToADocumentation;
        private System.Windows.Forms.RadioButton rbtnCopyAToBDocumentation;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkboxKeepOriginal;
    }
}
