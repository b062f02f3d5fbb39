/*
 * Internal canvas adding node lookup by ID, a dirty marker, node availability evaluation and the
 * list of root nodes.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;

    internal interface ITestCanvasFwk : ITestCanvas
    {
        bool TryToGetNode(ITestCanvasNodeId nodeId, out ITestCanvasComponent node);

        void SetCanvasDirty();
        void EvaluateNodesAvailability();

        IList<ITestCanvasComponent> GetListOfRootNodes();
    }
}
