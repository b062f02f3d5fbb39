namespace Ralsanex.Protocol.Design.Sui {
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Resources;
    using Ralsanex.Kernos.UI.Controls.Win;

    /// <summary>
    /// Form du dossier About.
    /// </summary>
    public class TopFolderAbout : TopFolder {

        //------------------------------
        // MEMBERS FUNCTIONS
        //------------------------------

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        protected TopFolderAbout() : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Specify the type of Folder
            m_topFolderType = (int)FolderManager.FolderType.FOLDER_MANAGER_ABOUT;

            // Affecter la référence du HelpTopicId du Folder Manager
            m_topFolderHelpTopicDisplay = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.HelpTopic.Title.AboutFolder");
            // The About folder keeps the tab-less layout set up in InitializeComponent, so only
            // the folder help topic is assigned here and no control-bar topic is.
            m_topFolderHelpTopicId = HelpTopicIdFactoryBase.Instance().GetContextId("FOLDER_ABOUT");

        }

        /// <summary>
        /// The class constructor.
        /// </summary>
        /// <param name="itabNumber">The instance is associated with nth tab</param>
        public TopFolderAbout(int itabNumber) : base(itabNumber) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Specify the type of Folder
            m_topFolderType = (int)FolderManager.FolderType.FOLDER_MANAGER_ABOUT;

            // Affecter la référence du HelpTopicId du Folder Manager
            m_topFolderHelpTopicDisplay = SuiBase.Instance.ProtocolTranslator.GetString("Protocol.HelpTopic.Title.AboutFolder");
            // The folder help topic is set before the folder manager is created, so it is already
            // in place when the saved pages are displayed below.
            m_topFolderHelpTopicId = HelpTopicIdFactoryBase.Instance().GetContextId("FOLDER_ABOUT");

            // The About folder has a single fixed save key rather than an indexed one, so its
            // saved layout never depends on the tab number.
            this.m_Path=SuiBase.Instance.XMLApplicationPath + ".TOPFOLDER_ABOUT";             

            // Creation et remplacement du folder manager
            this.m_hdlFolderManager  = new FolderManagerAbout(this);

            // Display allready saved pages.
            displayAllActivePages();
        }

        /// <summary>
        /// Affiche toutes les pages actives dans le TopFolderAbout. 
        /// </summary>
        /// <remarks>
        /// Dans le TopFolderAbout on ajoute la page About sans le moindre traitement.
        /// </remarks>
		protected override void displayAllActivePages() {

			// The About page is added ahead of the saved pages, so it is present even when the
			// saved layout holds no active page.
			if (m_hdlFolderManager !=null) {
				m_hdlFolderManager.AddPageDisplayAvailable();
			}

			// This handle is not used further in this method.
			PageInventoryBase hdlPageInventory = PageInventoryBase.Instance();

            // Obtention de tous les pages in places dans la sauvegarde
			IPageLayoutIterator hdlPersistantPageIterator = this.GetPageLayoutIterator(PagePriorityMap);

            // Recherche du premier page installer dans la sauvegarde
            ArrayList hdlActivePageList = this.getActivePageList(hdlPersistantPageIterator);

            // On itère tous les pages
            while (hdlActivePageList != null && hdlActivePageList.Count!=0) 
			{
				// Crée un tab 
                this.insertTab(0);

                // met à jour le page folder. 
                // Du Fait qu'il n'y a pas de Help, Configuration, Data, Report, Report ... Ceci Ne Nécessite 
                // Pas d'être fait pour cette instance de topFolder
                m_pageFolderInfo.SetPageFolderPageTypeInfo(0, hdlActivePageList);
            
                // Aller au prochain pages dans la sauvegarde
                hdlPersistantPageIterator.MoveNext();

                // Recherche du pages suivant dans la liste des pages ouvrables.
                hdlActivePageList = this.getActivePageList(hdlPersistantPageIterator);
            }
        }




        /// <summary>
        /// Show the currently active tab.
        /// </summary>
        /// <param name="bforceDisplay">Unused parameter (only valid for tool folders)</param>
        public override void ShowPages(bool bforceDisplay) {

            // Only the folder for the current tab is shown; if no folder is registered for that
            // tab, nothing is displayed.
            PageFolder hdlPageFolder = m_pageFolderInfo.GetPageFolder(m_currentDisplayTab);

            if (hdlPageFolder != null)
            {
                hdlPageFolder.ShowPages();

                // The About folder hosts a single page, so only the instance at index 0 is
                // attached to this control.
                PageBase hdlPage = hdlPageFolder.GetPageInstance(0);

                // Affichage du contenu du page.
                if (hdlPage != null)
                {
                    // The page is added directly to this control because the tab strip stays
                    // hidden and disabled for this folder.
                    this.Controls.Add(hdlPage);
                }
            }
        }


        /// <summary>
        /// Insert an extra page under the selected tab page.
        /// </summary>
        /// <param name="IndexTab">The tab index of the sheet. Insert the new one at the next index position.</param>
        protected override void insertTab(uint IndexTab) {
            // Creation du page folder
            // On met 0 à la position 0 en paramètre. 
			// Il est possible d'avoir plusieurs page folders dans le dossier. s'il y a plusieurs folders dans le folder
			// il devra y avoir autant de folders qu'il y aura. 
            PageFolder hdlPageFolder = new PageFolder(this, IndexTab);
 
            // Parameters of the PageFolder 
            hdlPageFolder.Location  = new System.Drawing.Point(0, 0);
            // Tab names count from 1, so index 0 gives "Page #1".
            hdlPageFolder.Name  = "Page #" + (IndexTab + 1).ToString();
            // The page folder has a fixed size in pixels, 764 by 468, instead of being sized from
            // the parent.
            hdlPageFolder.Size  = new System.Drawing.Size(764, 468);
            // The page folder gets no text of its own, so the title stored in the table below is
            // the control's default text.
            hdlPageFolder.TabIndex  = 0;


            // Add the consigned page to the hashtable.
            m_pageFolderInfo.Add(IndexTab, null, hdlPageFolder.Text, hdlPageFolder);
        }


        /// <summary>
        /// The tab strip is disabled, hidden and removed from the tab order, because this folder
        /// shows a single page with no tabs.
        /// </summary>
        private void InitializeComponent() {
			m_pageFolderTab.Enabled = false;
			m_pageFolderTab.Name = "m_pageFolderTab";
			m_pageFolderTab.TabStop = false;
			m_pageFolderTab.Visible = false;
            // 
            // TopFolderAbout
            // 
            this.Name = "TopFolderAbout";
        }
     }
}
