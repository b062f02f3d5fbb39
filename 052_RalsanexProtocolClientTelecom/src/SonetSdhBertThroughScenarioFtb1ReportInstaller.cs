/*
 * Overrides two steps of the SONET/SDH BERT FTB1 report installer, so that the through scenario
 * gets its own report layout organizer and its own presentation model publisher.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Telecom
{

   [CoverageExcludeAttribute]
   internal sealed class SonetSdhBertThroughScenarioFtb1ReportInstaller : SonetSdhBertScenarioFtb1ReportInstaller
   {
      protected override void InstallSonetSdhBertLayoutOrganizer(IWorkContext wc)
      {
         // The organizer's OrganizationID dependency is fixed to this installer's Id.
         wc.Container().Register( new IRegistration[] { 
            ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetSdhBertThroughScenarioReportLayoutOrganizer>()
               .DependsOn(Property.ForKey<OrganizationID>().Eq(Id))
         } );
      }

      protected override void InstallSonetSdhBertModelPublisher(IWorkContext wc)
      {
         // The publisher is registered in the Report family.
         wc.Container().Register(new IRegistration[] { ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetSdhBertThroughScenarioPresentationModelPublisher>
            (Ftb1UnitPresentationGroupID.Report.Family) });
      }
   }
}
