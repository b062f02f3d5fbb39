using System;
using System.Collections;
using System.Drawing;

namespace Ralsanex.Protocol.Services.Presentation.UI
{
	/// <summary>
	/// Typed list of column sizes. A single entry applies to every column.
	/// </summary>
	public class XPanelColumnSizeCollection : CollectionBase
	{
		public Size this[int index]
		{
			get{ return (Size)List[index]; }
			set { List[index] = value; }
		}
		public int Add(Size value)
		{
			return(List.Add(value));
		}
		public int IndexOf(Size value)
		{
				return(List.IndexOf(value));
		}
		public void Insert(int index, Size value)
		{
			List.Insert(index, value);
		}
		public void Remove(Size value)
		{
			List.Remove(value);
		}
		public int Count
		{
			get { return this.List.Count; }
		}

		public void Clear()
		{
			// Removes entries from the end backwards, so each index read is still valid.
			for (int i=List.Count; i>0; i--)
			{
				Remove((Size)List[i-1]);
			}
		}

		//
		// This function returns the exact size referenced in the array, if there is only one entry
		//	the size will be sent for all columns
		//
		public Size GetColumnSize(int columnIndex)
		{
			// Any lookup failure, such as an empty list or an index past the end when there are
			// two or more entries, is rethrown as one general exception.
			try
			{
				Size tmpSize;

				if (List.Count == 1)
					tmpSize = this[0];
				else
					tmpSize = this[columnIndex];

				return tmpSize;
			}
			catch
			{
				throw new Exception("No size could be found for this column, verify size array");
			}
		}
	}
}
