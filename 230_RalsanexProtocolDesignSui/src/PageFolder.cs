/*
 * Manages one tab page of a top folder that holds exactly two page slots, top and bottom, each
 * pairing a page identifier with an optional page control and page settings. SetPageIdentifier is
 * where a slot's content changes: it disposes the old page and settings, builds default settings
 * and may pre-create hidden pages. The RemovePage overloads and Deserialize route their changes
 * through it. ShowPages and DeletePages create, reveal, hide or dispose page controls according to
 * the display flags the page inventory reports. Title and slot changes are reported to the
 * power-up persistency manager, and Serialize and Deserialize store everything under a path built
 * from the top folder path and the folder index.
 */
namespace Ralsanex.Protocol.Design.Sui
{
   using System;
   using System.Collections;
   using System.Windows.Forms;

   using Ralsanex.Kernos.Globalization;
   using Ralsanex.Protocol.Services.Persistency;

   #region STRUCTURE
   /// <summary>
   /// PAGE_FOLDER_INFO-Structure 
   /// </summary>
   internal struct PAGE_FOLDER_INFO
   {
      /// <summary>
      /// PAGE_FOLDER_INFO is a struct, so every cast out of m_PageFolderMap yields a copy, and
      /// changes to PageHandle or PageSettingsHandle on that copy are lost unless it is stored back
      /// into the map. The PageIdentifier held here is a class, so the PageType and PageIdPath
      /// setters write into one object that all copies share.
      /// </summary>
      private PageSettings m_pageSettings;
      private PageBase m_page;
      private PageIdentifier m_pageTypeInfo;

      public PageSettings PageSettingsHandle
      {
         get
         {
            return m_pageSettings;            
         }
         set
         {            
            m_pageSettings = value;
         }
      }

      public PageBase PageHandle
      {
         get
         {
            return m_page;
         }
         set
         {
            m_page = value;
         }
      }

      public int PageType
      {
         get
         {
            return m_pageTypeInfo.PageType;
         }
         set
         {
            m_pageTypeInfo.PageType = value;
         }
      }

      public string PageIdPath
      {
         get
         {
            return m_pageTypeInfo.PagePath;
         }
         set
         {
            m_pageTypeInfo.PagePath = value;
         }
      }

      public PageIdentifier PageInfo
      {
         get
         {
            return m_pageTypeInfo;
         }
         set
         {
            m_pageTypeInfo = value;
         }
      }
   }
   #endregion

   /// <summary>
   /// PageFolder-class
   /// </summary>
   public class PageFolder : TabPage, ISerializableDataContainer      
   {
      private uint m_pageFolderIndex;
      private string m_PageFolderTitle;

      private TopFolder m_TopFolder;
      /// <summary>
      /// Holds two entries keyed by the boxed ints 0 (top) and 1 (bottom), added in the constructor
      /// and later only replaced, never removed; methods look them up by casting a PagePosition to
      /// int.
      /// </summary>
      private System.Collections.Hashtable m_PageFolderMap = new System.Collections.Hashtable();

      /// <summary>
      /// Root for every data-model node this folder writes and for its settings paths, of the form
      /// T.PageFolder[n] where T is the top folder path; rebuilt when PageFolderIndex changes.
      /// </summary>
      private string m_Path;
      
