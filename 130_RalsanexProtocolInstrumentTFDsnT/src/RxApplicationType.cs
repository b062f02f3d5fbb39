/*
 * Two receive application kinds; Main is 0 and therefore the default.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public enum RxApplicationType
    {
        Main = 0,
        Auxiliary = 1,
    }
}
