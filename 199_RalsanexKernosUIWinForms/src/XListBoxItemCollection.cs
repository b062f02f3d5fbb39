using System;
using System.Collections;
using System.Text;

namespace Ralsanex.Kernos.UI.WinForms {
	/// <summary>
	/// Typed collection of XListBoxItem that forwards each member's ItemChanged and ItemChecked
	/// events and records the last insert and remove positions for the owning list.
	/// </summary>
	public class XListBoxItemCollection : CollectionBase {

		/// <summary>
		/// index that stores where the last item added occurred
		/// </summary>
		private int _indexAddedAt;
		/// <summary>
		/// index that stores where the last item removed occurred
		/// </summary>
		private int _indexRemovedAt;
		/// <summary>
		/// event handler for when an item changes value
		/// </summary>
		private EventHandler _listBoxItemItemChanged;
		/// <summary>
		/// event handler for when an item is checked
		/// </summary>
		private EventHandler _listBoxItemItemChecked;
  
		/// <summary>
		/// contructor sets up event handlers
		/// </summary>
		public XListBoxItemCollection() {
			// The handlers are created once and kept in fields so the same delegate instances can
			// be detached later; a fresh delegate per call would still unsubscribe by equality,
			// but one instance keeps subscribe and unsubscribe symmetric.
			_listBoxItemItemChanged = new EventHandler(listBoxItem_ItemChanged);
			_listBoxItemItemChecked = new EventHandler(listBoxItem_ItemChecked);
		}
  
		/// <summary>
		/// adds item to list
		/// </summary>
		/// <param name="listBoxItem">item being added</param>
		/// <returns>index item was added at</returns>
		public int Add(XListBoxItem listBoxItem) {
			return List.Add(listBoxItem);
		}

		/// <summary>
		/// adds a new string item to list
		/// </summary>
		/// <param name="text">text of item being added</param>
		/// <returns>index item was added at</returns>
		public int Add(string text) {
			XListBoxItem listBoxItem = new XListBoxItem();
			listBoxItem.Text = text;
			return List.Add(listBoxItem);
		}

		/// <summary>
		/// adds an entire array of items to list
		/// </summary>
		/// <param name="items">array of items</param>
		public void AddRange(XListBoxItem[] items) {
			// Items are added one by one, so each raises its own ItemAddedAt; a null array throws
			// before any item is added.
			foreach(XListBoxItem item in items) List.Add(item);
		}
  
		/// <summary>
		/// adds an entire array of new string items to list
		/// </summary>
		/// <param name="items">array of items</param>
		public void AddRange(string[] items) {
			foreach(string text in items) {
				XListBoxItem listBoxItem = new XListBoxItem();
				listBoxItem.Text = text;
				List.Add(listBoxItem);
			}
		}
  
		/// <summary>
		/// checks if collection contains specified item
		/// </summary>
		/// <param name="listBoxItem">item being checked for</param>
		/// <returns></returns>
		public bool Contains(XListBoxItem listBoxItem) {
			return List.Contains(listBoxItem);
		}
  
		/// <summary>
		/// checks if collection contains specified string
		/// </summary>
		/// <param name="text">string being checked for</param>
		/// <returns>true if string is found in item collection</returns>
		public bool Contains(string text) {
			// Compares text by value; the first item with equal Text wins, and a null text matches
			// an item whose Text is null.
			foreach(Object obj in InnerList) {
				if(((XListBoxItem) obj).Text == text) return true;
			}
			return false;
		}

		/// <summary>
		/// copies items to array
		/// </summary>
		/// <param name="array">array items are copied to</param>
		/// <param name="index">Index of where to begin copy</param>
		public void CopyTo(XListBoxItem[] array, int index) {
			List.CopyTo(array,index); 
		}
  
		/// <summary>
		/// index of a given item
		/// </summary>
		/// <param name="value">item</param>
		/// <returns>index of item (or -1 if not found)</returns>
		public int IndexOf(XListBoxItem value) {
			return List.IndexOf(value); 
		}

		/// <summary>
		/// inserts item into collection
		/// </summary>
		/// <param name="index">index to insert item</param>
		/// <param name="listBoxItem">item being added</param>
		public void Insert(int index, XListBoxItem listBoxItem) {
			List.Insert(index, listBoxItem); 
		}
  
		/// <summary>
		/// handles changes made to an item
		/// </summary>
		private void listBoxItem_ItemChanged(object sender, EventArgs e) {
			// Forwards with the collection as sender; the original item is not passed on, so
			// listeners cannot tell which item changed.
			OnItemChanged(e);
		}

		/// <summary>
		/// handles the listbox item being checked
		/// </summary>
		private void listBoxItem_ItemChecked(object sender, EventArgs e) {
			OnItemChecked(e);
		}
		
		/// <summary>
		/// deals with removal of event handlers for items being removed
		/// </summary>
		protected override void OnClear() {
			// Handlers must be detached before the base clears the list, because afterwards the
			// items are no longer reachable here.
			foreach(XListBoxItem listBoxItem in InnerList) {
				listBoxItem.ItemChanged -= _listBoxItemItemChanged;
				listBoxItem.ItemChecked -= _listBoxItemItemChecked;
			}
			base.OnClear();
		}
  
		/// <summary>
		/// the event handler for when items are cleared
		/// </summary>
		public event EventHandler ItemClear;
		protected override void OnClearComplete() {
			base.OnClearComplete ();
   			// Raised after the list is empty, so listeners see the cleared state.
   			OnItemClear(EventArgs.Empty);
		} 
  
