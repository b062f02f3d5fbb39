/*
 * Overrides two steps of the SONET/SDH BERT FTB1 UI installer, so that the through scenario
 * registers its own layout organizer and presentation model publisher in the container.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;

namespace Ralsanex.Protocol.Client.Telecom
{
   [CoverageExcludeAttribute]
   internal sealed class SonetSdhBertThroughScenarioFtb1UIInstaller : SonetSdhBertScenarioFtb1UIInstaller
   {
      protected override void InstallSonetSdhBertLayoutOrganizer(IWorkContext wc)
      {
         // Unlike the report installer, this organizer gets no OrganizationID dependency.
         wc.Container().Register(new IRegistration[] { ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetSdhBertThroughScenarioLayoutOrganizer>() });
      }

      protected override void InstallSonetSdhBertModelPublisher(IWorkContext wc)
      {
         // The publisher goes to the UI family rather than the Report family.
         wc.Container().Register(new IRegistration[] { ApplicationWindsorRegistrationHelper.
            RegisterPresentationModelPublisher<SonetSdhBertThroughScenarioPresentationModelPublisher>(Ftb1UnitPresentationGroupID.UI.Family) });
      }
   }
}
