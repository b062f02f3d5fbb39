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

    public class VisualBrick : BrickBase
    {
        /// <summary>The report control that printed this brick.</summary>
        public object BrickOwner { get; internal set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    public class TextBrick : VisualBrick
    {
        public string Text { get; set; }
        public Font Font { get; set; }
        public TextAlignment Alignment { get; set; }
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
    }

    public class BrickCollectionBase : IEnumerable
    {
        private readonly List<BrickBase> m_bricks = new List<BrickBase>();

        internal void Add(BrickBase brick)
        {
            m_bricks.Add(brick);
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
