/*
 * A work context that also acts as its own service registry. Every IServices call is forwarded to
 * the inherited Context store. The constructor registers the instance under IWorkContext, using
 * that type's full name as the key, so it can be looked up that way.
 */
using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Catalog.Cuif
{
	public class CuifContext : WorkContext<CuifContextFactory>, IServices
	{
		public CuifContext()
		{
			Context.Register(this, typeof(IWorkContext), typeof(IWorkContext).FullName);
		}

		#region Implementation of IServices

		public T GetService<T>(string name)
		{
			return Context.Get<T>(name);
		}

		public T GetService<T>()
		{
			return Context.Get<T>();
		}

		public bool IsRegistered<T>(string name)
		{
			return Context.IsRegistered<T>(name);
		}

		public bool IsRegistered<T>()
		{
			return Context.IsRegistered<T>();
		}

		public void RegisterService(object service, Type serviceProvided)
		{
			// Without an explicit name, the key is the service's runtime full type name, so two
			// instances of one concrete type get the same default name.
			Context.Register(service, serviceProvided, service.GetType().FullName);
		}

		public void RegisterService(object service, Type serviceProvided, string name)
		{
			Context.Register(service, serviceProvided, name);
		}

		public void RegisterService(object service, Type[] servicesProvided)
		{
			Context.Register(service, servicesProvided, service.GetType().FullName);
		}

		public void RegisterService(object service, Type[] servicesProvided, string name)
		{
			Context.Register(service, servicesProvided, name);
		}

		public void UnregisterService(string name)
		{
			Context.Unregister(name);
		}

		#endregion
	}
}
