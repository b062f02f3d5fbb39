using System;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Ftb8xx
{
    /// <summary>
    /// The instrument's firmware update status when the update completed or failed.
    /// </summary>
    public class FirmwareUpdateStatusChangedEventArgs : EventArgs
    {
        public FirmwareUpdateStatusChangedEventArgs(IFirmwareUpdateStatus firmwareUpdateStatus)
        {
            FirmwareUpdateStatus = firmwareUpdateStatus;
        }

        public IFirmwareUpdateStatus FirmwareUpdateStatus { get; private set; }
    }
}
