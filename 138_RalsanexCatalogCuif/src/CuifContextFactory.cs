/*
 * Creates services by casting the given work context to IServices, so the context must implement
 * it.
 */
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Catalog.Cuif
{
	public class CuifContextFactory : IServicesFactory
	{
		#region Implementation of IServicesFactory

		IServices IServicesFactory.CreateServices(IWorkContext workContext)
		{
			return (IServices)workContext;
		}

		#endregion
	}
}
