/*
 * Registers the SONET/SDH feature's services in the Castle Windsor container obtained from the
 * work context, by overriding hooks of ApplicationCoreFeatureInstaller. One override registers the
 * model container through the shared registration helper, another registers the globalization
 * processor, the injection processors and the trace label padding settings controller, and a third
 * returns the feature name.
 */
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.PerformanceMonitoring.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
  /// <summary>
  /// Defines the object sonet sdh feature installer
  /// </summary>
  [CoverageExcludeAttribute]
  public sealed class SonetSdhFeatureInstaller : ApplicationCoreFeatureInstaller
  {
    /// <summary>
    /// Installs the model container.
    /// </summary>
    /// <param name="wc">The thread context.</param>
    protected override void InstallModelContainer(IWorkContext wc)
    {
      wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterModelContainer<SonetSdhModelContainer>());
    }

    /// <summary>
    /// installes application core feature.
    /// </summary>
    /// <param name="wc">The thread context.</param>
    protected override void OnApplicationInstall(IWorkContext wc)
    {
      // Each service is registered under its interface, so consumers resolve the interface and get
      // the implementation named here.
      wc.Container().Register(Component.For<IDbSonetSdhGlobalizationProcessor>().ImplementedBy<DbSonetSdhGlobalizationProcessor>());
      wc.Container().Register(Component.For<IDbGlobalMsInjectionProcessor>().ImplementedBy<DbGlobalMsInjectionProcessor>());
      wc.Container().Register(Component.For<IDbGlobalRsInjectionProcessor>().ImplementedBy<DbGlobalRsInjectionProcessor>());
      // Only this registration is Transient, so each resolve creates a new controller; the others
      // keep Windsor's default singleton lifestyle and share one instance.
      wc.Container().Register(Component.For<IDbTracesLabelsPaddingSettingsCtrl>().ImplementedBy<DbTraceLabelPaddingSettingsCtrl>().LifeStyle.Transient);
      wc.Container().Register(Component.For<IDbGlobalHopInjectionProcessor>().ImplementedBy<DbGlobalHopInjectionProcessor>());
      wc.Container().Register(Component.For<IDbGlobalHopTcmInjectionProcessor>().ImplementedBy<DbGlobalHopTcmInjectionProcessor>());
      wc.Container().Register(Component.For<IDbGlobalLopInjectionProcessor>().ImplementedBy<DbGlobalLopInjectionProcessor>());
      wc.Container().Register(Component.For<IDbGlobalLopTcmInjectionProcessor>().ImplementedBy<DbGlobalLopTcmInjectionProcessor>());
      wc.Container().Register(Component.For<IDbGlobalLopTu3InjectionProcessor>().ImplementedBy<DbGlobalLopTu3InjectionProcessor>());
    }

    /// <summary>
    /// Gets feature name.
    /// </summary>
    /// <returns>Name string.</returns>
    protected override string GetFeatureName()
    {
      // This literal equals the Name constant of SonetSdhFeatureUIInstaller, so changing one alone
      // leaves the two installers reporting different feature names.
      return "SonetSdhTxRx";
    }
  }
}
