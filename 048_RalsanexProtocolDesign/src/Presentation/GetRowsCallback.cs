using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Returns the current display state for a view, on request.
    /// </summary>
    public delegate DisplayState GetDisplayStateCallback();

    /// <summary>
    /// implements the Double Data Point Line Callback
    /// </summary>
    /// <returns>Line Double</returns>
    public delegate ReadOnlyCollection<DoubleDataPoint> GetDoubleLineCallback();

    /// <summary>
    /// implements the Service Result Table Entry Rows Callback
    /// </summary>
    /// <returns>Service Result Table Entry Row</returns>
    public delegate ReadOnlyCollection<ServiceResultTableElement> GetDoubleResultRowsCallback();

    /// <summary>
    /// implements the Network Configuration Table
    /// </summary>
    /// <returns>Network Configuration Table Element</returns>
    public delegate ReadOnlyCollection<NetworkConfigurationResultTableElement> GetNetworkDoubleResultRowsCallback();

    /// <summary>
    /// Represents the callback method used to get rows for a table model element.
    /// </summary>
    /// <returns></returns>
    public delegate ReadOnlyCollection<TableRowModelelement> GetRowsCallback();

    /// <summary>
    /// Represents the callback method used to get sorted rows for a sortable table model element.
    /// </summary>
    /// <returns></returns>
    public delegate List<TableRowModelelement> GetSortedRowsCallback();
}
