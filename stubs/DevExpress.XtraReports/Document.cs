// Stand-in for the document of DevExpress.XtraPrinting: the pages a report creates, its bookmark tree and the
// printing system that holds them.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraPrinting
{
    /// <summary>A printed page; its first inner brick holds the bricks printed on it, in printing order.</summary>
    public class Page : CompositeBrick
    {
        internal Page(float width, float height, BrickBase[] bricks)
        {
            Width = width;
            Height = height;
            InnerBricks = new BrickBase[] { new CompositeBrick { InnerBricks = bricks } };
        }

        internal float Width { get; private set; }
        internal float Height { get; private set; }

        internal BrickBase[] Bricks
        {
            get { return ((CompositeBrick)InnerBricks[0]).InnerBricks; }
        }
    }

    public class PageList : IEnumerable<Page>
    {
        private readonly List<Page> m_pages = new List<Page>();

        public int Count
        {
            get { return m_pages.Count; }
        }

        public Page this[int index]
        {
            get { return m_pages[index]; }
        }

        public void Add(Page page)
        {
            m_pages.Add(page);
        }

        public void AddRange(IEnumerable<Page> pages)
        {
            // A copy first, so that a list can be appended to itself.
            m_pages.AddRange(new List<Page>(pages));
        }

        public void Clear()
        {
            m_pages.Clear();
        }

        public int IndexOf(Page page)
        {
            return m_pages.IndexOf(page);
        }

        public IEnumerator<Page> GetEnumerator()
        {
            return m_pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A control's bookmark text and the index of the page it was printed on.</summary>
    public class BookmarkNode
    {
        private readonly List<BookmarkNode> m_nodes = new List<BookmarkNode>();

        internal BookmarkNode(string text, int pageIndex)
        {
            Text = text;
            PageIndex = pageIndex;
        }

        public string Text { get; private set; }
        public int PageIndex { get; private set; }

        public IList<BookmarkNode> Nodes
        {
            get { return m_nodes; }
        }
    }

    public class Document
    {
        private readonly PageList m_pages = new PageList();
        private readonly List<BookmarkNode> m_bookmarkNodes = new List<BookmarkNode>();

        public PageList Pages
        {
            get { return m_pages; }
        }

        /// <summary>The bookmarks without a bookmarked parent, each holding its children.</summary>
        public IList<BookmarkNode> BookmarkNodes
        {
            get { return m_bookmarkNodes; }
        }

        internal void Clear()
        {
            m_pages.Clear();
            m_bookmarkNodes.Clear();
        }
    }

    /// <summary>What a control that prints itself is handed with its brick.</summary>
    public class PrintingSystemBase
    {
    }

    public class PrintingSystem : PrintingSystemBase
    {
        private readonly Document m_document = new Document();

        public Document Document
        {
            get { return m_document; }
        }

        public bool ContinuousPageNumbering { get; set; }
    }
}
