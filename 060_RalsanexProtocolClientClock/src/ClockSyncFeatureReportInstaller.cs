using Castle.Core;
using Castle.DynamicProxy;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Clock
{
   /// <summary>
   /// Installs the report side of the ClockSync feature; the UI side is installed separately with
   /// the same feature name but a different presentation family.
   /// </summary>
   [CoverageExclude]
   public sealed class ClockSyncFeatureReportInstaller : ApplicationCoreFeaturePresentationInstaller
   {
      /// <summary>
      /// Must match the name used by the UI installer so both installers describe the same feature,
      /// and must not be null or empty.
      /// </summary>
      private const string Name = "ClockSync";

      /// <summary>
      /// Handles the actual installation of the feature model publisher. Derived classes should call the appropriate container registration methods in order that the feature is correctly configured.
      /// </summary>
      /// <param name="wc">The work context.</param>
      ///
      protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
      {
        IWindsorContainer container = wc.Container();

         // Registers the shared model publisher under the report presentation family, keeping it
         // apart from the UI registration of the same publisher type.
         container.Register(
            ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<ClockSyncModelPublisher>(ApplicationCoreUnitPresentationFamily.Report).DependsOn(
               Property.ForKey<OrganizationID>().Eq(base.Id)));

      }


      /// <summary>
      /// Gets the name of the feature to be implemented by the deriver.
      /// </summary>
      /// <remarks>
      /// Returning null or an empty string are not valid in this context and will generate 
      /// an exception.
      /// </remarks>
      protected override string OnGetFeatureName()
      {
         return Name;
      }

      /// <summary>
      ///   Handles the actual installation of the feature layout organizer. Derived classes should call the appropriate container registration methods in order that the feature 
      ///   is correctly configured.
      /// </summary>
      /// <param name="wc">
      ///   The work context. 
      /// </param>
      ///
      protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
      {
        IWindsorContainer container = wc.Container();

         // The report layout organizer is a different type from the UI one, so report screens get
         // their own layout while sharing the model publisher.
         container.Register(
            ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<ClockSyncFeatureReportLayoutOrganizer>().DependsOn(
               Property.ForKey<OrganizationID>().Eq(base.Id)));
      }
   }
}
