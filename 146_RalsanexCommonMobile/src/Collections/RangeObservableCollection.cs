/*
 * An ObservableCollection that adds, inserts, removes or replaces many items with a single
 * notification. Bulk paths change the inner Items list directly, which raises no events, then
 * announce one Reset along with Count and indexer changes. A single item goes through the normal
 * per-item method, so listeners get a precise event. Empty input changes nothing, except in
 * ClearAndAddRange.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;

namespace Ralsanex.Common.Mobile.Collections
{
    public class RangeObservableCollection<TItem> : ObservableCollection<TItem>
    {
        public RangeObservableCollection() : base()
        {

        }

        public RangeObservableCollection(IEnumerable<TItem> items) : base(items)
        {

        }

        public void AddRange(IEnumerable<TItem> items)
        {
            // Throws if a CollectionChanged handler tries to change the collection while being
            // notified.
            CheckReentrancy();

            // Count() enumerates the sequence, and it is enumerated again below, so a lazy
            // sequence is evaluated twice.
            var count = items.Count();

            if (count > 1)
            {
                InternalAddRange(items);

                RaiseChangedEvents();
            }
            else if (count == 1)
            {
                Add(items.Single());
            }
        }

        public void InsertRange(IReadOnlyList<TItem> items, int index)
        {
            CheckReentrancy();
            
            var count = items.Count;

            if (count > 1)
            {
                InternalInsertRange(items, index);

                RaiseChangedEvents();
            }
            else if (count == 1)
            {
                Insert(index, items.Single());
            }
        }

        public void RemoveRange(IEnumerable<TItem> items)
        {
            CheckReentrancy();

            var count = items.Count();

            if (count > 1)
            {
                InternalRemoveRange(items);

                RaiseChangedEvents();
            }
            else if (count == 1)
            {
                Remove(items.Single());
            }
        }

        /// <summary>
        /// Raises Reset even when items is empty, so listeners still see the clear.
        /// </summary>
        public void ClearAndAddRange(IEnumerable<TItem> items)
        {
            CheckReentrancy();

            Items.Clear();
            
            InternalAddRange(items);

            RaiseChangedEvents();
        }

        private void InternalAddRange(IEnumerable<TItem> items)
        {
            foreach (var item in items)
            {
                Items.Add(item);
            }
        }

        private void InternalInsertRange(IEnumerable<TItem> items, int index)
        {
            foreach (var item in items)
            {
                // Incrementing the index keeps the input order: inserting [a, b] at 2 puts a at 2
                // and b at 3.
                Items.Insert(index++, item);
            }
        }

        private void InternalRemoveRange(IEnumerable<TItem> items)
        {
            // The snapshot lets this collection itself be passed in. Each Remove drops only the
            // first match, and absent items are skipped.
            foreach (var item in items.ToList())
            {
                Items.Remove(item);
            }
        }

        private void RaiseChangedEvents()
        {
            OnPropertyChanged("Count");
            OnPropertyChanged("Item[]");
            // Reset carries no item details, so listeners must reread the whole list.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
