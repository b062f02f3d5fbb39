/*
 * Declares an internal sequencer that takes canvas elements as a dependency list and runs the
 * prepare, enable and clean canvas phases. It propagates changes from a caller element across the
 * full possibility set and applies a test from another sequencer.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;

    internal interface ITSSequencer
    {
        void SetDependencyList(System.Collections.Generic.IList<ITestCanvasElement> dependencyList);
        void PrepareTestCanvas();
        void EnableTestCanvasElements();
        void CleanTestCanvas();
        void PropagateChangesTo(ITestSetupElement referenceCaller, IPossibilityArray fullSetOfPossibility);
        void ApplyTest(ITSSequencer copy, IPossibilityArray fullSetOfPossibility);

        IList<ITestCanvasNodeId> SelectedPossibility { get; }
    }
}
