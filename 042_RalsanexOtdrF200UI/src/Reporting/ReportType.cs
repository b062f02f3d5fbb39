/*
 * Reporting enums: the line kinds in a detailed section, the kinds of report section including
 * pass and fail sections, and the table formats, split into visible and non-visible forms.
 */
namespace Ralsanex.Otdr.F200.UI.Reporting
{
    public enum DetailedSectionLineType
    {
        MainLine,
        OtherLine,
        EmptyLine
    }

    public enum ReportSectionType
    {
        ReportTitle,
        SectionTitle,
        SectionSubTitle,
        SimpleLineSection,
        SimpleBoldLineSection,
        PassSection,
        FailSection
    } 

    public enum ReportTableFormatType
    {
        SimpleNoneVisibleFormat,
        ComplexNoneVisibleFormatLeft,
        ComplexNoneVisibleFormatRight,
        SimpleVisibleFormatNormal,
        SimpleVisibleFormatRowspan
    }
}
