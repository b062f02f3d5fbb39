/*
 * Registers, in the Castle Windsor container taken from the work context, the UI-side components
 * of the combined SONET/SDH and DSn/PDH BERT scenario manager: two adaptive content types, its
 * layout organizer and a presentation model publisher. Two instances of one modify-structure model
 * provider are registered under the two name constants below. The publisher's left and right
 * structure-candidate dependencies are then bound to those instances by name. The layout organizer
 * passes the same constants to its page builders, so each side's page and the publisher's matching
 * dependency name the same component.
 */
using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.TestCaseHandler;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Client.TopologyFeature;
using Ralsanex.Protocol.Client.Clock;

// ReSharper disable CheckNamespace

namespace Ralsanex.Protocol.Client.Telecom
{
    [CoverageExclude]
    internal sealed class SonetSdhDsnPdhBertScenarioManagerFtb1UIInstaller : 
        ApplicationScenarioManagerUIInstaller
    {
        /// <summary>
        /// Component name for the left-side provider; its value must differ from the right-side
        /// name, because Windsor rejects two components registered under one name.
        /// </summary>
        internal static String SonetSdhDsnPdhBertScenarioManagerLeftSideChildModelProvider = "SonetSdhDsnPdhBertScenarioManagerLeftSideChildModelProvider";
        internal static String SonetSdhDsnPdhBertScenarioManagerRightSideChildModelProvider = "SonetSdhDsnPdhBertScenarioManagerRightSideChildModelProvider";
                
        protected override void OnApplicationInstall(IWorkContext workContext)
        {
            workContext.Container().Register(
                    ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<CandidateModelAvailabilityAdaptiveContent>());
            workContext.Container().Register(
                    ApplicationWindsorRegistrationHelper.RegisterAdaptiveContent<TopologyAdaptiveContent>());            
        }

        protected override void InstallLayoutOrganizer(IWorkContext workContext)
        {
            workContext.Container().Register(
            ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetSdhDsnPdhBertScenarioManagerLayoutOrganizer>());
        }

        protected override void InstallModelPublisher(IWorkContext workContext)
        {
            // Both registrations use the same service and implementation, so only Named keeps them
            // apart; Windsor's default name would be the implementation's type name for both.
            workContext.Container().Register(Component.For<ISonetSdhDsnPdhModifyStructureModelProvider>()
                                         .ImplementedBy<SonetSdhDsnPdhModifyStructureModelProvider>()
                                         .Named(SonetSdhDsnPdhBertScenarioManagerLeftSideChildModelProvider));
            workContext.Container().Register(Component.For<ISonetSdhDsnPdhModifyStructureModelProvider>()
                .ImplementedBy<SonetSdhDsnPdhModifyStructureModelProvider>().Named(SonetSdhDsnPdhBertScenarioManagerRightSideChildModelProvider));
            // The publisher is registered for the family of the UI unit presentation group.
            // ServiceOverride maps its left and right structure-candidate dependency keys to the
            // two named providers above, instead of whichever provider the container would pick by
            // default.
            workContext.Container().Register(
                ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetSdhDsnPdhBertApplicationScenarioManagerPresentationModelPublisher>(((ApplicationCoreUnitPresentationGroupID)Ftb1UnitPresentationGroupID.UI).Family)
                    .DependsOn(ServiceOverride.ForKey(
                                          SonetSdhDsnPdhBertApplicationScenarioManagerPresentationModelPublisher.
                                              StructureCandidateLeftSideModelComponentID)
                                          .Eq(SonetSdhDsnPdhBertScenarioManagerLeftSideChildModelProvider),
                                          ServiceOverride.ForKey(
                                          SonetSdhDsnPdhBertApplicationScenarioManagerPresentationModelPublisher.
                                              StructureCandidateRightsideModelComponentID).Eq(
                                              SonetSdhDsnPdhBertScenarioManagerRightSideChildModelProvider)));
        }

 
    }
}
