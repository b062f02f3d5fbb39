using System;
using System.Collections;

namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// Walks a top folder's page layout map (page types or page identifiers, in priority order): each
	/// element is one page folder, its page on the top panel and an empty bottom panel.
	/// </summary>
	public class PageLayoutIterator : IPageLayoutIterator
	{
		private ArrayList m_pageLayoutMap;
		private TopFolder m_topFolder;
		private int m_index = 0;

		public PageLayoutIterator(ArrayList pageLayoutMap, TopFolder topFolder)
		{
			m_pageLayoutMap = pageLayoutMap != null ? pageLayoutMap : new ArrayList();
			m_topFolder = topFolder;
		}

		/// <summary>The top and bottom page of the current folder, null after the last one.</summary>
		public ArrayList GetElement()
		{
			if (m_index >= m_pageLayoutMap.Count)
			{
				return null;
			}
			PageIdentifier bottom = new PageIdentifier();
			bottom.PageType = (int)PageValues.EMPTY_PAGE;
			ArrayList element = new ArrayList();
			element.Add(toPageIdentifier(m_pageLayoutMap[m_index]));
			element.Add(bottom);
			return element;
		}

		public bool MoveNext()
		{
			m_index++;
			return m_index < m_pageLayoutMap.Count;
		}

		public void Reset()
		{
			m_index = 0;
		}

		/// <summary>The pages of the map of the given type whose path is active.</summary>
		public ArrayList GetActivatedPath(int pageType)
		{
			ArrayList pages = new ArrayList();
			foreach (object item in m_pageLayoutMap)
			{
				PageIdentifier pgId = toPageIdentifier(item);
				if (pgId.PageType == pageType && pgId.ActivatePath)
				{
					pages.Add(pgId);
				}
			}
			return pages;
		}

		private static PageIdentifier toPageIdentifier(object item)
		{
			PageIdentifier pgId = item as PageIdentifier;
			if (pgId == null)
			{
				pgId = new PageIdentifier();
				pgId.PageType = Convert.ToInt32(item);
			}
			return pgId;
		}
	}
}
