using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Ftb8xx
{
    /// <summary>
    /// The instrument's firmware update status while the update is in progress, with its progress.
    /// </summary>
    public sealed class FirmwareUpdateProgressChangedEventArgs : FirmwareUpdateStatusChangedEventArgs
    {
        public FirmwareUpdateProgressChangedEventArgs(IFirmwareUpdateStatus firmwareUpdateStatus)
            : base(firmwareUpdateStatus)
        {
        }

    }
}
