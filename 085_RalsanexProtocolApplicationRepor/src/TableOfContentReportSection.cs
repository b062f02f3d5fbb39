/*
 * Builds a table-of-contents section from a rendered document's bookmark tree. BuildTableOfContent
 * replaces the detail band's controls with one label per bookmark, visited depth-first, with each
 * label placed 40 units below the previous one and dot leaders running to the page number. Each
 * label's Tag holds TableOfContentEntry, the marker the root workspace matches to link entries
 * after it merges pages.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections.Generic;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Report
{
    class TableOfContentReportSection : ReportSection
    {
        public const string TableOfContentEntry = "TableOfContentEntry";
        private const int OffsetY = 40;
        private const int EntryWidth = 450;

        private readonly Stack<XRLabel> m_controlToAdd = new Stack<XRLabel>();
        /// <summary>
        /// Screen graphics context used only to measure entry text in m_entryFont.
        /// </summary>
        private readonly Graphics m_graphics = Graphics.FromHwnd(IntPtr.Zero);
        private readonly Font m_entryFont = new Font("Times New Roman", 9.75f);
        private readonly float m_sizeOfSeparator;
        private readonly float m_sizeOfFirstSeparator;
        private int m_currentY;

        public TableOfContentReportSection()
        {
            m_sizeOfFirstSeparator = m_graphics.MeasureString(".", m_entryFont).Width;
            // Width added by each further dot: measuring ".." and subtracting the width of "."
            // removes the fixed margin that any single measurement includes.
            m_sizeOfSeparator = m_graphics.MeasureString("..", m_entryFont).Width - m_sizeOfFirstSeparator;
        }

        public void BuildTableOfContent(Document content)
        {
            m_detailBand.Controls.Clear();
            m_currentY = 16;

            foreach (BookmarkNode node in content.BookmarkNodes)
            {
                AddTableOfContentEntry(node);
            }

            // Labels were pushed depth-first, so popping adds them to the band in reverse order;
            // their positions were already fixed when they were created.
            while (m_controlToAdd.Count > 0)
            {
                XRLabel label = m_controlToAdd.Pop();
                m_detailBand.Controls.Add(label);
            }
        }

        private void AddTableOfContentEntry(BookmarkNode bookmarkNode)
        {
            XRLabel label = new XRLabel();
            label.Bounds = new Rectangle(100, m_currentY, 455, 21);
            label.Font = m_entryFont;
            // The bookmark's PageIndex counts from zero, while the label shows the page counting
            // from one.
            label.Text = BuildText(bookmarkNode.Text, bookmarkNode.PageIndex + 1);
            label.Tag = TableOfContentEntry;
            m_controlToAdd.Push(label);

            m_currentY += OffsetY;

            foreach (BookmarkNode childNode in bookmarkNode.Nodes)
            {
                AddTableOfContentEntry(childNode);
            }
        }

        /// <summary>
        /// Dot count is chosen to fill EntryWidth. For example, if text plus page number measure
        /// 300, the first dot 4 and each further dot 3, then sizeNeeded = round((450-300-4)/3)+1 =
        /// round(48.67)+1 = 50, and the loop appends 51 dots. A negative sizeNeeded gives no dots.
        /// </summary>
        private string BuildText(string text, int pageNumber)
        {
            //find size of the text with two spaces between the item and the page)
            SizeF size = m_graphics.MeasureString(text + "  " + pageNumber, m_entryFont);
            float blankSpace = size.Width;

            //Get needed number of separators
            int sizeNeeded = (int)Math.Round((EntryWidth - blankSpace - m_sizeOfFirstSeparator) / m_sizeOfSeparator) + 1;

            StringBuilder separators = new StringBuilder(Math.Max(sizeNeeded, 0));

            for (int i = 0; i < sizeNeeded + 1; i++)
            {
                separators.Append('.');
            }

            return text + " " + separators + " " + pageNumber;
        }
    }
}
