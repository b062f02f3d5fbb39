/*
 * Gives a toolbar item access to two injection models, one for patterns and one for the test,
 * through the model provider contract.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Pattern.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public interface IGlobalInjectionToolBarItemModelProvider : IModelProvider
    {
        PatternInjection PatternInjectionModel { get; }
        
        ITestInjection TestInjectionModel { get; }
        
    }
}
