/*
 * Tracks whether any item in a collection is selected. It listens to each item's IsSelected
 * changes and, when the collection is observable, to additions and removals, recomputing
 * HasItemSelected after either. Item handlers are attached in the constructor and for new items.
 * They are detached for removed items, in BeforeClearItems and in Dispose.
 */
using Ralsanex.Common.Models;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Ralsanex.Common.Mobile.Selection
{
    public class SelectionManager<T> : BindableObject, IDisposable where T : ISelectableItem
    {
        private readonly IEnumerable<T> _selectableItems;
        public event EventHandler HasItemSelectedChanged;

        public SelectionManager(IEnumerable<T> selectableItems)
        {
            _selectableItems = selectableItems;
            // Computed from the items' current state, then recomputed after any item
            // or collection change.
            UpdateHasItemSelected();

            if (_selectableItems is INotifyCollectionChanged observableCollection)
                observableCollection.CollectionChanged += SelectebleItemsOnCollectionChanged;

            _selectableItems.ForEach(item =>
                item.PropertyChanged += ItemOnPropertyChanged);
        }

        /// <summary>
        /// Evaluated lazily, so each enumeration reflects the current selection.
        /// </summary>
        public IEnumerable<T> SelectedItems => _selectableItems.Where(item => item.IsSelected);

        public bool HasItemSelected
        {
            get { return Get<bool>(); }
            private set
            {
                // The event fires only when Set returns true, which is treated as the value having
                // changed.
                if (Set(value))
                    HasItemSelectedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SelectAll()
        {
            _selectableItems.ForEach(item => item.IsSelected = true);
        }

        public void DeselectAll()
        {
            _selectableItems.ForEach(item => item.IsSelected = false);
        }

        /// <summary>
        /// A Reset event carries no old items, so calling this before clearing the collection is
        /// how the departing items lose the handler.
        /// </summary>
        public void BeforeClearItems()
        {
            _selectableItems.ForEach(item =>
                item.PropertyChanged -= ItemOnPropertyChanged);
        }

        private void ItemOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName == nameof(ISelectableItem.IsSelected))
            {
                UpdateHasItemSelected();
            }
        }

        private void UpdateHasItemSelected()
        {
            HasItemSelected = _selectableItems.Any(item => item.IsSelected);
        }

        private void SelectebleItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Reset:
                    // Reset supplies no item lists, so the handler is attached to every item now
                    // in the collection.
                    _selectableItems.ForEach(item =>
                        item.PropertyChanged += ItemOnPropertyChanged);
                    break;
                default:
                    // Both lists are cast to ISelectableItem, so an item of another type throws
                    // InvalidCastException.
                    e.OldItems?.Cast<ISelectableItem>().ForEach(item => item.PropertyChanged -= ItemOnPropertyChanged);
                    e.NewItems?.Cast<ISelectableItem>().ForEach(item => item.PropertyChanged += ItemOnPropertyChanged);
                    break;
            }
            // Recomputed for every action, because additions and removals can change whether any
            // item is selected.
            UpdateHasItemSelected();
        }

        public void Dispose()
        {
            if (_selectableItems is INotifyCollectionChanged observableCollection)
                observableCollection.CollectionChanged -= SelectebleItemsOnCollectionChanged;

            _selectableItems.ForEach(item =>
                item.PropertyChanged -= ItemOnPropertyChanged);
        }
    }
}
