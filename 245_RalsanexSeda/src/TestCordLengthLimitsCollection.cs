using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
	/// <summary>
	/// Represents a strongly typed collection of TestCordLengthLimits objects.
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name="OtdrTestCordLengthLimitsCollection")]
	public class TestCordLengthLimitsCollection : Collection<TestCordLengthLimits>, ICloneable
	{
		/// <summary>
		/// Constructs a collection. This collection is addressable by zero-based integer indices.
		/// </summary>
		public TestCordLengthLimitsCollection() : base()
		{
		}

		/// <summary>
		/// Constructs a collection around a another list of test cord length limits.
		/// </summary>
		/// <param name="list">A list of test cord length limits.</param>
		public TestCordLengthLimitsCollection(IList<TestCordLengthLimits> list) : base(list)
		{
		}

		/// <summary>
		/// Adds a new test cord length limits. There is no limit for loop fibers
		/// </summary>
		/// <param name="loss">loss, in decibels per kilometre.</param>
		/// <param name="minimumLaunchFiber">minimum length of the launch fiber, in meters.</param>
		/// <param name="maximumLaunchFiber">maximum length of the launch fiber, in meters.</param>
		/// <param name="minimumReceiveFiber">minimum length of the receive fiber, in meters.</param>
		/// <param name="maximumReceiveFiber">maximum length of the receive fiber, in meters.</param>
		public void Add(double loss, double minimumLaunchFiber, double maximumLaunchFiber, double minimumReceiveFiber, double maximumReceiveFiber)
		{
			// MinimumF1AndReceive and MinimumLoop stay NaN, and MaximumLoop keeps its 5000
			// initializer.
			this.Add(new TestCordLengthLimits() { Loss = loss, MinimumLaunch = minimumLaunchFiber, MaximumLaunch = maximumLaunchFiber, MinimumReceive = minimumReceiveFiber, MaximumReceive = maximumReceiveFiber });
		}

		/// <summary>
		/// Adds a new test cord length limits, including limits for loop fibers.
		/// </summary>
		/// <param name="loss">loss, in decibels per kilometre.</param>
		/// <param name="minimumLaunchFiber">minimum length of the launch fiber, in meters.</param>
		/// <param name="maximumLaunchFiber">maximum length of the launch fiber, in meters.</param>
		/// <param name="minimumLoopFiber">minimum length of the loop fiber, in meters.</param>
		/// <param name="maximumLoopFiber">maximum length of the loop fiber, in meters.</param>
		/// <param name="minimumReceiveFiber">minimum length of the receive fiber, in meters.</param>
		/// <param name="maximumReceiveFiber">maximum length of the receive fiber, in meters.</param>
		public void Add(double loss, double minimumLaunchFiber, double maximumLaunchFiber, double minimumLoopFiber, double maximumLoopFiber, double minimumReceiveFiber, double maximumReceiveFiber)
		{
			// MinimumF1AndReceive stays NaN in entries added this way.
			this.Add(new TestCordLengthLimits() { Loss = loss, MinimumLaunch = minimumLaunchFiber, MaximumLaunch = maximumLaunchFiber, MinimumReceive = minimumReceiveFiber, MaximumReceive = maximumReceiveFiber, MinimumLoop = minimumLoopFiber, MaximumLoop = maximumLoopFiber });
		}

		/// <summary>
		/// Adds a new test cord length limits. There is no limit for loop fibers
		/// </summary>
		/// <param name="loss">loss, in decibels per kilometre.</param>
		/// <param name="minimumLaunchFiber">minimum length of the launch fiber, in meters.</param>
		/// <param name="maximumLaunchFiber">maximum length of the launch fiber, in meters.</param>
		/// <param name="minimumReceiveFiber">minimum length of the receive fiber, in meters.</param>
		/// <param name="minimumF1AndReceiveFiber">minimum length of the F1+Receive fiber, in meters.</param>
		/// <param name="maximumReceiveFiber">maximum length of the receive fiber, in meters.</param>
		public void Add(double loss, double minimumLaunchFiber, double maximumLaunchFiber, double minimumReceiveFiber, double minimumF1AndReceiveFiber, double maximumReceiveFiber)
		{
			// Loop limits are not set here: MinimumLoop stays NaN and MaximumLoop stays 5000.
			this.Add(new TestCordLengthLimits() { Loss = loss, MinimumLaunch = minimumLaunchFiber, MaximumLaunch = maximumLaunchFiber, MinimumReceive = minimumReceiveFiber, MinimumF1AndReceive = minimumF1AndReceiveFiber, MaximumReceive = maximumReceiveFiber });
		}

		/// <summary>
		/// Gets the length limits for a specified loss
		/// </summary>
		/// <param name="loss">loss, in decibels per kilometre.</param>
		/// <returns>Returns the limits corresponding to the specified loss</returns>
		public TestCordLengthLimits GetLimits(double loss)
		{
			// Entries are scanned in insertion order and the first with Loss >= loss is returned,
			// so entries should be added in ascending Loss order. An entry whose Loss is NaN never
			// matches.
			foreach (TestCordLengthLimits item in this)
			{
				if (item.Loss >= loss)
					return item;
			}
			// If nothing matches, including when loss is NaN, the last entry is returned. An empty
			// collection throws ArgumentOutOfRangeException here.
			return this[this.Count - 1];
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			// Each non-null item is cloned so that edits to the copy do not reach this collection.
			// Null items are kept as null.
			TestCordLengthLimitsCollection copy = new TestCordLengthLimitsCollection();
			foreach (TestCordLengthLimits item in this.Items)
			{
				if (item != null)
					copy.Add((TestCordLengthLimits)item.Clone());
				else
					copy.Add(item);
			}
			return (TestCordLengthLimitsCollection)copy;
		}
	}
}