		/// <summary>
		/// saves the index item was inserted and sets up item event handlers
		/// </summary>
		/// <param name="index">index item was inserted at</param>
		/// <param name="value">item inserted</param>
		protected override void OnInsertComplete(int index, object value) {
			// The index is saved before ItemAddedAt is raised, so handlers can read AddedIndex for
			// the slot just filled.
			base.OnInsertComplete(index,value);
   
			_indexAddedAt = index;
			XListBoxItem listBoxItem = (XListBoxItem) value;
   
			listBoxItem.ItemChanged += _listBoxItemItemChanged;
			listBoxItem.ItemChecked += _listBoxItemItemChecked;

			// Listeners read the position from AddedIndex since the event carries only
			// EventArgs.Empty.
			OnItemAddedAt(EventArgs.Empty);
		} 
  
		/// <summary>
		/// event handler for when items have been added to list
		/// </summary>
		internal event EventHandler ItemAddedAt;

		/// <summary>
		/// protected method for ItemAddedAt event handler
		/// </summary>
		/// <param name="e">the event arguments</param>
		protected virtual void OnItemAddedAt(EventArgs e)
		{
			EventHandler eh = ItemAddedAt;
			if (eh != null)
				eh(this,e);
		}
  
		/// <summary>
		/// event handler for when items are changed
		/// </summary>
		public event EventHandler ItemChanged;
		
		/// <summary>
		/// protected method for ItemChanged event handler
		/// </summary>
		/// <param name="e">the event arguments</param>
		protected virtual void OnItemChanged(EventArgs e)
		{
			EventHandler eh = ItemChanged;
			if (eh != null)
				eh(this,e);
		}
		/// <summary>
		/// event handler for when item is checked
		/// </summary>
		public event EventHandler ItemChecked;
		
		/// <summary>
		/// protected method for ItemChecked event handler
		/// </summary>
		/// <param name="e">the event arguments</param>
		protected virtual void OnItemChecked(EventArgs e)
		{
			EventHandler eh = ItemChecked;
			if (eh != null)
				eh(this,e);
		}

		/// <summary>
		/// protected method for ItemClear event handler
		/// </summary>
		/// <param name="e">the event arguments</param>
		protected virtual void OnItemClear(EventArgs e)
		{
			EventHandler eh = ItemClear;
			if (eh != null)
				eh(this,e);
		}

		/// <summary>
		/// event handler for when an item has been removed
		/// </summary>
		internal event EventHandler ItemRemovedAt;

		/// <summary>
		/// protected method for ItemRemovedAt event handler
		/// </summary>
		/// <param name="e">the event arguments</param>
		protected virtual void OnItemRemoved(EventArgs e)
		{
			EventHandler eh = ItemRemovedAt;
			if (eh != null)
				eh(this,e);
		}
   
		/// <summary>
		/// saves the index item was removed and removes event handlers
		/// of the item
		/// </summary>
		/// <param name="index">index item was removed from</param>
		/// <param name="value">item removed</param>
		protected override void OnRemoveComplete(int index, object value) {
			base.OnRemoveComplete (index,value);
   
			// Saved before ItemRemovedAt fires so handlers can read RemovedAtIndex.
			_indexRemovedAt = index;
			XListBoxItem listBoxItem = (XListBoxItem) value;
   
			// Detaching stops a removed item from still driving events on this collection.
			listBoxItem.ItemChanged -= _listBoxItemItemChanged;
			listBoxItem.ItemChecked -= _listBoxItemItemChecked;

			OnItemRemoved(EventArgs.Empty);
		}
   
		/// <summary>
		/// sets up the item changed event handlers for the item
		/// being set
		/// </summary>
		protected override void OnSetComplete(int index, object oldValue, object newValue) {
			base.OnSetComplete (index,oldValue,newValue);
   
			// The cast throws for anything that is not an XListBoxItem, and a null value throws
			// when its events are touched.
			XListBoxItem OldValue = (XListBoxItem) oldValue;
			XListBoxItem NewValue = (XListBoxItem) newValue;
   
			OldValue.ItemChanged -= _listBoxItemItemChanged;
			OldValue.ItemChecked -= _listBoxItemItemChecked;

			NewValue.ItemChanged += _listBoxItemItemChanged;
			NewValue.ItemChecked += _listBoxItemItemChecked;
						
			// A replacement is reported as a general change, not as an add or remove.
			OnItemChanged(EventArgs.Empty);
		}
   
		/// <summary>
		/// The cast throws InvalidCastException for values of another type before they enter the
		/// list; a null value passes the cast and then goes to the base check.
		/// </summary>
		protected override void OnValidate(object value) {
			base.OnValidate ((XListBoxItem) value);
		}
   
		/// <summary>
		/// removes item from collection
		/// </summary>
		/// <param name="listBoxItem">item being removed</param>
		public void Remove(XListBoxItem listBoxItem) {
			List.Remove(listBoxItem);
		} 
   
		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			// Each item is followed by two newlines, so two items "a" and "b" give "a\n\nb\n\n".
			foreach(XListBoxItem item in List) {
				sb.Append(item);
				sb.Append("\n\n");
			}
			return sb.ToString();
		}
   
		/// <summary>
		/// the index of when the last item is inserted at
		/// </summary>
		internal int AddedIndex {
			get {
				return _indexAddedAt;
			}
		}

		/// <summary>
		/// the item at a given index
		/// </summary>
		public XListBoxItem this[ int index ] {
			get {
				return((XListBoxItem) (List[index]));
			}
			set {
				List[index] = value;
			}
		}

		/// <summary>
		/// the index of when the last item is removed from
		/// </summary>
		internal int RemovedAtIndex {
			get {
				return _indexRemovedAt;
			}
		}
		
	}
}
