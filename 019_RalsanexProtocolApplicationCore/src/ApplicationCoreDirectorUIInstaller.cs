using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Base director presentation installer class with standard and custom behavior added to install-routine.
    /// </summary>
    [CoverageExclude]
    public abstract class ApplicationCoreDirectorUIInstaller : DirectorPresentationInstaller
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="unitPresentationGroupID">The unit presentation group id</param>
        protected ApplicationCoreDirectorUIInstaller(UnitPresentationGroupID unitPresentationGroupID)
            : base(unitPresentationGroupID)
        {
        }
        
        /// <summary>
        /// Adding standard behavior to install-routine. Deriving class call 'OnAppCoreInstall' instead of 'OnDirectorInstall'
        /// to make sure ApplicationCore specific behavior are called before the install-method is call.
        /// </summary>
        protected sealed override void OnDirectorInstall(IWorkContext wc)
        {
            // The factories depend on this work context, injected through a property so each
            // director gets its own context.
            wc.Container().Register(
               Component.For<ISharedUIItemBuilderFactory>().ImplementedBy<SharedUIItemBuilderFactory>().DependsOn(
                        Property.ForKey<IWorkContext>().Eq(wc)));
            wc.Container().Register(
                Component.For<ISharedUIItemPresenterBuilderFactory>().ImplementedBy<SharedUIItemPresenterBuilderFactory>().DependsOn(
                        Property.ForKey<IWorkContext>().Eq(wc)));
            wc.Container().Register(Component.For<IApplicationCoreUILayoutOrganizerServicesProvider>().ImplementedBy<ApplicationCoreUILayoutOrganizerServicesProvider>());
            wc.Container().Register(Component.For<IApplicationViewBuilderFactory>().ImplementedBy<ApplicationViewBuilderFactory>().DependsOn(
                         Property.ForKey<IWorkContext>().Eq(wc)));

            // Runs last so deriving installers can resolve or override the standard registrations
            // above; the sealed override stops them skipping those registrations.
            OnAppCoreInstall(wc);
        }

        /// <summary>
        /// Called at the end of 'OnDirectorInstall' to give deriving classes a possibility to hook in
        /// after the standard registrations.
        /// </summary>
        protected virtual void OnAppCoreInstall(IWorkContext workContext)
        {}
    }
}
