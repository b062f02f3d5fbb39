/*
 * Registers the director UI components in the Castle Windsor container of a work context. The core
 * install step registers every IApplicationViewPresenter class of this assembly, public or not,
 * with a transient lifestyle. It also registers the common services provider and a
 * ProtocolViewBuilderFactory bound to the same work context, and only then calls the
 * OnApplicationInstall hook. Separate sealed steps register the layout organizer with its save,
 * load, exception, report, preset and default page services, then the presentation model
 * publisher, and finally the Resources object under three resource interfaces.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Services.UI;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    [CoverageExclude]
    public class CompatibilityAppDirectorUIInstaller : ApplicationCoreDirectorUIInstaller
    {
        /// <summary>
        /// The base installer receives Ftb1UnitPresentationGroupID.UI as its presentation group.
        /// </summary>
        public CompatibilityAppDirectorUIInstaller() : base(Ftb1UnitPresentationGroupID.UI)
        {
        }

        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {
            // The transient lifestyle gives each resolve of a presenter a new instance, so
            // presenters are not shared between views.
            wc.Container().Register(Classes.FromThisAssembly().IncludeNonPublicTypes().BasedOn<IApplicationViewPresenter>().Configure(component => component.LifestyleTransient()));

            wc.Container().Register(Component.For<ICommonServicesProvider>().ImplementedBy<CommonServicesProvider>());
            // DependsOn supplies this exact work context for the IWorkContext dependency instead
            // of letting the container resolve one.
            wc.Container().Register(Component.For<IProtocolViewBuilderFactory>().ImplementedBy<ProtocolViewBuilderFactory>().DependsOn(
                    Property.ForKey<IWorkContext>().Eq(wc)));

            // Called last, so subclass registrations run after the ones above and can rely on
            // them.
            OnApplicationInstall(wc);
        }

        protected sealed override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            // CompatibilityAppDirectorLayoutOrganizer is registered here as the ILayoutOrganizer.
            // DefaultConfigPageIDProviderParam is one component exposing both the setter and the
            // getter interface, so under Windsor's default singleton lifestyle both resolve to the
            // same object.
            workContext.Container().Register(
                Component.For<ISaveAndLoadLayoutParam>().ImplementedBy<SaveAndLoadLayoutParam>(),
                Component.For<SaveAndLoadButtonAction>(),
                Component.For<IClientExceptionHandlerService>().ImplementedBy<ClientExceptionHandler>(),
                Component.For<IExceptionObserver>().ImplementedBy<ExceptionObserver>(),
                Component.For<IReportService>().ImplementedBy<ReportManager>(),
                Component.For<IPresetSettings>().ImplementedBy<PresetSettings>(),
                Component.For<ILayoutOrganizer>().ImplementedBy<CompatibilityAppDirectorLayoutOrganizer>(),
                Component.For<IDefaultConfigPageIDSetter, IDefaultConfigPageIDGetter>().ImplementedBy<DefaultConfigPageIDProviderParam>());
        }

        protected sealed override void InstallModelPublisher(IWorkContext workContext)
        {
            // The publisher receives the installer's Resources as its
            // ICompatibilityAppDirectorResourcesCtrl dependency.
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<CompatibilityAppDirectorPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI).DependsOn(
                                                 Property.ForKey<ICompatibilityAppDirectorResourcesCtrl>().Eq(Resources)));
        }

        protected sealed override void InstallResources(IWorkContext workContext)
        {
            workContext.Container().Register(
                Component.For<ICompatibilityAppDirectorResources, IBaseApplicationCoreDirectorResources, IApplicationCoreResources>().Instance(Resources as ICompatibilityAppDirectorResources)
                );
        }

        /// <summary>
        /// Empty hook where subclasses add their own registrations.
        /// </summary>
        protected virtual void OnApplicationInstall(IWorkContext wc)
        {
        }
    }
}
