/*
 * Two enums: MatchingDataBy names the window whose data drives matching, or Default, and FindIn
 * names the fields a search targets.
 */
namespace FastReporter.BL.MeasurementMatching
{
    public enum MatchingDataBy
    {
        FilesWindowData,
        MeasurementsWindowData,
        Default
    }
}

namespace FastReporter.BL
{
    public enum FindIn
    {
        GeneralIdentification,
        Comments,
        Identifiers,
        IdentifiersName,
        IdentifiersValue,
        FileName
    }
}
