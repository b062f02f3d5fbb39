/*
 * Shows a sorted list of configuration names on a wizard page and records the one the user picks
 * as the configuration to import. On load it fetches the names through a remoting wrapper and
 * copies them into both the shared data model and the list box. Selecting an entry loads that
 * configuration, stores its name in the data model and enables the workspace buttons through the
 * service fetched during load, so selection relies on load having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Services;

namespace Ralsanex.Platform.UpdateManager
{
    public class ImportConfigurationViews : Page
    {
        /// <summary>Index of this page in the view IDs of the form that hosts it.</summary>
        public const int Page = 1;

        #region Constructor

        public ImportConfigurationViews()
        {
            // UI Generate Start Ignore
            InitializeComponent();
			// UI Generate End

            ManageConfigurationDataModel.IsListSelected = false;
        }

        #endregion

        #region Override

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillConfigurationList();
        }

        #endregion

        #region Private
        /// <summary>
        /// Set only in FillConfigurationList; the selection handler calls through it, so it stays
        /// null until OnLoad has run.
        /// </summary>
        IProductWizardService productWizardService;
        private void FillConfigurationList()
        {
            productWizardService = WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);
            global::UpdateManager.Definitions.IManageConfiguration mgr = Ralsanex.Platform.UpdateManager.RemotingWrappers.ManageConfigurationWrapper.GetInstance();

            string[] configurationArray = null;
            // Get all configurations for baseline 
            if (ManageConfigurationDataModel.IsNewConfiguration == 1)
            {
                configurationArray = mgr.GetAllConfigurations(productWizardService.BaselineName, productWizardService.SelectedBaseLineInfo.BaseLineVersion );
            }
            else
            { 
                //Get all saved configurations
                configurationArray = mgr.GetAllConfigurations();
            }

            // A null or empty result leaves both the data model's list and the list box as they
            // were.
            if (configurationArray != null && configurationArray.Length > 0)
            {
                ManageConfigurationDataModel.ConfigurationList.Clear();
                ManageConfigurationDataModel.ConfigurationList.AddRange(configurationArray);
                m_lstConfigurationName.Items.Clear();
                // The list box is sorted, so its display order can differ from the server order
                // kept in ConfigurationList.
                m_lstConfigurationName.Items.AddRange((object[])ManageConfigurationDataModel.ConfigurationList.ToArray());
            }

            if (configurationArray == null)
                return;

            //List may contain items that exceed length of list box.  For this reason, scroll bar should be added.
            foreach (string item in configurationArray)
            {
                // One name longer than 60 characters is enough to turn on horizontal scrolling
                // with a 1500-pixel extent. For example, with names of 20 and 75 characters, the
                // loop stops at the second name.
                if (item.Length > 60)
                {
                    m_lstConfigurationName.HorizontalScrollbar = true;
                    m_lstConfigurationName.HorizontalExtent = 1500;
					break;
                }
            }
        }

        private void m_btnCancel_Click(object sender, System.EventArgs e)
        {
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            ManageConfigurationDataModel.isImportConfiguration = true;
        }

        #endregion

		private void m_lstConfigurationName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Returns when the event fires with no selected item.
            if(m_lstConfigurationName.SelectedItem==null)
                return;
            global::UpdateManager.Definitions.IManageConfiguration mgr = Ralsanex.Platform.UpdateManager.RemotingWrappers.ManageConfigurationWrapper.GetInstance();
            global::UpdateManager.Definitions.ResultLoadConfiguration loadInSingleThread = mgr.LoadConfiguration(m_lstConfigurationName.SelectedItem.ToString());
             global::UpdateManager.Definitions.IProductInformation[] selectProducts = loadInSingleThread.ConfigurationProducts;
            ManageConfigurationDataModel.importConfigurationName = m_lstConfigurationName.SelectedItem.ToString();
            productWizardService.EnableAllWorkspaceButtons();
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
			this.m_lstConfigurationName.Location = new System.Drawing.Point(6, 13);
			this.m_lstConfigurationName.Name = "m_lstConfigurationName";
			this.m_lstConfigurationName.Size = new System.Drawing.Size(487, 256);
			this.m_lstConfigurationName.Sorted = true;
			this.m_lstConfigurationName.TabIndex = 1;
			this.m_lstConfigurationName.TextTrimMode = System.Drawing.StringTrimming.EllipsisCharacter;
			this.m_lstConfigurationName.WaitForUpdate = false;
			this.m_lstConfigurationName.WaitForUpdateTimeout = 1000;
			this.m_lstConfigurationName.SelectedIndexChanged += new System.EventHandler(this.m_lstConfigurationName_SelectedIndexChanged);
			// 
			// ImportConfigurationViews
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.Controls.Add(this.m_lstConfigurationName);
			this.Name = "ImportConfigurationViews";
			this.Size = new System.Drawing.Size(498, 293);
			this.ResumeLayout(false);
		}

        #endregion 
		
		
		
        private System.ComponentModel.IContainer components;
        private XListBox m_lstConfigurationName;

    }
}
