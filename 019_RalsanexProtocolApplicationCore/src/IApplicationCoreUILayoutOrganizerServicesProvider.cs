/*
 * Bundles the services that UI layout code uses. It covers shared layout registration, the main
 * form and its title bar, the primary workspace, application buttons, help registration,
 * activation and pages. It also includes the view building services and builder factories that
 * create view IDs and workspace builders.
 */
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core {
    public interface IApplicationCoreUILayoutOrganizerServicesProvider {
        ISharedUILayoutRegistration SharedUILayoutRegistration { get; }
        ITitleBarService MainFormTitleBarService { get; }
        IPrimaryApplicationWorkspaceService PrimaryApplicationWorkspaceService { get; }
        IApplicationViewBuildingServices ViewBuildingServices { get; }
        IApplicationViewBuilderFactory ViewBuilderFactory { get; }
        ISharedUIItemPresenterBuilderFactory SharedUIItemPresenterBuilderFactory { get; }
        IHelpRegistrationService HelpRegistrationService { get; }
        IHelpActivationService HelpActivationService { get; }
        IApplicationButtonsService ApplicationButtonsService { get; }
        IHelpPageFactory HelpPageFactory { get; }
        IMainFormService MainFormService { get; }
    }
}
