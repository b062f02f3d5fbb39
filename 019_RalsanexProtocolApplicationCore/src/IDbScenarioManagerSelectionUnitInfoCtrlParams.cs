using System.Drawing;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the parameters for creation of a test manager selection unit info.
    /// </summary>
    public interface IDbScenarioManagerSelectionUnitInfoCtrlParams : IDbSelectionUnitInfoCtrlParams
    {
        /// <summary>
        /// Gets the image displayed in the selection candidate.
        /// </summary>
        Image Image { get; }

        /// <summary>
        /// Gets the test application category of the scenario selected
        /// </summary>
        string TestApplicationCategory { get; }

        /// <summary>
        /// Gets the priority index of the unit within the selection model.
        /// This data is used to sort the topbar tabs.
        /// </summary>
        int PriorityIndex { get; }
    }
}
