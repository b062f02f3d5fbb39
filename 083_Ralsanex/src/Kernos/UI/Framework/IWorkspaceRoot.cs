using System;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// The root workspace of a form: where its views are registered and the zone activation
    /// manager that moves the keypad focus between the form's zones, and the help pages of its views.
    /// </summary>
    public interface IWorkspaceRoot : IDisposable
    {
        IViewRegistrationService ViewRegistration { get; }
        IZoneActivationManager ZoneActivationManager { get; }
        IWorkspaceController Controller { get; }
        IViewActivationService ViewActivation { get; }
        IRegisteredWorkspaceProviderService RegisteredWorkspaceProvider { get; }
        IRegisteredViewProviderService RegisteredViewProvider { get; }
        IViewInfoService ViewInformation { get; }
        IWorkspaceRegistrationService WorkspaceRegistration { get; }
        IHelpRegistrationService HelpRegistration { get; }
        IHelpActivationService HelpActivation { get; }
    }
}
