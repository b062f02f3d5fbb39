/*
 * Creates an instrument bound to a Plugin.BLE device; MpcSession calls it before building any
 * service.
 */
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Mpc.Instruments
{
    public interface IInstrumentFactory
    {
        IInstrument CreateInstrument(IDevice device);
    }
}
