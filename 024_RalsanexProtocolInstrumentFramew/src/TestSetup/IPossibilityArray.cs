/*
 * Declares a collection of possibilities that can be added to and checked for one possibility
 * given as node IDs. It can also be narrowed to those containing given nodes for a feature,
 * queried for valid node sets per category, and dumped to the console.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;

    public interface IPossibilityArray
    {
        void Add(IPossibility possibility);
        /// <summary>
        /// Returns another IPossibilityArray, so the result can itself be narrowed again.
        /// </summary>
        IPossibilityArray GetSetOfPossibilityContainingNodes(IList<ITestCanvasNodeId> possiblityReducingNodes, ITestFeatureID testFeatureId);
        bool IsPossibilityPresent(IList<ITestCanvasNodeId> possiblityAsNodes);
        IList<IList<ITestCanvasNodeId>> GetValidSetOfValueForCategory(ITestFeatureID testFeatureId);
        IList<IPossibility> Array { get; }
        void DumpToConsole();
    }
}
