/*
 * Installs the default director's UI presentation. The base installer is bound to the UI
 * presentation group, and the only override registers the director layout organizer, closed over
 * ApplicationDefaultDirectorPage, in the work context's container.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;


namespace Ralsanex.Protocol.Application.Framework
{
    [CoverageExclude]
    public class ApplicationDefaultDirectorUIInstaller : ApplicationCoreDefaultDirectorUIInstaller
    {
        public ApplicationDefaultDirectorUIInstaller()
            : base(Ftb1UnitPresentationGroupID.UI)
        {
        }

        protected sealed override void InstallLayoutOrganizer(IWorkContext wc)
        {
            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<ApplicationDefaultDirectorUILayoutOrganizer<ApplicationDefaultDirectorPage>>()
            );
        }
    }
}
