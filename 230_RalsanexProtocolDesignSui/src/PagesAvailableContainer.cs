using System;
using System.Collections;
using System.Threading;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Keeps track of available pages and of pages to be added or removed.
	/// </summary>
	public class PagesAvailableContainer:IDisposable
	{
		private TopFolder m_hdlTopFolder;
		/// <summary>
		/// Hash table to store pages which are to be added
		/// </summary>
		/// 
		private SortedList m_pagesToBeAdded  = new SortedList();
		/// <summary>
		/// Hash table to store pages which are to be removed
		/// </summary>
		/// 
		private Hashtable m_pagesToBeRemoved = new Hashtable();
		/// <summary>
		/// Hash table to store all available pages
		/// </summary>
		/// 
		private Hashtable m_pageAvailableInfo = new Hashtable();

		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="hdlTopFolder">Handle to TopFolder</param>
		public PagesAvailableContainer(TopFolder hdlTopFolder)
		{
			m_hdlTopFolder = hdlTopFolder;
		}

		/// <summary>
		/// Access to the Hashtable containing ALL pages available
		/// </summary>
		/// <returns>Hashtable containing ALL pages available and their settings</returns>
		public Hashtable PageAvailableInfo
		{
			get
			{
				return m_pageAvailableInfo;
			}
		}

		/// <summary>
		/// Access to collection of pages to be added
		/// </summary>
		/// <returns>ArrayList of Page Types</returns>
		public ArrayList PagesToBeAdded
		{
			get
			{
				ArrayList retList = new ArrayList();
				// The mutex is static, so every container in the process shares one lock; reading
				// this property also drains the queue, so a second read returns an empty list
				// until more pages are queued.
				s_mutex.WaitOne();
			  
				// SortedList keys are priority indexes, so pages come out in priority-map order,
				// lowest index first.
				for (int i = 0; i < m_pagesToBeAdded.Count; i++)
				{
					PageIdentifier pgId = (PageIdentifier)m_pagesToBeAdded.GetByIndex(i);
					retList.Add(pgId.PageType);
				}
				// Clearing under the same lock as the copy keeps a concurrent add from being lost
				// between reading and clearing.
				m_pagesToBeAdded.Clear();
				s_mutex.ReleaseMutex();
				return retList;
			}
		}

		/// <summary>
		/// Access to collection of pages to be removed
		/// </summary>
		/// <returns>ArrayList of Page Identifiers</returns>
		public ArrayList PagesToBeRemoved
		{
			get
			{
				ArrayList retList = new ArrayList();
				// Draining read like PagesToBeAdded: the removal queue is emptied once its entries
				// have been copied out.
				s_mutex.WaitOne();
				foreach(int pgType in m_pagesToBeRemoved.Keys)
				{
					ArrayList pgList = (ArrayList)m_pagesToBeRemoved[pgType];
					foreach (PageIdentifier pgInfo in pgList)
					{
						retList.Add(pgInfo);
					}
				}
				m_pagesToBeRemoved.Clear();
				s_mutex.ReleaseMutex();
				return retList;
			}
		}

		/// <summary>
		/// Access to hashtable and put in pages which are available.
		/// This method when called from a node, file or test driver the pagingbuilder is notified by calling 
		/// PageInventoryBase.Instance().RefreshPageInventory() which in turn optimizes and notifies
		/// the paging building of pages to be added. Also this method optimizes the list of pages
		/// </summary>
		/// <param name="PageType">Page type of the page to be added</param>
		public void AddPagesAvailable(int PageType, string PagePath)
		{
			// The lock is held for the whole update so the available, add and remove collections
			// change together.
			s_mutex.WaitOne();
			PageInventoryBase inventory = PageInventoryBase.Instance();

			PageIdentifier  pgTypeInfo = new PageIdentifier();
			pgTypeInfo.PageType = PageType;
			pgTypeInfo.PagePath = PagePath;
			pgTypeInfo.ActivatePath = true;

			// A page type already known only gains a new path; it is not queued again, since it is
			// already in the add queue or already shown.
			if (m_pageAvailableInfo.ContainsKey(PageType))
			{
				ArrayList pgarList = (ArrayList)m_pageAvailableInfo[PageType];
				bool containPagePath = false;
				for (int i = 0; i < pgarList.Count; i++)
				{
					// Any path match sets the flag; comparison is by string value, so an empty
					// path from the single-argument overload also counts as a path.
					containPagePath |= ((PageIdentifier)pgarList[i]).PagePath == pgTypeInfo.PagePath;
				}
				if (!containPagePath)
				{
					pgarList.Add(pgTypeInfo);
				}
			}
			else
			{
				ArrayList nauarList = new ArrayList();
				nauarList.Add(pgTypeInfo);
				m_pageAvailableInfo.Add(PageType, nauarList);
			
				// The position of the page type in the priority map becomes its sort key in the
				// add queue.
				ArrayList arrayList = m_hdlTopFolder.PagePriorityMap;
				int index = arrayList.IndexOf(PageType);
				// if found in the priority map then put it in the map
				if (index != -1)
				{
					// SortedList.Add throws on a duplicate key, so this assumes no other pending
					// page already holds this priority index.
					m_pagesToBeAdded.Add(index, pgTypeInfo);
				}
				else
				{
					// if it is not found add it at end of the priority map
					index = arrayList.Count;
					while (m_pagesToBeAdded.ContainsKey(index))
					{
						index++;
					}
					m_pagesToBeAdded.Add(index, pgTypeInfo);
				}
			}
			
			// check whether the page to be added is already available in the list of pages to be removed. If present
			// remove it from there
			if (m_pagesToBeRemoved.ContainsKey(PageType))
			{
				ArrayList pgList = (ArrayList)m_pagesToBeRemoved[PageType];
				// Contains uses the equality of PageIdentifier, and pgTypeInfo is a fresh object,
				// so this only matches if that equality compares field values rather than
				// references.
				if (pgList.Contains(pgTypeInfo))
				{
					pgList.Remove(pgTypeInfo);
					if (pgList.Count == 0)
					{
						m_pagesToBeRemoved.Remove(PageType);
					}
				}
			}
			s_mutex.ReleaseMutex();
		}

		/// <summary>
		/// Access to hashtable and put in pages which are available.
		/// This method when called from a node, file or test driver the pagingbuilder is notified by calling 
		/// PageInventory().RefreshPageInventory() which in turn opimizes and notifies
		/// the paging building of pages to be added. Also this method optimizes the list of pages
		/// </summary>
		/// <param name="PageType">Page type of the page to be added</param>
		public void AddPagesAvailable(int PageType)
		{
			AddPagesAvailable(PageType, "");
		}

		/// <summary>
		/// Access to hastable and remove pages which are unavailable.
		/// This method when called from a specific node or file or test driver the pagingbuilder is notified by calling 
		/// PageInventoryBase.Instance().RefreshPageInventory() which in turn optimizes and notifies
		/// the paging building of pages to be removed. Also this method optimizes the list of pages.
		/// This method should not be called by TestStep property edits as these pages can not be removed.
		/// </summary>
		/// <param name="PageType">Page type of the page to be removed</param>
		public void RemovePagesAvailable(int PageType, string PagePath)
		{
			s_mutex.WaitOne();
			
			// Only pages previously made available can be queued for removal; an unknown type or
			// path is ignored.
			if (m_pageAvailableInfo.ContainsKey(PageType))
			{
				ArrayList pgList = (ArrayList)m_pageAvailableInfo[PageType];
				for (int i = 0; i < pgList.Count; i++)
				{
					PageIdentifier pageInfo = (PageIdentifier)pgList[i];
					if (pageInfo.PagePath == PagePath)
					{
						// Removing at index i shifts the list without stepping i back, so the
						// entry after a match is skipped; only one entry per path is expected.
						pgList.Remove(pageInfo);
						if (pgList.Count == 0)
						{
							// Emptied types are dropped so a later AddPagesAvailable takes the
							// new-type branch and queues the page again.
							m_pageAvailableInfo.Remove(pageInfo.PageType);
						}
						if (m_pagesToBeRemoved.ContainsKey(pageInfo.PageType))
						{
							ArrayList rempList = (ArrayList)m_pagesToBeRemoved[pageInfo.PageType];
							rempList.Add(pageInfo);
						}
						else
						{
							ArrayList rempList = new ArrayList();
							rempList.Add(pageInfo);
							m_pagesToBeRemoved.Add(pageInfo.PageType, rempList);
						}
						// A page still waiting to be added is withdrawn once no path of its type
						// remains, so it is not both added and removed in the same refresh.
						int arrayIndex = m_pagesToBeAdded.IndexOfValue(pageInfo);
						if (arrayIndex >= 0)
						{
							if (pgList.Count == 0)
							{
								m_pagesToBeAdded.RemoveAt(arrayIndex);
							}
							else
							{
								m_pagesToBeAdded.SetByIndex(arrayIndex, pgList[0]);
							}
						}
					}
				}
			}
			s_mutex.ReleaseMutex();
		}


		/// <summary>
		/// check if the particular page is in the page available queue
		/// then return the status
		/// </summary>
		/// <param name="PageType">Page type of the page </param>
		/// <returns>ArrayList containing path of varous folders from Top to current node,corresponding to the page</returns>
		public ArrayList GetPathAvailableInfo(int PageType)
		{
			// The stored list itself is returned, not a copy, so callers can change entries; an
			// unknown type gives a new empty list.
			ArrayList ret = new ArrayList();
			if (m_pageAvailableInfo.ContainsKey(PageType))
			{
				ret = (ArrayList)m_pageAvailableInfo[PageType];
			}
			return ret;
		}

		/// <summary>
		/// Store the Page ActivatePath from user's choice of operator
		/// </summary>
		public void SetPathAvailableInfo(PageIdentifier pgTypeInfo)
		{
			s_mutex.WaitOne();
			ArrayList pgList = null;
			if (m_pageAvailableInfo.ContainsKey(pgTypeInfo.PageType))
			{
				pgList = (ArrayList)m_pageAvailableInfo[pgTypeInfo.PageType];
				foreach (PageIdentifier pgInfo in pgList)
				{
					if (pgInfo.PagePath == pgTypeInfo.PagePath)
					{
						pgInfo.ActivatePath  = pgTypeInfo.ActivatePath;
					}
				}
			}
			s_mutex.ReleaseMutex();
		}

		/// <summary>
		/// Remove all the available pages from the page available container
		/// </summary>
		public void RemoveAllAvailablePages()
		{
			s_mutex.WaitOne();
			m_pagesToBeAdded.Clear();

			IDictionaryEnumerator pgEnum = m_pageAvailableInfo.GetEnumerator();
			while (pgEnum.MoveNext())
			{
				ArrayList pgList = (ArrayList)pgEnum.Value;
				PageIdentifier pageInfo = null;
				// i-- after Remove keeps i at 0, so the list is emptied from the front while every
				// entry is queued for removal.
				for (int i = 0; i < pgList.Count; i++)
				{
					pageInfo = (PageIdentifier)pgList[i];
					pgList.Remove(pageInfo);
					i--;
					if (m_pagesToBeRemoved.ContainsKey(pageInfo.PageType))
					{
						ArrayList rempList = (ArrayList)m_pagesToBeRemoved[pageInfo.PageType];
						rempList.Add(pageInfo);
					}
					else
					{
						ArrayList rempList = new ArrayList();
						rempList.Add(pageInfo);
						m_pagesToBeRemoved.Add(pageInfo.PageType, rempList);
					}
				}
				// Removing a key breaks the live enumerator, so a fresh one is taken; the loop
				// ends once the table is empty.
				if (pageInfo != null)
				{
					m_pageAvailableInfo.Remove(pageInfo.PageType);
					pgEnum = m_pageAvailableInfo.GetEnumerator();
				}
			}
			s_mutex.ReleaseMutex();
		}

		/// <summary>
		/// To verify whether pages which are already present or are to be added to
		/// the set of pages to be removed 
		/// </summary>
		public virtual void VerifyAvailablePages()
		{
			s_mutex.WaitOne();
			ArrayList nodeDisplayPages = null;
			// nodeDisplayPages stays null without a top folder, and the activation branch below
			// dereferences it.
			if (m_hdlTopFolder != null)
			{
				nodeDisplayPages = m_hdlTopFolder.GetDisplayPages();
			}
			PageInventoryBase pgInventory = PageInventoryBase.Instance();

			IDictionaryEnumerator pgEnum = m_pageAvailableInfo.GetEnumerator();
			while (pgEnum.MoveNext())
			{
				ArrayList pgList = (ArrayList)pgEnum.Value;
				PageIdentifier pageInfo = null;
				for (int i = 0; i < pgList.Count; i++)
				{
					pageInfo = (PageIdentifier)pgList[i];
					bool pageCurrentStatus = 
						pgInventory.IsPageActivated(m_hdlTopFolder, pageInfo);
					// Only status changes are acted on, so repeated calls do not queue the same
					// page twice.
					if (pageCurrentStatus != pageInfo.ActivatePath)
					{
						pageInfo.ActivatePath = pageCurrentStatus;
						if (pageInfo.ActivatePath)
						{
							ArrayList arrayList = m_hdlTopFolder.PagePriorityMap;
							int index = arrayList.IndexOf(pageInfo.PageType);
							if (index != -1)
							{
								// if the page which needs to activated is already present in the
								// pages which needs to be activated. Do not do anything. Else if the page
								// which is activated is in the set of displayed pages of this node then
								// do not activate this so that the page manager can display only active
								// pages of the nodes
								if (!m_pagesToBeAdded.ContainsKey(index) && !nodeDisplayPages.Contains(pageInfo.PageType))
								{
									m_pagesToBeAdded.Add(index, pageInfo);
								}
							}
							else if (!nodeDisplayPages.Contains(pageInfo.PageType))
							{
								index = arrayList.Count;
								while (m_pagesToBeAdded.ContainsKey(index))
								{
									index++;
								}
								m_pagesToBeAdded.Add(index, pageInfo);
							}
						}
						else
						{
							if (m_pagesToBeRemoved.ContainsKey(pageInfo.PageType))
							{
								ArrayList rempList = (ArrayList)m_pagesToBeRemoved[pageInfo.PageType];
								rempList.Add(pageInfo);
							}
							else		
							{
								ArrayList rempList = new ArrayList();
								rempList.Add(pageInfo);
								m_pagesToBeRemoved.Add(pageInfo.PageType, rempList);
							}
						}
					}
				}
			}
			s_mutex.ReleaseMutex();
		}
		
		#region IDisposable Members

		/// <summary>
		/// Clear the content of Page Available list
		/// </summary>
		public void Dispose()
		{
			// Only the collections are cleared; the shared static mutex stays in use by other
			// instances.
			m_pagesToBeAdded.Clear();
			m_pagesToBeRemoved.Clear();
			m_pageAvailableInfo.Clear();
		}

		#endregion
		/// <summary>
		/// Static: one lock across all instances, so operations on different containers also wait
		/// on each other.
		/// </summary>
		private static Mutex s_mutex = new Mutex();
	}

}
