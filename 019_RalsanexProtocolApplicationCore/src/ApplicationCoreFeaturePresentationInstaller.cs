using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents an application core feature presentation installer
    /// </summary>
    [CoverageExcludeAttribute]
    public abstract class ApplicationCoreFeaturePresentationInstaller : FeaturePresentationInstaller
    {       

        #region Protected Feature Presentation Installer Implementation
        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        /// <returns>
        /// The feature name
        /// </returns>
        protected abstract string OnGetFeatureName();

        /// <summary>
        /// Gets the feature name.
        /// </summary>
        /// <returns>Gets  the feature name.</returns>
        protected sealed override string GetFeatureName()
        {
            return OnGetFeatureName();
        }

        /// <summary>
        /// Installs the model publisher.
        /// </summary>
        /// <param name="wc">The work context.</param>
        protected sealed override void InstallModelPublisher(IWorkContext wc)
        {
            OnApplicationInstallModelPublisher(wc);
        }

        /// <summary>
        /// Installs the layout organizer.
        /// </summary>
        /// <param name="wc">The work context.</param>
        protected sealed override void InstallLayoutOrganizer(IWorkContext wc)
        {
            OnApplicationInstallLayoutOrganizer(wc);
        }
        /// <summary>
        /// Installs the specified work context.
        /// </summary>
        /// <param name="wc">
        /// The work context
        /// </param>
        protected sealed override void OnInstall(IWorkContext wc)
        {
            // Every binary formatter, text formatter and view presenter in the derived installer's
            // assembly is registered, including non-public types. Formatters are exposed through
            // their interfaces, and presenters are transient, so each resolve yields a new
            // instance.
            wc.Container().Register(
                Classes
                .FromAssemblyContaining(GetType())
                .IncludeNonPublicTypes()
                .BasedOn<IDbObjectBinaryFormatter>()
                    .WithService.FromInterface()
                .OrBasedOn(typeof(IDbObjectTextFormatter))
                    .WithService.FromInterface()
                .OrBasedOn(typeof(IApplicationViewPresenter))
                    .WithServiceSelf()
                .Configure(component => component.LifestyleTransient()));

		    // Typed factories from the same assembly are registered before OnApplicationInstall
		    // runs, so feature-specific installation can already depend on them.
		    wc.Container().Register(AllTypedFactories
                .FromAssemblyContaining(GetType())
                .IncludeNonPublicTypes()
                .BasedOn<ITypedFactory>());

            // This runs last, after the automatic registrations, so derived installers can add
            // components that rely on those registrations.
            OnApplicationInstall(wc);
        }
        /// <summary>
        /// Installs the specified work context.
        /// </summary>
        /// <param name="wc">
        /// The work context
        /// </param>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationInstall(IWorkContext wc)
        {
        }

        /// <summary>
        /// Installs the Model Publisher component.
        /// </summary>
        /// <param name="wc">The work context.</param>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationInstallModelPublisher(IWorkContext wc)
        {
        }

        /// <summary>
        /// Installs the Layout Organizer component.
        /// </summary>
        /// <param name="wc">The work context.</param>
        [CoverageExcludeAttribute]
        protected virtual void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
        {
        }
        #endregion
    }
}
