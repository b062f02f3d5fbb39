using System;

namespace Ralsanex.Protocol.Ftb8xx
{
    /// <summary>
    /// The FTB-8xx resources manager as the module's user sees it: the firmware update of its module, identified by
    /// the module's model name. Ftb8xxUIShellRunnerInstaller registers the resources manager by this interface.
    /// </summary>
    internal interface IFtb8xxRessourcesManager
    {
        event EventHandler<FirmwareUpdateProgressChangedEventArgs> OnFirmwareUpdateProgressChanged;

        event EventHandler<FirmwareUpdateStatusChangedEventArgs> OnFirmwareUpdateErrorDetected;

        event EventHandler<FirmwareUpdateStatusChangedEventArgs> OnFirmwareUpdateCompleted;

        string ModuleIdentifier { get; }
    }
}
