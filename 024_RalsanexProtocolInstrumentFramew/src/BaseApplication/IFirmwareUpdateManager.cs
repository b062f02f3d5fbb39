using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// The firmware update manager: listeners register through it and the instrument kernel
    /// notifies it of each firmware update status.
    /// </summary>
    internal interface IFirmwareUpdateManager : IFirmwareUpdateNotifier, IFirmwareUpdateController
    {
    }
}
