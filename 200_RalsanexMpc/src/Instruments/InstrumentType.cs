/*
 * Link type of an instrument, matching the USB and BLE request encodings.
 */
namespace Ralsanex.Mpc.Instruments
{
    public enum InstrumentType
    {
        Usb = 0,
        Ble = 1,
    }
}
