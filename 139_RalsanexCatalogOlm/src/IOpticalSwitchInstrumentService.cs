/*
 * Describes an optical switch: identity strings, a Loss value tagged with Unit.dB, an
 * output-position count, a settable Position, a Simulated flag, and Connect and Disconnect. Both
 * events are plain EventHandler, so they carry only the sender.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;
    using Ralsanex.Otdr;
    using Ralsanex.Kernos;

    #region ----------- IOpticalSwitchInstrumentService -----------
    public interface IOpticalSwitchInstrumentService
    {
        event EventHandler IncompatibleSwitch;
        event EventHandler SwitchNotDetected;

        OpticalSwitch OpticalSwitchInformation { get; }
        string Manufacturer { get; }
        string Product { get; }
        string ProductName { get; }
        string SerialNumber { get; }
        string FirmwareVersion { get; }

        [Unit(Unit.dB)]double Loss { get; }
        int NumberOfOutputPositions { get; }

        int Position { get; set; }
        bool Simulated { get; set; }
        void Connect();
        void Disconnect();

    }
    #endregion
}