      /// <summary>
      /// Constructor
      /// </summary>
      public PageFolder(TopFolder instTopFolder , uint pageFolderIndex)
      {
         m_pageFolderIndex = pageFolderIndex;
         // m_TopFolder must be set before the path below is built from its Path.
         m_TopFolder = instTopFolder;         

         
         // crete two new Page entries
         for (int i = 0; i < 2 ; i++)
         {
            // Each slot starts with no page, no settings and its own identifier of type -1, which
            // ShowPages and Serialize treat as an unassigned slot.
            PAGE_FOLDER_INFO newPageInfo  = new PAGE_FOLDER_INFO();            
            newPageInfo.PageHandle = null;
            newPageInfo.PageSettingsHandle = null;

            PageIdentifier pageTypeInfo = new PageIdentifier();
            pageTypeInfo.PageType = -1;
            pageTypeInfo.PagePath = String.Empty;            
            newPageInfo.PageInfo = pageTypeInfo;
                                    
            m_PageFolderMap.Add(i, newPageInfo);

         }

         // Create path
         m_Path = string.Format("{0}.PageFolder[{1}]",
            m_TopFolder.Path,
            m_pageFolderIndex);

         // The title goes into the field rather than through FolderTitle, so the tab caption and
         // the persistency manager are not touched here; the format receives the one-based number,
         // so folder index 0 fills the placeholder with 1.
         Translator translator = SuiBase.Instance.ProtocolTranslator;
         m_PageFolderTitle = String.Format(translator.GetString("Protocol.PageFolder.DefaultTitle.Page#"),
            m_pageFolderIndex + 1);
      }

      public string FolderTitle
      {
         get
         {
            return m_PageFolderTitle;
         }
         // Besides storing the title, the setter updates the tab caption and reports to the
         // persistency manager, so assignments from RemovePage and Deserialize also trigger a
         // data-model update.
         set
         {
            m_PageFolderTitle = value;
            this.Text = m_PageFolderTitle;            
            updateSuiPowerUpPersistencyMgr();
         }
      }

      public uint PageFolderIndex
      {
         get
         {
            return m_pageFolderIndex;
         }
         set
         {
            // Only a real change rebuilds the paths. Each existing settings handle is re-pointed
            // to the new location, e.g. moving from index 0 to 3 gives T.PageFolder[3].Page[1] for
            // the bottom slot, so later serialization lands under the new index; identifiers and
            // title stay as they are.
            if (m_pageFolderIndex != value)
            {
               m_pageFolderIndex = value;
               m_Path = string.Format("{0}.PageFolder[{1}]",
                  m_TopFolder.Path,
                  m_pageFolderIndex);
               for (int i = 0; i < m_PageFolderMap.Count; i++ )
               {
                  PAGE_FOLDER_INFO pageFolderInfo = (PAGE_FOLDER_INFO)m_PageFolderMap[i];
                  if (pageFolderInfo.PageSettingsHandle != null)
                  {
                     string pagePath = string.Format("{0}.Page[{1}]", m_Path, i);
                     pageFolderInfo.PageSettingsHandle.Path = pagePath;
                     m_PageFolderMap[i] = pageFolderInfo;
                  }           
               }
            }
         }
      }

      /// <summary>
      /// Returns an ArrayList of the id of all pages stored in this page folder
      /// </summary>
      public System.Collections.ArrayList PageIdentifierList
      {
         get
         {
            // The list is new, but its elements are the slots' own PageIdentifier objects in top,
            // bottom order, so later in-place changes made by SetPageIdentifier show through to
            // anyone holding this list.
            System.Collections.ArrayList pageTypeInfos = new System.Collections.ArrayList();
            for (int i = 0; i < m_PageFolderMap.Count; i++)
            {
               pageTypeInfos.Add(((PAGE_FOLDER_INFO)m_PageFolderMap[i]).PageInfo);
               
            }
            return pageTypeInfos;
         }
      }

      /// <summary>
      /// Delete the pages in this page folder
      /// </summary>
      public void DeletePages()
      {
         PageInventoryBase pageInventory = PageInventoryBase.Instance();
         for (int iPos = 0; iPos < 2; iPos++ )
         {
            PAGE_FOLDER_INFO pageInfo  = (PAGE_FOLDER_INFO) m_PageFolderMap[iPos];
            if (pageInfo.PageHandle != null)
            {
               // Pages flagged DELETE_PAGE are disposed and their handle cleared, so ShowPages
               // builds a fresh one; any other page is only hidden and reused later.
               if ((pageInventory.GetPageInfoDisplayType(pageInfo.PageType) & PageDisplayType.DELETE_PAGE) ==
                  PageDisplayType.DELETE_PAGE)
               {
                  // We need to "delete" the page from the panel
                  pageInfo.PageHandle.Dispose();
                  pageInfo.PageHandle = null;
               }
               else
               {
                  pageInfo.PageHandle.Visible = false;
               }               
            }
            // Stores the modified copy back; without it the cleared handle would not reach the map
            // and ShowPages would find the disposed page.
            m_PageFolderMap[iPos] = pageInfo;
         }
      }

