using System;
using System.Windows.Forms;
using System.Collections;

namespace Ralsanex.Kernos.Windows.Controls
{
	///<summary>
	///A collection ofListViewSubItems for a ListViewItem
	///</summary>
	///<remarks>
	///Instances of this class are created when the ListViewSubItems property
	///of a ListViewItem object is accessed.
	///</remarks>
	///<seealso cref="Ralsanex.Kernos.Windows.Controls.XAlarmListViewItem.ListViewSubItems"/>
	public class XAlarmListViewSubItemCollection : CollectionBase
	{
		///<summary>
		///Holds the item that the collection is associated with
		///</summary>
		private XAlarmListViewItem m_owner;

		#region Events
		///<summary>
		///Represents the handlers of the ItemAdded and ItemRemoved events.
		///</summary>
		///<param name="item">The ListViewSubItem that was added or removed</param>
        public delegate void XAlarmListViewSubItemCollectionUpdateDelegate( XAlarmListViewSubItem  item );

		///<summary>
		///Called when an Item has been added to the list
		///</summary>
		///<remarks>
		///The <see cref="Ralsanex.Kernos.Windows.Controls.ListViewItem.ListView"/> use this event to determine what
		///should be rendered as opposed to what data was just an
		///addition.
		///</remarks>
        public event XAlarmListViewSubItemCollectionUpdateDelegate  ItemAdded;

		///<summary>
		///Called when an item has been removed from the list
		///</summary>
		///<remarks>
		///The <see cref="Ralsanex.Kernos.Windows.Controls.ListViewItem.ListView"/> use this event to determine what
		///should be rendered as opposed to what data was just a
		///removal.
		///</remarks>
		public event XAlarmListViewSubItemCollectionUpdateDelegate ItemRemoved;

		///<summary>
		///Called when the collection is cleared
		///</summary>
		///<remarks>
		///All items are removed from the collection.
		///<para>
		///The <see cref="Ralsanex.Kernos.Windows.Controls.ListViewItem.ListView"/> use this event to determine what
		///should be rendered as opposed to what data was just a removal.
		///</para>
		///</remarks>
		public event EventHandler ItemClear;

		///<summary>
		///Called before the collection is cleared
		///</summary>
		///<remarks>
		///All items are about to be removed from the collection.
		///<para>
		///The <see cref="Ralsanex.Kernos.Windows.Controls.ListViewItem.ListView"/> use this event to determine what
		///should be rendered as opposed to what data was just a removal.
		///</para>
		///</remarks>
		public event EventHandler ItemClearing;

		#endregion

		///<summary>
		///Constructor
		///</summary>
		///<param name="owner">The owner of the collection</param>
		///<remarks>
		///This method is used by .NET to construct the collection
		///for the ListView.  
		///</remarks>
		///<seealso cref="Ralsanex.Kernos.Windows.Controls.XAlarmListViewSubItemCollection"/>
		public XAlarmListViewSubItemCollection( XAlarmListViewItem owner )
		{
			// The owner is kept for the life of the collection; every add, insert, remove and
			// clear relies on it being non-null to set Parent and invalidate the row.
			m_owner = owner;
		}


		///<summary>
		///Gets an item in the collection
		///</summary>
		///<param name="index">Index in collection to get</param>
		///<returns>Object in collection at given index</returns>
        public XAlarmListViewSubItem this[int index]
		{
			get
			{
                // The cast assumes only XAlarmListViewSubItem instances are stored, which holds as
                // long as items enter through the typed Add, AddRange and Insert methods.
                return (XAlarmListViewSubItem)List[ index ];
			}
		}


