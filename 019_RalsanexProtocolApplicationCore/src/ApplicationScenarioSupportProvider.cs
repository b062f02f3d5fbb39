/*
 * Decides whether a scenario is supported by letting a subclass inspect the capability catalog
 * taken from the director resources. OnDetermineIfSupported is sealed, so subclasses only supply
 * IsScenarioSupported.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Core
{
  public abstract class ApplicationScenarioSupportProvider : ScenarioSupportProvider
  {
    protected ApplicationScenarioSupportProvider(IScenarioSupportProviderDescriptor descriptor, Client.Framework.IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory) :
      base(descriptor, unitPresentationSupportProviderFactory) 
    { }

    protected sealed override bool OnDetermineIfSupported(IClientResources resources)
    {
      // The as cast yields null when the resources are not director resources. The guard then
      // throws instead of continuing with null.
      IApplicationCoreDirectorSupportProviderResources applicationCoreDirectorResources = resources as IApplicationCoreDirectorSupportProviderResources;
      Guard.ThrowIfParamNull(applicationCoreDirectorResources, "dirResources");

      // Acquire and release are paired around the single check, so the catalog is held only while
      // IsScenarioSupported runs.
      ICapabilityCatalog capabilityCatalog = applicationCoreDirectorResources.AcquireCapabilityCatalog();
      bool supported = IsScenarioSupported(capabilityCatalog);
      applicationCoreDirectorResources.ReleaseCapabilityCatalog();

      return supported;
    }


    /// <summary>
    /// Receives the catalog while it is acquired. The result becomes the provider's supported
    /// answer.
    /// </summary>
    protected abstract bool IsScenarioSupported(ICapabilityCatalog capabilityCatalog);
  }
}
