using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Design.Sui
{
   /// <summary>
   /// This class manages all PageFolder-Collections, using the ICollection Interface.
   /// </summary>
   public class PageFolderCollection : System.Collections.ICollection, System.IDisposable
   {
      /// <summary>
      /// Holds PanelConfigInfoData entries, one per page folder, in tab order.
      /// </summary>
      private System.Collections.ArrayList m_pageFolderInfo = new System.Collections.ArrayList();
      
      public PageFolderCollection()
      {
      }

      /// <summary>
      /// Copy constructor
      /// </summary>
      public PageFolderCollection(PageFolderCollection pgFolderCollection)
      {
         // Shares the same PanelConfigInfoData objects as the source, but first refreshes their
         // title and ids from the live folders.
         foreach (PanelConfigInfoData info in pgFolderCollection.PageFolderInfo)
         {
            info.PageFolderTitle = info.PageFolderHandler.FolderTitle;
            info.PageIdentifierList = info.PageFolderHandler.PageIdentifierList;   
            m_pageFolderInfo.Add(info);
         }
      }

      public System.Collections.ArrayList PageFolderInfo
      {
         get
         {
            return m_pageFolderInfo;
         }
         set
         {
            updatePageFolderInfo(value);            
         }
      }

      #region METHODS

      public void Add(uint pageFolderPos, ArrayList lstPageTypeInfo, 
         string FolderTitle, PageFolder TabHandler)
      {
         // Check for create
         if (lstPageTypeInfo == null)
         {
            lstPageTypeInfo = new ArrayList();
         }

         //Info: We only support 2 pages per page folder
         if (lstPageTypeInfo.Count == 0)
         {
            PageIdentifier pageTypeInfo = new PageIdentifier();
            lstPageTypeInfo.Add(pageTypeInfo);
            PageIdentifier pageTypeInfoBottom = new PageIdentifier();
            lstPageTypeInfo.Add(pageTypeInfoBottom);
         };

         //prepare our PANEL_CONFIG_INFO structure and convert the passed in arrayllist to a 2-element long array
         PanelConfigInfoData pgConfigInfo = new PanelConfigInfoData(pageFolderPos,
            lstPageTypeInfo, FolderTitle, TabHandler);

         m_pageFolderInfo.Add(pgConfigInfo);                                             
      }

      /// <summary>
      /// This method returns a PageFolder based on the page folder index
      /// </summary>
      public PageFolder GetPageFolder(int pageFolderIndex)
      {
         if (pageFolderIndex >= 0 && pageFolderIndex < m_pageFolderInfo.Count)
         {
            return ((PanelConfigInfoData)m_pageFolderInfo[pageFolderIndex]).PageFolderHandler;                        
         }
         return null;
      }

      /// <summary>
      /// This method sets a PageFolder at a certain position
      /// </summary>
      public void SetPageFolder(int pageFolderIndex, PageFolder hdlnewPageFolder)
      {
         if (pageFolderIndex >= 0 &&
            pageFolderIndex < m_pageFolderInfo.Count)
         {
            PanelConfigInfoData pgConfigInfo = (PanelConfigInfoData)m_pageFolderInfo[pageFolderIndex];
            pgConfigInfo.PageFolderHandler = hdlnewPageFolder;            
         }
      }

      /// <summary>
      /// This method returns the page folder title of the given page folder index
      /// </summary>
      /// <param name="pageFolderIndex">Page folder index</param>
      public string GetPageFolderTitle(int pageFolderIndex)
      {
         if (pageFolderIndex >= 0 && pageFolderIndex < m_pageFolderInfo.Count)
         {
            return ((PanelConfigInfoData)m_pageFolderInfo[pageFolderIndex]).PageFolderTitle;
         }
         return null;
      }
      /// <summary>
      /// This method sets the page folder title of a page folder specified by the page folder index
      /// </summary>
      /// <param name="pageFolderIndex">Page folder index</param>
      /// <param name="pgFolderTitle">New page folder title</param>
      public void SetPageFolderTitle(int pageFolderIndex, string pgFolderTitle)
      {
         if (pageFolderIndex >= 0 && pageFolderIndex < m_pageFolderInfo.Count)
         {
            ((PanelConfigInfoData)m_pageFolderInfo[pageFolderIndex]).PageFolderTitle = pgFolderTitle;                        
         }
      }
      /// <summary>
      /// This method updates the page folder title of a page folder specified by a page folder index
      /// </summary>
      /// <param name="pageFolderIndex">Page folder index</param>
      /// <param name="pgFolderTitle">New title</param>
      public void UpdateFolderTitle(int pageFolderIndex, string pgFolderTitle)
      {
         if (pageFolderIndex >= 0 && pageFolderIndex < m_pageFolderInfo.Count)
         {
            ((PanelConfigInfoData)m_pageFolderInfo[pageFolderIndex]).PageFolderTitle = pgFolderTitle;
            PageFolder pageFolderHdl = this.GetPageFolder(pageFolderIndex);
            if (pageFolderHdl != null)
            {
               pageFolderHdl.FolderTitle = pgFolderTitle;
            }
         }
      }
      /// <summary>
      /// This method returns current page folder position of the page
      /// </summary>
      /// <param name="pageFolderIndex">Page folder index</param>
      public uint GetCurrentPageFolderPos(int pageFolderIndex)
      {
         if (pageFolderIndex >= 0 && pageFolderIndex < m_pageFolderInfo.Count)
         {
            return ((PanelConfigInfoData)m_pageFolderInfo[pageFolderIndex]).CurrentPageFolderPos;
         }
         return 0;
      }
      /// <summary>
      /// This method return page information of a page
      /// </summary>
      /// <param name="pageFolderIndex">Page folder index</param>
      /// <param name="PageIdPostion">Position (TOP=0 or BOTTOM=1) one page folder exists two pages</param>
      public PageIdentifier GetPageFolderPageInfo(int pageFolderIndex, int PageIdPostion)
      {
         PageIdentifier pageType = new PageIdentifier();
         if (pageFolderIndex >= 0 && pageFolderIndex < m_pageFolderInfo.Count)
         {
            PanelConfigInfoData pgConfigInfo =
               (PanelConfigInfoData)m_pageFolderInfo[pageFolderIndex];

            // No check on PageIdPostion; a value outside the list throws.
            return (PageIdentifier)pgConfigInfo.PageIdentifierList[PageIdPostion];            
         }
         return pageType;
      }

      /// <summary>
      /// This method returns an ArrayList of PageIdentifiers for a page folder index
      /// </summary>
      public ArrayList GetPageFolderPageInfoList(int pageFolderIndex)
      {
         ArrayList pageIdentifierList = new ArrayList();

         if (pageFolderIndex >= 0 && pageFolderIndex < m_pageFolderInfo.Count)
         {
            // return the reference to the page identifier list
            pageIdentifierList = ((PanelConfigInfoData)m_pageFolderInfo[pageFolderIndex]).PageIdentifierList;            
         }
         return pageIdentifierList;
      }

     
      public void SetPageFolderPageTypeInfo(int pageFolderIndex, ArrayList lstpageTypeInfo)
      {
         if (pageFolderIndex >= 0 && pageFolderIndex < m_pageFolderInfo.Count)
         {
            PanelConfigInfoData pgConfigInfo =
               (PanelConfigInfoData)m_pageFolderInfo[pageFolderIndex];
            pgConfigInfo.PageIdentifierList = lstpageTypeInfo; 
         }
      }

      public void SetPageFolderPageId(int pageFolderIndex, int ipagePosition, PageIdentifier pgIdInfo)
      {
         if (pageFolderIndex >= 0 && pageFolderIndex < m_pageFolderInfo.Count &&
            ipagePosition >= 0 && ipagePosition < 2)
         {
            PanelConfigInfoData pgConfigInfo =
               (PanelConfigInfoData)m_pageFolderInfo[pageFolderIndex];
            pgConfigInfo.PageIdentifierList[ipagePosition] = pgIdInfo;

         }
      }
     

      public void RemoveAt(int index)
      {
         int numElements = m_pageFolderInfo.Count;
         int i = 0;
         for ( ; i < numElements ; i++ )
         {
            PanelConfigInfoData pgInfoStrct =(PanelConfigInfoData) m_pageFolderInfo[i];
            // Matches on the stored folder position, not on the list index.
            if (pgInfoStrct.CurrentPageFolderPos == index)
            {
               m_pageFolderInfo.RemoveAt(i);
               break;
            }            
         }

         // Update the page folder index of all page folder objects
         if (i != numElements)
         {
            for (int iPos = i; iPos < m_pageFolderInfo.Count; iPos++)
            {
               PanelConfigInfoData pgInfoStrct = (PanelConfigInfoData)m_pageFolderInfo[iPos];
               pgInfoStrct.CurrentPageFolderPos = (uint)iPos;
            }
         }                  
      }

      public void SwitchArrayElement(int indexFrom, int indexTo)
      {
         if (indexFrom >= 0 && indexFrom < m_pageFolderInfo.Count &&
            indexTo >= 0 && indexTo < m_pageFolderInfo.Count)
         {
            object InstanceFrom = m_pageFolderInfo[indexFrom];

            // The entries swap; their CurrentPageFolderPos values follow the new indices.
            m_pageFolderInfo[indexFrom] = m_pageFolderInfo[indexTo];
            m_pageFolderInfo[indexTo] = InstanceFrom;
            ((PanelConfigInfoData)m_pageFolderInfo[indexFrom]).CurrentPageFolderPos = (uint)indexFrom;
            ((PanelConfigInfoData)m_pageFolderInfo[indexTo]).CurrentPageFolderPos = (uint)indexTo;
         }

      }
                        
      /// <summary>
      /// Insert a new PageFolder at a certain position
      /// </summary>
      public void Insert(uint pageFolderPos, ArrayList pageId, 
         string FolderTitle, PageFolder TabHandler)
      {                             
         // Check for create
         if (pageId == null)
         {
            pageId = new ArrayList();
         }

         //Info: We only support two pages p.f.
         if (pageId.Count == 0)
         {
            PageIdentifier pageTypeInfo = new PageIdentifier();
            pageId.Add(pageTypeInfo);
            // Each position gets its own PageIdentifier instance, as in Add.
            pageId.Add(new PageIdentifier());
         };
         

         //prepare our PANEL_CONFIG_INFO structure and convert the passed in arrayllist to a 2-element long array
         PanelConfigInfoData pgConfigInfo =  new PanelConfigInfoData(pageFolderPos, 
                        pageId, FolderTitle, TabHandler);         
         
         // Throws if pageFolderPos is greater than Count.
         m_pageFolderInfo.Insert((int)pageFolderPos, pgConfigInfo);         
         for (int iPos = (int)pageFolderPos + 1; iPos < m_pageFolderInfo.Count; iPos++)
         {
            ((PanelConfigInfoData)m_pageFolderInfo[iPos]).CurrentPageFolderPos = (uint)iPos;
         }
      }
      #endregion

      #region INTERNAL OPERATIONS
      internal object GetElement(int i)
      {
         // The modulo wraps the index; dividing by a Count of zero throws, so callers must not
         // call this on an empty collection.
         return m_pageFolderInfo[i % m_pageFolderInfo.Count];
      }

      private void updatePageFolderInfo(ArrayList arrayInfoData)
      {
         m_pageFolderInfo.Clear();
         foreach (PanelConfigInfoData pfInfo in arrayInfoData)
         {
            // Add data by using the copy constructor
            m_pageFolderInfo.Add(new PanelConfigInfoData(pfInfo));
         }
      }

      #endregion

      #region INTERFACE METHODS
      /// <summary>
      /// Collection ist not sychronized
      /// </summary>
      public bool IsSynchronized
      {
         get
         {
            return false;
         }
      }

      public int Count
      {
         get
         {
            return m_pageFolderInfo.Count;
         }
      }

      /// <summary>
      /// CopyTo is not supported
      /// Copy the complete collection instace via new operator
      /// </summary>
      public void CopyTo(System.Array array, int index)
      {
         // Deliberately unsupported; build a new collection with the copy constructor instead.
         throw new System.Exception("This method is not supported in this implementation");
      }

      public object SyncRoot
      {
         get
         {
            return this;
         }
      }

      public System.Collections.IEnumerator GetEnumerator()
      {
         return new PageFolderEnumerator(this);
      }
      #endregion

      #region DISPOSE
      public void Dispose()
      {
         for (int i = 0; i < m_pageFolderInfo.Count; i++)
         {
            PageFolder pageFolder = ((PanelConfigInfoData)(m_pageFolderInfo[i])).PageFolderHandler;
            // Every entry must have a folder handler, since a null one throws here.
            pageFolder.Dispose();
         }
      }
      #endregion


   }//End of class: PageFolderCollection


   /// <summary>
   /// PageFolder Collection Enumerator
   /// </summary>
   internal class PageFolderEnumerator : System.Collections.IEnumerator
   {
      private PageFolderCollection m_pageFolderColl;
      private int m_index;
      private object m_currentElement;

      internal PageFolderEnumerator(PageFolderCollection pageFolderColl)
      {
         m_pageFolderColl = pageFolderColl;
         m_index = 0;
         // Holding the list itself acts as the "before first / after last" marker that Current
         // checks for.
         m_currentElement = m_pageFolderColl.PageFolderInfo;
         if (m_pageFolderColl.Count == 0)
         {
            m_index = -1;
         }
      }

      public virtual bool MoveNext()
      {
         if (m_index < 0)
         {
            m_currentElement = m_pageFolderColl.PageFolderInfo;
            return false;
         }

         m_currentElement = m_pageFolderColl.GetElement(m_index);
         m_index++;
         if (m_index == m_pageFolderColl.Count)
         {
            // -1 after the last element makes the next MoveNext return false.
            m_index = -1;
         }
         return true;
      }

      public virtual void Reset()
      {
         if (m_pageFolderColl.Count == 0)
         {
            m_index = -1;
         }
         else
         {
            m_index = 0;
         }
         m_currentElement = m_pageFolderColl.PageFolderInfo;
      }

      public virtual object Current
      {
         get
         {
            // Both branches throw the same exception, whether before the first element or after
            // the end.
            if (m_currentElement == m_pageFolderColl.PageFolderInfo)
            {
               if (m_index == 0)
               {
                  throw new System.InvalidOperationException("Invalid Operation");
               }
               else
               {
                  throw new System.InvalidOperationException("Invalid operation");
               }
            }
            else
            {
               return m_currentElement;
            }
         }
      }
   }//End Of Class: PageFolderEnumerator

}
