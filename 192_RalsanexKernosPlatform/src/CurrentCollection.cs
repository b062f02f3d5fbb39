/*
 * Collects Current objects that share one Energy source. Each insert or replacement writes that
 * Energy into the item, so the item's Reserve and Release reach this source.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.Platform {
    /// <summary>
    /// One or more lines, which belong to the same energy source (if CurrentCollection)
    /// </summary>
    public class CurrentCollection : Collection<Current> {
        private readonly Energy energy;

        public CurrentCollection(Energy energy) {
            this.energy = energy;
        }

        /// <summary>
        /// Scans the items in order using Equals on Tag and returns the first match when tags
        /// repeat. A null tag throws ArgumentNullException, and no match throws ArgumentException.
        /// </summary>
        public Current this[object tag] {
            get {
                if (tag == null) {
                    throw new System.ArgumentNullException("tag");
                }

                foreach (Current current in Items) {
                    if (tag.Equals(current.Tag)) {
                        return current;
                    }
                }
                throw new System.ArgumentException("tag not found in the collection.");
            }
        }

        /// <summary>
        /// Binding happens before the base insert, so a stored item always points at this
        /// collection's Energy.
        /// </summary>
        protected override void InsertItem(int index, Current item) {
            item.Energy = energy;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, Current item) {
            item.Energy = energy;
            base.SetItem(index, item);
        }

        public Energy Energy {
            get {
                return energy;
            }
        }
    }
}
