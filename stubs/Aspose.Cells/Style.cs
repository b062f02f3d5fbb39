// Stand-in for Aspose.Cells (commercial, not served): cell styles (font, fill, borders, alignment, number format).
using System.Collections.Generic;
using System.Drawing;

namespace Aspose.Cells
{
    public enum BorderType { TopBorder, BottomBorder, LeftBorder, RightBorder, DiagonalDown, DiagonalUp, Horizontal, Vertical }

    public enum CellBorderType { None, Thin, Medium, Dashed, Dotted, Thick, Double, Hair }

    public enum TextAlignmentType { General, Bottom, Center, CenterAcross, Distributed, Fill, Justify, Left, Right, Top }

    public enum BackgroundType { None, Solid, Gray50, Gray75, Gray25 }

    public class Font
    {
        public string Name { get; set; } = "Calibri";
        public int Size { get; set; } = 11;
        public Color Color { get; set; } = Color.Black;
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
        public FontUnderlineType Underline { get; set; }

        internal Font Clone() => (Font)MemberwiseClone();
    }

    public enum FontUnderlineType { None, Single, Double }

    public class Border
    {
        public CellBorderType LineStyle { get; set; }
        public Color Color { get; set; } = Color.Black;

        internal void Set(CellBorderType lineStyle, Color color)
        {
            LineStyle = lineStyle;
            Color = color;
        }
    }

    public class BorderCollection
    {
        private readonly Dictionary<BorderType, Border> borders = new Dictionary<BorderType, Border>();

        public Border this[BorderType type]
        {
            get
            {
                Border border;
                if (!borders.TryGetValue(type, out border))
                {
                    border = new Border();
                    borders[type] = border;
                }

                return border;
            }
        }

        public Color DiagonalColor
        {
            get { return this[BorderType.DiagonalDown].Color; }
            set { this[BorderType.DiagonalDown].Color = value; this[BorderType.DiagonalUp].Color = value; }
        }

        public CellBorderType DiagonalStyle
        {
            get { return this[BorderType.DiagonalDown].LineStyle; }
            set { this[BorderType.DiagonalDown].LineStyle = value; this[BorderType.DiagonalUp].LineStyle = value; }
        }

        public void SetStyle(CellBorderType lineStyle)
        {
            foreach (var type in new[] { BorderType.TopBorder, BorderType.BottomBorder, BorderType.LeftBorder, BorderType.RightBorder })
            {
                this[type].LineStyle = lineStyle;
            }
        }

        public void SetColor(Color color)
        {
            foreach (var type in new[] { BorderType.TopBorder, BorderType.BottomBorder, BorderType.LeftBorder, BorderType.RightBorder })
            {
                this[type].Color = color;
            }
        }

        internal BorderCollection Clone()
        {
            var clone = new BorderCollection();
            foreach (var pair in borders)
            {
                clone[pair.Key].Set(pair.Value.LineStyle, pair.Value.Color);
            }

            return clone;
        }
    }

    /// <summary>Which parts of a style ApplyStyle takes.</summary>
    public class StyleFlag
    {
        public bool All { get; set; }
        public bool Borders { get; set; }
        public bool TopBorder { get; set; }
        public bool BottomBorder { get; set; }
        public bool LeftBorder { get; set; }
        public bool RightBorder { get; set; }
        public bool CellShading { get; set; }
        public bool Rotation { get; set; }
        public bool HorizontalAlignment { get; set; }
        public bool VerticalAlignment { get; set; }
        public bool FontName { get; set; }
        public bool FontSize { get; set; }
        public bool FontColor { get; set; }
        public bool FontBold { get; set; }
        public bool FontItalic { get; set; }
        public bool NumberFormat { get; set; }
        public bool WrapText { get; set; }
    }

    public class Style
    {
        public Font Font { get; private set; } = new Font();
        public BorderCollection Borders { get; private set; } = new BorderCollection();
        public Color ForegroundColor { get; set; } = Color.Empty;
        public Color BackgroundColor { get; set; } = Color.Empty;
        public BackgroundType Pattern { get; set; }
        public TextAlignmentType HorizontalAlignment { get; set; } = TextAlignmentType.General;
        public TextAlignmentType VerticalAlignment { get; set; } = TextAlignmentType.Bottom;
        public bool IsTextWrapped { get; set; }
        public int RotationAngle { get; set; }
        public int Number { get; set; }
        public string Custom { get; set; }
        public string CultureCustom { get; set; }
        public bool IsLocked { get; set; } = true;

        public Style Clone()
        {
            var clone = (Style)MemberwiseClone();
            clone.Font = Font.Clone();
            clone.Borders = Borders.Clone();
            return clone;
        }

        public void Copy(Style style)
        {
            var clone = style.Clone();
            Font = clone.Font;
            Borders = clone.Borders;
            ForegroundColor = clone.ForegroundColor;
            BackgroundColor = clone.BackgroundColor;
            Pattern = clone.Pattern;
            HorizontalAlignment = clone.HorizontalAlignment;
            VerticalAlignment = clone.VerticalAlignment;
            IsTextWrapped = clone.IsTextWrapped;
            RotationAngle = clone.RotationAngle;
            Number = clone.Number;
            Custom = clone.Custom;
            CultureCustom = clone.CultureCustom;
        }

        /// <summary>This style with the parts of another that the flag names.</summary>
        internal Style Apply(Style other, StyleFlag flag)
        {
            var result = Clone();
            if (flag == null || flag.All)
            {
                return other.Clone();
            }

            if (flag.Borders) result.Borders = other.Borders.Clone();
            if (flag.TopBorder) result.Borders[BorderType.TopBorder].Set(other.Borders[BorderType.TopBorder].LineStyle, other.Borders[BorderType.TopBorder].Color);
            if (flag.BottomBorder) result.Borders[BorderType.BottomBorder].Set(other.Borders[BorderType.BottomBorder].LineStyle, other.Borders[BorderType.BottomBorder].Color);
            if (flag.LeftBorder) result.Borders[BorderType.LeftBorder].Set(other.Borders[BorderType.LeftBorder].LineStyle, other.Borders[BorderType.LeftBorder].Color);
            if (flag.RightBorder) result.Borders[BorderType.RightBorder].Set(other.Borders[BorderType.RightBorder].LineStyle, other.Borders[BorderType.RightBorder].Color);
            if (flag.CellShading) { result.ForegroundColor = other.ForegroundColor; result.BackgroundColor = other.BackgroundColor; result.Pattern = other.Pattern; }
            if (flag.Rotation) result.RotationAngle = other.RotationAngle;
            if (flag.HorizontalAlignment) result.HorizontalAlignment = other.HorizontalAlignment;
            if (flag.VerticalAlignment) result.VerticalAlignment = other.VerticalAlignment;
            if (flag.FontName) result.Font.Name = other.Font.Name;
            if (flag.FontSize) result.Font.Size = other.Font.Size;
            if (flag.FontColor) result.Font.Color = other.Font.Color;
            if (flag.FontBold) result.Font.IsBold = other.Font.IsBold;
            if (flag.FontItalic) result.Font.IsItalic = other.Font.IsItalic;
            if (flag.NumberFormat) { result.Number = other.Number; result.Custom = other.Custom; }
            if (flag.WrapText) result.IsTextWrapped = other.IsTextWrapped;
            return result;
        }
    }
}
