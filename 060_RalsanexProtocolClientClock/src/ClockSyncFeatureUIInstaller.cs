using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Clock
{
   /// <summary>
   /// Installs the screen side of the ClockSync feature alongside the report installer.
   /// </summary>
   [CoverageExclude]
   public sealed class ClockSyncFeatureUIInstaller: ApplicationCoreFeaturePresentationInstaller
   {
      #region Fields
      /// <summary>
      /// Internal so other types in this assembly can refer to the feature name; it must stay equal
      /// to the report installer's name.
      /// </summary>
      internal const string Name = "ClockSync";

      #endregion/Fields

      #region    i  ApplicationCoreFeaturePresentationInstaller Implementation
      /// <summary>
      /// Handles the actual installation of the feature model publisher. Derived classes should call the appropriate container registration methods in order that the feature is correctly configured.
      /// </summary>
      /// <param name="wc">The work context.</param>
      protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
      {
        IWindsorContainer container = wc.Container();

         // Same publisher type as the report installer, but registered under the UI presentation
         // family so each family resolves its own instance.
         container.Register(
            ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<ClockSyncModelPublisher>(ApplicationCoreUnitPresentationFamily.UI).DependsOn(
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
      protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
      {
        IWindsorContainer container = wc.Container();
         // Binds the organizer's OrganizationID dependency to this installer's Id, tying the
         // layout to the feature instance being installed.
         container.Register(
            ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<ClockSyncLayoutOrganizer>().DependsOn(
               Property.ForKey<OrganizationID>().Eq(base.Id)));
      }
      #endregion/i  ApplicationCoreFeaturePresentationInstaller

   }
}
