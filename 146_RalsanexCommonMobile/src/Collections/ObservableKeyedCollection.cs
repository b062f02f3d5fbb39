using System;
using System.Linq;

namespace Ralsanex.Common.Mobile.Collections
{
    /// <summary>
    /// An observable collection whose items are also found by the key that the given selector
    /// reads from each of them.
    /// </summary>
    public class ObservableKeyedCollection<TKey, TItem> : RangeObservableCollection<TItem>
    {
        private readonly Func<TItem, TKey> _keySelector;

        public ObservableKeyedCollection(Func<TItem, TKey> keySelector)
        {
            _keySelector = keySelector;
        }

        public TItem this[TKey key] => this.First(item => Equals(_keySelector(item), key));

        public bool Contains(TKey key) => this.Any(item => Equals(_keySelector(item), key));
    }
}
