/*
 * Ranks matching priority. FirstPriority is 1 and each later member is one higher, so NoPriority
 * is 8.
 */
namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    public enum MatchingPriority
    {
        FirstPriority = 1,
        SecondPriority,
        ThirdPriority,
        FourthPriority,
        FifthPriority,
        SixthPriority,
        SeventhPriority,
        NoPriority
    }
}
