/*
 * Two threshold modes; by declaration order, Advisor is 0 and Custom is 1.
 */
namespace Ralsanex.FastReporter.Ofm.Thresholds
{
    public enum ThresholdsMode
    {
        Advisor,
        Custom
    }
}
