/*
 * Registry of services keyed by type. A service is added under an explicit Type or its generic
 * type, then retrieved or removed by type.
 */
using System;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IFastReporterServicesProvider
    {
        void AddService(Object service, Type key);

        void AddService<T>(T service);

        T GetService<T>();

        void RemoveService<T>();
    }
}
