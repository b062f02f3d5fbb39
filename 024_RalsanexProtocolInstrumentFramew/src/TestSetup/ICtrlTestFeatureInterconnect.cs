/*
 * Declares the prepare, enable and clean steps against a given test canvas; ITestCanvasEngine
 * receives lists of these.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public interface ICtrlTestFeatureInterconnect
    {
        void PrepareTestCanvas(ITestCanvas testCanvas);
        void EnableTestCanvasElements(ITestCanvas testCanvas);
        void CleanTestCanvas(ITestCanvas testCanvas);
    }
}
