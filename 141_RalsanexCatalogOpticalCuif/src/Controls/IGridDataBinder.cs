/*
 * Contract for binding a typed list to a DataGridView, creating typed columns, and recovering the
 * item that lies behind a grid row.
 */
using System.Collections.Generic;
using Ralsanex.Catalog.Optical.Cuif.Views.Elements;
using Ralsanex.Catalog.Optical.Model;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
	public interface IGridDataBinder<T>
    {
        void Initialize(DataGridView dataGrid, List<T> source);
        /// <summary>
        /// The new() constraint lets implementations build any DataGridViewColumn subtype through
        /// its parameterless constructor before naming and sizing it.
        /// </summary>
        TColumn CreateColumn<TColumn>(string name, string dataPropertyName, string header, int width) where TColumn : DataGridViewColumn, new();
        void BindToGrid();
        T GetDataBoundItem(DataGridViewRow row);
    }
}
