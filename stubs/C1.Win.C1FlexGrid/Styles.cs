// Stand-in for ComponentOne FlexGrid (not served): cell styles (colours, font, alignment, border, data type, combo
// list, display) and the grid's named style collection; the grid's DataGridView paints cells with them.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    /// <summary>How a cell looks and edits. Unset values fall back on the style it is based on (Normal).</summary>
    public class CellStyle
    {
        private Color? backColor, foreColor;
        private Font font;
        private TextAlignEnum? textAlign;

        internal CellStyle(string name, CellStyle basedOn) { Name = name; BasedOn = basedOn; Border = new CellBorder(); }

        public string Name { get; set; }
        internal CellStyle BasedOn { get; set; }
        internal bool HasBackColor => backColor.HasValue;
        public Color BackColor { get => backColor ?? BasedOn?.BackColor ?? SystemColors.Window; set => backColor = value; }
        public Color ForeColor { get => foreColor ?? BasedOn?.ForeColor ?? SystemColors.WindowText; set => foreColor = value; }
        public Font Font { get => font ?? BasedOn?.Font; set => font = value; }
        public TextAlignEnum TextAlign { get => textAlign ?? BasedOn?.TextAlign ?? TextAlignEnum.GeneralCenter; set => textAlign = value; }
        public ImageAlignEnum ImageAlign { get; set; } = ImageAlignEnum.LeftCenter;
        public CellBorder Border { get; }
        public StringTrimming Trimming { get; set; } = StringTrimming.None;
        public bool WordWrap { get; set; }
        public Type DataType { get; set; }
        public string ComboList { get; set; }
        public DisplayEnum Display { get; set; }
        public string Format { get; set; }
        public string EditMask { get; set; }
        public object UserData { get; set; }
        public System.Collections.IDictionary DataMap { get; set; }
        public System.Collections.IDictionary ImageMap { get; set; }
        public System.Windows.Forms.Control Editor { get; set; }

        /// <summary>Drops the style's own settings, so that it shows as the style it is based on.</summary>
        public void Clear() { backColor = foreColor = null; font = null; textAlign = null; ComboList = null; Format = null; DataType = null; }

        public void MergeWith(CellStyle other)
        {
            if (other == null) return;
            if (other.backColor.HasValue) backColor = other.backColor;
            if (other.foreColor.HasValue) foreColor = other.foreColor;
            if (other.font != null) font = other.font;
            if (other.textAlign.HasValue) textAlign = other.textAlign;
        }

        internal CellStyle Over(CellStyle below)
        {
            var s = new CellStyle(Name, below)
            {
                backColor = backColor, foreColor = foreColor, font = font, textAlign = textAlign,
                ImageAlign = ImageAlign, Trimming = Trimming, WordWrap = WordWrap, DataType = DataType ?? below?.DataType,
                ComboList = ComboList ?? below?.ComboList, Display = Display, Format = Format ?? below?.Format,
                UserData = UserData, DataMap = DataMap ?? below?.DataMap, ImageMap = ImageMap ?? below?.ImageMap
            };
            return s;
        }
    }

    /// <summary>A cell's border: its style, colour, width and direction.</summary>
    public class CellBorder
    {
        public BorderStyleEnum Style { get; set; } = BorderStyleEnum.Flat;
        public Color Color { get; set; } = Color.LightGray;
        public int Width { get; set; } = 1;
        public BorderDirEnum Direction { get; set; }
    }

    /// <summary>The grid's named styles: the built-in ones (Normal, Fixed, Highlight, ...) and those added.</summary>
    public class CellStyleCollection : IEnumerable<CellStyle>
    {
        private readonly Dictionary<string, CellStyle> styles = new Dictionary<string, CellStyle>();

        internal CellStyleCollection()
        {
            Normal = Add("Normal", (CellStyle)null);
            foreach (CellStyleEnum e in Enum.GetValues(typeof(CellStyleEnum)))
                if (e != CellStyleEnum.Normal) Add(e.ToString());
            Fixed.BackColor = SystemColors.Control;
            Highlight.BackColor = SystemColors.Highlight;
            Highlight.ForeColor = SystemColors.HighlightText;
            Focus.BackColor = SystemColors.Window;
            EmptyArea.BackColor = SystemColors.AppWorkspace;
        }

        public CellStyle Normal { get; }
        public CellStyle Alternate => this["Alternate"];
        public CellStyle Fixed => this["Fixed"];
        public CellStyle Highlight => this["Highlight"];
        public CellStyle Focus => this["Focus"];
        public CellStyle Editor => this["Editor"];
        public CellStyle Frozen => this["Frozen"];
        public CellStyle NewRow => this["NewRow"];
        public CellStyle Search => this["Search"];
        public CellStyle EmptyArea => this["EmptyArea"];
        public int Count => styles.Count;

        public CellStyle this[string name] => styles.TryGetValue(name, out var s) ? s : null;
        public CellStyle this[CellStyleEnum e] => this[e.ToString()];

        public CellStyle Add(string name) => Add(name, Normal);
        public CellStyle Add(string name, CellStyle basedOn)
        {
            var s = new CellStyle(name, basedOn);
            styles[name] = s;
            return s;
        }
        public CellStyle Add(string name, string basedOn) => Add(name, this[basedOn]);
        public bool Contains(string name) => styles.ContainsKey(name);
        public void Remove(string name) => styles.Remove(name);
        public void Remove(CellStyle style) { if (style != null) styles.Remove(style.Name); }
        public IEnumerator<CellStyle> GetEnumerator() => styles.Values.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
