/*
 * Three test modes with implicit values: Normal 0, DualRx 1, NiCsu 2.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    public enum LegacyTestMode2
    {
        Normal,
        DualRx,
        NiCsu
    }
}
