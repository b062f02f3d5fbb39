/*
 * Registers the report services into the container held by the work context, not into the
 * container passed to Install. SetWorkContext has to be called before Install, because Install
 * reads WorkContext both for the target container and for the Report dependency.
 */
namespace Ralsanex.Protocol.Application.Report
{
    using Castle.MicroKernel.SubSystems.Configuration;
    using Castle.Windsor;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Kernos.Framework.Core;
    using Castle.MicroKernel.Registration;

    public class ApplicationReportInstaller : IContextualInstaller
    {
        /// <summary>
        /// Set only through SetWorkContext and null until then.
        /// </summary>
        private IWorkContext WorkContext
        {
            get;
            set;
        }
        #region IContextualInstaller Members
        public void SetWorkContext(IWorkContext workContext)
        {
            WorkContext = workContext;
        }
        #endregion

        #region IWindsorInstaller Members

        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            WorkContext.Container().Register(
                Component.For<IReportWorkspaceBuilderFactory>()
                    .ImplementedBy<ReportWorkspaceBuilderFactory>()
            );
            
            // A single Report component serves all seven interfaces. Its IWorkContext dependency
            // is pinned to the context stored here rather than resolved from the container.
            WorkContext.Container().Register(
                Component.For(typeof(IReport)
                            , typeof(IReportStructureService)
                            , typeof(IReportWorkspaceRegistration)
                            , typeof(IReportSectionRegistration)
                            , typeof(IReportViewInfoService)
                            , typeof(IReportRegisteredWorkspaceService)
                            , typeof(IReportGenerationService)
                        )
                    .ImplementedBy<Report>()
                    .DependsOn(
                        Property.ForKey<IWorkContext>().Eq(WorkContext)
                    )
            );
        }

        #endregion
    }
}
