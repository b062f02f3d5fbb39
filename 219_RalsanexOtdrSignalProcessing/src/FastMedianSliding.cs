/*
 * Computes a running median over a sliding window of samples in one pass. Each sample becomes a
 * node in a sorted linked list, and a tracked median node with counts of the nodes on each side is
 * moved one step after every insert or removal. A ring buffer keeps the same nodes in arrival
 * order, so the oldest can be taken out of the sorted list when the window slides. The fixed-width
 * filters output the whole-window median at each point. The variable-width filter uses the
 * per-point Size and Offset arrays to take the median of a shifted sub-window that lies inside the
 * full window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Ralsanex.Otdr;

namespace Ralsanex.Otdr.SignalProcessing
{
	/// <summary>
	/// One instance holds the ring buffer, sorted list and median of the run in progress, so one
	/// instance serves one filtering call at a time.
	/// </summary>
	public class FastMedianSliding
	{
		private int[] size;
		private int[] offset; // gives the shift of the centre of the filter window;
		/// <summary>
		/// Times only the fixed-width filters. ElapsedTimeMs is reset to 0 at their start, so it
		/// reads 0 after an early return, and the variable-width filter leaves it unchanged.
		/// </summary>
		private System.Diagnostics.Stopwatch stopwatch =
			new System.Diagnostics.Stopwatch();

		private long elapsedTimeMs;

		public long ElapsedTimeMs
		{
			get
			{
				return (elapsedTimeMs);
			}
		}



		// array for the linked list elements
		private LinkedListNode<double>[] ringBuffer;
		/// <summary>
		/// Slot of the oldest node in the window. It is removed next, and its slot receives the
		/// newest node.
		/// </summary>
		private int ringBufferIndex;

		/// <summary>
		/// Kept as fields, and used only by the variable-width filter, so that GetMedian and
		/// NodeIsInCentralZone can read the window during that filter's run.
		/// </summary>
		private LinkedList<double> sortedBuffer;

		private MedianNode median;

		/// <summary>
		/// The counts let the median be re-centred in one step without walking the list.
		/// </summary>
		public struct MedianNode
		{
			public LinkedListNode<double> node;
			public int leftNodeCount;  // nodes before
			public int rightNodeCount; // nodes after
		}

		/// <summary>
		/// Per output index: the sub-window width for the variable-width filter, where 0 or less
		/// leaves that point unfiltered. It needs an entry for every index that filter writes.
		/// </summary>
		public int[] Size
		{
			get
			{
				return (size);
			}
			set
			{
				size = value;
			}
		}
		public int[] Offset
		{
			get
			{
				return (offset);
			}
			set
			{
				offset = value;
			}
		}

		/// <summary>
		/// Starts the search at the median, so the walk only covers the side the new value falls
		/// on. Equal values go below the median, and a NaN stops the downward walk.
		/// </summary>
		private static void InsertElementToFastMedianList(LinkedList<double> sortedBuffer, LinkedListNode<double> node, ref MedianNode median)
		{
			// search for the insertion point
			LinkedListNode<double> current = median.node;
			if (node.Value > current.Value)
			{
				while ((node.Value > current.Value) && (current.Next != null))
				{
					current = current.Next;
				}

				if (node.Value > current.Value)
				{
					sortedBuffer.AddLast(node);
				}
				else
				{
					sortedBuffer.AddBefore(current, node);
				}
				median.rightNodeCount += 1;
			}
			else
			{
				while ((node.Value <= current.Value) && (current.Previous != null))
				{
					current = current.Previous;
				}

				if ((node.Value > current.Value) || Double.IsNaN(current.Value))
				{
					sortedBuffer.AddAfter(current, node);
				}
				else
				{
					sortedBuffer.AddFirst(node);
				}
				median.leftNodeCount += 1;
			}

			// Keeps left <= right <= left + 1, so the median is the middle value for odd sizes and
			// the lower middle for even sizes. With the four values 1, 2, 3, 4 that means left 1,
			// right 2 and the median 2.
			if (median.leftNodeCount < median.rightNodeCount - 1)
			{
				median.node = median.node.Next;
				median.leftNodeCount = median.leftNodeCount + 1;
				median.rightNodeCount = median.rightNodeCount - 1;
			}
			else if (median.leftNodeCount > (median.rightNodeCount))
			{
				median.node = median.node.Previous;
				median.leftNodeCount = median.leftNodeCount - 1;
				median.rightNodeCount = median.rightNodeCount + 1;
			}
			return;
		}

		/// <summary>
		/// Works out which side the removed node was on before unlinking it. Equal values can sit
		/// on either side, so in that case the list is walked downward from the median to look for
		/// the node.
		/// </summary>
		private static void RemoveElementFromFastMedianList(LinkedList<double> sortedBuffer, LinkedListNode<double> nodeToRemove, ref MedianNode median)
		{
			if (nodeToRemove.Value == median.node.Value)
			{
				if (nodeToRemove == median.node)
				{
					// The removed node is the median itself, so the median moves to a neighbour.
					// Moving to the previous node takes one from the left count, and the right
					// count stays unchanged.
					if (median.node.Previous != null)
					{
						median.node = median.node.Previous;
						median.leftNodeCount -= 1;
					}
					else if (median.node.Next != null)
					{
						median.node = median.node.Next;
						median.rightNodeCount -= 1;
					}
				}
				else
				{
					LinkedListNode<double> current = median.node;
					while (current != nodeToRemove && current != null)
					{
						current = current.Previous;
					}
					if (current == nodeToRemove)
					{
						median.leftNodeCount -= 1;
					}
					else
					{
						median.rightNodeCount -= 1;
					}
				}
			}
			else if (nodeToRemove.Value < median.node.Value)
			{
				median.leftNodeCount -= 1;
			}
			else
			{
				median.rightNodeCount -= 1;
			}

			sortedBuffer.Remove(nodeToRemove);

			// The same one-step rebalance as after an insert, restoring left <= right <= left + 1.
			if (median.leftNodeCount < median.rightNodeCount - 1)
			{
				median.node = median.node.Next;
				median.leftNodeCount = median.leftNodeCount + 1;
				median.rightNodeCount = median.rightNodeCount - 1;
			}
			else if (median.leftNodeCount > (median.rightNodeCount))
			{
				median.node = median.node.Previous;
				median.leftNodeCount = median.leftNodeCount - 1;
				median.rightNodeCount = median.rightNodeCount + 1;
			}
			return;
		}

		/// <summary>
		/// The double overload below this one and this method run the same algorithm. Results pass
		/// through float, so even double outputs carry float precision.
		/// </summary>
		public void ApplyFilter(double[] data, int startIndex, int numberOfPoints, int filterSize, double[] results)
		{
			this.elapsedTimeMs = 0;
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			if (results == null)
			{
				throw new ArgumentNullException("results");
			}
			// Ensures the first full window, filterSize samples from startIndex, fits inside data.
			if (startIndex > (data.Length - filterSize))
			{
				throw new InvalidDataException("FastMedianSliding() : startIndex or " +
					"maxFilterSize parameters are too large for the data array.");
			}
			if (filterSize <= 1)
			{
				// filtering not required
				Array.Copy(data, startIndex, results, 0, Math.Min(numberOfPoints, data.Length - startIndex));
				return;
			}
			this.stopwatch.Reset();

			this.stopwatch.Start();
			OtdrPerformanceCounterCategory.Current.FastMedianSlidingBegin();

			this.ringBuffer = new LinkedListNode<double>[filterSize];

			LinkedList<double> sortedBuffer = new LinkedList<double>();
			LinkedListNode<double> node = new LinkedListNode<double>(data[startIndex]);
			MedianNode median = new MedianNode();
			median.node = node; // set the initial number to the first value in the data set

			sortedBuffer.AddFirst(node);
			this.ringBuffer[0] = node;

			// While the window fills, results[index - medianLocation] gets the median of the first
			// index + 1 samples. With filterSize 5: results[0] is the median of 3 samples,
			// results[1] of 4 and results[2] of 5.
			int medianLocation = filterSize / 2;
			for (int index = 1; index < filterSize; index++)
			{
				node = new LinkedListNode<double>(data[index + startIndex]);

				InsertElementToFastMedianList(sortedBuffer, node, ref median);
				if (index >= medianLocation)
				{
					results[index - medianLocation] = (float)median.node.Value;
				}

				// we need to save this order as we will need to remove the first index from the 
				// fast median list as the sliding window moves along.
				this.ringBuffer[index] = node;
			}

			this.ringBufferIndex = 0;
			int nextReadIndex = filterSize + startIndex;
			// At each step, results[index] takes the median of the window whose centre is
			// data[startIndex + index], and then the window slides by one. Once data runs out, the
			// window only loses samples, so the last outputs are medians of a shrinking tail.
			for (int index = medianLocation; index < numberOfPoints; index++)
			{
				// because we are dealing with the filtered trace
				results[index] = (float)median.node.Value;

				RemoveElementFromFastMedianList(sortedBuffer, this.ringBuffer[this.ringBufferIndex], ref median);

				if (nextReadIndex < data.Length)
				{
					node = new LinkedListNode<double>(data[nextReadIndex]);
					InsertElementToFastMedianList(sortedBuffer, node, ref median);
					this.ringBuffer[this.ringBufferIndex] = node;
				}

				// Advancing the slot keeps ringBufferIndex pointing at the oldest node after each
				// slide.
				this.ringBufferIndex = (this.ringBufferIndex + 1) % filterSize;
				nextReadIndex = nextReadIndex + 1;
			}

			OtdrPerformanceCounterCategory.Current.FastMedianSlidingEnd();
			this.stopwatch.Stop();
			this.elapsedTimeMs = this.stopwatch.ElapsedMilliseconds;
		}

		public void ApplyFilter(float[] data, int startIndex, int numberOfPoints, int filterSize, double[] results)
		{
			this.elapsedTimeMs = 0;
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			if (results == null)
			{
				throw new ArgumentNullException("results");
			}
			if (startIndex > (data.Length - filterSize))
			{
				throw new InvalidDataException("FastMedianSliding() : startIndex or " +
					"maxFilterSize parameters are too large for the data array.");
			}
			if (filterSize <= 1)
			{
				// filtering not required
				Array.Copy(data, startIndex, results, 0, Math.Min(numberOfPoints, data.Length - startIndex));
				return;
			}
			this.stopwatch.Reset();

			this.stopwatch.Start();
			OtdrPerformanceCounterCategory.Current.FastMedianSlidingBegin();

			this.ringBuffer = new LinkedListNode<double>[filterSize];

			LinkedList<double> sortedBuffer = new LinkedList<double>();
			LinkedListNode<double> node = new LinkedListNode<double>(data[startIndex]);
			MedianNode median = new MedianNode();
			median.node = node; // set the initial number to the first value in the data set

			sortedBuffer.AddFirst(node);
			this.ringBuffer[0] = node;

			int medianLocation = filterSize / 2;
			for (int index = 1; index < filterSize; index++)
			{
				node = new LinkedListNode<double>(data[index + startIndex]);

				InsertElementToFastMedianList(sortedBuffer, node, ref median);
				if (index >= medianLocation)
				{
					results[index - medianLocation] = (float)median.node.Value;
				}

				// we need to save this order as we will need to remove the first index from the 
				// fast median list as the sliding window moves along.
				this.ringBuffer[index] = node;
			}

			this.ringBufferIndex = 0;
			int nextReadIndex = filterSize + startIndex;
			for (int index = medianLocation; index < numberOfPoints; index++)
			{
				// because we are dealing with the filtered trace
				results[index] = (float)median.node.Value;

				RemoveElementFromFastMedianList(sortedBuffer, this.ringBuffer[this.ringBufferIndex], ref median);

				if (nextReadIndex < data.Length)
				{
					node = new LinkedListNode<double>(data[nextReadIndex]);
					InsertElementToFastMedianList(sortedBuffer, node, ref median);
					this.ringBuffer[this.ringBufferIndex] = node;
				}

				this.ringBufferIndex = (this.ringBufferIndex + 1) % filterSize;
				nextReadIndex = nextReadIndex + 1;
			}

			OtdrPerformanceCounterCategory.Current.FastMedianSlidingEnd();
			this.stopwatch.Stop();
			this.elapsedTimeMs = this.stopwatch.ElapsedMilliseconds;
		}

		/// <summary>
		/// Float-to-float form of the same filter. It is the overload the variable-width filter
		/// mirrors.
		/// </summary>
		public void ApplyFilter(float[] data, int startIndex, int numberOfPoints, int filterSize, float[] results)
		{
			this.elapsedTimeMs = 0;
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			if (results == null)
			{
				throw new ArgumentNullException("results");
			}
			if (startIndex > (data.Length - filterSize))
			{
				throw new InvalidDataException("FastMedianSliding() : startIndex or " +
					"maxFilterSize parameters are too large for the data array.");
			}
			if (filterSize <= 1)
			{
				// filtering not required
				Array.Copy(data, startIndex, results, 0, Math.Min(numberOfPoints, data.Length - startIndex));
				return;
			}
			this.stopwatch.Reset();

			this.stopwatch.Start();
			OtdrPerformanceCounterCategory.Current.FastMedianSlidingBegin();

			this.ringBuffer = new LinkedListNode<double>[filterSize];

			LinkedList<double> sortedBuffer = new LinkedList<double>();
			LinkedListNode<double> node = new LinkedListNode<double>(data[startIndex]);
			MedianNode median = new MedianNode();
			median.node = node; // set the initial number to the first value in the data set

			sortedBuffer.AddFirst(node);
			this.ringBuffer[0] = node;

			int medianLocation = filterSize / 2;
			for (int index = 1; index < filterSize; index++)
			{
				node = new LinkedListNode<double>(data[index + startIndex]);

				InsertElementToFastMedianList(sortedBuffer, node, ref median);
				if (index >= medianLocation)
				{
					results[index - medianLocation] = (float)median.node.Value;
				}

				// we need to save this order as we will need to remove the first index from the 
				// fast median list as the sliding window moves along.
				this.ringBuffer[index] = node;
			}

			this.ringBufferIndex = 0;
			int nextReadIndex = filterSize + startIndex;
			for (int index = medianLocation; index < numberOfPoints; index++)
			{
				// because we are dealing with the filtered trace
				results[index] = (float)median.node.Value;

				RemoveElementFromFastMedianList(sortedBuffer, this.ringBuffer[this.ringBufferIndex], ref median);

				if (nextReadIndex < data.Length)
				{
					node = new LinkedListNode<double>(data[nextReadIndex]);
					InsertElementToFastMedianList(sortedBuffer, node, ref median);
					this.ringBuffer[this.ringBufferIndex] = node;
				}

				this.ringBufferIndex = (this.ringBufferIndex + 1) % filterSize;
				nextReadIndex = nextReadIndex + 1;
			}

			OtdrPerformanceCounterCategory.Current.FastMedianSlidingEnd();
			this.stopwatch.Stop();
			this.elapsedTimeMs = this.stopwatch.ElapsedMilliseconds;
		}

		/// <summary>
		/// Builds the full maxFilterSize window exactly as the fixed filter does. At each point it
		/// then outputs either the full median, a sub-window median from Size and Offset, or the
		/// raw sample.
		/// </summary>
		public void ApplyVariableWidthFilter(float[] data, int startIndex, int numberOfPoints, int maxFilterSize, float[] results)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			if (results == null)
			{
				throw new ArgumentNullException("results");
			}

			if (startIndex > (data.Length - maxFilterSize))
			{
				throw new InvalidDataException("ApplyVariableWidthFilter() : startIndex or " +
					"maxFilterSize parameters are too large for the data array.");
			}

			if (maxFilterSize <= 1)
			{
				// filtering not required
				Array.Copy(data, startIndex, results, 0, Math.Min(numberOfPoints, data.Length - startIndex));
				return;
			}

			OtdrPerformanceCounterCategory.Current.FastMedianSlidingBegin();

			this.ringBuffer = new LinkedListNode<double>[maxFilterSize];

			this.sortedBuffer = new LinkedList<double>();

			LinkedListNode<double> node = new LinkedListNode<double>(data[startIndex]);
			this.median = new MedianNode();
			this.median.node = node; // set the initial number to the first value in the data set

			this.sortedBuffer.AddFirst(node);

			this.ringBuffer[0] = node;

			int medianLocation = maxFilterSize / 2;

			for (int index = 1; index < maxFilterSize; index++)
			{
				node = new LinkedListNode<double>(data[index + startIndex]);

				InsertElementToFastMedianList(this.sortedBuffer, node, ref this.median);
				if (index >= medianLocation)
				{
					results[index - medianLocation] = (float)this.median.node.Value;
				}

				// we need to save this order as we will need to remove the first index from the 
				// fast median list as the sliding window moves along.
				this.ringBuffer[index] = node;
			}

			this.ringBufferIndex = 0;

			int baseStart = 0;

			int nextReadIndex = maxFilterSize + startIndex + baseStart;
			// For odd sizes this equals maxFilterSize / 2: for 5 both give 2. For even sizes it is
			// one lower: for 4 it is 1 against 2.
			int filterLoc = (maxFilterSize - 1) / 2 + baseStart;
			for (int index = filterLoc; index < numberOfPoints; index++)
			{
				if (this.size[index] > 0)
				{
					// because we are dealing with the filtered trace
					results[index] = this.GetMedian(this.size[index], maxFilterSize, this.offset[index]);
				}
				else
				{
					// Set unfiltered data point.
					results[index] = data[index + startIndex];
				}

				RemoveElementFromFastMedianList(this.sortedBuffer, this.ringBuffer[this.ringBufferIndex], ref this.median);

				if (nextReadIndex < data.Length)
				{
					node = new LinkedListNode<double>(data[nextReadIndex]);
					InsertElementToFastMedianList(this.sortedBuffer, node, ref this.median);
					this.ringBuffer[this.ringBufferIndex] = node;
				}

				this.ringBufferIndex = (this.ringBufferIndex + 1) % maxFilterSize;
				nextReadIndex = nextReadIndex + 1;
			}

			OtdrPerformanceCounterCategory.Current.FastMedianSlidingEnd();
		}

		/// <summary>
		/// Every node below the median is scanned, and the last in-zone node kept is the smallest.
		/// If none is found, the upward scan finds the first in-zone node above the median. From
		/// there the in-zone nodes are counted upward until the ceil(size / 2)th, which is the
		/// sub-window median; size 3 gives the 2nd and size 4 gives the 2nd (the lower middle).
		/// Each zone test scans the ring buffer, so the cost grows with the square of the window.
		/// </summary>
		private float GetMedian(int size, int maxFilterSize, int windowOffset)
		{
			// A full-width request needs no search, because the tracked median already is the
			// answer.
			if (size == maxFilterSize)
			{
				return ((float)this.median.node.Value);
			}
			else
			{
				// Make sure we have an element in the central zone.
				LinkedListNode<double> current = this.median.node;

				LinkedListNode<double> nearestToCentre = null;
				while (current != null)
				{
					if (NodeIsInCentralZone(current, size, windowOffset))
					{
						nearestToCentre = current;
					}

					current = current.Previous;
				}

				if (nearestToCentre == null)
				{
					// Didn't find one downwards, so go upwards. Start one above because we know the centre
					// isn't in the central zone.
					current = this.median.node.Next;

					while (current != null)
					{
						if (NodeIsInCentralZone(current, size, windowOffset))
						{
							if (nearestToCentre == null)
							{
								nearestToCentre = current;
							}
							break;
						}

						current = current.Next;
					}
				}

				// Have to do ceiling on size / 2 because of the way filt size works.
				int medianLoc = (int)Math.Ceiling((float)size / 2f);
				int tempLoc = 0;

				current = nearestToCentre;
				while (current != null)
				{
					if (NodeIsInCentralZone(current, size, windowOffset))
					{
						tempLoc++;

						if (tempLoc == medianLoc)
						{
							return ((float)current.Value);
						}
					}

					current = current.Next;
				}

				// Reached only if fewer than medianLoc in-zone nodes were found; the full-window
				// median is then returned.
				return ((float)this.median.node.Value);
			}
		}

		/// <summary>
		/// Tests whether a node's age position in the window lies within size samples around the
		/// centre, moved by windowOffset. Position 0 is the oldest node, at ringBufferIndex.
		/// </summary>
		private bool NodeIsInCentralZone(LinkedListNode<double> currentNode, int size, int windowOffset)
		{
			// With a window of 9, size 3 and offset 0, the zone is 4 - 1 = 3 to 5, the three
			// centre samples. An offset of 1 gives 4 to 6.
			int smallestNode = (int)Math.Floor((float)(ringBuffer.Length - 1) / 2f) - (int)Math.Floor((float)size / 2f) + windowOffset;
			int largestNode = smallestNode + size - 1;

			for (int index = 0; index < ringBuffer.Length; index++)
			{
				int ringBufferOffset = (index + ringBufferIndex) % ringBuffer.Length;
				if (ringBuffer[ringBufferOffset] == currentNode)
				{
					if ((index >= smallestNode) && (index <= largestNode))
					{
						return (true);
					}
					return (false);
				}
			}
			return (false);
		}
	}
}
