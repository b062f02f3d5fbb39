/*
 * Three gain modes ordered low to high, with implicit values 0 to 2.
 */
namespace Ralsanex.Otdr.Module7000D.Interop
{
    public enum EGainMode
    {
        LowGain,
        NormalGain,
        HighGain
    }
}
