/*
 * Keeps an ordered list of KnobTickItem entries on top of CollectionBase, giving typed ways to
 * add, find, test and remove them. Each Add returns the stored item, so callers can set Tag or
 * Enabled after inserting it.
 */
using System;
using System.Collections;

namespace Ralsanex.Kernos.Windows.Controls
{
	[Serializable]
	public class KnobTicksCollection:CollectionBase
	{
		public KnobTickItem Add(KnobTickItem NewItem)
		{
			List.Add(NewItem);
			return NewItem;
		}

		public KnobTickItem Add(string Text, bool Enabled)
		{
			KnobTickItem n_Item = new KnobTickItem(Text, Enabled);
			List.Add(n_Item);
			return n_Item;
		}
		
		/// <summary>
		/// Items added by text alone are always enabled.
		/// </summary>
		public KnobTickItem Add(string Text)
		{
			KnobTickItem n_Item = new KnobTickItem(Text, true);
			List.Add(n_Item);
			return n_Item;
		}

		/// <summary>
		/// The same item objects are added, not copies, so both collections share them.
		/// </summary>
		public void AddRange(KnobTicksCollection items)
		{
			foreach(KnobTickItem item in items)
				List.Add(item);
		}
		
		/// <summary>
		/// Each string becomes a new enabled item, in array order.
		/// </summary>
		public void AddRange(string[] items)
		{
			foreach(string item in items)
			{
				KnobTickItem n_Item = new KnobTickItem(item);
				List.Add(n_Item);
			}
		}
		
		public int IndexOf(KnobTickItem value) 
		{ 
			return(List.IndexOf(value)); 
		} 

		public void Remove(KnobTickItem item)
		{
			List.Remove(item);
		}

		/// <summary>
		/// Read-only indexer; an index outside zero to Count minus one throws from the underlying
		/// list.
		/// </summary>
		public KnobTickItem this[int index]
		{
			get
			{
				return (KnobTickItem)List[index];
			}
		}

		public bool Contains(KnobTickItem item)
		{
			return List.Contains(item);
		}
	}
}
