/*
 * A Windows Forms control that holds a tab control of PageFolder tabs, each showing a group of
 * pages, and keeps m_pageFolderInfo and the tab control's Controls in step so that a collection
 * index is also a tab index. Tabs are built from layout groups in PagesAvailable, rebuilt after
 * the panel configuration dialog or after empty folders are dropped, and saved to or restored from
 * a data model under m_Path. m_currentDisplayTab names the folder whose pages are live, and
 * switching tabs deletes that folder's pages before the new folder shows its own. Tab selection
 * changes are deferred through BeginInvoke, and while the folder is locked the selection is forced
 * back to tab 0. Key settings are read and reset either through the folder manager's PageSettings
 * or through a page folder's settings for one page position.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Xml;
using System.Text;
using System.Drawing.Drawing2D;

using Ralsanex.Kernos.Globalization;
using Ralsanex.Kernos.UI.Controls.Win;
using Ralsanex.Protocol.Services.Persistency;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.Services.Presentation.UI;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Kernos.Shell.Configuration.Compatibility;


namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Base control for a top-level folder; its constructors are protected, so it is only built
	/// through subclasses, which can override the tab insertion, layout iterator, help context and
	/// persistency hooks.
	/// </summary>
	public class TopFolder : UserControl, ISerializableDataContainer
	{
        /// <summary>
        /// Help topic titles and context ids for the control bar and the folder itself; an id of -1
        /// keeps the topic out of GetHelpTopicList.
        /// </summary>
        protected string m_topFolderHelpTopicDisplay = null;
        protected string m_controlBarHelpTopicDisplay = null;
        protected int m_topFolderHelpTopicId = -1;
        protected int m_controlBarHelpTopicId = -1;
        /// <summary>
        /// Tab limit read by AddNewActivePages, which never inserts a tab at an index of 30 or
        /// above.
        /// </summary>
        protected readonly int m_maxTabavailable = 30;
        /// <summary>
        /// True only while the tab control's Controls are being cleared or trimmed; ShowPages and
        /// changePages skip their page switching whenever they see it set.
        /// </summary>
        protected bool m_bClearTabControls = false;
        protected int m_topFolderType;
        protected bool m_topFolderIsLocked = false;
        protected PopupPanelConfig m_panelConfigPopup = null;
        
        protected FolderManagerBase m_hdlFolderManager = null;
        
        protected PagesAvailableContainer m_pagesAvailableContainer = null;

        /// <summary>
        /// Loading phases checked by Deserialize, which restores state only in Running or
        /// PowerUpLoading.
        /// </summary>
        public enum LoadTestState
        {
            StartLoading,
            Running,
            PowerUpLoading,
            FinishLoading,
        }
        
        /// <summary>
        /// Starts at FinishLoading, so Deserialize returns without reading anything until the state
        /// is moved to Running or PowerUpLoading.
        /// </summary>
        protected LoadTestState m_eTestLoadState = LoadTestState.FinishLoading;

        /// <summary>
        /// Sets the size after InitializeComponent and then clips the control to a six-point
        /// polygon built from the client rectangle.
        /// </summary>
        protected TopFolder()
        {
            InitializeComponent();
            this.Size = new System.Drawing.Size(788, 561);

            // The polygon runs past the right and bottom edges, so only one notch is cut away: for
            // a borderless 788x561 client area it removes x 658 to 788, y 531 to 561 in the
            // bottom-right corner, and the hidden m_reserveBattery label at (663,534) lies inside
            // that notch.
            GraphicsPath regionPath = new GraphicsPath();
            Rectangle clientRect = this.ClientRectangle;
            Point[] regionPoints = new Point[6];
            regionPoints[0] = new Point(clientRect.Left, clientRect.Top);
            regionPoints[1] = new Point(clientRect.Right + 100, clientRect.Top);
            regionPoints[2] = new Point(clientRect.Right + 100, clientRect.Bottom - 30);
            regionPoints[3] = new Point(clientRect.Right - 130, clientRect.Bottom - 30);
            regionPoints[4] = new Point(clientRect.Right - 130, clientRect.Bottom + 200);
            regionPoints[5] = new Point(clientRect.Left, clientRect.Bottom + 200);
            regionPath.AddPolygon(regionPoints);
            this.Region = new System.Drawing.Region(regionPath);
        }

        /// <summary>
        /// Same as the default constructor, but records the tab number before InitializeComponent
        /// and cuts the bottom-right notch 34 pixels tall instead of 30, so with a 561-pixel height
        /// it starts at y 527.
        /// </summary>
        protected TopFolder(int itabNumber)
        {
            m_topFolderNumber = itabNumber;
            InitializeComponent();
            this.Size = new System.Drawing.Size(788, 561);

            GraphicsPath regionPath = new GraphicsPath();
            Rectangle clientRect = this.ClientRectangle;
            Point[] regionPoints = new Point[6];
            regionPoints[0] = new Point(clientRect.Left, clientRect.Top);
            regionPoints[1] = new Point(clientRect.Right + 100, clientRect.Top);
            regionPoints[2] = new Point(clientRect.Right + 100, clientRect.Bottom - 34);
            regionPoints[3] = new Point(clientRect.Right - 130, clientRect.Bottom - 34);
            regionPoints[4] = new Point(clientRect.Right - 130, clientRect.Bottom + 200);
            regionPoints[5] = new Point(clientRect.Left, clientRect.Bottom + 200);
            regionPath.AddPolygon(regionPoints);
            this.Region = new System.Drawing.Region(regionPath);
        }
        
        /// <summary>
        /// Null when there is no folder manager; otherwise whatever the manager reports.
        /// </summary>
        public  ArrayList PagePriorityMap
        {
            get 
            {
                if (m_hdlFolderManager != null)
                {                     
                    return m_hdlFolderManager.PagePriorityMap; 
                }
                return null;
            }
        }

        public LoadTestState CurrentLoadTestState
        {
            get
            {
                return m_eTestLoadState;
            }
            
        }
        
        public int MaxTabAvailable
        {
            get { return m_maxTabavailable; }
        }
    #region Public Properties
        public bool TopFolderIsLocked
        {
            get
            {
                return m_topFolderIsLocked;
            }
            set
            {
                m_topFolderIsLocked = value;
            }
        }

		public int TopFolderType
		{
			get
			{
				return m_topFolderType;
			}
		}

		public XTab PageFolderTab
		{ 
			get
			{
				return m_pageFolderTab;
			}
		}
	
		public PageFolderCollection PageFolderInfo
        {
            get
            {
                return m_pageFolderInfo;
            }
        }

        public string Path
        {
            get
            {
                return m_Path;
            }
        }

        protected PageFolderCollection m_pageFolderInfo = new PageFolderCollection();

		protected int	m_currentDisplayTab = 0;
        protected int m_topFolderNumber = -1;
		private Label m_reserveBattery;
        protected string m_Path;

        protected XTab m_pageFolderTab;
        protected OpenFileDialog m_openFileDialog;
        protected SaveFileDialog m_saveFileDialog;

        public PagesAvailableContainer PagesAvailable
        {
            get { return m_pagesAvailableContainer; }
            set { m_pagesAvailableContainer = value; }
        }

        public int TopFolderNumber
        {
        	get
        	{
                return m_topFolderNumber;
        	}
        }

        public FolderManagerBase InstFolderManager
        {
        	get
        	{
                return m_hdlFolderManager;
        	}
        }

		#endregion  // Public Properties

        /// <summary>
        /// Returns the PageIdentifierList of the folder at m_currentDisplayTab, or a new empty list
        /// when no folder is stored at that index, so callers can enumerate it without a null
        /// check.
        /// </summary>
        public System.Collections.ArrayList CurrentPagesDisplay
	    {
	        get
	        {
                ArrayList pageInfoList = new ArrayList();
                PageFolder pageFolder = m_pageFolderInfo.GetPageFolder(m_currentDisplayTab);
                if (pageFolder != null)
                {
                    pageInfoList = pageFolder.PageIdentifierList;
                }

                return pageInfoList;
	        }
	    }

        public void InsertNewTab(uint tabNumber)
        {
            insertTab(tabNumber);
        }
#region Protected Methods
		/// <summary>
		/// Creates the PageFolder for a tab, adds it to the tab control, and then records it in
		/// m_pageFolderInfo under the same index with a null second argument.
		/// </summary>
		protected virtual void insertTab(uint IndexTab)
        {
            Translator trans = SuiBase.Instance.ProtocolTranslator;

			PageFolder pageFolder = new PageFolder(this, IndexTab);
			pageFolder.Location = new Point(0, 0);
            // Both name and title are one-based: index 0 is named "Page #1", and the translated
            // title format receives 1 as its argument.
            pageFolder.Name = string.Format("Page #{0}", IndexTab + 1);
			pageFolder.Size = new System.Drawing.Size(764, 468);
			pageFolder.TabIndex = 0;
            pageFolder.Text = string.Format(trans.GetString("Protocol.PageFolder.DefaultTitle.Page#"), IndexTab + 1);          
			m_pageFolderTab.Controls.Add(pageFolder);

            m_pageFolderInfo.Add(IndexTab, null, pageFolder.Text,  pageFolder);
		}

        /// <summary>
        /// Detaches the selection handler before the collections are disposed, so a late selection
        /// change cannot queue changePages against disposed folders; removing a new delegate
        /// instance works because delegates compare by target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (m_pageFolderTab != null)
            {
                m_pageFolderTab.SelectedIndexChanged -= new EventHandler(m_pageFolderTab_SelectedIndexChanged);
            }
            if (m_pagesAvailableContainer != null)
            {
                m_pagesAvailableContainer.Dispose();
            }
            m_pageFolderInfo.Dispose();

            base.Dispose(disposing);
        }

#endregion  // Protected Methods

#region Public Methods

        /// <summary>
        /// gives access to user key settings
        /// </summary>
        /// <param name="key">The key as defined in the layout.xml</param>
        /// <returns> the settings element for that key, or null if not found.</returns>
        public SettingElement GetSettingsElement(string key)
        {
            SettingElement settingElement = null;

            // Any NullReferenceException, for example when m_hdlFolderManager or its PageSettings
            // is null, is turned into a null result instead of reaching the caller.
            try
            {
                PageSettings settings = m_hdlFolderManager.PageSettings;
                settingElement = settings.GetSettingElement(key);
                return settingElement;
            }
            catch (NullReferenceException)
            {
                settingElement = null;
            }

            return settingElement;
        }

        /// <summary>
        /// Accesses user key settings from a page of the currently displayed tab.
        /// </summary>
        public SettingElement GetSettingsElement(uint PagePos, string key)
        {
			// Only the folder at the current display tab is searched; PagePos is cast straight to
			// PagePosition, so it must be a valid position for that folder.
			PageFolder pgFolder = m_pageFolderInfo.GetPageFolder(m_currentDisplayTab);
			if (pgFolder == null)
			{
				return null;
			}
			PageSettings pgSettings = pgFolder.GetPageSettingsInstance((PagePosition)PagePos);

			if (pgSettings != null)
			{
				SettingElement settingElement = pgSettings.GetSettingElement(key);
				if (settingElement != null)
				{
					return settingElement;
				}
			}

            return null;
        }

        /// <summary>
        /// Searches every folder in tab order and takes the first whose page at position PagePos
        /// has the id pageType, then reads key from that page's settings; null when there is no
        /// match, no settings or no such key.
        /// </summary>
        public SettingElement GetSettingsElement(int pageType, uint PagePos, string key)
        {
            // Find the PageFolder with the specified page type.  PagePos is the sub-type.
            PageFolder pgFolder = null;
            for (int idx = 0; idx < m_pageFolderInfo.Count; idx++)
            {
                PageFolder pf = m_pageFolderInfo.GetPageFolder(idx);
                if (pf != null && pf.GetPageId((PagePosition)PagePos) == pageType)
                {
                    pgFolder = pf;
                    break;
                }
            }

            // Get the Settings from that page folder.
            if (pgFolder != null)
            {
                PageSettings pgSettings = pgFolder.GetPageSettingsInstance((PagePosition)PagePos);

                if (pgSettings != null)
                {
                    SettingElement settingElement = pgSettings.GetSettingElement(key);
                    if (settingElement != null)
                    {
                        return settingElement;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// sets user key settings to default values
        /// </summary>
        /// <param name="key">The key as defined in the layout.xml</param>
        public void SetDefaultKeySetting(PagePosition PagePos, string key)
        {
            // Expects a folder at the current display tab; a page id of -1 means no page sits at
            // PagePos, and then nothing is reset.
            PageFolder pageFolder = m_pageFolderInfo.GetPageFolder(m_currentDisplayTab);
            int pageId = pageFolder.GetPageId(PagePos);
            if (pageId != -1)
            {
				SettingElement defaultSetiingElement = KeySettingFactoryBase.Instance().GetDefaultKeySetting(key);
				PageSettings pgSettings = pageFolder.GetPageSettingsInstance(PagePos);
				if (pgSettings != null)
				{
					SettingElement settingElement = null;
					settingElement = pgSettings.GetSettingElement(key);
					// Only an existing setting is changed, and only when the factory has a default
					// for the key; otherwise the value stays as it was.
					if (settingElement != null && defaultSetiingElement != null)
					{
                        settingElement.Value = defaultSetiingElement.Value;
					}
				}
            }
        }

        /// <summary>
        /// Resets a Page Settings back to the "Factory Default" values.
        /// </summary>
        /// <param name="key">The key as defined in the PageKeys.config.  KeySettingFactory.cs has a list of keys that may be set.</param>
        public void SetDefaultKeySetting(int pageId, string key)
        {
            // Resets the key in the folder manager's PageSettings rather than in any page folder,
            // and only while a PageInventoryBase instance exists.
            PageSettings hdlPageSettings = m_hdlFolderManager.PageSettings;

            if (hdlPageSettings != null && PageInventoryBase.Instance() != null)
            {
                SettingElement settingElement = null;
                SettingElement defaultSetiingElement = null;

                defaultSetiingElement = KeySettingFactoryBase.Instance().GetDefaultKeySetting(key);
                settingElement = hdlPageSettings.GetSettingElement(key);

                if (settingElement != null && defaultSetiingElement != null)
                {
                    settingElement.Value = defaultSetiingElement.Value;
                }
            }
        }

		public void ShowPage(int DisplayTabNumber, bool bforceDisplay)
		{
			// An index at or beyond the number of tabs is ignored; setting SelectedIndex also
			// raises SelectedIndexChanged, which queues changePages, while ShowPages runs here at
			// once with the caller's force flag.
			if (DisplayTabNumber < m_pageFolderTab.Controls.Count)
			{
				m_pageFolderTab.SelectedIndex = DisplayTabNumber;
				ShowPages(bforceDisplay);
			}
		}

		public void ShowPanelConfig(string strDisplayPath)
		{
			Cursor.Current = Cursors.WaitCursor;
       
        	// The dialog opens only when the selected tab is the one whose pages are live and a
        	// folder manager exists; UpdatePanelConfigChanged is attached just for the modal
        	// ShowDialog call, so it runs while the dialog is still open.
        	int indexTab = m_pageFolderTab.SelectedIndex;
			if (m_currentDisplayTab == indexTab && m_hdlFolderManager != null)
			{
				m_panelConfigPopup = new PopupPanelConfig(this, m_currentDisplayTab);
				m_panelConfigPopup.PanelConfigChanged += new EventHandler(UpdatePanelConfigChanged);
				m_panelConfigPopup.ShowDialog();
				m_panelConfigPopup.PanelConfigChanged -= new EventHandler(UpdatePanelConfigChanged);
				m_panelConfigPopup.Dispose();
			}
			Cursor.Current = Cursors.Default;
		}
		
		/// <summary>
		/// Rebuilds every tab from the dialog's collection: the sender must be the
		/// PopupPanelConfig, since it is cast without a check.
		/// </summary>
		public void UpdatePanelConfigChanged(Object obj, EventArgs ea)
		{
			PopupPanelConfig popupPanelConfig = (PopupPanelConfig)obj;
        	// The freshly created collection is replaced by the dialog's PageInfo on the next
        	// line.
        	PageFolderCollection pageFolderInfo = new PageFolderCollection();
        	pageFolderInfo = popupPanelConfig.PageInfo;

			m_pageFolderTab.Hide();
			m_bClearTabControls = true;
            m_pageFolderTab.Controls.Clear();
			m_bClearTabControls = false;
           
        	// The old folder's pages are deleted while m_pageFolderInfo still holds the old
        	// folders, before the new collection is adopted.
        	PageFolder pgFolder = m_pageFolderInfo.GetPageFolder(m_currentDisplayTab);
			pgFolder.DeletePages();
            updateNewTab(pageFolderInfo);

            // The dialog's folder data is adopted only after updateNewTab has created any missing
            // folders in it and added all of them as tabs.
            m_pageFolderInfo.PageFolderInfo = pageFolderInfo.PageFolderInfo;
			
			updatePowerUpPersistency();
			
			// The dialog's selected tab becomes current, and its folder shows its pages before the
			// tab control selects it and is shown again.
			m_currentDisplayTab = popupPanelConfig.SelectedTab;
            pgFolder = m_pageFolderInfo.GetPageFolder(m_currentDisplayTab);
			pgFolder.ShowPages();
			m_pageFolderTab.SelectedIndex = m_currentDisplayTab;
            
            
        	m_pageFolderTab.Show();
		}
		public void DeletePages()
		{
			// Range check so an index left over from a shorter collection does not reach
			// GetPageFolder.
			if (m_currentDisplayTab >= 0 && m_currentDisplayTab < m_pageFolderInfo.Count)
			{
				PageFolder pgFolder = m_pageFolderInfo.GetPageFolder(m_currentDisplayTab);
				if (pgFolder != null)
				{
					pgFolder.DeletePages();
				}
			}
		}

        /// <summary>
        /// Hook called after the tab set is rebuilt; it does nothing here, so any saving of the
        /// power-up layout is up to subclasses.
        /// </summary>
        protected virtual void updatePowerUpPersistency()
        {
        }

		/// <summary>
		/// Makes the selected tab's folder the live one: when locked it acts only if forced, and it
		/// brings the control to the front in every case.
		/// </summary>
		public virtual void ShowPages(bool bforceDisplay)
		{
			Cursor.Current = Cursors.WaitCursor;
            
        	if (!TopFolderIsLocked || bforceDisplay)
        	{
				if (!m_bClearTabControls)
				{
					int indexTab = m_pageFolderTab.SelectedIndex;
					// Switches when the selection moved to a different valid tab, or re-shows
					// whenever forced and a tab is selected; for example current 0, selected 2 and
					// three folders deletes tab 0's pages and shows tab 2's, while a forced call
					// with selection 0 shows tab 0 again.
					if ((m_currentDisplayTab != indexTab && (indexTab >= 0 && indexTab < m_pageFolderInfo.Count)) || (bforceDisplay && indexTab != -1))
					{
						DeletePages();
                        
						m_currentDisplayTab = indexTab;
						PageFolder pgFolder = m_pageFolderInfo.GetPageFolder(m_currentDisplayTab);
						if (pgFolder != null)
						{
							pgFolder.ShowPages();
						}
					}
				}
        	}
        	this.BringToFront();
			Cursor.Current = Cursors.Default;
		}



		#endregion  // Public Methods

        /// <summary>
        /// Lets the folder manager add available pages, then clears every tab and rebuilds from the
        /// layout groups, so the first new tab gets index 0.
        /// </summary>
        protected virtual void displayAllActivePages()
        {
            if (m_hdlFolderManager != null)
            {
                m_hdlFolderManager.AddPageDisplayAvailable();
            }

            m_pageFolderTab.Hide();
            m_bClearTabControls = true;
            m_pageFolderTab.Controls.Clear();
            m_bClearTabControls = false;
            AddNewActivePages();
            m_pageFolderTab.Show();
        }

        /// <summary>
        /// Walks the layout groups of PagesAvailable.PagesToBeAdded; each non-empty group becomes
        /// one new tab whose index is the current tab count, and the loop ends at the first empty
        /// group.
        /// </summary>
        public void AddNewActivePages()
        {
            PageInventoryBase inventoryInstance = PageInventoryBase.Instance();
            IPageLayoutIterator pgLayoutIterator = GetPageLayoutIterator(PagesAvailable.PagesToBeAdded);

            ArrayList arrPgInfo = getActivePageList(pgLayoutIterator);
            // Once 30 tabs exist the loop goes on, but the inner check skips insertion, so the
            // remaining groups are only iterated past.
            while (arrPgInfo != null && arrPgInfo.Count != 0 && m_pageFolderTab.Controls.Count <= m_maxTabavailable)
            {
                uint indexTab = (uint)m_pageFolderTab.Controls.Count;
                if (indexTab < m_maxTabavailable)
                {
                    insertTab(indexTab);
                    m_pageFolderInfo.SetPageFolderPageTypeInfo((int)indexTab, arrPgInfo);
                    
                    String pgFolderTitle = String.Empty;
                    // The folder title comes from the inventory, based on the tab index and the
                    // group's first two page identifiers.
                    pgFolderTitle = inventoryInstance.GetDefaultPageFolderTitle(indexTab, (PageIdentifier)arrPgInfo[0], (PageIdentifier)arrPgInfo[1]);
                    m_pageFolderInfo.UpdateFolderTitle((int)indexTab, pgFolderTitle);
                }
                pgLayoutIterator.MoveNext();
                arrPgInfo = getActivePageList(pgLayoutIterator);
            }
        }

        public delegate void UpdatePageDelegate();

        /// <summary>
        /// Calls from another thread are posted to the UI thread with BeginInvoke and return at
        /// once, so the update runs later rather than before this call returns.
        /// </summary>
        public void UpdateNewActivePages()
        {
            if (this.InvokeRequired)
            {
                UpdatePageDelegate updateDelegate = new UpdatePageDelegate(this.UpdateNewActivePages);
                BeginInvoke(updateDelegate);
                return;
            }
            if (PagesAvailable != null)
            {
                // Order matters: the available pages are checked first, then pages to be removed
                // are dropped together with any panels left empty, and only then are the new
                // groups added as tabs.
                PagesAvailable.VerifyAvailablePages();
                removePages();
                AddNewActivePages();
            }
        }
        /// <summary>
        /// Removes the pages listed in PagesAvailable.PagesToBeRemoved from every folder and drops
        /// folders left empty.
        /// </summary>
        public void RemoveAllTestPages()
        {
            removePages();
        }

        public void DisplayActivePages()
        {
            AddNewActivePages();
                       
            m_pageFolderTab.Show();
        }

        public virtual void GetAvailableSection(ref System.Collections.ArrayList lstReportSection, XmlDocument currentDoc)
        {            
        }

#region Protected Methods
        /// <summary>
        /// Virtual so a subclass can supply its own iterator over the same layout map.
        /// </summary>
        public virtual IPageLayoutIterator GetPageLayoutIterator(System.Collections.ArrayList pageLayoutMap)
        {
            IPageLayoutIterator iterator = new PageLayoutIterator(pageLayoutMap, this);
                        
            return iterator;
        }

        /// <summary>
        /// Fills topicList with the titles of the current tab's pages, each title added once, and
        /// contextIdList with title-to-context-id entries; pages with type -1 are skipped.
        /// </summary>
        public void GetHelpTopicList(ref System.Collections.ArrayList topicList, ref System.Collections.Hashtable contextIdList)
        {
            PageInventoryBase inventoryInstance = PageInventoryBase.Instance();
            ArrayList pageInfoList = new ArrayList();
            
            pageInfoList = CurrentPagesDisplay;
            
            foreach (PageIdentifier pgIdentifier in pageInfoList)
            {
                if (pgIdentifier.PageType != -1)
                {
                    string pageTopic = inventoryInstance.GetPageTitleString(pgIdentifier);
                    int pageContextId = getValidPageContextId(pgIdentifier);
                    // Duplicates are checked only in topicList, and Hashtable.Add throws on a key
                    // already present, so contextIdList must not already hold a title that
                    // topicList lacks; the control bar and folder topics are added without this
                    // check.
                    if (!topicList.Contains(pageTopic))
                    {
                        topicList.Add(pageTopic);
                        contextIdList.Add(pageTopic, pageContextId);
                    }
                }
            }

            //for control bar
            if (m_controlBarHelpTopicId != -1)
            {
                topicList.Add(m_controlBarHelpTopicDisplay);
                contextIdList.Add(m_controlBarHelpTopicDisplay, m_controlBarHelpTopicId);
            }
            //for top folder
            if (m_topFolderHelpTopicId != -1)
            {
                topicList.Add(m_topFolderHelpTopicDisplay);
                contextIdList.Add(m_topFolderHelpTopicDisplay, m_topFolderHelpTopicId);
            }
        }

        /// <summary>
        /// Returns the current layout element's page identifiers with null slots removed, for
        /// example [A, null, B] gives [A, B]; an element that is null yields an empty list, never
        /// null, which is what ends AddNewActivePages' loop.
        /// </summary>
        protected ArrayList getActivePageList(IPageLayoutIterator pageLayoutIterator)
        {
            ArrayList availablePageList = new ArrayList();
            ArrayList arrPgInfo = new ArrayList();
            availablePageList = pageLayoutIterator.GetElement();

            if (availablePageList != null)
            {
                for (int i = 0; i < availablePageList.Count; i++)
                {
                    if (availablePageList[i] != null)
                    {
                        arrPgInfo.Add((PageIdentifier)availablePageList[i]);
                    }
                }
            }
            return arrPgInfo;
        }

        /// <summary>
        /// Looks up the help context id by the page type's decimal string, so type 12 is looked up
        /// as "12"; virtual so subclasses can map ids differently.
        /// </summary>
        protected virtual int getValidPageContextId(PageIdentifier pgIdentifier)
        {
            return HelpTopicIdFactoryBase.Instance().GetContextId(pgIdentifier.PageType.ToString());
        }

        private void removePages()
        {
            PageInventoryBase inventoryInstance = PageInventoryBase.Instance();
            ArrayList arrayPgInfo = new ArrayList();
            arrayPgInfo = PagesAvailable.PagesToBeRemoved;
           
            // Every listed identifier is offered to every folder, so a page is removed wherever it
            // appears.
            for (int idx = 0; idx < arrayPgInfo.Count; idx++)
            {
                PageIdentifier pgInfo = (PageIdentifier)arrayPgInfo[idx];
                for (int indexTab = 0; indexTab < m_pageFolderInfo.Count; indexTab++)
                {
                    PageFolder pgFolder = m_pageFolderInfo.GetPageFolder(indexTab);
                    pgFolder.RemovePage(pgInfo);                    
                }
             }
            removeEmptyPanel();
        }

        /// <summary>
        /// Drops folders left with no pages and rebuilds the tabs from the remaining collection;
        /// with no empty folder the tabs stay as they are.
        /// </summary>
        private void removeEmptyPanel()
        {
            PageFolder pgFolder;

            ArrayList arrayTab = new ArrayList();
            for (int indexTab = 0; indexTab < m_pageFolderInfo.Count; indexTab++)
            {
                pgFolder = m_pageFolderInfo.GetPageFolder(indexTab);
                if (pgFolder != null && pgFolder.EmptyPanel)
                {
                    arrayTab.Add(indexTab);
                }
            }
            // Removing from the highest index down keeps the lower indices valid: with empty
            // folders at 1 and 3 of five, 3 goes first and then 1, while removing 1 first would
            // shift the old 3 to 2.
            arrayTab.Reverse();

            for (int idx = 0; idx < arrayTab.Count; idx++)
            {
                m_pageFolderInfo.RemoveAt((int)arrayTab[idx]);
            }

            if (arrayTab.Count != 0)
            {
                m_pageFolderTab.Hide();
                m_bClearTabControls = true;
                m_pageFolderTab.Controls.Clear();
                m_bClearTabControls = false;
                // If every folder was empty, the tab control is left hidden and cleared.
                if (m_pageFolderInfo.Count != 0)
                {
                    // delete page in pg folder

                    pgFolder = m_pageFolderInfo.GetPageFolder(m_currentDisplayTab);
                    if (pgFolder != null)
                    {
                        pgFolder.DeletePages();
                    }

                    // m_currentDisplayTab keeps its number, so after the removal it shows
                    // whichever folder now sits at that index; GetPageFolder returning null there
                    // is tolerated.
                    updateNewTab(m_pageFolderInfo);

                    updatePowerUpPersistency();

                    pgFolder = m_pageFolderInfo.GetPageFolder(m_currentDisplayTab);
                    if (pgFolder != null)
                    {
                        pgFolder.ShowPages();
                    }
                    m_pageFolderTab.SelectedIndex = m_currentDisplayTab;
                    m_pageFolderTab.Show();
                }
            }
        }

        private delegate void changePagesDelegate(Object sender, EventArgs e);

        /// <summary>
        /// Defers the page switch with BeginInvoke until the tab control has finished its selection
        /// change; before the window handle exists BeginInvoke cannot be used, so such changes are
        /// dropped.
        /// </summary>
        private void m_pageFolderTab_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (this.IsHandleCreated)
            {                
                changePagesDelegate delegated = new changePagesDelegate(changePages);
                object[] tmp = new object[]{sender, e};
                BeginInvoke(delegated, tmp);
            }
         }

        /// <summary>
        /// When locked, a move to any tab other than 0 is sent back to tab 0, unless tabs are being
        /// cleared; otherwise ShowPages runs unforced.
        /// </summary>
        private  void changePages(Object sender, EventArgs e)
        {
        	if (TopFolderIsLocked && m_pageFolderTab.SelectedIndex != 0 && !m_bClearTabControls)        	
            {
            	m_pageFolderTab_Click(sender, e);       		
            }
            else
            {
                ShowPages(false);
            }
        }

        /// <summary>
        /// While locked, any click that leaves a tab other than 0 selected resets both the current
        /// and selected tab to 0 and forces tab 0's pages to show.
        /// </summary>
        private void m_pageFolderTab_Click(Object sender, EventArgs e)
        {
        	if (TopFolderIsLocked && m_pageFolderTab.SelectedIndex != 0)
        	{
                m_currentDisplayTab = 0;
       			m_pageFolderTab.SelectedIndex = m_currentDisplayTab;
				ShowPages(true);
        	}
        }

        /// <summary>
        /// Adds every folder of the collection to the tab control in collection order, so tab index
        /// and collection index match.
        /// </summary>
        protected void updateNewTab(PageFolderCollection pgFolderInfo)
        {
            for (int idx = 0; idx< pgFolderInfo.Count ; idx++)
            {
           		PageFolder pgFolder = pgFolderInfo.GetPageFolder(idx);
           		// A slot without a folder gets a new one titled from the collection, stored back
           		// into the collection and then given the slot's page identifiers by position: the
           		// first identifier goes to position 0, the second to position 1, and so on.
           		if (pgFolder == null)
           		{
                    pgFolder = new PageFolder(this, (uint)idx);
                    pgFolder.Location = new Point(0, 0);
                    pgFolder.Name = pgFolderInfo.GetPageFolderTitle(idx);
                    pgFolder.Size = new System.Drawing.Size(764, 468);
                    pgFolder.TabIndex = 0;
                    pgFolder.Text = pgFolderInfo.GetPageFolderTitle(idx);
                    pgFolderInfo.SetPageFolder(idx, pgFolder);

                    pgFolder = pgFolderInfo.GetPageFolder(idx);
                    if (pgFolder != null)
                    {
                        ArrayList arrPgContext = pgFolderInfo.GetPageFolderPageInfoList(idx);

                        int pagePos = 0;
                        foreach (PageIdentifier arrPgInfo in arrPgContext)
                        {
                            pgFolder.SetPageIdentifier((PagePosition)pagePos , arrPgInfo);
                            pagePos++;
                        }
                    }
				}
                else if (pgFolder.PageFolderIndex != idx)
                {
                    pgFolder.PageFolderIndex = (uint) idx;
                }
                
                m_pageFolderTab.Controls.Add(pgFolder);
            }
        }
        /// <summary>
        /// Returns the settings path of the first page, searched over all folders in tab order,
        /// whose PageType and PagePath both match; a page's index in the identifier list is used as
        /// its PagePosition.
        /// </summary>
        protected string getKeySettingsPagePath(PageIdentifier pageInfo)
		{
			PageFolder pgFolder;
			string xmlFullPath = null;
			bool bKeyFound = false;
			for (int indexTab = 0; indexTab < m_pageFolderInfo.Count && !bKeyFound; indexTab++)
			{
				pgFolder = m_pageFolderInfo.GetPageFolder(indexTab);
                ArrayList availablePageList = new ArrayList();
                availablePageList = pgFolder.PageIdentifierList;
                for (int idx = 0; idx < availablePageList.Count; idx++)
                {
                    PageIdentifier pgInfo = (PageIdentifier)availablePageList[idx];
                    if (pgInfo != null && pgInfo.PageType == pageInfo.PageType && pgInfo.PagePath == pageInfo.PagePath)
					{
						PageSettings pgSettings = pgFolder.GetPageSettingsInstance((PagePosition)idx);
						if (pgSettings != null)
						{
							xmlFullPath = pgSettings.Path;
						}
						// A match without settings still ends the search, so the result stays null
						// rather than trying later folders.
						bKeyFound = true;
						break;
					}
				}
			}
			return xmlFullPath;
		}


        /// <summary>
        /// Collects the distinct page types across all folders in first-seen order; Contains
        /// compares the boxed ints by value, so duplicates are skipped.
        /// </summary>
        public ArrayList GetDisplayPages()
        {
            ArrayList arrDisplayPages = new ArrayList();
            for (int indexTab = 0; indexTab < m_pageFolderInfo.Count; indexTab++)
            {
                PageFolder pgFolder = m_pageFolderInfo.GetPageFolder(indexTab);
                System.Collections.ArrayList availablePageList = pgFolder.PageIdentifierList;
                for (int idx = 0; idx < availablePageList.Count; idx++)
                {
                    PageIdentifier pgInfo = (PageIdentifier)availablePageList[idx];
                    if ((pgInfo != null) && (!arrDisplayPages.Contains(pgInfo.PageType)))
                    {
                        arrDisplayPages.Add(pgInfo.PageType);
                    }
                }
            }
            return arrDisplayPages;
        }


        internal SuiGroupBox m_panelTools;
        private XPanel m_panelVerticalToolbarBorder;
        private XPanel m_panelBorder;
        
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Designer-style layout: the tab control fills the top, its Click and SelectedIndexChanged
		/// handlers drive the lock and page switching, and the battery label is created hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_pageFolderTab = new Ralsanex.Kernos.UI.Controls.Win.XTab();
			this.m_reserveBattery = new System.Windows.Forms.Label();
			this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.m_panelBorder = new Ralsanex.Kernos.UI.Controls.Win.XPanel();
			this.m_panelTools = new Ralsanex.Protocol.Services.Presentation.UI.SuiGroupBox();
			this.m_panelVerticalToolbarBorder = new Ralsanex.Kernos.UI.Controls.Win.XPanel();
			this.SuspendLayout();
			// 
			// m_pageFolderTab
			// 
			this.m_pageFolderTab.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.m_pageFolderTab.Location = new System.Drawing.Point(0, 0);
			this.m_pageFolderTab.Name = "m_pageFolderTab";
			this.m_pageFolderTab.SelectedIndex = 0;
			this.m_pageFolderTab.SelectedTabColor = System.Drawing.Color.SteelBlue;
			this.m_pageFolderTab.Size = new System.Drawing.Size(787, 529);
			this.m_pageFolderTab.TabIndex = 0;
			this.m_pageFolderTab.Click += new System.EventHandler(this.m_pageFolderTab_Click);
			this.m_pageFolderTab.SelectedIndexChanged += new System.EventHandler(this.m_pageFolderTab_SelectedIndexChanged);
			// 
			// m_reserveBattery
			// 
			this.m_reserveBattery.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.m_reserveBattery.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_reserveBattery.ForeColor = System.Drawing.Color.Magenta;
			this.m_reserveBattery.Location = new System.Drawing.Point(663, 534);
			this.m_reserveBattery.Name = "m_reserveBattery";
			this.m_reserveBattery.Size = new System.Drawing.Size(120, 24);
			this.m_reserveBattery.TabIndex = 8;
			this.m_reserveBattery.Text = "Reserve for Battery";
			this.m_reserveBattery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_reserveBattery.Visible = false;
			// 
			// m_panelBorder
			// 
			this.m_panelBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_panelBorder.FlatBorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.m_panelBorder.Image = null;
			this.m_panelBorder.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_panelBorder.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_panelBorder.Location = new System.Drawing.Point(657, 529);
			this.m_panelBorder.Name = "m_panelBorder";
			this.m_panelBorder.PanelBorder = System.Windows.Forms.Border3DStyle.Adjust;
			this.m_panelBorder.Size = new System.Drawing.Size(130, 1);
			this.m_panelBorder.TabIndex = 18;
			this.m_panelBorder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_panelBorder.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// m_panelTools
			// 
			this.m_panelTools.Location = new System.Drawing.Point(-9, 526);
			this.m_panelTools.Name = "m_panelTools";
			this.m_panelTools.Size = new System.Drawing.Size(668, 2);
			this.m_panelTools.TabIndex = 23;
			this.m_panelTools.TabStop = false;
			// 
			// m_panelVerticalToolbarBorder
			// 
			this.m_panelVerticalToolbarBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_panelVerticalToolbarBorder.FlatBorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.m_panelVerticalToolbarBorder.Image = null;
			this.m_panelVerticalToolbarBorder.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_panelVerticalToolbarBorder.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			this.m_panelVerticalToolbarBorder.Location = new System.Drawing.Point(658, 529);
			this.m_panelVerticalToolbarBorder.Name = "m_panelVerticalToolbarBorder";
			this.m_panelVerticalToolbarBorder.PanelBorder = System.Windows.Forms.Border3DStyle.Adjust;
			this.m_panelVerticalToolbarBorder.Size = new System.Drawing.Size(1, 30);
			this.m_panelVerticalToolbarBorder.TabIndex = 24;
			this.m_panelVerticalToolbarBorder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_panelVerticalToolbarBorder.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
			// 
			// TopFolder
			// 
			this.Controls.Add(this.m_panelTools);
			this.Controls.Add(this.m_pageFolderTab);
			this.Controls.Add(this.m_panelVerticalToolbarBorder);
			this.Controls.Add(this.m_panelBorder);
			this.Controls.Add(this.m_reserveBattery);
			this.Name = "TopFolder";
			this.Size = new System.Drawing.Size(787, 561);
			this.ResumeLayout(false);

		}

        /// <summary>
        /// Deletes any existing node at m_Path first so repeated saves do not stack up old data,
        /// then writes the folder manager and every folder in tab order; it returns true in every
        /// case.
        /// </summary>
        public bool Serialize(DataModelWriter dataModel)
        {
            if (dataModel.FindNodeFromRoot(m_Path))
            {
                dataModel.DeleteCurrentNode();
            }

            if (m_hdlFolderManager != null)
            {
                m_hdlFolderManager.Serialize(dataModel);
            }

			for (int indexTab = 0; indexTab < m_pageFolderInfo.Count; indexTab++)
			{
				PageFolder pgFolder = m_pageFolderInfo.GetPageFolder(indexTab);
				if (pgFolder != null)
				{
					pgFolder.Serialize(dataModel);
				}
			}
           
            return true;
        }

        /// <summary>
        /// Returns 1 on every path, including when nothing was read because the load state is
        /// neither Running nor PowerUpLoading.
        /// </summary>
        public ushort Deserialize(DataModelReader dataModel)
        {
            if (m_eTestLoadState != LoadTestState.Running && m_eTestLoadState != LoadTestState.PowerUpLoading)
            {
                return 1;
            }

            if (dataModel.FindNodeFromRoot(m_Path))
            {
                if (m_hdlFolderManager != null)
                {
                    m_hdlFolderManager.Deserialize(dataModel);
                }
                // Keeps only tab 0 by removing from the highest index down in both the collection
                // and the tab control, with m_bClearTabControls set meanwhile.
                int idxMax = m_pageFolderInfo.Count - 1;
                
                m_bClearTabControls = true;
                
                for (int idx = idxMax; idx > 0; idx--)
                {
                    m_pageFolderInfo.RemoveAt(idx);
                    m_pageFolderTab.Controls.RemoveAt(idx);

                }
                
                m_bClearTabControls = false;
                
                bool bFolderPageAvailable = true;
                string pgFolderPath;
                
                PageFolder pgFolder;
                // Reads PageFolder[1], [2] and onward until an index is missing, so a gap ends
                // restoring: nodes 1, 2 and 4 restore only 1 and 2; since tab 0 is kept, node idx
                // becomes tab idx.
                for (int idx = 1; bFolderPageAvailable; idx++)
                {
                    pgFolderPath = m_Path + ".PageFolder[" + idx.ToString() + "]";
                    if (dataModel.FindNodeFromRoot(pgFolderPath))
                    {
                        insertTab((uint)idx);
                        pgFolder = m_pageFolderInfo.GetPageFolder(idx);
                        if (pgFolder != null)
                        {
                            pgFolder.Deserialize(dataModel);
                        }
                    }
                    else
                    {
                        bFolderPageAvailable = false;
                    }
                }

                // Folder 0 is restored last into the tab that was kept, after the other folders
                // exist.
                pgFolderPath = m_Path + ".PageFolder[0]";
                if (dataModel.FindNodeFromRoot(pgFolderPath))
                {
                    pgFolder = m_pageFolderInfo.GetPageFolder(0);
                    if (pgFolder != null)
                    {
                        pgFolder.Deserialize(dataModel);
                    }
                }
                // Afterwards folders that came back empty are dropped, the manager refreshes its
                // available pages, and the pending add and remove lists are cleared so they are
                // not applied again.
                removeEmptyPanel();

                if (m_hdlFolderManager != null)
                {
                    m_hdlFolderManager.UpdatePageDisplayAvailable();

                    // clear the page to be add and remove 
                    PagesAvailable.PagesToBeAdded.Clear();
                    PagesAvailable.PagesToBeRemoved.Clear();
                }
            }
            return 1;
        }


#endregion
    }
}
