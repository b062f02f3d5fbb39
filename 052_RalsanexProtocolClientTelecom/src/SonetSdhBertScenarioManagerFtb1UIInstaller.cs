/*
 * Registers the UI-side components of the SONET/SDH BERT scenario manager in the Windsor
 * container. These are two adaptive contents, the layout organizer, a presentation model publisher
 * and two named single-mapping structure candidate models. The two string fields are component
 * names. Service overrides bind the publisher's two candidate-model parameters to those names. The
 * layout organizer uses the same names to choose which model each modify-structure page edits. The
 * publisher refers to the models only by name, so both named registrations must be in the
 * container by the time the publisher is resolved.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.TopologyFeature;

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExcludeAttribute]
    internal sealed class SonetSdhBertScenarioManagerFtb1UIInstaller : ApplicationScenarioManagerUIInstaller
    {
        /// <summary>
        /// Component name of the left-side candidate model. It is used as a registration name here
        /// and as a lookup key in SonetSdhBertScenarioManagerLayoutOrganizer, so renaming it
        /// affects both.
        /// </summary>
        internal static string SonetSdhBertScenarioManagerLeftSideChildModelProvider = "SonetSdhBertScenarioManagerLeftSideChildModelProvider";
        internal static string SonetSdhBertScenarioManagerRightSideChildModelProvider = "SonetSdhBertScenarioManagerRightSideChildModelProvider";

        /// <summary>
        /// Only the two adaptive content types are registered here; the layout organizer's
        /// constructor takes controllers typed on their interfaces.
        /// </summary>
        protected override void OnApplicationInstall(Kernos.Framework.Core.IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<CandidateModelAvailabilityAdaptiveContent>());
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<TopologyAdaptiveContent>());
        }

        protected override void InstallLayoutOrganizer(Kernos.Framework.Core.IWorkContext workContext)
        {
            workContext.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetSdhBertScenarioManagerLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(Kernos.Framework.Core.IWorkContext workContext)
        {
            // Both publisher parameters ask for the same service type, so without these overrides
            // Windsor would hand both parameters the same default component. ForKey matches the
            // constructor parameter names, and Eq picks the component registered under each
            // field's name.
            workContext.Container().Register(

                    ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetSdhBertApplicationScenarioManagerPresentationModelPublisher>(Ftb1UnitPresentationGroupID.UI.Family)
                        .DependsOn(ServiceOverride.ForKey("singleMappingStructureCandidateLeftSideModel").Eq(
                                              SonetSdhBertScenarioManagerLeftSideChildModelProvider),
                                          ServiceOverride.ForKey("singleMappingStructureCandidateRightSideModel").Eq(
                                              SonetSdhBertScenarioManagerRightSideChildModelProvider))
                );
            // The same implementation is registered twice, once under each name, as two separate
            // components. Each component serves both the model interface and the provider
            // interface, so the publisher and the matching page reach the same component.
            workContext.Container().Register(Component.For<ISingleMappingStructureCandidateModel<Instrument.TFSonetSdhTypes
                .IDbSonetSdhSetupCtrl>,
                    ISingleMappingStructureCandidateModelProvider<Instrument.TFSonetSdhTypes.IDbSonetSdhSetupCtrl>>().ImplementedBy
                    <SingleMappingStructureCandidateModel<Instrument.TFSonetSdhTypes.IDbSonetSdhSetupCtrl>>().Named(
                        SonetSdhBertScenarioManagerLeftSideChildModelProvider));

            workContext.Container().Register(Component.For<ISingleMappingStructureCandidateModel<Instrument.TFSonetSdhTypes
                .IDbSonetSdhSetupCtrl>,
                    ISingleMappingStructureCandidateModelProvider<Instrument.TFSonetSdhTypes.IDbSonetSdhSetupCtrl>>().ImplementedBy
                    <SingleMappingStructureCandidateModel<Instrument.TFSonetSdhTypes.IDbSonetSdhSetupCtrl>>().Named(
                        SonetSdhBertScenarioManagerRightSideChildModelProvider));
        }
    }
}