      public int GetPageId(PagePosition pagePos)
      {
         // Returns -1 for a position outside 0..1, the same value an unassigned slot holds.
         int iRet = -1;
         if ( (int)pagePos >= 0 && 
            (int)pagePos < 2) 
         {
            iRet = ((PAGE_FOLDER_INFO)m_PageFolderMap[(int)pagePos]).PageType;            
         }         
         return iRet;
      }

      /// <summary>
      /// Returns the svt pape path of the given page position
      /// </summary>
      /// <param name="pagePos">Desired page position (top = 0, bottom = 1)</param>
      /// <returns>new svt path</returns>
      public string GetPagePageIdPath(PagePosition pagePos)
      {
         // Empty for a position outside 0..1.
         string svtPath = string.Empty;
         if ((int)pagePos >= 0 &&
            (int)pagePos < 2)
         {
            svtPath = ((PAGE_FOLDER_INFO)m_PageFolderMap[(int)pagePos]).PageIdPath;            
         }
         return svtPath;
      }

      /// <summary>
      /// Set the page id and optionally the path of the page for a given page position
      /// </summary>
      public void SetPageIdentifier(PagePosition pagePos, PageIdentifier NewPageTypeInfo)
      {
         int nPage = (int)pagePos;
         if (nPage >= 0 && nPage < 2)
         {
            PAGE_FOLDER_INFO pageFolderInfo = (PAGE_FOLDER_INFO)m_PageFolderMap[nPage];
            // Did anything change
            if (pageFolderInfo.PageType == NewPageTypeInfo.PageType &&
               pageFolderInfo.PageIdPath == NewPageTypeInfo.PagePath)
            {
               // Same type and path: return before disposing anything, so a repeated call with an
               // equal identifier keeps the current page and settings and sends no persistency
               // update.
               return;
            }


            // Remove the old settings handle
            if (pageFolderInfo.PageSettingsHandle != null)
            {
               // Old settings and page are disposed before anything new is built, so the slot
               // never holds the old page under the new identifier.
               pageFolderInfo.PageSettingsHandle.Dispose();
               pageFolderInfo.PageSettingsHandle = null;
            }

            // remove old page
            if (pageFolderInfo.PageHandle != null)
            {
               // destroy the page from memory first
               pageFolderInfo.PageHandle.Dispose();
               pageFolderInfo.PageHandle = null;
            }
           
            //set the new page type info
            pageFolderInfo.PageType = NewPageTypeInfo.PageType;
            // Type and path are copied into the slot's existing identifier rather than storing
            // NewPageTypeInfo itself, so the caller's object stays separate and its ActivatePath
            // is not carried over.
            pageFolderInfo.PageIdPath = NewPageTypeInfo.PagePath;            



            // init the settings of the new page

            PageSettings pageSettings = KeySettingFactoryBase.Instance().GetDefaultPageSettings(
                                                      NewPageTypeInfo.PageType  );
            // The factory's defaults are copied into a new PageSettings rooted at this slot's
            // path, e.g. T.PageFolder[2].Page[0] for the top slot of folder index 2; if the
            // factory returns null the slot keeps no settings and Serialize and Deserialize skip
            // them.
            if (pageSettings != null)
            {
               pageFolderInfo.PageSettingsHandle = new PageSettings(pageSettings, string.Format("{0}.Page[{1}]", m_Path, (int)pagePos)); 
            }
         
            // Written back now so the new settings handle is stored even when no hidden page is
            // created below.
            m_PageFolderMap[nPage] = pageFolderInfo;

            //Info: Create hidden pages already here, otherwise the user may experience a little delay when
            //switching pages
            //eg. the System Options might be too slow to create before we need them and the flipping over is not
            //smooth
            PageInventoryBase pageInventory = PageInventoryBase.Instance();
            // Pages flagged HIDE_PAGE are built here and added to the tab invisibly, so a later
            // ShowPages only has to reveal them unless the type is also flagged DELETE_PAGE.
            if ( (pageInventory.GetPageInfoDisplayType(pageFolderInfo.PageType) & 
               PageDisplayType.HIDE_PAGE) ==        
               PageDisplayType.HIDE_PAGE && 
               pageFolderInfo.PageHandle == null)
            {
               pageFolderInfo.PageHandle = pageInventory.CreatePage(m_TopFolder, (uint)(int)(pagePos), 
                  pageFolderInfo.PageInfo);

               base.Controls.Add(pageFolderInfo.PageHandle);
               pageFolderInfo.PageHandle.Visible = false;
            }
            // Stores the page handle created above, then notifies the persistency manager of the
            // new slot content.
            m_PageFolderMap[nPage] = pageFolderInfo;
            updateSuiPowerUpPersistencyMgr();
         }
      }

