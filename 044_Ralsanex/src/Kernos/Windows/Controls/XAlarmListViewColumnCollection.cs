/*
 * Keeps the ordered columns of an XAlarmListView owner and gives each added column its parent,
 * index and left offset, so appended columns sit edge to edge. Appends work out Left from the
 * previous column's Left plus Width, while inserts and removals leave layout to the owner's
 * UpdateColumnBounds; each change asks the owner to repaint. The CollectionBase hooks turn
 * inserts, removals and clears into the ItemAdded, ItemRemoved, ItemClearing and ItemClear events.
 * Because every add and insert path goes through the inner List, ItemAdded fires for each of them.
 */
namespace Ralsanex.Kernos.Windows.Controls {
	using System;
	using System.Collections;

	public class XAlarmListViewColumnCollection : CollectionBase {
        public delegate void XAlarmListViewColumnCollectionUpdateDelegate(XAlarmListViewColumn item);

        private readonly XAlarmListView m_owner;

        public event XAlarmListViewColumnCollectionUpdateDelegate ItemAdded;
        public event XAlarmListViewColumnCollectionUpdateDelegate ItemRemoved;
        public event EventHandler ItemClear;
        public event EventHandler ItemClearing;

        public XAlarmListViewColumnCollection(XAlarmListView owner) {
			this.m_owner = owner;
		}

        public XAlarmListViewColumn this[int index] { 
            get { 
                return (XAlarmListViewColumn)List[index]; 
            } 
        }

        /// <summary>
        /// Index is the count before the add, so the third column gets Index 2, which matches the
        /// position returned by List.Add. Example: if the last column has Left 0 and Width 80, the
        /// new column gets Left 80. The owner is invalidated before the item is actually stored.
        /// </summary>
        public virtual int Add(XAlarmListViewColumn item) {
            item.Parent = m_owner;
            item.Index = this.Count;
            if (this.Count > 0) {
                XAlarmListViewColumn prev = (XAlarmListViewColumn)List[this.Count - 1];
                item.Left = prev.Left + prev.Width;
            }
            else {
                item.Left = 0;
            }
            m_owner.Invalidate();
			return List.Add(item);
		}
        
        /// <summary>
        /// Count grows after each List.Add, so each column chains from the one appended just before
        /// it. Example: adding [A with Width 50, B] to an empty collection gives A.Left 0 and
        /// B.Left 50. Each item raises ItemAdded through OnInsertComplete.
        /// </summary>
        public virtual void AddRange(XAlarmListViewColumn[] items) {
            foreach (XAlarmListViewColumn c in items) {
                c.Index = List.Count;
                c.Parent = m_owner;
                if (this.Count > 0) {
                    XAlarmListViewColumn prev = (XAlarmListViewColumn)List[this.Count - 1];
                    c.Left = prev.Left + prev.Width;
                }
                else {
                    c.Left = 0;
                }
                m_owner.Invalidate();
				List.Add(c);
			}
            m_owner.Invalidate();
        }
        
        /// <summary>
        /// The columns are enumerated from the other collection and re-parented to this owner. They
        /// are not removed from the source collection, so the source's copies now point at this
        /// owner as well.
        /// </summary>
        public virtual void AddRange(XAlarmListViewColumnCollection items) {
			foreach (XAlarmListViewColumn c in items) {
                c.Index = List.Count;
                c.Parent = m_owner;
                if (List != null) {
                    if (this.Count > 0) {
                        XAlarmListViewColumn prev = (XAlarmListViewColumn)List[this.Count - 1];
                        c.Left = prev.Left + prev.Width;
                    }
                    else {
                        c.Left = 0;
                    }
                    m_owner.Invalidate();
                    List.Add(c);
				}
			}
            m_owner.Invalidate();
        }
        
		/// <summary>
		/// Left is not computed here, because an insert in the middle shifts every later column.
		/// The owner's UpdateColumnBounds re-lays them out after the insert.
		/// </summary>
		public virtual void Insert(int index, XAlarmListViewColumn item) {
			item.Index = List.Count;
			item.Parent = m_owner;
			List.Insert(index, item);
            m_owner.UpdateColumnBounds();
            m_owner.Invalidate();
        }
        
		/// <summary>
		/// After removal, UpdateColumnBounds closes the gap that the removed column's width leaves
		/// in the layout.
		/// </summary>
		public virtual void Remove(XAlarmListViewColumn item) {
			item.Parent = null;
			List.Remove(item);
            m_owner.UpdateColumnBounds();
            m_owner.Invalidate();
        }

		public bool Contains(XAlarmListViewColumn item) {
			return List.Contains(item);
		}

		public int IndexOf(XAlarmListViewColumn value) {
			return List.IndexOf(value);
		}

        /// <summary>
        /// Runs after the item is stored, for every insertion made through List. Handlers receive
        /// only the column, not the index.
        /// </summary>
        protected override void OnInsertComplete(int index, object value) {
            base.OnInsertComplete(index, value);
            this.OnItemAddedAt(new XAlarmListViewColumnArgs(index, (XAlarmListViewColumn)value));
        }
        
        /// <summary>
        /// OnClear runs before the inner list is emptied, so the columns can still be enumerated to
        /// detach them. ItemClearing fires while the items are still present, and ItemClear fires
        /// afterwards from OnClearComplete.
        /// </summary>
        protected override void OnClear() {
            foreach (XAlarmListViewColumn col in this.InnerList) {
                col.Parent = null;
            }
            m_owner.Invalidate();
            this.OnItemClearing(EventArgs.Empty);
			base.OnClear();
        }
        
        protected override void OnClearComplete() {
            base.OnClearComplete();
            this.OnItemClear(EventArgs.Empty);
        }
        
        /// <summary>
        /// Parent is cleared here as well, so columns removed through RemoveAt, which skips Remove,
        /// are also detached.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value) {
            base.OnRemoveComplete(index, value);
            XAlarmListViewColumn col = (XAlarmListViewColumn)value;
            col.Parent = null;
            this.OnItemRemoved(new XAlarmListViewColumnArgs(index, (XAlarmListViewColumn)value));
        }

        protected virtual void OnItemRemoved(XAlarmListViewColumnArgs e) {
            if (this.ItemRemoved != null) {
                this.ItemRemoved(e.Item);
            }
        }
        
        protected virtual void OnItemAddedAt(XAlarmListViewColumnArgs e) {
            if (this.ItemAdded != null) {
                this.ItemAdded(e.Item);
            }
        }
        
        protected virtual void OnItemClear(EventArgs e) {
            if (this.ItemClear != null) {
                this.ItemClear(this, e);
            }
        }

        protected virtual void OnItemClearing(EventArgs e) {
            if (this.ItemClearing != null) {
                this.ItemClearing(this, e);
            }
        }

        public XAlarmListView Owner {
            get {
                return m_owner;
            }
        }
	}
}
