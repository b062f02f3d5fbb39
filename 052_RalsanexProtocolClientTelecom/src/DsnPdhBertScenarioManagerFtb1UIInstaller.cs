/*
 * Registers the DsnPdh BERT scenario manager UI parts with the Windsor container: two adaptive
 * contents, the layout organizer, the presentation model publisher and the two structure model
 * providers it takes. The publisher's left and right constructor parameters are bound by name to
 * two separately named registrations of the same provider type, so each side resolves to its own
 * component.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using Castle.MicroKernel.Registration;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.Framework;
    using Ralsanex.Protocol.Client.DsnPdh;
    using Ralsanex.Protocol.Client.TopologyFeature;
    using System.Diagnostics.CodeAnalysis;

    [CoverageExcludeAttribute]
    internal sealed class DsnPdhBertScenarioManagerFtb1UIInstaller : ApplicationScenarioManagerUIInstaller
    {
        /// <summary>
        /// These component names are shared by the provider registrations and the publisher's
        /// service overrides, so a change to one must be made to both.
        /// </summary>
        internal static string DsnPdhBertScenarioManagerLeftSideChildModelProvider = "DsnPdhBertScenarioManagerLeftSideChildModelProvider";
        internal static string DsnPdhBertScenarioManagerRightSideChildModelProvider = "DsnPdhBertScenarioManagerRightSideChildModelProvider";

        #region protected functions

        protected override void OnApplicationInstall(IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<
                CandidateModelAvailabilityAdaptiveContent>());

            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<
                TopologyAdaptiveContent>());
        }

        protected override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<
                DsnPdhBertScenarioManagerLayoutOrganizer>());
        }


        protected override void InstallModelPublisher(IWorkContext workContext)
        {
            // The override keys must match the publisher's constructor parameter names so that
            // each side is bound to its named provider.
            workContext.Container().Register(ApplicationWindsorRegistrationHelper
               .RegisterPresentationModelPublisher
               <
                    DsnPdhBertApplicationScenarioManagerPresentationModelPublisher
               >
                   (Ftb1UnitPresentationGroupID.UI.Family)
               .DependsOn(ServiceOverride.ForKey(
                   "singleMappingStructureCandidateLeftSideModel").Eq(
                       DsnPdhBertScenarioManagerLeftSideChildModelProvider),
               ServiceOverride.ForKey(
                   "singleMappingStructureCandidateRightSideModel").Eq(
                       DsnPdhBertScenarioManagerRightSideChildModelProvider))
               );

            // The same type is registered twice under different names, so the left and right sides
            // get distinct components rather than one shared instance.
            workContext.Container().Register(
                Component.For<IDsnPdhModifyStructureModelProvider>().
                ImplementedBy<DsnPdhModifyStructureModelProvider>().
                Named(DsnPdhBertScenarioManagerLeftSideChildModelProvider));

            workContext.Container().Register(
                Component.For<IDsnPdhModifyStructureModelProvider>().
                ImplementedBy<DsnPdhModifyStructureModelProvider>().
                Named(DsnPdhBertScenarioManagerRightSideChildModelProvider));
        }

        #endregion
    }
}
