/*
 * Holds the state of one page folder (its position, title, ordered list of page identifiers and an
 * optional PageFolder handler) and keeps that handler in step. The copy constructor and the
 * PageIdentifierList setter push identifiers to the handler by list index, cast to PagePosition.
 * The first constructor and the other setters only store values.
 */
using System.Collections;

namespace Ralsanex.Protocol.Design.Sui
{
    public class PanelConfigInfoData
    {
        private uint m_currentPageFolderPos;
        private ArrayList m_pageIdentifierList = new ArrayList();
        private string m_pageFolderTitle;
        private PageFolder m_pageFolderHandler;

        public PanelConfigInfoData(uint pageFolderPos, ArrayList lstPageIdentifier, string FolderTitle, PageFolder TabHandler)
        {
            m_currentPageFolderPos = pageFolderPos;
            m_pageFolderTitle = FolderTitle;
            m_pageFolderHandler = TabHandler;

            // Entries are copied into this object's own list, so later changes to
            // lstPageIdentifier don't affect it. Each entry must be a PageIdentifier or the
            // foreach cast throws. The handler is not updated here.
            foreach (PageIdentifier pageId in lstPageIdentifier)
            {
                m_pageIdentifierList.Add(pageId);
            }
        }

        public PanelConfigInfoData(PanelConfigInfoData panelCfInfoData)
        {
            m_currentPageFolderPos = panelCfInfoData.CurrentPageFolderPos;
            m_pageFolderTitle = panelCfInfoData.PageFolderTitle;
            // The handler is shared with the source rather than copied, so both objects drive the
            // same PageFolder.
            m_pageFolderHandler = panelCfInfoData.PageFolderHandler;
            // The title is only pushed when the source has a PageFolderHandler.
            if (m_pageFolderHandler != null)
            {
                m_pageFolderHandler.FolderTitle = m_pageFolderTitle;
            }

            // i is both the list index and the page position: the first identifier goes to
            // (PagePosition)0, the second to (PagePosition)1, and so on.
            int i = 0;
            foreach (PageIdentifier pageId in panelCfInfoData.PageIdentifierList)
            {
                m_pageIdentifierList.Add(pageId);
                if (m_pageFolderHandler != null)
                {
                    m_pageFolderHandler.SetPageIdentifier((PagePosition)i, (PageIdentifier) m_pageIdentifierList[i]);
                }
                i++;
            }
        }

        public uint CurrentPageFolderPos
        {
            get
            {
                return m_currentPageFolderPos;
            }
            set
            {
                m_currentPageFolderPos = value;
            }
        }

        public ArrayList PageIdentifierList
        {
            get
            {
                return m_pageIdentifierList;
            }
            set
            {
                for (int i = 0; i < value.Count; i++)
                {
                    // Comparison is by reference on object, so only slots holding a different
                    // instance are replaced and pushed to the handler. The setter writes into the
                    // existing slots by index, so the stored list needs at least value.Count
                    // entries.
                    if (value[i] != m_pageIdentifierList[i])
                    {
                        m_pageIdentifierList[i] = value[i];
                        if (m_pageFolderHandler != null)
                        {
                            m_pageFolderHandler.SetPageIdentifier((PagePosition)i, (PageIdentifier)m_pageIdentifierList[i]);
                        }
                    }
                }
            }
        }

        public string PageFolderTitle
        {
            get
            {
                return m_pageFolderTitle;
            }
            set
            {
                m_pageFolderTitle = value;
            }
        }

        public PageFolder PageFolderHandler
        {
            get
            {
                return m_pageFolderHandler;
            }
            set
            {
                // Setting the handler does not resend the title or identifiers to it.
                m_pageFolderHandler = value;
            }
        }
    }
}
