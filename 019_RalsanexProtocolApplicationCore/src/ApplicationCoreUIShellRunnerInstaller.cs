/*
 * Sets up the container for a UI shell runner: typed factories and database-object formatters from
 * the derived installer's assembly and from this one, the formatter factories, UI helpers such as
 * the input blocker and main-thread invoker, transient interceptors, the model services and two
 * singleton model controllers. OnInstall is sealed and ends by calling OnAppCoreInstall, so
 * subclasses add registrations through that hook and through OnInstallShellRunner instead of
 * replacing these steps.
 */
using System.Windows.Forms;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
	[CoverageExcludeAttribute]
	public abstract class ApplicationCoreUIShellRunnerInstaller<TAppInfo> : ShellRunnerInstaller<TAppInfo>
		where TAppInfo : IClientApplicationInfo
	{
		protected sealed override void OnInstall(IWorkContext workContext)
		{
			// GetType() is the concrete subclass, so this scans the application's assembly, while
			// the next call scans this core assembly.
			workContext.Container().Register(
				AllTypedFactories.FromAssemblyContaining(GetType())
					.IncludeNonPublicTypes().BasedOn<ITypedFactory>()
				);

			workContext.Container().Register(
				AllTypedFactories.FromThisAssembly()
					.IncludeNonPublicTypes().BasedOn<ITypedFactory>()
				);

			workContext.Container().Register(
				Component.For<IPrimitiveBinaryFormatterFactory>().ImplementedBy<PrimitiveBinaryFormatterFactory>()
				);

			workContext.Container().Register(
				Component.For<IPrimitiveTextFormatterFactory>().ImplementedBy<PrimitiveTextFormatterFactory>()
				);

			workContext.Container().Register(
				Component.For<IPolymorphicFormatter>().ImplementedBy<PolymorphicFormatter>()
				);

			// Unlike the typed factories and ApplicationCoreFeatureInstaller, these scans omit
			// IncludeNonPublicTypes, so only public formatter classes are picked up.
			workContext.Container().Register(
				Classes.FromAssemblyContaining(GetType())
					.BasedOn<IDbObjectBinaryFormatter>().WithService.FromInterface()
					.OrBasedOn(typeof(IDbObjectTextFormatter)).WithService.FromInterface()
				);

			workContext.Container().Register(
				Classes.FromThisAssembly()
					.BasedOn<IDbObjectBinaryFormatter>().WithService.FromInterface()
					.OrBasedOn(typeof(IDbObjectTextFormatter)).WithService.FromInterface()
				);

            // The factory receives the very work context passed to this installer as its
            // IWorkContext dependency.
            workContext.Container().Register(
                Component.For<IMainApplicationFactory>().ImplementedBy<MainApplicationFactory>()
                    .DependsOn(Property.ForKey<IWorkContext>().Eq(workContext))
                );

            workContext.Container().Register(
                Component.For<IRemotableObjectSponsor>().ImplementedBy<RemotableObjectSponsor>()
                );

            workContext.Container().Register(
                Component.For<IRemotableObjectFactory>().ImplementedBy<RemotableObjectFactory>()
                );

			// A single UserInputMessageFilter is created here at install time and handed to the
			// blocker as its IMessageFilter.
			workContext.Container().Register(
				Component.For<IUserInputBlocker>().ImplementedBy<UserInputBlocker>()
					.DependsOn(Property.ForKey<IMessageFilter>().Eq(new UserInputMessageFilter()))
				);

			// One component answers for both IMainUIThreadInvoker and IInvokable.
			workContext.Container().Register(Component.For<IMainUIThreadInvoker, IInvokable>().ImplementedBy<MainUIThreadInvoker>());

            // Interceptors are transient, so each resolve gets a new instance; this matters for
            // TestPortalInterceptor, which keeps the pending candidate in a field.
            workContext.Container().Register(Component.For<Protocol.Application.Core.TestPortalInterceptor>().ImplementedBy<Protocol.Application.Core.TestPortalInterceptor>().LifeStyle.Transient);
            workContext.Container().Register(Component.For<Protocol.Application.Core.TestTemplateInterceptor>().ImplementedBy<Protocol.Application.Core.TestTemplateInterceptor>().LifeStyle.Transient);
            workContext.Container().Register(Component.For<Protocol.Application.Core.BrowserInterceptor>().ImplementedBy<Protocol.Application.Core.BrowserInterceptor>().LifeStyle.Transient);
            workContext.Container().Register(Component.For<Protocol.Application.Core.CollectionInterceptor>().ImplementedBy<Protocol.Application.Core.CollectionInterceptor>().LifeStyle.Transient);
            workContext.Container().Register(Component.For<ModelOperationInterceptor>().ImplementedBy<ModelOperationInterceptor>().LifeStyle.Transient);
            workContext.Container().Register(Component.For<TestReadyNotifierInterceptor>().ImplementedBy<TestReadyNotifierInterceptor>().LifeStyle.Transient);

            workContext.Container().Register(Component.For<IDriveDetector>().ImplementedBy<DriveDetector>());

            // Model services are installed before the two singleton model controllers below are
            // registered.
            InstallModelServices(workContext);

			workContext.Container().Register(
				Component.For<IDbDriveDetectionModelCtrl>().ImplementedBy<DbDriveDetectionModelCtrl>().LifeStyle.Singleton
			);

            workContext.Container().Register(
                Component.For<IDbUserFileManagementModelCtrl>().ImplementedBy<DbUserFileManagementModelCtrl>().LifeStyle.Singleton
            );

			// Runs last, after every core registration above.
			OnAppCoreInstall(workContext);
		}

		[CoverageExcludeAttribute]
		protected virtual void OnAppCoreInstall(IWorkContext wc)
		{
		}

		/// <summary>
		/// Sealed so the base hook always routes to OnInstallShellRunner, which does nothing by
		/// default.
		/// </summary>
		protected sealed override void InstallShellRunner(IWorkContext workContext)
		{
			OnInstallShellRunner(workContext);
		}

		protected virtual void OnInstallShellRunner(IWorkContext workContext)
		{

		}

		private void InstallModelServices(IWorkContext wc)
		{
			IContextualInstaller modelServicesInstaller = new ModelServices.ModelServicesShellRunnerInstaller();
            // The work context is handed over before Install, so the installer already has it when
            // the container runs it.
            modelServicesInstaller.SetWorkContext(wc);
			wc.Container().Install(modelServicesInstaller);
		}
	}
}
