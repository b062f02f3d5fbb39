/*
 * A request turns itself into bytes, with separate encodings for USB and BLE links.
 */
namespace Ralsanex.Mpc.Instruments
{
    public interface IRequest : IMessage
    {
        byte[] UsbSerialize();
        byte[] BleSerialize();
    }
}
