/*
 * Registers Ethernet scenario UI components in the Castle Windsor container of a work context and
 * then hands off to a derived installer. The base is built with the Ftb1 UI presentation group,
 * and the sealed OnAppCoreInstall makes the common registrations before it calls
 * OnApplicationInstall.
 */
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.Ethernet.Framework { 
  /// <summary> The compatible app scenario UI installer. </summary> 
  [CoverageExcludeAttribute]
  public abstract class CompatibleAppScenarioUIInstaller : ApplicationCoreScenarioUIInstaller {
    /// <summary> The Result page folder item layoutparam. </summary>
    public const string RESULT_PAGEFOLDER_ITEM_LAYOUTPARAM = "ResultPageFolderItemLayoutParam";

    protected CompatibleAppScenarioUIInstaller()
      : base(Ftb1UnitPresentationGroupID.UI) {
    }

    protected sealed override void OnAppCoreInstall(IWorkContext wc) {
      wc.Container().Register(Component.For<ISharedUILayout>().
                                         ImplementedBy<EthernetSharedUILayout>().
                                         LifeStyle.Transient);

      // The factory's IWorkContext dependency is pinned to wc, so the factory gets the same work
      // context whose container is being filled.
      wc.Container().Register(Component.For<IProtocolViewBuilderFactory>().
                                        ImplementedBy<ProtocolViewBuilderFactory>().
                                        DependsOn(Property.ForKey<IWorkContext>().Eq(wc)));

      // AsFactory makes Windsor generate the implementation from the interface, which needs the
      // typed factory facility enabled on the container.
      wc.Container().Register(Component.For<IPageFolderItemLayoutParamFactory>().
                                        AsFactory());

      wc.Container().Register(Component.For<PageFolderItemLayoutParam>().Named(RESULT_PAGEFOLDER_ITEM_LAYOUTPARAM));

      // One registration serves both interfaces, and under Windsor's default singleton lifestyle
      // both resolve to the same RestoreToFactoryDefaultService.
      wc.Container().Register(Component.For<IRestoreToFactoryDefaultService, IRestoreToFactoryDefaultProcessorDependenciesController>().
                                ImplementedBy<RestoreToFactoryDefaultService>() );

      // Last call to specific application installer
      OnApplicationInstall(wc);
    }

    /// <summary>
    /// This runs after all the common registrations, so an override can rely on them being present.
    /// </summary>
    protected virtual void OnApplicationInstall(IWorkContext wc) {
    }
  }
}