      public PageSettings GetPageSettingsInstance(PagePosition pagePos)      
      {
         PageSettings pageSettings = null;
         if ((int)pagePos >= 0 &&
            (int)pagePos < 2)
         {
            // Null for a position outside 0..1 or for a slot whose page type has no default
            // settings.
            pageSettings = ((PAGE_FOLDER_INFO)m_PageFolderMap[(int)pagePos]).PageSettingsHandle;
         }
         return pageSettings;
      }

      public PageBase GetPageInstance(uint pagePos)
      {
         PageBase page = null;
         if (pagePos >= 0 && pagePos < 2)
         {
            PAGE_FOLDER_INFO pageFolderInfo = new PAGE_FOLDER_INFO();
            // A missing key leaves the default struct, whose PageHandle is null, so null is
            // returned.
            if (m_PageFolderMap.ContainsKey((int)pagePos))
               pageFolderInfo = (PAGE_FOLDER_INFO)m_PageFolderMap[(int)pagePos];
            page = pageFolderInfo.PageHandle;
         }
         return page;
      }

      public void ShowPages()
      {
         for (int iPos = 0; iPos < 2 ; iPos++ )
         {
            PageInventoryBase pageInventory = PageInventoryBase.Instance();
            PAGE_FOLDER_INFO pageFolderInfo = (PAGE_FOLDER_INFO)m_PageFolderMap[iPos];

            // Slots of type -1 are skipped. A page flagged DELETE_PAGE, or a slot with no handle,
            // gets a new page from the inventory added to the tab's controls; otherwise the page
            // kept hidden by DeletePages is shown again.
            if (pageFolderInfo.PageType != -1)
            {
               if ( (pageInventory.GetPageInfoDisplayType(pageFolderInfo.PageType) & 
                  PageDisplayType.DELETE_PAGE) ==
                  PageDisplayType.DELETE_PAGE || 
                  pageFolderInfo.PageHandle == null)
               {
                  pageFolderInfo.PageHandle = pageInventory.CreatePage(m_TopFolder, (uint)(iPos), 
                     pageFolderInfo.PageInfo);
                  // Stored back before adding to Controls so the map holds the new handle.
                  m_PageFolderMap[iPos] = pageFolderInfo;
                  base.Controls.Add(pageFolderInfo.PageHandle);


               }
               else
               {
                  pageFolderInfo.PageHandle.Visible = true;      
               }
               
            }
         }
      }

