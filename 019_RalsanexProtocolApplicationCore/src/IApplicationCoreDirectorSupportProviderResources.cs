/*
 * Defines the client resources for the application core director support provider; the control
 * interface adds acquire and release of the capability catalog, which the sealed class delegates
 * to the ClientResources base keyed by the ICapabilityCatalog type.
 */
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
	public interface IApplicationCoreDirectorSupportProviderResourcesCtrl : IApplicationCoreDirectorSupportProviderResources, IClientResourcesCtrl
	{
		ICapabilityCatalog AcquireCapabilityCatalog();
		void ReleaseCapabilityCatalog();
	}

	public partial interface IApplicationCoreDirectorSupportProviderResources : IClientResources
	{
	}

	public sealed class ApplicationCoreDirectorSupportProviderResources : ClientResources, IApplicationCoreDirectorSupportProviderResourcesCtrl
	{
		public ICapabilityCatalog AcquireCapabilityCatalog()
		{
			// The base class resolves the resource by its type argument.
			return AcquireResource<ICapabilityCatalog>();
		}

		public void ReleaseCapabilityCatalog()
		{
			// Releases through the same type key used by AcquireCapabilityCatalog.
			ReleaseResource<ICapabilityCatalog>();
		}
	}
}
