// Stand-in for the value types of DevExpress.XtraPrinting that report controls take: padding, text alignment,
// borders, picture sizing, pixels to document units and the HTML export options.
using System;

namespace DevExpress.XtraPrinting
{
    public struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom)
            : this(left, right, top, bottom, 100F)
        {
        }

        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
            Dpi = dpi;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public float Dpi { get; set; }
    }

    /// <summary>Screen pixels (96 to the inch) to the document's unit, the hundredth of an inch.</summary>
    public static class GraphicsUnitConverter
    {
        public static float PixelToDoc(float value)
        {
            return value * 100F / 96F;
        }
    }

    public enum TextAlignment
    {
        TopLeft, TopCenter, TopRight,
        MiddleLeft, MiddleCenter, MiddleRight,
        BottomLeft, BottomCenter, BottomRight
    }

    [Flags]
    public enum BorderSide { None = 0, Left = 1, Top = 2, Right = 4, Bottom = 8, All = 15 }

    public enum BorderDashStyle { Solid, Dash, Dot, DashDot, DashDotDot, Double }

    public enum ImageSizeMode { Normal, StretchImage, AutoSize, CenterImage, ZoomImage }

    /// <summary>SingleFile writes the pages one after another; SingleFilePageByPage frames each page.</summary>
    public enum HtmlExportMode { SingleFile, SingleFilePageByPage }

    public class HtmlExportOptions
    {
        public HtmlExportMode ExportMode { get; set; }
    }

    public class ExportOptions
    {
        private readonly HtmlExportOptions m_html = new HtmlExportOptions();

        public HtmlExportOptions Html
        {
            get { return m_html; }
        }
    }
}
