using System.Drawing;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface giving access to various informations associated to a selection candidate relating a scenario manager.
    /// </summary>
    public interface IDbScenarioManagerSelectionUnitInfo : IDbSelectionUnitInfo
    {
        /// <summary>
        /// Gets the image displayed in the selection candidate.
        /// </summary>
        Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<Image> Image { get; }

        /// <summary>
        /// Gets the test application category of the scenario selected
        /// </summary>
        Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<string> TestApplicationCategory { get;}

        /// <summary>
        /// Gets the priority index of the unit within the selection model.
        /// This data is used to sort the topbar tabs.
        /// </summary>
        Ralsanex.Protocol.Instrument.DatabaseTypes.IDbData<int> PriorityIndex { get; }
    }
}
