/*
 * Declares one possibility as a list of canvas node IDs. It can be filtered by feature category
 * into a KeyedList and written into a StringBuilder.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;
    using System.Text;

    public interface IPossibility
    {
        IList<ITestCanvasNodeId> Composition { get; }
        KeyedList SubSetOfNode(ITestFeatureID categoryOfNodeToReturn);
        void DumpToString(StringBuilder outputStringBuilder);
    }
}
