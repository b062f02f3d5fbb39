using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr
{
	/// <summary>
	/// A collection of <see cref="TestFiber"/> that can be cloned
	/// </summary>
	[Serializable]
    [CollectionDataContract(Name = "OtdrTestFiberCollection")]
	public class TestFiberCollection : Collection<TestFiber>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TestFiberCollection"/> class.
		/// </summary>
		public TestFiberCollection()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="TestFiberCollection"/> class.
        /// </summary>
        /// <param name="list">The list whose elements are copied to the new collection.</param>
        public TestFiberCollection(IList<TestFiber> list)
            : base(list)
        {
        }


        /// <summary>
        /// Items read by the serialization constructor are held here until OnDeserialized adds them
        /// to the collection.
        /// </summary>
        [NonSerialized]
        private TestFiber[] loadedItems;


        #region DCC Support (Client - Wireless)

        /// <summary>
        /// Initializes a new instance of the <see cref="TestFiberCollection"/> class.
        /// </summary>
        [CLSCompliant(false)]
        protected TestFiberCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            loadedItems = (TestFiber[])info.GetValue("items", typeof(TestFiber[]));
        }

        #endregion


        #region Serialization Support

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            OnDeserialized(new StreamingContext());
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (loadedItems != null)
            {
                foreach (TestFiber item in loadedItems)
                {
                    // Add goes through Collection.InsertItem, so any override of it sees the
                    // restored items as ordinary adds.
                    Add(item);
                }
                // Clearing the buffer keeps a second deserialization callback from adding the same
                // items twice.
                loadedItems = null;
            }
        }


        #region DCC Support (Client)

        /// <summary>
        /// Populates the specified <paramref name="info"/> with the data needed to serialize the target object.
        /// </summary>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            TestFiber[] tests = new TestFiber[this.Count];
            CopyTo(tests, 0);

            info.AddValue("items", tests);
        }

        #endregion

        #endregion


        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual object Clone()
        {
            TestFiberCollection clone = new TestFiberCollection();
            foreach (TestFiber item in Items)
            {
                // Null entries are copied as null to keep the count and positions the same.
                if (item != null)
                {
                    clone.Add((TestFiber)item.Clone());
                }
                else
                {
                    clone.Add(item);
                }
            }
            return clone;
        }

        #endregion


        #region Searching

        /// <summary>
        /// Find a test fiber by its name.
        /// </summary>
        /// <param name="testFiberName">The name of the test fiber (see TestFiber.Name).</param>
        /// <returns>The test fiber or null if not found.</returns>
        public TestFiber FindByName(string testFiberName)
        {
            foreach (TestFiber testFiber in this)
            {
                // The match ignores case. Name is never null, so a null argument matches nothing.
                if (string.Equals(testFiberName, testFiber.Name, StringComparison.OrdinalIgnoreCase))
                {
                    return testFiber;
                }
            }
            return null;
        }


        /// <summary>
        /// Find all test fibers by their name and remove them from the list.
        /// </summary>
        /// <param name="testFiberName">The name of the test fiber(s) (see TestFiber.Name).</param>
        public void ClearByName(string testFiberName)
        {
            // The index only advances when nothing was removed, because RemoveAt shifts the next
            // item into slot i.
            int i = 0;
            while (i < this.Count)
            {
                TestFiber testFiber = this[i];

                if (string.Equals(testFiberName, testFiber.Name, StringComparison.OrdinalIgnoreCase))
                {
                    RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Determines whether any test fiber in this collection
        /// contains multiple fiber references.
        /// </summary>
        public bool ContainsMultifiberReference()
        {
            foreach (TestFiber testFiber in this)
            {
                // Only a reference with more than one fiber counts, so a collection of
                // single-fiber references returns false.
                if (testFiber.Fibers.Count > 1)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
	}
}