      /// <summary>
      /// Removes the pages showing the given data path
      /// </summary>
      /// <param name="dataPath">Data path of the pages to remove</param>
      public void RemovePage(string dataPath)
      {
         bool bChanged = false;
         for (int nPosition = 0; nPosition < 2 ; nPosition++ )
         {
            PAGE_FOLDER_INFO pageFolderInfo = (PAGE_FOLDER_INFO) m_PageFolderMap[nPosition];
            PageInventoryBase pageInventory = PageInventoryBase.Instance();
            // A slot is emptied when its identifier path equals dataPath, unless its page type is
            // flagged DO_NOT_REMOVE_PAGE.
            if ((pageFolderInfo.PageInfo.PagePath == dataPath) && 
               (pageInventory.GetPageInfoDisplayType(
               pageFolderInfo.PageInfo.PageType) & PageDisplayType.DO_NOT_REMOVE_PAGE ) !=   
               PageDisplayType.DO_NOT_REMOVE_PAGE)
            {               
               // The size is read before the slot is emptied: SetPageIdentifier writes EMPTY_PAGE
               // into the identifier that pageFolderInfo.PageInfo shares, so reading it afterwards
               // would give the empty page's size.
               PageSize pageSize = PageInventoryBase.Instance().GetPageSize(
                  pageFolderInfo.PageInfo.PageType);
               
               // Remove the path from the page
               PageIdentifier pageTypeInfo = new PageIdentifier();
               // One instance serves both calls below because SetPageIdentifier copies its values
               // instead of storing it.
               pageTypeInfo.PageType = (int)PageValues.EMPTY_PAGE;
               this.SetPageIdentifier((PagePosition)nPosition, 
                  pageTypeInfo);

               // Remove the bottom page in case the page is full size
               if (pageSize == PageSize.PAGE_FULL)
               {
                  // For a PAGE_FULL page the bottom slot is emptied as well, whichever position
                  // matched; with the base inventory, which reports PAGE_FULL for every type, a
                  // match on either slot clears both.
                  SetPageIdentifier(PagePosition.BOTTOM, pageTypeInfo);         
               }
               bChanged = true;
            }
            
         }

         // The title is recomputed only when a slot changed, from the inventory's default for the
         // new top and bottom identifiers; assigning it through FolderTitle updates the caption
         // and persists the change.
         if (bChanged)
         {
            PAGE_FOLDER_INFO pageTopFolderInfo = (PAGE_FOLDER_INFO)m_PageFolderMap[0];
            PAGE_FOLDER_INFO pageBottomFolderInfo = (PAGE_FOLDER_INFO)m_PageFolderMap[1];
            this.FolderTitle =
               PageInventoryBase.Instance().GetDefaultPageFolderTitle(
               m_pageFolderIndex,
               pageTopFolderInfo.PageInfo,
               pageBottomFolderInfo.PageInfo);
         }
      }


      public bool EmptyPanel
      {
         get
         {
            bool bEmptyPanel = false ;
            int iTopPageId = this.GetPageId(PagePosition.TOP);
            int iBottomPageId = this.GetPageId(PagePosition.BOTTOM);
            // True only when each of the two slots holds EMPTY_PAGE or PANEL_NOT_ACTIVATED.
            bEmptyPanel = ((iTopPageId == (int)PageValues.EMPTY_PAGE || iTopPageId == (int)PageValues.PANEL_NOT_ACTIVATED) && 
               (iBottomPageId == (int)PageValues.EMPTY_PAGE || iBottomPageId == (int)PageValues.PANEL_NOT_ACTIVATED));           
            return bEmptyPanel;
         }
      }

      
      private void updateSuiPowerUpPersistencyMgr()
      {
         // Called after a title change and after each slot change made by SetPageIdentifier; it
         // does nothing while the manager is null and otherwise passes this folder with false as
         // the flag.
         SuiPowerUpPersistencyMgr suiPowerUpMgr = SuiBase.Instance.SuiPowerUpPersistMgr;
         bool b = false;
         if (suiPowerUpMgr != null)
         {
            suiPowerUpMgr.UpdateDataModel(this,b);
         }
      }

