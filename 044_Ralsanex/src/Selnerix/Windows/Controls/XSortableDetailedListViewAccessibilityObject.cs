/*
 * Writes the XML accessibility description for a sortable detailed list view. It emits an Items
 * element with one Item per list entry giving its text, index and selection state, followed by an
 * ItemHeight element. Numbers are formatted with the invariant culture so the output is the same
 * under any user locale.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XSortableDetailedListViewAccessibilityObject : XControlAccessibilityObject
    {
        private readonly XSortableDetailedListView m_xsortabledetailedlistview;
        public XSortableDetailedListViewAccessibilityObject(XSortableDetailedListView xsortabledetailedlistview)
            : base(xsortabledetailedlistview)
        {
            m_xsortabledetailedlistview = xsortabledetailedlistview;
        }

        protected override void BuildContinuedDescription(XmlTextWriter writer)
        {
            writer.WriteStartElement("Items");
            XListViewItemCollection items = m_xsortabledetailedlistview.Items;
            // With no item collection the method returns here, before any Item elements or
            // ItemHeight are written.
            if (items == null)
                return;
            // With items "A" at index 0 (selected) and "B" at index 1, the output reads Items,
            // then Item Text A Index 0 Selected True, then Item Text B Index 1 Selected False.
            foreach (XListViewItem item in items)
            {
                writer.WriteStartElement("Item");
                writer.WriteStartElement("Text");
                writer.WriteString(item.Text);
                writer.WriteEndElement();
                writer.WriteStartElement("Index");
                writer.WriteString(item.Index.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
                writer.WriteStartElement("Selected");
                // bool.ToString ignores the format provider and gives capitalized True or False,
                // unlike the lowercased Checked values elsewhere.
                writer.WriteString(item.Selected.ToString(CultureInfo.InvariantCulture));
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            // Closes Items before ItemHeight so the height is a sibling of the item list, not part
            // of it.
            writer.WriteEndElement();
            writer.WriteStartElement("ItemHeight");
            writer.WriteString(m_xsortabledetailedlistview.ItemHeight.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
