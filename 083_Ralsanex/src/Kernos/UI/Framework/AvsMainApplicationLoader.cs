/*
 * Loads the application assembly at the given path by reflection, finds its entry method marked
 * with AvsMainAttribute and wraps that method in an ApplicationMainCallback delegate. Only the
 * first type carrying the attribute is searched, and within it only the first public static method
 * carrying it. That method's parameters must be exactly (IWorkContext, string[]).
 */
using System;
using System.Reflection;

using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Kernos.UI.Framework
{
	public sealed class AvsMainApplicationLoader : AvsApplicationLoader
	{
		protected override ApplicationMainCallback GetApplicationMainCallback(string appExecutablePath)
		{
			MethodInfo avsMainMethodInfo = null;

			Assembly app = Assembly.LoadFrom(appExecutablePath);
			Type[] appTypes = app.GetTypes();
			Type tempAppType;
			MethodInfo tempMethodInfo;
			ParameterInfo[] avsMainMethodParams;

			for (Int32 i=0; i < appTypes.Length; ++i)
			{
				tempAppType = appTypes[i];
				if (tempAppType.GetCustomAttributes(typeof(AvsMainAttribute), false).Length > 0)
				{
					var methods = tempAppType.GetMethods(BindingFlags.Public | BindingFlags.Static);
					for (Int32 k=0; k < methods.Length; ++k)
					{
						tempMethodInfo = methods[k];
						if (tempMethodInfo.GetCustomAttributes(typeof(AvsMainAttribute), false).Length > 0)
						{
							avsMainMethodParams = tempMethodInfo.GetParameters();
							Guard.ThrowIfFalse(
								(avsMainMethodParams.Length.Equals(2)
										&& avsMainMethodParams[0].ParameterType.Equals(typeof(IWorkContext))
										&& avsMainMethodParams[1].ParameterType.Equals(typeof(string[])))
								, new InvalidOperationException(
									"The AvsMain method must have the following signature 'public static void Main(IWorkContext, string[])'"));

							avsMainMethodInfo = tempMethodInfo;
							break;
						}
					}

					// The search stops after the first attributed type even if that type had no
					// attributed method; the method info then stays null and the check below ends
					// the load.
					break;
				}
			}
			Guard.ThrowIfTrue(avsMainMethodInfo == null, new ArgumentNullException("avsMainMethodInfo", "No AvsMain exists in application being loaded."));

			return delegate(IWorkContext workContext, String[] args)
			{
				// The target is null because the method is static; any exception thrown inside it
				// arrives wrapped in a TargetInvocationException.
				avsMainMethodInfo.Invoke(null, new Object[] { workContext, args });
			};
		}
	}
}