		///<summary>
		///Add specified item to collection
		///</summary>
		///<param name="item">ListViewSubItem to insert to the collection</param>
		///<returns>The index in the collection where the item was added</returns>
        public virtual int Add( XAlarmListViewSubItem item )
		{
			// Parent is set before the item enters the list, so ItemAdded handlers already see the
			// item tied to this row.
			item.Parent		= m_owner;
			m_owner.Invalidate();
			// List.Add goes through CollectionBase, which calls OnInsertComplete and so raises
			// ItemAdded once per item.
			return List.Add( item );
		}


		///<summary>
		///Add array of items to the collection
		///</summary>
		///<param name="items">Array of ListViewSubItems to add to the collection</param>
        public virtual void AddRange( XAlarmListViewSubItem[] items )
		{
			// A null array throws here. A null element throws when its Parent is set, after the
			// earlier elements were already added.
			foreach( XAlarmListViewSubItem item in items )
			{
				item.Parent	= m_owner;
				List.Add( item );
			}
			// The row is invalidated once after the whole batch rather than once per item.
			// ItemAdded still fires for each item.
			m_owner.Invalidate();
		}


		///<summary>
		///Add a group of subitems to this collection
		///</summary>
		///<param name="items">The collection ListViewSubItems to add to this collection</param>
        public virtual void AddRange( XAlarmListViewSubItemCollection items )
		{
			// Enumerating the source collection while adding to this one throws if both are the
			// same instance, because the underlying list changes during the loop.
			foreach( XAlarmListViewSubItem item in items )
			{
				item.Parent	= m_owner;

				// Adding the item to the collection if not null.
				if( List != null )
					List.Add( item );
			}
			m_owner.Invalidate();
		}


		///<summary>
		///Insert an item into the collection at a given index
		///</summary>
		///<param name="index">Index of the item within the collection</param>
		///<param name="item">ListViewSubItem to insert to the collection</param>
		public virtual void Insert( int index, XAlarmListViewSubItem item )
		{
			// An index below zero or above Count makes List.Insert throw after Parent has already
			// been changed.
			item.Parent = m_owner;
			m_owner.Invalidate();
			List.Insert( index, item );
		}


		///<summary>
		///Remove a given item from the collection
		///</summary>
		///<param name="item">ListViewSubItem to remove from the collection</param>
		public virtual void Remove( XAlarmListViewSubItem item )
		{
			// Parent is cleared here and again in OnRemoveComplete. If the item is not in the
			// list, CollectionBase.Remove throws, and no ItemRemoved event is raised.
			item.Parent = null;
			m_owner.Invalidate();
			List.Remove( item );
		}


		///<summary>
		///Determine if the collection contains a subitem
		///</summary>
		///<param name="item">The item to search for within the collection</param>
		///<returns>True if item exists within collection</returns>
		///<remarks>
		///Searches Collection for instance of the item and returns true
		///if found.
		///</remarks>
        public bool Contains( XAlarmListViewSubItem item )
		{
			return List.Contains( item );
		}

		///<summary>
		///Determines the index of a specific item in the collection
		///</summary>
		///<param name="value">The ListViewSubItem to locate in the collection</param>
		///<returns>The index of value if found in the collection; otherwise, -1.</returns>
		public int IndexOf( XAlarmListViewSubItem value  ) 
		{ 
			return List.IndexOf( value  ); 
		}


		#region Overrides

		/// <summary>
		/// Overrides the default behavior of the collection so that an
		/// ItemAdded event can be raised.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			// The event is raised only after the item is stored, so handlers see the new Count and
			// a valid index.
			base.OnInsertComplete(index, value);
			// Raise the event
			OnItemAddedAt( new XAlarmListViewSubItemArgs( index, (XAlarmListViewSubItem)value ) );
		}

