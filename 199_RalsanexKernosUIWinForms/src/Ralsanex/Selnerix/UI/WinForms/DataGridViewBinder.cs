using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ralsanex.Selnerix.UI.WinForms
{
  public class DataGridViewBinder<T>
  {
    private readonly DataGridView dgv;
    private readonly List<T> source;

    private BindingList<T> bindingList;

    /// <summary>
    /// The binder keeps the caller's list; Refresh mutates that same list in place.
    /// </summary>
    public DataGridViewBinder(DataGridView dgv, List<T> source)
    {
      this.dgv = dgv;
      this.source = source;
    }

    public TColumn CreateColumn<TColumn>(string name, string dataPropertyName, string header, int width)
      where TColumn : DataGridViewColumn, new()
    {
      TColumn newCol = new TColumn();
      newCol.Name = name;
      newCol.HeaderText = header;
      newCol.Width = width;
      newCol.DataPropertyName = dataPropertyName;

      // Columns are added as not sortable.
      newCol.SortMode = DataGridViewColumnSortMode.NotSortable;
      dgv.Columns.Add(newCol);

      return newCol;
    }

    public void BindToGrid()
    {
      bindingList = new BindingList<T>(source);
      dgv.DataSource = bindingList;
    }

    public T GetDataBoundItem(DataGridViewRow row)
    {
      return (T)row.DataBoundItem;
    }

    /// <summary>
    /// BindToGrid must have been called first, otherwise bindingList is null. When newSource is
    /// the same list, its contents are kept and only the bindings are reset.
    /// </summary>
    public void Refresh(List<T> newSource)
    {
      if (!ReferenceEquals(source, newSource))
      {
        source.Clear();
        source.AddRange(newSource);
      }
      bindingList.ResetBindings();
    }
  }
}
