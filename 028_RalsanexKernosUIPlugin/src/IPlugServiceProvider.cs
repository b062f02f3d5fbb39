/*
 * Type-keyed service registry: a service is stored under a type and fetched back by that type.
 */
using System;

namespace Ralsanex.Kernos.UI.Plugin
{
    public interface IPlugServiceProvider
    {
        void AddService(Object service, Type key);
        void AddService<T>(T service);
        T GetService<T>();
    }
}
