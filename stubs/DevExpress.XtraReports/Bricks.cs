// Stand-in for the bricks of a DevExpress.XtraPrinting document: what a report control prints on a page. Every
// brick holds its rectangle on the page (hundredths of an inch); composite bricks hold the bricks inside them.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting
{
    public abstract class BrickBase
    {
        internal RectangleF Rect { get; set; }

        internal virtual IEnumerable<BrickBase> Children
        {
            get { return new BrickBase[0]; }
        }

        /// <summary>Moves the brick and all the bricks inside it.</summary>
        internal void Offset(float dx, float dy)
        {
            Rect = new RectangleF(Rect.X + dx, Rect.Y + dy, Rect.Width, Rect.Height);
            foreach (BrickBase child in Children)
            {
                child.Offset(dx, dy);
            }
        }
    }

    /// <summary>What prints a brick: a report control.</summary>
    public interface IBrickOwner
    {
    }

    public class VisualBrick : BrickBase
    {
        /// <summary>The report control that printed this brick.</summary>
        public object BrickOwner { get; internal set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderSide Sides { get; set; }
        public PaddingInfo Padding { get; set; }

        /// <summary>A brick that a control puts in its own panel is placed inside that panel.</summary>
        public PointF Location
        {
            get { return Rect.Location; }
            set { Rect = new RectangleF(value, Rect.Size); }
        }

        public SizeF Size
        {
            get { return Rect.Size; }
            set { Rect = new RectangleF(Rect.Location, value); }
        }

        /// <summary>A copy of this brick, for a brick that a control hands again to each document.</summary>
        internal virtual BrickBase Copy()
        {
            return (BrickBase)MemberwiseClone();
        }
    }

    public class TextBrick : VisualBrick
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        public TextAlignment Alignment { get; set; }
        public DevExpress.Utils.HorzAlignment HorzAlignment { get; set; }
        public DevExpress.Utils.VertAlignment VertAlignment { get; set; }
    }

    /// <summary>A label's text. Value is the label's Tag when it has one, else its text.</summary>
    public class LabelBrick : TextBrick
    {
        public object Value { get; set; }
        public string Url { get; set; }
        public string Target { get; set; }
        /// <summary>The brick and page a click on this brick leads to.</summary>
        public BrickPagePair NavigationPair { get; set; }
    }

    public class LineBrick : VisualBrick
    {
        public int LineWidth { get; set; }
    }

    public class ImageBrick : VisualBrick
    {
        public Image Image { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    public class BrickCollectionBase : IEnumerable
    {
        private readonly List<BrickBase> m_bricks = new List<BrickBase>();

        public void Add(BrickBase brick)
        {
            m_bricks.Add(brick);
        }

        /// <summary>Puts copies of the visual bricks in place of them, moved by the offset (a control's own panel placed
        /// on the page; the control keeps its bricks for the next document).</summary>
        internal void PlaceCopies(float dx, float dy)
        {
            for (int index = 0; index < m_bricks.Count; index++)
            {
                VisualBrick visual = m_bricks[index] as VisualBrick;
                if (visual != null)
                {
                    m_bricks[index] = visual.Copy();
                }
                m_bricks[index].Offset(dx, dy);
            }
        }

        public int Count
        {
            get { return m_bricks.Count; }
        }

        internal IEnumerable<BrickBase> Items
        {
            get { return m_bricks; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_bricks.GetEnumerator();
        }
    }

    /// <summary>Bricks drawn inside one rectangle, such as a table cell holding a picture.</summary>
    public class PanelBrick : VisualBrick
    {
        private readonly BrickCollectionBase m_bricks = new BrickCollectionBase();

        public PanelBrick()
        {
        }

        /// <summary>The panel of a control that prints itself (its CreateBrick).</summary>
        public PanelBrick(XRControl owner)
        {
            BrickOwner = owner;
        }

        public PanelBrick(IBrickOwner owner)
        {
            BrickOwner = owner;
        }

        public BrickCollectionBase Bricks
        {
            get { return m_bricks; }
        }

        internal override IEnumerable<BrickBase> Children
        {
            get { return m_bricks.Items; }
        }
    }

    public class BrickContainer : BrickBase
    {
        private readonly BrickCollectionBase m_bricks = new BrickCollectionBase();

        public BrickCollectionBase Bricks
        {
            get { return m_bricks; }
        }

        internal override IEnumerable<BrickBase> Children
        {
            get { return m_bricks.Items; }
        }
    }

    public class CompositeBrick : BrickBase
    {
        private BrickBase[] m_innerBricks = new BrickBase[0];

        public BrickBase[] InnerBricks
        {
            get { return m_innerBricks; }
            internal set { m_innerBricks = value; }
        }

        internal override IEnumerable<BrickBase> Children
        {
            get { return m_innerBricks; }
        }
    }

    /// <summary>A table of bricks that a control lays out itself: its rows share the table's height, the cells of a row
    /// its width. Placed on a page it is printed as a TableBrick of RowBricks holding copies of the cells.</summary>
    public class PageTableBrick : VisualBrick
    {
        private readonly BrickCollectionBase m_rows = new BrickCollectionBase();

        public BrickCollectionBase Rows
        {
            get { return m_rows; }
        }

        internal override IEnumerable<BrickBase> Children
        {
            get { return m_rows.Items; }
        }

        internal override BrickBase Copy()
        {
            Native.TableBrick table = new Native.TableBrick { Rect = Rect, BrickOwner = BrickOwner, BackColor = BackColor, ForeColor = ForeColor, BorderColor = BorderColor, Sides = Sides, Padding = Padding };
            List<TableRow> rows = new List<TableRow>();
            foreach (TableRow row in m_rows)
            {
                rows.Add(row);
            }
            float rowHeight = rows.Count == 0 ? 0 : Rect.Height / rows.Count;
            for (int index = 0; index < rows.Count; index++)
            {
                Native.RowBrick rowBrick = new Native.RowBrick { Rect = new RectangleF(Rect.X, Rect.Y + index * rowHeight, Rect.Width, rowHeight) };
                List<VisualBrick> cells = new List<VisualBrick>();
                foreach (BrickBase cell in rows[index].Bricks)
                {
                    cells.Add((VisualBrick)((VisualBrick)cell).Copy());
                }
                float cellWidth = cells.Count == 0 ? 0 : Rect.Width / cells.Count;
                for (int column = 0; column < cells.Count; column++)
                {
                    cells[column].Rect = new RectangleF(Rect.X + column * cellWidth, rowBrick.Rect.Y, cellWidth, rowHeight);
                    rowBrick.Bricks.Add(cells[column]);
                }
                table.Bricks.Add(rowBrick);
            }
            return table;
        }
    }

    /// <summary>A row of a PageTableBrick: its cells, left to right.</summary>
    public class TableRow : VisualBrick
    {
        private readonly BrickCollectionBase m_bricks = new BrickCollectionBase();

        public BrickCollectionBase Bricks
        {
            get { return m_bricks; }
        }

        internal override IEnumerable<BrickBase> Children
        {
            get { return m_bricks.Items; }
        }
    }

    public sealed class BrickPagePair
    {
        private BrickPagePair(BrickBase brick, Page page)
        {
            Brick = brick;
            Page = page;
        }

        public BrickBase Brick { get; private set; }
        public Page Page { get; private set; }

        public static BrickPagePair Create(BrickBase brick, Page page)
        {
            return new BrickPagePair(brick, page);
        }
    }
}

namespace DevExpress.XtraPrinting.Native
{
    /// <summary>An XRTable printed: one RowBrick a row.</summary>
    public class TableBrick : PanelBrick
    {
    }

    /// <summary>An XRTableRow printed: one brick a cell.</summary>
    public class RowBrick : PanelBrick
    {
    }
}
