using Ralsanex.FastReporter.Contracts;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;


namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// Identifiers Window Serivces interface. 
    /// </summary>
    public interface IIdentifiersWindowServices : IDockWindowServices
    {
        /// <summary>
        /// Gets the location of the first selected row.
        /// </summary>
        Point FirstSelectedRowLocation { get; }

        /// <summary>
        /// The measurements currently selected in the identifiers window.
        /// </summary>
        List<IMeasurement> SelectedMeasurements { get; }

        /// <summary>
        /// Method to remove filter already set for the measurement window.
        /// </summary>
        void RemoveFilter(string filterName);

        /// <summary>
        /// Replaces the window contents with the given measurements and the field columns to show.
        /// </summary>
        void UpdateMeasurementWindowInfo(List<IMeasurement> measurements, List<Field> fields);
        /// <summary>
        /// Displays the result correponding to column field.
        /// </summary>
        /// <param name="fttx">Filed which has field name same as fttx.</param>
        void ShowColumn(string fttx);

        /// <summary>
        /// Hides the grid category and identifiers result corresponding to column field.
        /// </summary>
        /// <param name="fttx">Filed which has field name same as fttx.</param>
        void HideColumn(string fttx);

        /// <summary>
        /// Empties the identifiers window.
        /// </summary>
        void ClearMeasurementViewWindow();
        /// <summary>
        /// Rebuilds the tree view from the current data.
        /// </summary>
        void RefreshTreeView();

        /// <summary>
        /// Number of measurements currently open in the window.
        /// </summary>
        int OpenedMeasurementsCount { get; }
    }
}
