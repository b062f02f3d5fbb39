/*
 * Director model provider that exposes the simplified test configuration and test injection model
 * objects as read-only properties.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface ICompatibilityAppDirectorModelProvider : IModelProvider
    {
        ISimplifiedTestConfiguration SimplifiedConfigurationModel {get;}
        ITestInjection TestInjectionModel {get;}
    }
}
