/*
 * Holds a fixed-size, 0-based array of TestTreeChildNodeAvailability items copied from a 1-based
 * COM list. It exposes them through the COM list interface, a typed indexer and an enumerator.
 * Clone makes a new list of the same length: items that implement ICloneable are cloned, and the
 * rest are shared by reference. The array length is set at construction and never changes, so
 * Count is fixed.
 */
using System;
using System.Collections;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    [Serializable]
    public class TestTreeChildNodeAvailabilityList :
        ICloneable, Interop.ComTestTreeChildNodeAvailabilityList
    {
        #region Initialization

        /// <summary>
        /// Set once by a constructor and never replaced. Its length is the list's Count.
        /// </summary>
        private readonly TestTreeChildNodeAvailability[] data = null;

        /// <summary>
        /// Used only by Clone, to allocate an array of the right length before filling it.
        /// </summary>
        private TestTreeChildNodeAvailabilityList(int count)
        {
            data = new TestTreeChildNodeAvailability[count];
        }

        public TestTreeChildNodeAvailabilityList(
            Interop.ITestTreeChildNodeAvailabilityList listToCopy)
        {
            this.data =
                new TestTreeChildNodeAvailability[listToCopy.Count];

            // Source index i goes to slot i - 1. Each item is cast to
            // ITestTreeChildNodeAvailability before it is wrapped, so an item of another type
            // throws InvalidCastException.
            for (int i = 1; i <= listToCopy.Count; ++i)
            {
                data[i - 1] =
                    new TestTreeChildNodeAvailability(
                    (Interop.ITestTreeChildNodeAvailability)
                    listToCopy[i]);
            }
        }

        #endregion Initialization

        #region ICloneable Implementation

        virtual public object Clone()
        {
            TestTreeChildNodeAvailabilityList copy =
                new TestTreeChildNodeAvailabilityList(data.Length);

            for (int i = 0; i < data.Length; ++i)
            {
                ICloneable cloneable =
                    data[i]
                    as ICloneable;

                // A null item gives a null cloneable here, so it falls through and is copied as
                // null.
                if (null != cloneable)
                {
                    copy.data[i] =
                        (TestTreeChildNodeAvailability)
                        cloneable.Clone();

                    continue;
                }

                // Items that are not ICloneable end up as the same instance in both lists.
                copy.data[i] = data[i];
            }

            return copy;
        }

        #endregion ICloneable Implementation

        #region Supporting ComTestTreeChildNodeAvailabilityList

        public int Count
        {
            get
            {
                return data.Length;
            }
        }

        /// <summary>
        /// Uses the same 0-based index as the typed indexer, even though the source COM list was
        /// 1-based. An index outside 0 to Count - 1 throws IndexOutOfRangeException.
        /// </summary>
        object Interop.ITestTreeChildNodeAvailabilityList.this[int index]
        {
            get
            {
                return data[index];
            }
        }

        public TestTreeChildNodeAvailability this[int index]
        {
            get
            {
                return data[index];
            }
        }

        /// <summary>
        /// Yields the array in slot order, which matches the source order 1 to Count.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.data.GetEnumerator();
        }

        #endregion Supporting ComTestTreeChildNodeAvailabilityList
    }
}
