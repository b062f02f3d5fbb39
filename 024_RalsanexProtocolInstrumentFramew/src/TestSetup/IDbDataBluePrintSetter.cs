/*
 * Declares a setter for a T value that also receives default positions keyed by canvas node ID. It
 * exposes the configured positions in the same dictionary shape and its current blueprint node.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;

    public interface IDbDataBluePrintSetter<T>
    {
        void SetNewValue(T newValue, IDictionary<ITestCanvasNodeId, IInfo> defaultPositions);

        IDictionary<ITestCanvasNodeId, IInfo> ConfiguredPositions { get; }
        ITestBluePrintElement CurrentBluePrintNode { get; }
    }
}
