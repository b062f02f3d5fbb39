namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    /// <summary>
    /// Names of the hidden columns of the OTDR Excel report tables that keep each row's event and section number.
    /// </summary>
    public static class ReportMappingStrings
    {
        public const string HiddenEventNumber = "HiddenEventNumber";
        public const string HiddenSectionNumber = "HiddenSectionNumber";
    }
}
