using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
  /// <summary>
  /// Defines the object sonet sdh feature UI installer
  /// </summary>
  [CoverageExcludeAttribute]
  public sealed class SonetSdhFeatureUIInstaller : ApplicationCoreFeaturePresentationInstaller
  {
    #region Constants
    /// <summary>
    /// The feature name returned by OnGetFeatureName; keep it matching the string in
    /// SonetSdhFeatureInstaller.GetFeatureName.
    /// </summary>
    internal const string Name = "SonetSdhTxRx";
    #endregion Constants

    #region Public Methods
    /// <summary>
    /// Called when the application is installed.
    /// </summary>
    /// <param name="wc">The thread context.</param>
    protected override void OnApplicationInstall(IWorkContext wc)
    {
    }

    /// <summary>
    /// Called when the application is installed with the model publisher.
    /// </summary>
    /// <param name="wc">The thread context.</param>
    protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
    {
      // The publisher is tied to the Sdh presentation family, and its OrganizationID dependency is
      // bound to this installer's Id.
      wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<SonetSdhPresentationModelPublisher>(ApplicationCoreUnitPresentationFamily.UI).DependsOn(Property.ForKey<OrganizationID>().Eq(this.Id)));
    }

    /// <summary>
    /// Called when the application is installed with the layout organizer.
    /// </summary>
    /// <param name="wc">The thread context.</param>
    protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
    {
      // The layout organizer's OrganizationID is bound to this installer's Id, the same key given
      // to the publisher.
      wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<SonetSdhLayoutOrganizer>().DependsOn(Property.ForKey<OrganizationID>().Eq(this.Id)));
    }

    /// <summary>
    /// Gets the name of the feature.
    /// </summary>
    /// <returns>The feature name.</returns>
    protected override string OnGetFeatureName()
    {
      return Name;
    }
    #endregion Public Methods
  }
}