      /// <summary>
      /// Removes the pages matching the given page identifier
      /// </summary>
      /// <param name="pageInfo">Identifier of the pages to remove</param>
      public void RemovePage(PageIdentifier pageInfo)
      {
         bool bChanged = false;
         for (int nPosition = 0; nPosition < 2 ; nPosition++ )
         {
            PAGE_FOLDER_INFO pageFolderInfo = (PAGE_FOLDER_INFO) m_PageFolderMap[nPosition];
            PageInventoryBase pageInventory = PageInventoryBase.Instance();
            // Same as the path overload, but a slot must match both path and page type, so another
            // page type showing the same data path stays.
            if ((pageFolderInfo.PageInfo.PagePath == pageInfo.PagePath) && 
               (pageFolderInfo.PageInfo.PageType == pageInfo.PageType) && 
               (pageInventory.GetPageInfoDisplayType(pageFolderInfo.PageInfo.PageType) & 
               PageDisplayType.DO_NOT_REMOVE_PAGE ) !=   PageDisplayType.DO_NOT_REMOVE_PAGE)
            {               
               // Read before the slot is emptied, for the same reason as in the path overload.
               PageSize pageSize = PageInventoryBase.Instance().GetPageSize(
                  pageFolderInfo.PageInfo.PageType);
               // Remove the path from the page
               PageIdentifier pageTypeInfo = new PageIdentifier();
               pageTypeInfo.PageType = (int)PageValues.EMPTY_PAGE;
               this.SetPageIdentifier((PagePosition)nPosition, pageTypeInfo);

               // Remove the bottom page in case the page is full size
               if (pageSize == PageSize.PAGE_FULL)
               {
                  SetPageIdentifier(PagePosition.BOTTOM, pageTypeInfo);         
               }
               bChanged = true;
            }
            
         }
         if (bChanged)
         {
            PAGE_FOLDER_INFO pageTopFolderInfo = (PAGE_FOLDER_INFO)m_PageFolderMap[0];
            PAGE_FOLDER_INFO pageBottomFolderInfo = (PAGE_FOLDER_INFO)m_PageFolderMap[1];
            this.FolderTitle =
               PageInventoryBase.Instance().GetDefaultPageFolderTitle(
               m_pageFolderIndex,
               pageTopFolderInfo.PageInfo,
               pageBottomFolderInfo.PageInfo);
         }
      }


      #region SERIALIZATION / DESERIALIZATION
      /// <summary>
      /// Writes the page folder title and the page information to the data model
      /// </summary>
      /// <param name="dataModel"></param>
      public bool Serialize(DataModelWriter dataModel)
      {
 
         string dataPath;
         PageInventoryBase pageInvetory = PageInventoryBase.Instance();

         //Folder Title
         dataPath = m_Path + ".PageFolderTitle";
         // The title goes under T.PageFolder[n].PageFolderTitle and pages follow under
         // T.PageFolder[n].Page[i].
         dataModel.AddBranch(dataPath, m_PageFolderTitle);

         //Page Info
         for (int iPos = 0; iPos < 2; iPos++)
         {
            PAGE_FOLDER_INFO pageFolderInfo = (PAGE_FOLDER_INFO)m_PageFolderMap[iPos];             
            // Unassigned slots of type -1 write nothing.
            if (pageFolderInfo.PageType != -1)
            {
                  //Page Id
               string pagePath = string.Format("{0}.Page[{1}]" ,m_Path, iPos);

               int oldPageType;
               // If the stored type differs from the current one, the whole Page[i] subtree is
               // deleted first, so settings nodes of the previous page type do not remain beside
               // the new ones; FindNodeFromRoot moves the cursor that GetNodeValue and
               // DeleteCurrentNode act on.
               if (dataModel.FindNodeFromRoot(pagePath + ".PageType"))
               {
                  oldPageType = Convert.ToInt32(dataModel.GetNodeValue());
                  if (oldPageType != pageFolderInfo.PageType)
                  {
                     dataModel.FindNodeFromRoot(pagePath);
                     dataModel.DeleteCurrentNode();
                  }
               }
               dataModel.AddBranch(pagePath + ".PageType", pageFolderInfo.PageType.ToString());

               //Page Path
               dataModel.AddBranch(pagePath + ".PagePath", pageFolderInfo.PageIdPath);
               
               //Page Title
               string sPageTitle = pageInvetory.GetPageTitleString(pageFolderInfo.PageInfo);
               // The page name is written out, but Deserialize reads back only the type and path.
               dataModel.AddBranch(pagePath + ".PageName", sPageTitle);

               //Page settings
               if (pageFolderInfo.PageSettingsHandle != null)
               {
                  pageFolderInfo.PageSettingsHandle.Serialize(dataModel);
               }
            }
         }

         // Always reports success.
         return true;
      }

