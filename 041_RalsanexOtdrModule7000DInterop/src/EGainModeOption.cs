/*
 * Three gain mode options, Automatic as 0 through CustomGainMode as 2.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EGainModeOption
    {
        Automatic,
        VisitAllModes,
        CustomGainMode
    }
}
