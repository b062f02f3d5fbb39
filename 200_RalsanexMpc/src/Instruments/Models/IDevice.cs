/*
 * A stored instrument record with ID, serial, model, detector kind and an editable custom name,
 * and a factory that builds one from serial and kind or with defaults.
 */
using Ralsanex.Mpc.Instruments.Optical;

namespace Ralsanex.Mpc.Instruments.Models
{
    public interface IDevice
    {
        int ID { get; }
        string Serial { get; }
        string Model { get; }
        DetectorKind Kind { get; }
        string CustomName { get; set; }
    }
    public interface IDeviceFactory
    {
        IDevice CreateDevice(string serial, DetectorKind kind);
        IDevice CreateDefaultDevice();
    }
}
