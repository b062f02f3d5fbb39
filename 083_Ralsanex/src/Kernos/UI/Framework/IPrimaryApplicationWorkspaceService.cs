using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The workspace that fills the main form: where pages and workspaces are registered, how one
    /// is shown, and the zone activation manager of the main form.
    /// </summary>
    public interface IPrimaryApplicationWorkspaceService
    {
        IViewRegistrationService ViewRegistration { get; }
        IWorkspaceRegistrationService WorkspaceRegistration { get; }
        IViewActivationService ViewActivation { get; }
        IZoneActivationManager ZoneActivationManager { get; }
        IRegisteredWorkspaceProviderService RegisteredWorkspaceProvider { get; }
        IViewInfoService ViewInformation { get; }
        IRegisteredViewProviderService RegisteredViewProvider { get; }
    }
}
