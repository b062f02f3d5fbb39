/*
 * Implements the framework's termination hooks with empty bodies, so each of the four shutdown
 * stages passes through this class without doing any work.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Catalog.Cuif
{
	public class CuifApplicationFinalizer : Ralsanex.Kernos.UI.Framework.IApplicationTermination
	{
		public void OnPostApplicationExtensionUnloaded(IWorkContext workContext)
		{
			
		}

		public void OnPostFrameworkTermination(IWorkContext workContext)
		{
			
		}

		public void OnPreApplicationExtensionsUnloading(IWorkContext workContext)
		{
			
		}

		public void OnPreFrameworkTermination(IWorkContext workContext)
		{
			
		}
	}
}
