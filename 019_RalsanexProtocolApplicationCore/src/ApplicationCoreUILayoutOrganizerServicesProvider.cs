/*
 * Gathers the UI, view-building and help services that the application core's layout organizer
 * works with into one object. Each service arrives through the constructor and is exposed through
 * a read-only property whose private setter is only assigned there, so every value is fixed once
 * construction ends. Every argument is stored as given except the help service, which is asked for
 * its help page factory during construction and then dropped.
 */
namespace Ralsanex.Protocol.Application.Core {
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.ModelViewPresenter;

    internal sealed class ApplicationCoreUILayoutOrganizerServicesProvider : IApplicationCoreUILayoutOrganizerServicesProvider {

        public ApplicationCoreUILayoutOrganizerServicesProvider ( IPrimaryApplicationWorkspaceService primaryApplicationWorkspaceService, IHelpRegistrationService helpRegistrationService,
                                                                  IHelpActivationService helpActivationService, IHelpService helpService, 
                                                                  ITitleBarService titleBarService, IApplicationButtonsService applicationButtonsService,
                                                                  IApplicationViewBuildingServices viewBuildingServices, IApplicationViewBuilderFactory viewBuilderFactory,
                                                                  ISharedUIItemPresenterBuilderFactory sharedUIItemPresenterBuilderFactory, ISharedUILayoutRegistration sharedUILayoutRegistration,
                                                                  IMainFormService mainFormService ) {

            PrimaryApplicationWorkspaceService = primaryApplicationWorkspaceService;

            ViewBuildingServices = viewBuildingServices;
            ViewBuilderFactory = viewBuilderFactory;
            SharedUIItemPresenterBuilderFactory = sharedUIItemPresenterBuilderFactory;
            SharedUILayoutRegistration = sharedUILayoutRegistration;

            HelpRegistrationService   = helpRegistrationService;
            HelpActivationService = helpActivationService;
            // The title bar argument is kept under the name MainFormTitleBarService, so callers
            // look it up by that name.
            MainFormTitleBarService = titleBarService;

            ApplicationButtonsService = applicationButtonsService;

            // The help page factory is fetched once, here, and that same instance is returned from
            // HelpPageFactory for the provider's lifetime; the help service itself is not kept.
            HelpPageFactory = helpService.GetHelpPageFactory();

            MainFormService = mainFormService;
        }

        public ISharedUILayoutRegistration SharedUILayoutRegistration { get; private set; }
        public IPrimaryApplicationWorkspaceService PrimaryApplicationWorkspaceService { get; private set; }
        public IApplicationViewBuildingServices ViewBuildingServices { get; private set; }
        public IApplicationViewBuilderFactory ViewBuilderFactory { get; private set; }
        public ISharedUIItemPresenterBuilderFactory SharedUIItemPresenterBuilderFactory { get; private set; }
        public IHelpRegistrationService HelpRegistrationService { get; private set; }
        public IHelpActivationService HelpActivationService { get; private set; }
        public ITitleBarService MainFormTitleBarService { get; private set; }
        public IHelpPageFactory HelpPageFactory { get; private set; }
        public IApplicationButtonsService ApplicationButtonsService { get; private set; }
        public IMainFormService MainFormService { get; private set; }
    }
}
