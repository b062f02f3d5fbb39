/*
 * Three repetition period options, Optimize as 0, Safe as 1 and CustomRepetitionPeriod as 2.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum ERepetitionPeriodOption
    {
        Optimize,
        Safe,
        CustomRepetitionPeriod
    }
}
