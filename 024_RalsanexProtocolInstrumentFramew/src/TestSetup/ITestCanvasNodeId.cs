/*
 * A canvas node ID's only member writes it into a StringBuilder.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Text;

    public interface ITestCanvasNodeId
    {
        void DumpToString(StringBuilder outputStringBuilder);
    }
}