      /// <summary>
      /// Reads the page folder title and the page information from the data model
      /// </summary>
      /// <param name="dataModel"></param>
      public ushort Deserialize(DataModelReader dataModel)
      {
         
         //PageFolderTitle
         if (dataModel.FindNodeFromRoot(m_Path + ".PageFolderTitle"))
         {
            // Assigned through the property, so the tab caption changes and the persistency
            // manager is notified.
            FolderTitle = dataModel.GetNodeValue();
         }
         
         //PageInfo (2 pages: top, bottom) PageInfo consists of:
         //1. Title of a page
         //2. PageType
         //3. PageSettings
         for (int nPage = 0; nPage < m_PageFolderMap.Count; nPage++)
         {
            string PageTypePath = string.Format("{0}.Page[{1}].PageType",
               m_Path, nPage);
            string PagePath = string.Format("{0}.Page[{1}].PagePath",
               m_Path, nPage);

            // Load Pagetype
            if (dataModel.FindNodeFromRoot(PageTypePath))
            {
               string strPageType = dataModel.GetNodeValue();
               // A slot is restored only when its PageType node is non-empty and a PagePath node
               // exists; otherwise it keeps its current identifier.
               if (strPageType.Length > 0)
               {
                  // Load path
                  if (dataModel.FindNodeFromRoot(PagePath))
                  {
                     string path = dataModel.GetNodeValue();

                     // Load the page
                     PageInventoryBase pageInventory = PageInventoryBase.Instance();
                     PageIdentifier pageInfo = new PageIdentifier();
                     // Convert.ToInt32 throws FormatException if the stored type is not numeric.
                     pageInfo.PageType = Convert.ToInt32(strPageType);
                     pageInfo.PagePath = path;     
                               
                     bool bIsPageActivated = pageInventory.IsPageActivated(m_TopFolder, pageInfo);
                  
                     // Only pages the inventory reports as activated are restored; any other
                     // stored page leaves the slot as EMPTY_PAGE.
                     if ( bIsPageActivated )
                     {
                        // SetPageIdentifier must run first because it creates the default settings
                        // that the Deserialize call below then overwrites from the model.
                        this.SetPageIdentifier((PagePosition)nPage, pageInfo);
                        PAGE_FOLDER_INFO pageFolderInfo = (PAGE_FOLDER_INFO)m_PageFolderMap[nPage];
                        if (pageFolderInfo.PageSettingsHandle != null)
                        {
                           pageFolderInfo.PageSettingsHandle.Deserialize(dataModel);                  
                        }
                     }
                     else
                     {
                        PageIdentifier pageTypeInfo = new PageIdentifier();
                        pageTypeInfo.PageType = (int)PageValues.EMPTY_PAGE;
                        this.SetPageIdentifier((PagePosition)nPage, 
                           pageTypeInfo); 
                     }
                  }
               }
            }
         }
         // Always returns 1.
         return 1;
      }
      #endregion

      #region DISPOSE
      protected override void Dispose(bool disposing)
      {
         if ( disposing )
         {
            // Disposes each slot's page control and settings, which this folder owns, as
            // SetPageIdentifier also disposes them whenever a slot changes.
            foreach (PAGE_FOLDER_INFO pageFolderInfo in m_PageFolderMap.Values)
            {
               // Dispose page frame
               if (pageFolderInfo.PageHandle != null)
               {
                  pageFolderInfo.PageHandle.Dispose();
               }
               // Dispose page settings
               if (pageFolderInfo.PageSettingsHandle != null)
               {
                  pageFolderInfo.PageSettingsHandle.Dispose();
               }               
            }
         }
         base.Dispose(disposing);
      }
      #endregion

   }//end of class
}//end of namespace
