/*
 * Holds a fixed-length array of TestTreeNodeDataPath items, copied either from another managed
 * list or from a COM list, and exposes it as a read-only, zero-based collection. The COM
 * constructor maps the source's 1-based indexes to 0-based slots and then releases the source. The
 * managed copy constructor rebuilds each item with false as its second argument. Clone creates an
 * array of the same length through the private constructor and fills it with a clone of each item.
 */
namespace Ralsanex.Protocol.TestManager.Instrument
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class TestTreeNodeDataPathList : ICloneable, Ralsanex.Protocol.Instrument.Interop.ComTestTreeNodeDataPathList
    {
        #region Fields

        #region private

        /// <summary>
        /// The length is fixed at construction, and no member adds or removes items, so Count
        /// always equals the array length.
        /// </summary>
        private readonly TestTreeNodeDataPath[] data;

        #endregion // private

        #endregion // Fields

        #region Methods

        #region Constructors

        /// <summary>
        /// Internal constructor for cloning.
        /// </summary>
        /// <param name="count"></param>
        private TestTreeNodeDataPathList(int count)
        {
            // Slots start as null; Clone fills them afterwards.
            this.data = new TestTreeNodeDataPath[count];
        }

        /// <summary>
        /// Copy List Constructor.
        /// </summary>
        /// <param name="listToCopy"></param>
        public TestTreeNodeDataPathList(TestTreeNodeDataPathList listToCopy)
        {
            this.data = new TestTreeNodeDataPath[listToCopy.Count];
            for (int i = 0; i < listToCopy.Count; i++)
            {
                // Each item is rebuilt through TestTreeNodeDataPath's two-argument constructor
                // with false, unlike the COM path below, which uses the one-argument form.
                this.data[i] = new TestTreeNodeDataPath((ITestTreeNodeDataPath)listToCopy[i], false);
            }
        }

        /// <summary>
        /// Copy COM constructor.
        /// </summary>
        /// <param name="listToCopy"></param>
        public TestTreeNodeDataPathList(Ralsanex.Protocol.Instrument.Interop.ComTestTreeNodeDataPathList listToCopy)
        {
            data = new TestTreeNodeDataPath[((ITestTreeNodeDataPathList)listToCopy).Count];
            // For example, a COM list with Count 2 fills data[0] from source item 1 and data[1]
            // from source item 2.
            for (int i = 1; i <= ((ITestTreeNodeDataPathList)listToCopy).Count; i++)
            {
                data[i - 1] = new TestTreeNodeDataPath((ITestTreeNodeDataPath)((ITestTreeNodeDataPathList)listToCopy)[i]);
            }
            // The release runs only after every item has been read, and it repeats until
            // ComObjectRelease.Release returns zero.
            do
            {
            }
            while (0 != Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy));
        }

        #endregion // Constructors

        #region ICloneable Members

        public object Clone()
        {
            TestTreeNodeDataPathList returnValue = new TestTreeNodeDataPathList(this.data.Length);

            for (int i = 0; i < this.data.Length; i++)
            {
                ICloneable cloneObject = this.data[i];
                // A null slot is copied as null instead of being cloned.
                if (cloneObject != null)
                {
                    returnValue.data[i] = (TestTreeNodeDataPath)cloneObject.Clone();
                }
                else
                {
                    returnValue.data[i] = this.data[i];
                }
            }

            return returnValue;
        }

        #endregion // ICloneable Members

        #region IList Members

        public int Count
        {
            get
            {
                return this.data.Length;
            }
        }

        /// <summary>
        /// The explicit interface indexer returns the same item typed as object. Both indexers are
        /// 0-based, and an out-of-range index throws IndexOutOfRangeException from the array.
        /// </summary>
        object Ralsanex.Protocol.Instrument.Interop.ITestTreeNodeDataPathList.this[int index]
        {
            get
            {
                return this.data[index];
            }
        }

        public TestTreeNodeDataPath this[int index]
        {
            get
            {
                return this.data[index];
            }
        }

        #endregion // IList Members

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Enumerates the backing array directly, in index order.
            return this.data.GetEnumerator();
        }

        #endregion // IEnumerable Members

        #endregion // Methods
    }
}
