using System;
using System.Collections.Generic;
using Ralsanex.Kernos.UI.Plugin;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
	internal class PowerMeterPlugServices : IPlugServiceProvider
	{
		/// <summary>
		/// Creating an instance of PowerMeterPlugServices
		/// </summary>
		private static PowerMeterPlugServices powerMeterPlugServices = null;

		/// <summary>
		///Entity holding all the information about PowerMeterPlugServices
		/// </summary>
		private Dictionary<Type, object> services = new Dictionary<Type, object>();
		/// <summary>
		/// Private constructor 
		/// </summary>
		private PowerMeterPlugServices()
		{
		}

		/// <summary>
		/// Method used to get the service based on predefind type
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public T GetService<T>()
		{
			object service=null;
			services.TryGetValue(typeof(T), out service);
			return (T)service;
		}

		/// <summary>
		/// Method used to add the PowerMeterPlugServices
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="service"></param>
		public void AddService<T>(T service)
		{
			 // Dictionary.Add throws if a service of this type is already present; remove it first
			 // to replace it.
			 services.Add(typeof(T), service);
		}
		/// <summary>
		/// Method used to add the service and the key
		/// </summary>
		/// <param name="service"></param>
		/// <param name="key"></param>
		public void AddService(object service, Type key)
		{
			services.Add(key, service);
		}

		/// <summary>
		/// Method used to create the instance of PowerMeterPlugServices if the singleton instance is not initiated
		/// </summary>
		/// <returns></returns>
		public static PowerMeterPlugServices CreateInstance()
		{

			// Lazy creation with no locking; callers are expected to use it from one thread.
			if (powerMeterPlugServices == null)
				{
					powerMeterPlugServices = new PowerMeterPlugServices();
				}
			return powerMeterPlugServices;
					 
		}
		/// <summary>
		///Method used to remove the service.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		public void RemoveService<T>()
		{
			services.Remove(typeof(T));
		}
	}
}
