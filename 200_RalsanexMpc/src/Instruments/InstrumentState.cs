/*
 * States an instrument reports through IInstrument.State; Idle is 0, the default value of the
 * enum.
 */
namespace Ralsanex.Mpc.Instruments
{
    public enum InstrumentState
    {
        Idle = 0,
        Preparing = 1,
        Ready = 2
    }
}
