using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.Platform {

    /// <summary>
    /// Represents a collection of current objects.
    /// </summary>
    internal class CurrentCollection : Collection<Current> {

        #region Constructors

        /// <summary>
        /// Constructs an instance of CurrentCollection.
        /// </summary>
        /// <param name="energy">An instance of Energy used to store the collection.</param>
        public CurrentCollection(Energy energy) {
            this.energy = energy;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts an element into the Collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert.</param>
        protected override void InsertItem(int index, Current item) {
            // Every item added or replaced is tied to this collection's Energy, which is what
            // Reserve and Release rely on.
            item.Energy = energy;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="item">The new value for the element at the specified index.</param>
        protected override void SetItem(int index, Current item) {
            // The replaced item keeps its old Energy reference and its reservation state.
            item.Energy = energy;
            base.SetItem(index, item);
        }

        #endregion

        #region Variables

        /// <summary>
        /// Returns an instance of Current with the specified tag.
        /// </summary>
        /// <param name="tag">Tag search criterion.</param>
        /// <returns>Current instance with the specified tag.</returns>
        public Current this[object tag] {
            get {

                // Tags are matched with tag.Equals, so a null tag cannot be searched, even though
                // Current.Tag may be null.
                if (tag == null) {
                    throw new ArgumentNullException("tag");
                }

                // The first match in index order is returned, because tags are not unique.
                foreach (Current current in this.Items) {
                    if (tag.Equals(current.Tag)) {
                        return current;
                    }
                }

                // A missing tag throws instead of returning null.
                throw new ArgumentException("tag not found in the collection.");
            }
        }

        /// <summary>
        /// Gets the instance of Energy used to store the collection.
        /// </summary>
        public Energy Energy {
            get { return this.energy; }
        }

        private readonly Energy energy;

        #endregion
    }}
