using Ralsanex.FastReporter.Common.Properties;
namespace Ralsanex.FastReporter.Common.UI.Controls.SmartTemplateControl
{
    partial class SmartTemplateControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartTemplateControl));
            this.chkboxSmartTemplateEventOccurences = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel = new System.Windows.Forms.Panel();
            this.btnDefault = new System.Windows.Forms.Button();
            this.lblDelete = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            this.txtDeleteEvent = new System.Windows.Forms.TextBox();
            this.txtAddEvent = new System.Windows.Forms.TextBox();
            this.chkDeleteEventParameter = new System.Windows.Forms.CheckBox();
            this.chkInsertEventParameter = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkboxSmartTemplateEventOccurences
            // 
            resources.ApplyResources(this.chkboxSmartTemplateEventOccurences, "chkboxSmartTemplateEventOccurences");
            this.chkboxSmartTemplateEventOccurences.Name = "chkboxSmartTemplateEventOccurences";
            this.chkboxSmartTemplateEventOccurences.UseVisualStyleBackColor = true;
            this.chkboxSmartTemplateEventOccurences.CheckStateChanged += new System.EventHandler(this.chkboxSmartTemplateEventOccurences_CheckStateChanged);
            this.chkboxSmartTemplateEventOccurences.EnabledChanged += new System.EventHandler(this.chkboxSmartTemplateEventOccurences_EnabledChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.panel);
            this.groupBox1.Controls.Add(this.chkboxSmartTemplateEventOccurences);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "panel");
            this.panel.Controls.Add(this.btnDefault);
            this.panel.Controls.Add(this.lblDelete);
            this.panel.Controls.Add(this.lblAdd);
            this.panel.Controls.Add(this.txtDeleteEvent);
            this.panel.Controls.Add(this.txtAddEvent);
            this.panel.Controls.Add(this.chkDeleteEventParameter);
            this.panel.Controls.Add(this.chkInsertEventParameter);
            this.panel.Name = "panel";
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // lblDelete
            // 
            resources.ApplyResources(this.lblDelete, "lblDelete");
            this.lblDelete.Name = "lblDelete";
            // 
            // lblAdd
            // 
            resources.ApplyResources(this.lblAdd, "lblAdd");
            this.lblAdd.Name = "lblAdd";
            // 
            // txtDeleteEvent
            // 
            resources.ApplyResources(this.txtDeleteEvent, "txtDeleteEvent");
            this.txtDeleteEvent.BackColor = System.Drawing.Color.White;
            this.txtDeleteEvent.Name = "txtDeleteEvent";
            this.txtDeleteEvent.TextChanged += new System.EventHandler(this.TxtEventOccurencesTextChanged);
            this.txtDeleteEvent.Enter += new System.EventHandler(this.txtDeleteEvent_Enter);
            this.txtDeleteEvent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.smartTextBox_KeyPress);
            this.txtDeleteEvent.Leave += new System.EventHandler(this.txtDeleteEvent_Leave);
            // 
            // txtAddEvent
            // 
            resources.ApplyResources(this.txtAddEvent, "txtAddEvent");
            this.txtAddEvent.BackColor = System.Drawing.Color.White;
            this.txtAddEvent.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAddEvent.Name = "txtAddEvent";
            this.txtAddEvent.TextChanged += new System.EventHandler(this.TxtEventOccurencesTextChanged);
            this.txtAddEvent.Enter += new System.EventHandler(this.txtAddEvent_Enter);
            this.txtAddEvent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.smartTextBox_KeyPress);
            this.txtAddEvent.Leave += new System.EventHandler(this.txtAddEvent_Leave);
            // 
            // chkDeleteEventParameter
            // 
            resources.ApplyResources(this.chkDeleteEventParameter, "chkDeleteEventParameter");
            this.chkDeleteEventParameter.Checked = true;
            this.chkDeleteEventParameter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDeleteEventParameter.Name = "chkDeleteEventParameter";
            this.chkDeleteEventParameter.UseVisualStyleBackColor = true;
            this.chkDeleteEventParameter.CheckStateChanged += new System.EventHandler(this.chkDeleteEventParameter_CheckStateChanged);
            this.chkDeleteEventParameter.EnabledChanged += new System.EventHandler(this.chkDeleteEventParameter_EnabledChanged);
            // 
            // chkInsertEventParameter
            // 
            resources.ApplyResources(this.chkInsertEventParameter, "chkInsertEventParameter");
            this.chkInsertEventParameter.Checked = true;
            this.chkInsertEventParameter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInsertEventParameter.Name = "chkInsertEventParameter";
            this.chkInsertEventParameter.UseVisualStyleBackColor = true;
            this.chkInsertEventParameter.CheckStateChanged += new System.EventHandler(this.chkInsertEventParameter_CheckStateChanged);
            this.chkInsertEventParameter.EnabledChanged += new System.EventHandler(this.chkInsertEventParameter_EnabledChanged);
            // 
            // SmartTemplateControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.Name = "SmartTemplateControl";
            resources.ApplyResources(this, "$this");
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.CheckBox chkboxSmartTemplateEventOccurences;
        private System.Windows.Forms.Panel panel;
        public System.Windows.Forms.TextBox txtDeleteEvent;
        public System.Windows.Forms.TextBox txtAddEvent;
        public System.Windows.Forms.CheckBox chkDeleteEventParameter;
        public System.Windows.Forms.CheckBox chkInsertEventParameter;
        private System.Windows.Forms.Label lblDelete;
        private System.Windows.Forms.Label lblAdd;
        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.Button btnDefault;
        public event System.EventHandler SmartTemplateEventOccurencesChangedEvent;
    }
}
