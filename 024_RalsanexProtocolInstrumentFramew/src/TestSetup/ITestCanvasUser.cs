/*
 * Declares a canvas engine user whose prepare and enable phases take a work context, while its
 * clean phase takes none.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using Ralsanex.Kernos.Framework.Core;

    public interface ITestCanvasUser
    {
        void PrepareTestCanvas(IWorkContext workContext);
        void EnableTestCanvasElements(IWorkContext workContext);
        void CleanTestCanvas();

        ITestCanvasEngine TestCanvasEngine { get; }
    }
}
