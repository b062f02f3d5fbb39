/*
 * Event data for a cancellable item selection, which starts uncancelled and carries the item's key
 * and index. The key is fixed at construction, while the index can be reassigned later.
 */
using System.ComponentModel;
namespace Ralsanex.Kernos.AppModel
{
public class SelectingItemEventArgs : CancelEventArgs
    {
        public SelectingItemEventArgs(string key, int index)
            : base(false)
        {
            this.key = key;
            this.index = index;
        }
        private readonly string key;
        public string Key
        {
            get
            {
                return key;
            }
        }

        private int index;
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }
    }
}
