/*
 * A top folder that sets its folder type to 1 and a help topic title and context id, and, when
 * built with a tab number, a path under the application XML path.
 */
namespace Ralsanex.Protocol.Design.Sui
{
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using Ralsanex.Protocol.Services.Persistency;
    using Ralsanex.Kernos.Shell.Configuration;
    using Ralsanex.Protocol.Services.Presentation;
    
	
	public class TopFolderSystemBase : TopFolder
	{
        private System.ComponentModel.IContainer components = null;
				
		public TopFolderSystemBase()
		{
			InitializeComponent();
			
			// Unlike the tab-number constructor, this one leaves m_Path as the base class sets it.
			m_topFolderType= 1;
			m_topFolderHelpTopicDisplay=SuiBase.Instance.ProtocolTranslator.GetString("Protocol.HelpTopic.Title.SystemFolder");
			m_topFolderHelpTopicId=HelpTopicIdFactoryBase.Instance().GetContextId("FOLDER_SYSTEM");
		}
		
		
		public TopFolderSystemBase(int itabNumber):base (itabNumber)
		{
			InitializeComponent();
			m_topFolderType=1;
			// Appends to the application XML path, so "App" becomes "App.TOPFOLDER_SYSTEM".
			m_Path=SuiBase.Instance.XMLApplicationPath+".TOPFOLDER_SYSTEM" ;
			m_topFolderHelpTopicDisplay=SuiBase.Instance.ProtocolTranslator.GetString("Protocol.HelpTopic.Title.SystemFolder");
			m_topFolderHelpTopicId=HelpTopicIdFactoryBase.Instance().GetContextId("FOLDER_SYSTEM");
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
            // Runs whatever the value of disposing, after the owned components are released.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Both constructors call this before setting any fields.
        /// </summary>
        private void InitializeComponent()
        {
			this.m_pageFolderTab.Name = "m_pageFolderTab";	
			this.Name = "TopFolderSystem";
        }
    }

}
