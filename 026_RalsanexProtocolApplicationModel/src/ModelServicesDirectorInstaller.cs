/*
 * Castle Windsor installer that registers the candidate test processor and ties its model
 * operation engine to the instrument's model operation manager. Install registers into the
 * container taken from WorkContext, so SetWorkContext must be called before Install.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class ModelServicesDirectorInstaller : IModelServicesDirectorInstaller
    {
        private IWorkContext WorkContext { get; set; }

        void IContextualInstaller.SetWorkContext(IWorkContext workContext)
        {
            WorkContext = workContext;
        }

        /// <summary>
        /// Public key under which the instrument's model operation manager is expected to be
        /// registered. The service override in Install resolves IModelOperationEngine by this key.
        /// </summary>
        public const string InstrumentModelOperationManagerKey = "ModelOperationManager - Instrument";
        private const string InstrumentModelOperationManagerExecEngKey = "ModelOperationManager - Instrument - Worker";
        
        /// <summary>
        /// ServiceOverride makes the processor's IModelOperationEngine dependency resolve to the
        /// component registered under the instrument key instead of the default component.
        /// </summary>
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            // The candidate test processor uses the instrument's model operation manager.
            WorkContext.Container()
                       .Register(Component.For<IDbCandidateTestProcessor<IDbCandidateTestProcessorDependenciesProvider>>()
                                          .ImplementedBy<DbCandidateTestProcessor<IDbCandidateTestProcessorDependenciesProvider, ICtrlTestTemplateSetup>>()
                                          .DependsOn(ServiceOverride.ForKey<IModelOperationEngine>().Eq(InstrumentModelOperationManagerKey)));
        }
    }
}
