/*
 * Two internal classes declare the same Excel process name and the legacy and 2007 file
 * extensions. Because they are const, the values are compiled into callers.
 */
namespace FastReporter.BL
{
    internal static class Constants
    {
        public const string EXCEL_APPLICATION = "EXCEL";
        public const string EXCEL_FILE_EXTENSION = ".xls";
        public const string EXCEL2007_FILE_EXTENSION = ".xlsx";
    }
    internal static class ExcelConstants
    {
        public const string EXCEL_APPLICATION = "EXCEL";
        public const string EXCEL_FILE_EXTENSION = ".xls";
        public const string EXCEL2007_FILE_EXTENSION = ".xlsx";
    }
}