		/// <summary>
		/// Overrides the default behavior of the collection in order
		/// to raise the ItemClearing event.
		/// </summary>
		protected override void OnClear()
		{
            // This runs before the inner list is emptied, so the subitems can still be enumerated
            // to detach them. Clear raises no ItemRemoved per item; listeners get ItemClearing and
            // ItemClear instead.
            foreach ( XAlarmListViewSubItem subItem in InnerList )
            {
                subItem.Parent = null;
            }
			// ItemClearing is raised while the items are still present and already detached, so
			// handlers can read what is about to go.
			m_owner.Invalidate();

			// Raise the ItemClearing event
			OnItemClearing( System.EventArgs.Empty );

			// Call the base class OnClear
			base.OnClear();
		}

		/// <summary>
		/// Overrides the default behavior of the collection in order
		/// to raise the ItemClear event.
		/// </summary>
		protected override void OnClearComplete()
		{
			// By now the inner list is empty. ItemClear handlers see Count as zero.
			base.OnClearComplete();
			// Raise the event
			OnItemClear( System.EventArgs.Empty );
		}

		/// <summary>
		/// Overrides the default behavior of the collection in order
		/// to raise the ItemRemoved event.
		/// </summary>
		protected override void OnRemoveComplete(int index,object value)
		{
			base.OnRemoveComplete(index,value);

            // Removal through the IList interface or RemoveAt does not pass through Remove, so
            // Parent is cleared here as well. This keeps every removal path consistent.
            XAlarmListViewSubItem item = (XAlarmListViewSubItem)value;
            item.Parent = null;

			// Raise the event
			OnItemRemoved( new XAlarmListViewSubItemArgs( index, (XAlarmListViewSubItem)value ) );
		}

		#endregion


		#region Event invokers

		///<summary>
		///Raises the ItemRemoved event
		///</summary>
		///<param name="e">A ListViewSubItemArgs containing event data</param>
        protected virtual void OnItemRemoved(XAlarmListViewSubItemArgs e)
		{
			// The index in the args is dropped. Handlers receive only the subitem.
			if( ItemRemoved != null )
				ItemRemoved( e.Item );
		}

		///<summary>
		///Raises to event ItemAdded
		///</summary>
		///<param name="e">A ListViewSubItemArgs containing event data</param>
        protected virtual void OnItemAddedAt(XAlarmListViewSubItemArgs e)
		{
			// The args carry the insert index, but only the item reaches ItemAdded handlers.
			if( ItemAdded != null )
				ItemAdded( e.Item );
		}

		///<summary>
		///Raises the ItemClear event
		///</summary>
		///<param name="e">A EventArgs containing event data</param>
		protected virtual void OnItemClear(EventArgs e)
		{
			if( ItemClear != null )
				ItemClear( this, e );
		}

		///<summary>
		///Raises the ItemClearing event
		///</summary>
		///<param name="e">A EventArgs containing event data</param>
		protected virtual void OnItemClearing(EventArgs e)
		{
			// Handlers use the sender and EventArgs.Empty. Which items are affected is read from
			// the collection itself.
			if( ItemClearing != null )
				ItemClearing( this, e );
		}

		#endregion
	}


	///<summary>
	///Provides data about a column and its position in a collection
	///</summary>
	public class XAlarmListViewColumnArgs
	{
		// Positional index of the item in the collection
		private readonly int m_index;

		// Value of the item.
		private XAlarmListViewColumn m_item;

		///<summary>
		///Construct the XAlarmListViewColumnArgs class with the given values
		///</summary>
		///<param name="index">The index of the value within the collection</param>
		///<param name="item">The XAlarmListViewColumn this event data is associated with</param>
		public XAlarmListViewColumnArgs( int index, XAlarmListViewColumn item )
		{
			// Index is readonly and Item has no setter, so the args cannot change after
			// construction.
			m_index	= index;
			m_item	= item;
		}


		///<summary>
		///Index of the column within the collection
		///</summary>
		public int Index
		{
			get
			{
				return m_index;
			}
		}
        
		///<summary>
		///The XAlarmListViewColumn this event data is associated with
		///</summary>
		public XAlarmListViewColumn Item
		{
			get
			{
				return m_item;
			}
		}

		
	}
}
