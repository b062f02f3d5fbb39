/*
 * Describes a service registry where an object is registered under one or more provided types,
 * optionally with a name, then looked up or checked by type or name.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public interface IServices
    {
        T GetService<T>();
        T GetService<T>(String name);
        void RegisterService(Object service, Type[] servicesProvided, String name);
        void RegisterService(Object service, Type[] servicesProvided);
        void RegisterService(Object service, Type serviceProvided, String name);
        void RegisterService(Object service, Type serviceProvided);
        void UnregisterService(String name);
        Boolean IsRegistered<T>();
        Boolean IsRegistered<T>(String name);
    }
}
