using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// The software a trace was acquired and analysed with, and the view the user left it in (zoom,
    /// offsets, cursors, selected event). A manual zoom bound that was never set is NaN, as readers of the context test.
    /// </summary>
    [Serializable]
    public class SoftwareContext : ICloneable
    {
        public string AcquisitionSoftwareVersion { get; set; }
        public string AcquisitionVersion { get; set; }
        public string AnalysisVersion { get; set; }
        public string InstrumentVersion { get; set; }
        public double CursorA { get; set; }
        public double CursorB { get; set; }
        public double SubCursorA { get; set; }
        public double SubCursorB { get; set; }
        public double HorizontalOffset { get; set; }
        public double HorizontalZoomFactor { get; set; }
        public double VerticalOffset { get; set; }
        public double VerticalZoomFactor { get; set; }
        public double ManualZoomXMin { get; set; } = double.NaN;
        public double ManualZoomXMax { get; set; } = double.NaN;
        public double ManualZoomYMin { get; set; } = double.NaN;
        public double ManualZoomYMax { get; set; } = double.NaN;
        public int EventTableSelectedItemIndex { get; set; }
        public int ZoomOnEvent { get; set; }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
