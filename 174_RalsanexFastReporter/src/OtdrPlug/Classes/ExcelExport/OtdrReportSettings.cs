namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    /// <summary>
    /// The OTDR values an Excel report template can map to its cells by name (the keys of its field mapping):
    /// the span start and end positions and the fiber type of a measurement.
    /// </summary>
    public class OtdrReportSettings
    {
        public string SpanStartPosition { get; set; }

        public string SpanEndPosition { get; set; }

        public string FiberType { get; set; }
    }
}
