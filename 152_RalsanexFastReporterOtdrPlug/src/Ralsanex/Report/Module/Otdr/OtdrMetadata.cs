namespace Ralsanex.Report.Module.Otdr
{
    using Ralsanex.Report.Module.Common.Metadata;

    /// <summary>
    /// Metadata of the OTDR report: the common report options and how its traces and pulse widths are shown.
    /// </summary>
    public class OtdrMetadata : MetaData
    {
        public ETraceDisplayMode TraceDisplayMode
        {
            get { return GetField("TraceDisplayMode", ETraceDisplayMode.HighResolution); }
            set { SetField("TraceDisplayMode", value); }
        }

        public EPulseWidth PulseWidth
        {
            get { return GetField("PulseWidth", EPulseWidth.FromPacketsAll); }
            set { SetField("PulseWidth", value); }
        }
    }
}
