/*
 * Four enums that each give three names the values 0 to 2; each pair uses the same names in a
 * different order.
 */
namespace Ralsanex.FastReporter.PMDPlug.Classes.ExcelExport
{
    #region MatchIdList

    public enum MatchIdList
    {
        Id = 0,
        MatchId = 1,
        FiberId = 2
    }

    #endregion

    #region MatchIdListAll

    /// <summary>
    /// Same names as MatchIdList, but FiberId and MatchId swap values, so casting between the two
    /// changes meaning.
    /// </summary>
    public enum MatchIdListAll
    {
        Id = 0,
        FiberId = 1,
        MatchId = 2
    }

    #endregion

    #region MatchedMeasurement

    public enum MatchedMeasurement
    {
        FullFileName = 0,
        MeasurementId = 1,
        MatchId = 2
    }

    #endregion

    #region MatchedMeasurements
    /// <summary>
    /// Reverses MatchedMeasurement: MatchId is 0 and FullFileName is 2.
    /// </summary>
    public enum MatchedMeasurements
    {
        MatchId = 0,
        MeasurementId = 1,
        FullFileName = 2
    }
    #endregion
}
