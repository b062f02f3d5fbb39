namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    /// <summary>
    /// OTDR settings that affect what reports show.
    /// </summary>
    public interface IOtdrPlugSetting
    {
        bool OutsideSpan { get; set; }
        bool DisplayVirtualBdr { get; set; }
    }
}
