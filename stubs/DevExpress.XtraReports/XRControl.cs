// Stand-in for DevExpress.XtraReports.UI.XRControl, the base of every report control and band: its bounds
// (hundredths of an inch), text, appearance (taken from the parent when not set), bookmark and child controls.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XRControl : Component, ISupportInitialize, IBrickOwner
    {
        private static readonly Font s_defaultFont = new Font("Times New Roman", 9.75F);

        private readonly XRControlCollection m_controls;
        private RectangleF m_bounds;
        private Font m_font;
        private Color m_foreColor = Color.Empty;
        private Color m_backColor = Color.Empty;
        private TextAlignment? m_textAlignment;
        private PaddingInfo? m_padding;
        private string m_text = string.Empty;
        private string m_bookmark = string.Empty;

        public XRControl()
        {
            m_controls = new XRControlCollection(this);
            m_bounds = new RectangleF(0F, 0F, DefaultSize.Width, DefaultSize.Height);
            Visible = true;
            StylePriority = new StylePriority();
            ParentStyleUsing = new ParentStyleUsing();
        }

        protected virtual SizeF DefaultSize
        {
            get { return new SizeF(100F, 23F); }
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; }
        public bool CanGrow { get; set; }
        public bool CanShrink { get; set; }
        public bool WordWrap { get; set; }
        public BorderSide Borders { get; set; }
        public Color BorderColor { get; set; }
        public float BorderWidth { get; set; }
        public StylePriority StylePriority { get; private set; }
        public BorderDashStyle BorderDashStyle { get; set; }
        /// <summary>Where a designer snaps neighbours; nothing else.</summary>
        public PaddingInfo SnapLineMargin { get; set; }
        /// <summary>Locks the control in a designer; nothing else.</summary>
        public bool LockedInUserDesigner { get; set; }
        /// <summary>The address the control's text links to in an exported page.</summary>
        public string NavigateUrl { get; set; }
        public ParentStyleUsing ParentStyleUsing { get; private set; }

        public XRControl Parent { get; internal set; }

        public XRControlCollection Controls
        {
            get { return m_controls; }
        }

        public virtual string Text
        {
            get { return m_text; }
            set { m_text = value ?? string.Empty; }
        }

        /// <summary>The text of this control's table of contents entry; empty for none.</summary>
        public string Bookmark
        {
            get { return m_bookmark; }
            set { m_bookmark = value ?? string.Empty; }
        }

        public XRControl BookmarkParent { get; set; }

        #region Appearance (inherited from the parent when not set)

        public Font Font
        {
            get { return m_font ?? (Parent != null ? Parent.Font : s_defaultFont); }
            set { m_font = value; }
        }

        public Color ForeColor
        {
            get { return !m_foreColor.IsEmpty ? m_foreColor : (Parent != null ? Parent.ForeColor : Color.Black); }
            set { m_foreColor = value; }
        }

        public Color BackColor
        {
            get { return !m_backColor.IsEmpty ? m_backColor : (Parent != null ? Parent.BackColor : Color.Transparent); }
            set { m_backColor = value; }
        }

        public TextAlignment TextAlignment
        {
            get { return m_textAlignment ?? (Parent != null ? Parent.TextAlignment : TextAlignment.TopLeft); }
            set { m_textAlignment = value; }
        }

        public PaddingInfo Padding
        {
            get { return m_padding ?? (Parent != null ? Parent.Padding : new PaddingInfo()); }
            set { m_padding = value; }
        }

        #endregion

        #region Bounds

        public RectangleF BoundsF
        {
            get { return m_bounds; }
            set { m_bounds = value; }
        }

        public Rectangle Bounds
        {
            get { return Rectangle.Round(m_bounds); }
            set { m_bounds = value; }
        }

        public PointFloat LocationFloat
        {
            get { return new PointFloat(m_bounds.X, m_bounds.Y); }
            set { m_bounds.Location = new PointF(value.X, value.Y); }
        }

        public Point Location
        {
            get { return Point.Round(m_bounds.Location); }
            set { m_bounds.Location = value; }
        }

        public SizeF SizeF
        {
            get { return m_bounds.Size; }
            set { m_bounds.Size = value; }
        }

        public Size Size
        {
            get { return Size.Round(m_bounds.Size); }
            set { m_bounds.Size = value; }
        }

        public float LeftF
        {
            get { return m_bounds.X; }
            set { m_bounds.X = value; }
        }

        public float TopF
        {
            get { return m_bounds.Y; }
            set { m_bounds.Y = value; }
        }

        public virtual float WidthF
        {
            get { return m_bounds.Width; }
            set { m_bounds.Width = value; }
        }

        public virtual float HeightF
        {
            get { return m_bounds.Height; }
            set { m_bounds.Height = value; }
        }

        public int Left
        {
            get { return (int)System.Math.Round(LeftF); }
            set { LeftF = value; }
        }

        public int Top
        {
            get { return (int)System.Math.Round(TopF); }
            set { TopF = value; }
        }

        public int Width
        {
            get { return (int)System.Math.Round(WidthF); }
            set { WidthF = value; }
        }

        public int Height
        {
            get { return (int)System.Math.Round(HeightF); }
            set { HeightF = value; }
        }

        public int Right
        {
            get { return Left + Width; }
        }

        public int Bottom
        {
            get { return Top + Height; }
        }

        #endregion

        /// <summary>A control that prints itself returns its brick; the built-in controls return none and the document
        /// lays them out.</summary>
        protected virtual VisualBrick CreateBrick(VisualBrick[] childrenBricks)
        {
            return null;
        }

        /// <summary>Gives the brick the control's appearance; a control that prints itself then fills its brick.</summary>
        protected virtual void PutStateToBrick(VisualBrick brick, PrintingSystemBase ps)
        {
            brick.ForeColor = ForeColor;
            brick.BackColor = BackColor;
            brick.Sides = Borders;
            brick.Padding = Padding;
        }

        /// <summary>The brick of a control that prints itself, its state put in; null for the others.</summary>
        internal VisualBrick PrintSelf(PrintingSystemBase ps)
        {
            VisualBrick brick = CreateBrick(new VisualBrick[0]);
            if (brick != null)
            {
                PutStateToBrick(brick, ps);
            }
            return brick;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>Which of a control's own style values win over its style sheet; kept as set.</summary>
    public class StylePriority
    {
        public bool UseTextAlignment { get; set; }
        public bool UsePadding { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorders { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseBorderWidth { get; set; }
        public bool UseBorderDashStyle { get; set; }
    }

    /// <summary>Which style values a control takes from its parent; kept as set.</summary>
    public class ParentStyleUsing
    {
        public bool UseFont { get; set; }
    }

    /// <summary>A control's children, in z-order; adding a control makes this collection's owner its parent.</summary>
    public class XRControlCollection : IEnumerable
    {
        private readonly XRControl m_owner;
        private readonly List<XRControl> m_controls = new List<XRControl>();

        internal XRControlCollection(XRControl owner)
        {
            m_owner = owner;
        }

        public int Count
        {
            get { return m_controls.Count; }
        }

        public XRControl this[int index]
        {
            get { return m_controls[index]; }
        }

        public int Add(XRControl control)
        {
            if (control.Parent != null && control.Parent != m_owner)
            {
                control.Parent.Controls.Remove(control);
            }
            if (!m_controls.Contains(control))
            {
                m_controls.Add(control);
            }
            control.Parent = m_owner;
            return m_controls.IndexOf(control);
        }

        public void AddRange(XRControl[] controls)
        {
            foreach (XRControl control in controls)
            {
                Add(control);
            }
        }

        public void Remove(XRControl control)
        {
            if (m_controls.Remove(control))
            {
                control.Parent = null;
            }
        }

        public void RemoveAt(int index)
        {
            Remove(m_controls[index]);
        }

        public void Clear()
        {
            foreach (XRControl control in m_controls)
            {
                control.Parent = null;
            }
            m_controls.Clear();
        }

        public bool Contains(XRControl control)
        {
            return m_controls.Contains(control);
        }

        public int IndexOf(XRControl control)
        {
            return m_controls.IndexOf(control);
        }

        public void SetChildIndex(XRControl control, int index)
        {
            if (m_controls.Remove(control))
            {
                m_controls.Insert(System.Math.Min(index, m_controls.Count), control);
            }
        }

        internal IList<XRControl> Items
        {
            get { return m_controls; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_controls.GetEnumerator();
        }
    }
}
