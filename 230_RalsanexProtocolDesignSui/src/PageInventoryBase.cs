/*
 * Provides the page catalogue that PageFolder queries through the static Instance(): size, display
 * flags, title, activation and creation of pages by type number. The public members here return
 * fixed defaults (full size, DELETE_PAGE, no page, not activated, null folder title), and
 * s_Instance can be assigned only from this class or a subclass. The protected helpers map
 * PageValues entries of the system, tools and about groups to concrete page classes and to an
 * activation answer. Each creator hides the header controls its page does not need and attaches
 * the identifier to the page.
 */
using System;

namespace Ralsanex.Protocol.Design.Sui
{
   /// <summary>
   /// Base class of the page inventory; derived inventories override the page specific members
   /// </summary>
   public class PageInventoryBase
   {               
      /// <summary>
      /// Nothing in this class assigns it, and Instance() returns it as is, so it stays null until
      /// a subclass stores an instance.
      /// </summary>
      protected static PageInventoryBase s_Instance = null;      

      /// <summary>
      /// Returns an instance of the page inventory
      /// </summary>
      public static PageInventoryBase Instance()
      {
         return s_Instance;         
      }

      public virtual PageSize GetPageSize(int pageId)
      {
         // With this default, PageFolder.RemovePage also empties the bottom slot for every page
         // type.
         return PageSize.PAGE_FULL;
      }

      public virtual PageDisplayType GetPageInfoDisplayType(int pageId)
      {
         // With this default, every page is disposed by PageFolder.DeletePages and rebuilt by
         // ShowPages.
         return PageDisplayType.DELETE_PAGE;
      }

      public virtual String GetPageTitleString(PageIdentifier pageInfo)
      {
         return String.Empty;
      }

      public virtual PageBase CreatePage(TopFolder pTopFolderDlg, uint PagePosIndex, PageIdentifier pageInfo)
      {
         return null;         
      }

      public virtual  bool IsPageActivated(TopFolder pTopFolderDlg, PageIdentifier pageInfo)
      {
         // With this default, PageFolder.Deserialize turns every stored page into EMPTY_PAGE.
         return false;         
      }

      public virtual string GetDefaultPageFolderTitle(uint PageFolderIndex, PageIdentifier pageInfoTop, PageIdentifier pageInfoBottom)
      {
         return null;         
      }

      public virtual string GetDisplayPath(string dataPath)
      {
         return String.Empty;
      }      

      /// <summary>
      /// Protected, so only subclasses create inventories.
      /// </summary>
      protected PageInventoryBase()
      {
      }

      protected virtual PageBase createTestPages(TopFolder pTopFolderDlg, uint PagePosIndex, PageIdentifier pageInfo)
      {
         return null;
      }

      protected virtual bool IsTestPageActivated(TopFolder pTopFolderDlg, PageIdentifier pageInfo)
      {
         return false;
      }

      protected virtual PageBase createSystemPages(TopFolder pTopFolderDlg, uint PagePosIndex, PageIdentifier pageInfo)
      {
         // Returns null for any type outside these four cases; each branch hides the panel-config
         // button and sets PageInfo before returning the page.
         switch ((PageValues)pageInfo.PageType)
         {
            case PageValues.SYSTEM_OPTIONS_PAGE:
               {
                  PageSuiPreferencesBase pageObject = null;
                  pageObject = new PageSuiPreferencesBase(pTopFolderDlg, PagePosIndex);
                  pageObject.HideBttnPanelConfig();
                  pageObject.PageInfo = pageInfo;               
                  return pageObject;
               }
            case PageValues.SIMULINK_OPTIONS_PAGE:
               {
                  PageSWOptionsBase pageObject = null;
                  pageObject = new PageSWOptionsBase(pTopFolderDlg, PagePosIndex);
                  pageObject.HideBttnPanelConfig();
                  pageObject.PageInfo = pageInfo;               
                  return pageObject;
               }
            case PageValues.MODULE_INFORMATIONS_PAGE:
               {
                  PageModuleInformationsBase pageObject = null;
                  pageObject = new PageModuleInformationsBase(pTopFolderDlg, PagePosIndex);
                  pageObject.HideBttnPanelConfig();
                  pageObject.PageInfo = pageInfo;               
                  return pageObject;
               }
            case PageValues.TOOLS_DIAGNOSTIC_PAGE:
               {
                  PageToolsDiagnosticBase pageObject = null;
                  pageObject = new PageToolsDiagnosticBase(pTopFolderDlg, PagePosIndex);
                  pageObject.HideBttnPanelConfig();
                  pageObject.PageInfo = pageInfo;               
                  return pageObject;
               }
            default:
               return null;
         }
      }

      protected virtual bool IsSystemPageActivated(TopFolder pTopFolderDlg, PageIdentifier pageInfo)
      {
         bool bRet = false;

         // Reports true for three system types; TOOLS_DIAGNOSTIC_PAGE, which createSystemPages can
         // build, falls through and reports false.
         switch ((PageValues)pageInfo.PageType)
         {
            case PageValues.SYSTEM_OPTIONS_PAGE:
               bRet = true;
               break;
            case PageValues.SIMULINK_OPTIONS_PAGE:
               bRet = true;               
               break;
            case PageValues.MODULE_INFORMATIONS_PAGE:
               bRet = true;               
               break;
         }

         return bRet;
      }

      protected virtual PageBase createToolsPages(TopFolder pTopFolderDlg, uint PagePosIndex, PageIdentifier pageInfo)
      {
         // Only TOOLS_SCRIPT_PAGE yields a page; every other type gives null.
         switch ((PageValues)pageInfo.PageType)
         {
            case PageValues.TOOLS_SCRIPT_PAGE:
               {
                  PageToolsScriptBase pageObject = null;
                  pageObject = new PageToolsScriptBase(pTopFolderDlg, PagePosIndex);
                  pageObject.HideBttnPanelConfig();
                  pageObject.PageInfo = pageInfo;                               
                  return pageObject;
               }
            default:
               return null;
         }
      }

      protected virtual bool IsToolsPageActivated(TopFolder pTopFolderDlg, PageIdentifier pageInfo)
      {
         bool bRet = false;
         
         switch ((PageValues)pageInfo.PageType)
         {
            case PageValues.TOOLS_SCRIPT_PAGE:
               bRet = true;
               break;
         }
         return bRet;
      }

      protected virtual PageBase createAboutPage(TopFolder pTopFolderDlg, uint PagePosIndex, PageIdentifier pageInfo)
      {
         switch ((PageValues)pageInfo.PageType)
         {
            case PageValues.ABOUT_PAGE:
               {
                  PageAboutBase pageObject = null;
                  pageObject = new PageAboutBase(pTopFolderDlg, PagePosIndex);
                  // The about page hides its header controls rather than only the panel-config
                  // button used by the other creators.
                  pageObject.HidePageHeaderControls();
                  pageObject.PageInfo = pageInfo;                               
                  return pageObject;
               }
            default:
               return null;
         }
      }

      protected virtual bool IsAboutPageActivated(TopFolder pTopFolderDlg, PageIdentifier pageInfo)
      {
         bool bRet = false;
         
         switch ((PageValues)pageInfo.PageType)
         {
            case PageValues.ABOUT_PAGE:
               bRet = true;
               break;
         }
         return bRet;
      }

      
   }
}
