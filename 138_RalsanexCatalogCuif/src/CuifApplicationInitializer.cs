/*
 * Supplies the initialization hooks the UI framework calls around its own setup and around
 * extension loading. Every hook here is empty, so no stage does any work.
 */
namespace Ralsanex.Catalog.Cuif
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Framework.Controls;

	public class CuifApplicationInitializer : IApplicationInitialization
	{
		public void OnPreFrameworkInitalization(IWorkContext workContext)
		{
		}

		public void OnPostFrameworkInitialization(IWorkContext workContext)
		{
		}

		public void OnPreApplicationExtensionsLoading(IWorkContext workContext)
		{
		}

		public void OnPostApplicationExtensionsLoaded(IWorkContext workContext)
		{
		}
	}
}
