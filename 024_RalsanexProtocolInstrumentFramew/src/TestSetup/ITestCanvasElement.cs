/*
 * A test setup element that also takes part in the three canvas phases, each given the canvas.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public interface ITestCanvasElement : ITestSetupElement
    {
        void PrepareTestCanvas(ITestCanvas canvas);
        void EnableTestCanvasElements(ITestCanvas canvas);
        void CleanTestCanvas(ITestCanvas canvas);
    }
}
