// Stand-in for the report controls of DevExpress.XtraReports.UI that the report sections place in their bands:
// labels, tables (rows and cells sized by weight), pictures, lines, page numbers, page breaks and subreports.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
    }

    /// <summary>Prints Format with the page number ({0}) and the page count ({1}) of its document.</summary>
    public class XRPageInfo : XRLabel
    {
        public string Format { get; set; }
    }

    public class XRPictureBox : XRControl
    {
        private Image m_image;

        /// <summary>A copy of the image set, which its caller may dispose once set.</summary>
        public Image Image
        {
            get { return m_image; }
            set { m_image = value == null ? null : new Bitmap(value); }
        }

        public ImageSizeMode Sizing { get; set; }
    }

    public class XRLine : XRControl
    {
        public XRLine()
        {
            LineWidth = 1;
        }

        public int LineWidth { get; set; }
    }

    /// <summary>Starts a new page where it stands, while visible.</summary>
    public class XRPageBreak : XRControl
    {
        protected override SizeF DefaultSize
        {
            get { return new SizeF(100F, 2F); }
        }
    }

    /// <summary>Prints another report's group and detail bands where it stands, growing to their height.</summary>
    public class XRSubreport : XRControl
    {
        public XtraReport ReportSource { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && ReportSource != null)
            {
                ReportSource.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A table: its rows share its height, and each row's cells share its width, by weight.</summary>
    public class XRTable : XRControl
    {
        private readonly XRTableRowCollection m_rows;

        public XRTable()
        {
            m_rows = new XRTableRowCollection(this);
        }

        /// <summary>Brackets a batch of row changes; the layout is computed when the table is printed, so nothing waits.</summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public XRTableRowCollection Rows
        {
            get { return m_rows; }
        }

        // The stand-in lays rows out when the report is exported, so suspending layout while rows are added does nothing.
        public void SuspendLayout()
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class XRTableRow : XRControl
    {
        private readonly XRTableCellCollection m_cells;

        public XRTableRow()
        {
            m_cells = new XRTableCellCollection(this);
            Weight = 1D;
        }

        public double Weight { get; set; }

        public XRTableCellCollection Cells
        {
            get { return m_cells; }
        }

        public XRTable Table
        {
            get { return Parent as XRTable; }
        }
    }

    /// <summary>A cell; inside a row its width is its share of the table's width by weight, and setting its width
    /// sets that weight.</summary>
    public class XRTableCell : XRLabel
    {
        public XRTableCell()
        {
            Weight = 1D;
        }

        public double Weight { get; set; }

        public XRTableRow Row
        {
            get { return Parent as XRTableRow; }
        }

        public override float WidthF
        {
            get
            {
                XRTableRow row = Row;
                if (row == null || row.Table == null)
                {
                    return base.WidthF;
                }
                double total = 0;
                foreach (XRTableCell cell in row.Cells)
                {
                    total += cell.Weight;
                }
                return total > 0 ? (float)(row.Table.WidthF * Weight / total) : 0F;
            }
            set
            {
                base.WidthF = value;
                Weight = value;
            }
        }
    }

    public class XRTableRowCollection : IEnumerable
    {
        private readonly XRTable m_table;

        internal XRTableRowCollection(XRTable table)
        {
            m_table = table;
        }

        public int Count
        {
            get { return m_table.Controls.Count; }
        }

        public XRTableRow this[int index]
        {
            get { return (XRTableRow)m_table.Controls[index]; }
        }

        /// <summary>The row of that name, or null.</summary>
        public XRTableRow this[string name]
        {
            get
            {
                foreach (XRTableRow row in this)
                {
                    if (row.Name == name)
                    {
                        return row;
                    }
                }
                return null;
            }
        }

        public int Add(XRTableRow row)
        {
            return m_table.Controls.Add(row);
        }

        public void AddRange(XRTableRow[] rows)
        {
            m_table.Controls.AddRange(rows);
        }

        public void Remove(XRTableRow row)
        {
            m_table.Controls.Remove(row);
        }

        public bool Contains(XRTableRow row)
        {
            return m_table.Controls.Contains(row);
        }

        public void Clear()
        {
            m_table.Controls.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return m_table.Controls.GetEnumerator();
        }
    }

    public class XRTableCellCollection : IEnumerable
    {
        private readonly XRTableRow m_row;

        internal XRTableCellCollection(XRTableRow row)
        {
            m_row = row;
        }

        public int Count
        {
            get { return m_row.Controls.Count; }
        }

        public XRTableCell this[int index]
        {
            get { return (XRTableCell)m_row.Controls[index]; }
        }

        public int Add(XRTableCell cell)
        {
            return m_row.Controls.Add(cell);
        }

        public void AddRange(XRTableCell[] cells)
        {
            m_row.Controls.AddRange(cells);
        }

        public void Remove(XRTableCell cell)
        {
            m_row.Controls.Remove(cell);
        }

        public IEnumerator GetEnumerator()
        {
            return m_row.Controls.GetEnumerator();
        }
    }
}
