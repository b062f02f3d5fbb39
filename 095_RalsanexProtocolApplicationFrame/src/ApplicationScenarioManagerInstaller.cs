/*
 * Registers, into the work context's Windsor container, the persistence and processor components
 * that a scenario manager of this kind needs, then hands control to virtual hooks so a concrete
 * manager can add its own. Each sealed override does the shared registrations first and calls its
 * matching hook last. The generic parameter TTemplate is used only for the candidate test
 * processor. The default selection-unit hook registers a standard controller and then calls
 * OnInstallSelectionUnitInfoCtrlParams, which must be overridden when that default is kept.
 */
using System;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Framework
{
    [CoverageExcludeAttribute]
    public abstract class ApplicationScenarioManagerInstaller<TTemplate> : ApplicationCoreScenarioManagerInstaller where TTemplate : ICtrlTestTemplateSetup
    {
        protected sealed override void OnAppCoreInstall(IWorkContext wc)
        {
            // One component is exposed under both interfaces, so resolving either service yields
            // the same implementation type.
            wc.Container().Register(

                Component.For<IDbSaveAndLoadModelManager, IClientSaveAndLoadProcessor>()
                .ImplementedBy<DbSaveAndLoadModelManager>()
                );

            // Called after the registration above, so the subclass hook can rely on the save/load
            // manager already being in the container.
            OnApplicationInstall(wc);
        }

        protected sealed override void OnInstallClientModel(IWorkContext wc, OrganizationID organizationID)
        {
            wc.Container().Register(Component.For<IDbGlobalInjectionProcessor>()
                                                 .ImplementedBy<DbGlobalInjectionCtrl>()
                                                );

            // ServiceOverride makes Windsor fill this component's IModelOperationEngine dependency
            // with the component registered under that exact key instead of the default one. That
            // key must therefore exist in the container when the processor is resolved.
            wc.Container().Register(Component.For<IApplicationDbCandidateTestProcessor>().ImplementedBy<ApplicationDbCandidateTestProcessor<TTemplate>>().DependsOn(ServiceOverride.ForKey<IModelOperationEngine>().Eq("ModelOperationManager - Instrument")));

            wc.Container().Register(Component.For<IDbCandidateModelAvailabilitySettingsCtrl>().ImplementedBy<DbCandidateModelAvailabilitySettingsCtrl>());

            wc.Container().Register(Component.For<IDbApplicationScenarioManagerAvailibilityProcessor<IApplicationScenarioManagerAvailibilityProcessorModelProvider>, IDbScenarioManagerAvailibilityProcessor>().ImplementedBy<DbApplicationScenarioManagerAvailibilityProcessor>());

            wc.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterModelContainer<CandidateModelAvailabilityModelContainer>());

            wc.Container().Register(
                Component.For<IDbPersistencyBasedScenarioManagerMountingProcessor>().ImplementedBy<DbPersistencyBasedScenarioManagerMountingProcessor>()
                );

            // The subclass hook runs last, after every shared client-model component above is
            // registered.
            OnApplicationInstallClientModel(wc, organizationID);
        }

        /// <summary>
        /// Not sealed, unlike the other overrides here, so a subclass can replace the model
        /// container type registered by default.
        /// </summary>
        protected override void InstallModelContainer(IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<ApplicationScenarioManagerModelContainer>());
        }

        protected sealed override void OnInstallSelectionUnitInfoCtrl(IWorkContext workContext, OrganizationID id)
        {
            OnApplicationInstallSelectionUnitInfoCtrl(workContext, id);
        }

        protected virtual void OnApplicationInstallClientModel(IWorkContext workContext, OrganizationID organizationID)
        { }

        [CoverageExcludeAttribute]
        protected virtual void OnApplicationInstall(IWorkContext workContext)
        { }

        protected virtual void OnApplicationInstallSelectionUnitInfoCtrl(IWorkContext workContext, OrganizationID id)
        {
            workContext.Container().Register(Component.For<IDbScenarioManagerSelectionUnitInfoProcessor, IDbSelectionUnitInfoProcessor>().ImplementedBy<DbScenarioManagerSelectionUnitInfoCtrl>());

            // The default registration above is only half the setup; the parameters come from this
            // call, whose base version refuses to run.
            OnInstallSelectionUnitInfoCtrlParams(workContext, id);
        }

        protected virtual void OnInstallSelectionUnitInfoCtrlParams(IWorkContext workContext, OrganizationID id)
        {
            // Reaching this default means a subclass kept the standard selection-unit controller
            // without supplying its parameters, so it is reported through Guard.Throw.
            Guard.Throw(new ApplicationException("This method must be overriden if this scenario manager uses the default SelectionUnitInfoCtrl!"));
        }
    }
}
