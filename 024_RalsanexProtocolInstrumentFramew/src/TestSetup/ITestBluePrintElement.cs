/*
 * Public view of a blueprint node: a concrete TestCanvasNodeId, not the interface, plus settable
 * info and output ID.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    public interface ITestBluePrintElement
    {
        TestCanvasNodeId NodeId { get; }
        IInfo Info { get; set; }
        TFOutputId TFOutputId { get; set; }
    }
}
