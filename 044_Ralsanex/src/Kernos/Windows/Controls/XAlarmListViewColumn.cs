using System;

namespace Ralsanex.Kernos.Windows.Controls
{
	/// <summary>
	/// Width is public. Left and Index are kept up to date by the owning XAlarmListView.
	/// </summary>
	public class XAlarmListViewColumn
	{
		private int m_width = 100;
		private int m_index = 0;
    ///<summary>
    ///m_left variable. Use to store the horizontal start position of the column
    ///</summary>
    private int m_left = 0;
    /// <summary>
    /// Null until the column is attached to a list view. While it is null, width changes trigger no
    /// layout.
    /// </summary>
    private XAlarmListView m_parent = null;

    ///<summary>
    ///Default contructor
    ///</summary>
    public XAlarmListViewColumn()
    {
    }

    ///<summary>
    ///parameterized contructor. Column width is the only parameter.
    ///</summary>

    public XAlarmListViewColumn(int width)
    {
      this.m_width = width;
    }

    ///<summary>
    ///Width property. Gets or sets a column width.
    ///</summary>

    public int Width
    {
      get{return m_width;}
      set
      {
        // Setting the same width does nothing. A real change recomputes every column's bounds
        // before repainting, so the repaint uses the new positions.
        bool repaint = m_width != value;
        m_width = value;
        if(repaint && m_parent != null)
        {
          m_parent.UpdateColumnBounds();
          m_parent.Invalidate();
        }
      }
    }

    ///<summary>
    ///Left property. Gets or sets a start position for a column horizontal coordinate.
    ///</summary>
    ///<remarks>Use only be XAlarmListView</remarks>

    internal int Left
    {
      get{return m_left;}
      set{m_left=value;}
    }

    ///<summary>
    ///Index property. Gets or sets an index of a column in the XAlarmListView columns collection.
    ///</summary>
    ///<remarks>Use only be XAlarmListView</remarks>

    internal int Index
    {
      get{return m_index;}
      set{m_index=value;}
    }

    ///<summary>
    ///Parent of a specified ListViewColumn.
    ///</summary>

    internal XAlarmListView Parent
    {
      get{return m_parent;}
      set{m_parent = value;}
    }
  }
}
