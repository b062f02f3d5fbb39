/*
 * Registers the application-core services into the work context's Castle Windsor container on top
 * of the default scenario manager presentation install, then hands off to subclass hooks. The
 * constructor keeps the presentation family from the group ID, and the model publisher
 * registration uses it. The sealed install override registers three services and then calls
 * OnAppCoreInstall. Layout organizer installation is sealed and forwarded to the abstract method
 * that each subclass must supply.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Behaviors;
using Ralsanex.Protocol.Application.Behaviors.Roles;
using Castle.Facilities.TypedFactory;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework;
using Castle.DynamicProxy;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Application.Core
{
	[CoverageExcludeAttribute]
    public abstract class ApplicationCoreDefaultScenarioManagerUIInstaller : DefaultScenarioManagerPresentationInstaller
    {
        /// <summary>
        /// Family read from the group ID in the constructor; it is the only argument passed to the
        /// model publisher registration.
        /// </summary>
        private ApplicationCoreUnitPresentationFamily m_unitPresentationFamily;

        protected abstract void InstallApplicationLayoutOrganizer(IWorkContext wc);

        protected ApplicationCoreDefaultScenarioManagerUIInstaller(ApplicationCoreUnitPresentationGroupID unitPresentationGroupID)
			: base(unitPresentationGroupID)
		{
			m_unitPresentationFamily = unitPresentationGroupID.Family;
		}

        protected sealed override void OnDefaultScenarioManagerInstall(IWorkContext wc)
        {
            wc.Container().Register(Component.For<IApplicationCoreUILayoutOrganizerServicesProvider>().ImplementedBy
                    <ApplicationCoreUILayoutOrganizerServicesProvider>());
            // DependsOn binds the factory's IWorkContext dependency to this exact work context
            // instead of letting the container resolve one.
            wc.Container().Register(Component.For<IApplicationViewBuilderFactory>().ImplementedBy
                <ApplicationViewBuilderFactory>()
                .DependsOn(Property.ForKey<IWorkContext>().Eq(wc)));
            
            // AsFactory has Windsor's typed factory facility generate the implementation of this
            // interface, so no concrete class is registered for it.
            wc.Container().Register(Component.For<ISetupOverviewPageModelProvider>().AsFactory());

            // Runs after the three registrations, so subclass registrations can rely on them being
            // present.
            OnAppCoreInstall(wc);
        }

		protected sealed override void InstallModelPublisher(IWorkContext workContext)
		{
			workContext.Container().Register(
				ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<ApplicationDefaultScenarioManagerModelPublisher>(
					m_unitPresentationFamily)
				);
		}

        /// <summary>
        /// Empty by default; subclasses override it to add their own registrations to the same
        /// container.
        /// </summary>
        protected virtual void OnAppCoreInstall(IWorkContext workContext)
        {
        }

		/// <summary>
		/// Sealed so that subclasses can supply the layout organizer only through
		/// InstallApplicationLayoutOrganizer.
		/// </summary>
		protected sealed override void InstallLayoutOrganizer(IWorkContext wc)
		{
			InstallApplicationLayoutOrganizer(wc);
		}
    }
}
