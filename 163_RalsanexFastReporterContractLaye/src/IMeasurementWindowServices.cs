using System.Drawing;
using System.Windows.Forms;

using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;

namespace Ralsanex.FastReporter.ContractLayer
{
	/// <summary>
	/// Measurement Window Serivces interface. 
	/// </summary>
	public interface IMeasurementWindowServices : IDockWindowServices, IMeasurementSelectionService, ISelectionService
	{
		/// <summary>
		/// Raised when the selected measurement changes. Its arguments describe the new selection.
		/// </summary>
		event SelectedMeasurementChangedEventHandler SelectedMeasurementChanged;


		/// <summary>
		/// Gets the location of the first selected row.
		/// </summary>
		Point FirstSelectedRowLocation { get; }
        /// <summary>
        /// Screen location of the selected row within the given column. It is used to place pop-ups
        /// next to that cell.
        /// </summary>
        Point GetSelectedRowLocationForColumn(string columnName);

		/// <summary>
		/// Makes the current grid column visible at the center of the screen.
		/// </summary>
		/// <param name="columnName">Tag of the column that has to be visible.</param>
		void ShowColumn(string columnName);

		/// <summary>
		/// Hides the current grid column.
		/// </summary>
		/// <param name="columnName">Tag of the grid column that has to be hidden.</param>
		void HideColumn(string columnName);

		/// <summary>
		/// Method to remove filter already set for the measurement window.
		/// </summary>
		void RemoveFilter(string filterName);
	}
}
