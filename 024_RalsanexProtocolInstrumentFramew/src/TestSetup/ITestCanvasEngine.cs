/*
 * Declares an engine that exposes a test canvas and runs the prepare and enable phases over an
 * ordered element list plus an interconnect list. It also cleans the canvas, evaluates and exposes
 * the full possibility set and the selected possibility, and applies a test from another engine.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;

    public interface ITestCanvasEngine
    {
        ITestCanvas TestCanvas { get; }
        void PrepareTestCanvas(IList<ITestCanvasElement> orderedTFList, IList<ICtrlTestFeatureInterconnect> tfiList);
        void EnableTestCanvasElements(IList<ITestCanvasElement> orderedTFList, IList<ICtrlTestFeatureInterconnect> tfiList);
        void CleanTestCanvas();

        IPossibilityArray FullSetOfPossibility { get; }
        void EvaluatePossibility();
        IList<ITestCanvasNodeId> SelectedPossibility { get; }
        void PropagateChangesTo(ITestSetupElement referenceCaller, IPossibilityArray fullSetOfPossibility);
        void ApplyTest(ITestCanvasEngine copy);
    }
}
