using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr
{
	/// <summary>
	/// A collection of <see cref="TestCordLengthLimits"/> that can be cloned.
	/// </summary>
	[Serializable]
    [CollectionDataContract(Name = "OtdrTestCordLengthLimitsCollection")]
	public class TestCordLengthLimitsCollection : Collection<TestCordLengthLimits>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TestCordLengthLimitsCollection"/> class.
		/// </summary>
		public TestCordLengthLimitsCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TestCordLengthLimitsCollection"/> class.
		/// </summary>
		/// <param name="list">The list whose elements are copied to the new collection.</param>
		public TestCordLengthLimitsCollection(IList<TestCordLengthLimits> list) : base(list)
		{
		}


        /// <summary>
        /// Items read by the serialization constructor are held here until OnDeserialized adds
        /// them, because the elements may not be fully deserialized when the constructor runs.
        /// </summary>
        [NonSerialized]
        private TestCordLengthLimits[] loadedItems;


        #region DCC Support (Client - Wireless)

        /// <summary>
        /// Initializes a new instance of the <see cref="TestCordLengthLimitsCollection"/> class.
        /// </summary>
        [CLSCompliant(false)]
        protected TestCordLengthLimitsCollection(ISerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            // Only the array is captured here; the base collection stays empty until
            // OnDeserialized runs.
            loadedItems = (TestCordLengthLimits[])info.GetValue("items", typeof(TestCordLengthLimits[]));
        }

        #endregion


		/// <summary>
		/// Adds values to the collection.
		/// </summary>
		public void Add(double loss, double minimumLaunchFiber, double maximumLaunchFiber, double minimumReceiveFiber, double maximumReceiveFiber)
		{
			// Entries created through this overload leave the loop and F1-and-receive limits at
			// their default of zero.
			base.Add(new TestCordLengthLimits { Loss = loss, MinimumLaunch = minimumLaunchFiber, MaximumLaunch = maximumLaunchFiber, MinimumReceive = minimumReceiveFiber, MaximumReceive = maximumReceiveFiber });
		}

		/// <summary>
		/// Adds values, including the loop fiber limits, to the collection.
		/// </summary>
		public void Add(double loss, double minimumLaunchFiber, double maximumLaunchFiber, double minimumLoopFiber, double maximumLoopFiber, double minimumReceiveFiber, double maximumReceiveFiber)
		{
			base.Add(new TestCordLengthLimits { Loss = loss, MinimumLaunch = minimumLaunchFiber, MaximumLaunch = maximumLaunchFiber, MinimumReceive = minimumReceiveFiber, MaximumReceive = maximumReceiveFiber, MinimumLoop = minimumLoopFiber, MaximumLoop = maximumLoopFiber });
		}

		/// <summary>
		/// Adds values, including the minimum F1 and receive fiber limit, to the collection.
		/// </summary>
		public void Add(double loss, double minimumLaunchFiber, double maximumLaunchFiber, double minimumReceiveFiber, double minimumF1AndReceiveFiber, double maximumReceiveFiber)
		{
			base.Add(new TestCordLengthLimits { Loss = loss, MinimumLaunch = minimumLaunchFiber, MaximumLaunch = maximumLaunchFiber, MinimumReceive = minimumReceiveFiber, MinimumF1AndReceive = minimumF1AndReceiveFiber, MaximumReceive = maximumReceiveFiber });
		}

		/// <summary>
		/// Gets the limits for the specified loss.
		/// </summary>
		public TestCordLengthLimits GetLimits(double loss)
		{
			foreach (TestCordLengthLimits limits in this)
			{
				// Entries are scanned in stored order and the first with Loss >= loss wins, so the
				// collection must be kept sorted by ascending Loss. For example, with entries at 3
				// and 6 dB, a loss of 4 dB returns the 6 dB entry.
				if (limits.Loss >= loss)
				{
					return limits;
				}
			}
			// When no entry has a Loss at or above the requested loss, the last entry is returned,
			// so an empty collection throws ArgumentOutOfRangeException here.
			return this[this.Count - 1];
		}


        #region Serialization Support

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // This path and the [OnDeserialized] callback can both run, so OnDeserialized must
            // tolerate a second call.
            OnDeserialized(new StreamingContext());
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (loadedItems != null)
            {
                foreach (TestCordLengthLimits item in loadedItems)
                {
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

            // The items are copied into a plain array so the serialized form does not depend on
            // the collection type.
            TestCordLengthLimits[] tests = new TestCordLengthLimits[this.Count];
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
			TestCordLengthLimitsCollection clone = new TestCordLengthLimitsCollection();
			foreach (TestCordLengthLimits item in Items)
			{
				// Null entries are kept in place so the clone has the same count and positions as
				// the source.
				if (item != null)
				{
					clone.Add((TestCordLengthLimits)item.Clone());
				}
				else
				{
					clone.Add(item);
				}
			}
			return clone;
		}

		#endregion
	}
}
