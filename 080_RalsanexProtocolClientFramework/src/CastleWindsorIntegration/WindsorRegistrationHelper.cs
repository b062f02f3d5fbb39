using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.CastleWindsorIntegration
{
    /// <summary>
    /// Chooses the services a component is registered under: the interfaces of TComponent that are,
    /// or derive from, one of the given interfaces. A flag set for an interface makes it required:
    /// a component that does not implement it is refused.
    /// </summary>
    public static class WindsorRegistrationHelper
    {
        public static IEnumerable<Type> GetMatchingInterfaces<TComponent, TInterface1, TInterface2>(bool[] required)
        {
            return GetMatchingInterfaces(typeof(TComponent), required, typeof(TInterface1), typeof(TInterface2));
        }

        public static IEnumerable<Type> GetMatchingInterfaces<TComponent, TInterface1, TInterface2, TInterface3>(bool[] required)
        {
            return GetMatchingInterfaces(typeof(TComponent), required, typeof(TInterface1), typeof(TInterface2), typeof(TInterface3));
        }

        private static IEnumerable<Type> GetMatchingInterfaces(Type component, bool[] required, params Type[] interfaces)
        {
            var services = new List<Type>();
            for (int i = 0; i < interfaces.Length; i++)
            {
                if (!interfaces[i].IsAssignableFrom(component))
                {
                    if (required[i])
                    {
                        throw new ArgumentException(component + " does not implement " + interfaces[i] + ".");
                    }
                    continue;
                }
                foreach (var implemented in component.GetInterfaces())
                {
                    if (interfaces[i].IsAssignableFrom(implemented) && !services.Contains(implemented))
                    {
                        services.Add(implemented);
                    }
                }
            }
            return services;
        }
    }
}
