/*
 * Base contract for setup elements: a selected possibility as node IDs, a blueprint connection
 * point, auto-completion from a possibility array, applying a test from another element, and
 * change handler registration.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;

    public interface ITestSetupElement
    {
        IList<ITestCanvasNodeId> SelectedPossibility { get; }
        ITestBluePrintElement ConnectionPoint { get; }
        void AutoComplete(IPossibilityArray possibilityArray);
        void ApplyTest(ITestSetupElement testSetupElement);
        void RegisterNotificationHandler(ITSElementChangeNotificationHandler handler);
    }
}
