/*
 * Defines a fixed-size dialog form whose only control is a sorted, owner-drawn list box prefilled
 * with seven entries, each built from a resource string plus a digit. The constructor builds the
 * controls, then hooks key handling so that F1 anywhere on the form opens the help page.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Validation;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Platform.UpdateManager
{
    public class ImportConfiguration : SingleWorkspaceForm
    {
        #region Constructor


        public ImportConfiguration(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            InitializeComponent();
            // Lets the form see key events before the focused list box does, so the KeyUp handler
            // below still fires for F1 while the list has focus.
            KeyPreview = true;
            this.KeyUp += new KeyEventHandler(ImportConfiguration_KeyUp);
        }

        #endregion

    	private void ImportConfiguration_KeyUp(object sender, KeyEventArgs e)
        {
            // Skipped when there is no work context, because the help service is looked up through
            // it.
            if (e.KeyCode == Keys.F1 && WorkContext != null)
            {
                WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {        	
			this.m_lstConfigurationName = new XListBox();
			this.SuspendLayout();
			// 
			// m_lstConfigurationName
			// 
			this.m_lstConfigurationName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.m_lstConfigurationName.ControlID = null;
			this.m_lstConfigurationName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.m_lstConfigurationName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lstConfigurationName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.m_lstConfigurationName.FormattingEnabled = true;
			this.m_lstConfigurationName.ItemHeight = 28;
			this.m_lstConfigurationName.Items.AddRange(new object[] {
            Properties.Resources.Configuration + "1",
            Properties.Resources.Configuration + "2",
            Properties.Resources.Configuration + "3",
            Properties.Resources.Configuration + "4",
            Properties.Resources.Configuration + "5",
            Properties.Resources.Configuration + "6",
            Properties.Resources.Configuration + "7"});
			this.m_lstConfigurationName.Location = new System.Drawing.Point(21, 12);
			this.m_lstConfigurationName.Name = "m_lstConfigurationName";
			this.m_lstConfigurationName.Size = new System.Drawing.Size(330, 256);
			this.m_lstConfigurationName.Sorted = true;
			this.m_lstConfigurationName.TabIndex = 1;
			this.m_lstConfigurationName.TextTrimMode = System.Drawing.StringTrimming.EllipsisCharacter;
			this.m_lstConfigurationName.WaitForUpdate = false;
			this.m_lstConfigurationName.WaitForUpdateTimeout = 1000;
			// 
			// ImportConfiguration
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.ClientSize = new System.Drawing.Size(373, 337);
			this.Controls.Add(this.m_lstConfigurationName);
			this.Name = "ImportConfiguration";
			this.ResumeLayout(false);
        }

        #endregion 
		
		
		
        private System.ComponentModel.IContainer components;
        private XListBox m_lstConfigurationName;

    }
}
