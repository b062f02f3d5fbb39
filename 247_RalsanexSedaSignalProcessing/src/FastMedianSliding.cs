/*
 * Computes a running median over a sample series. The current window is kept twice: once as a
 * sorted LinkedList, and once as a ring buffer holding the same nodes in arrival order. At each
 * step the median is written out, the oldest node is taken out of the list through its ring slot,
 * and the next sample is inserted and stored in that slot. A MedianNode tracks the median node and
 * how many nodes lie on each side of it, and the two static helpers keep it current on every
 * insert and remove. The variable-width path keeps the list, ring and median in fields, so
 * GetMedian and NodeIsInCentralZone can pick a narrower or shifted window for each point from Size
 * and Offset.
 */
namespace Ralsanex.Seda.SignalProcessing
{
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using Ralsanex.Otdr;

    /// <summary>
    /// Provides means to calculate the sliding median of a data series.
    /// </summary>
    public class FastMedianSliding
    {

        /// <summary>
        /// leftNodeCount and rightNodeCount count the list nodes before and after node. After each
        /// helper call, right - 1 &lt;= left &lt;= right holds. So for an odd count, node is the
        /// exact middle; for an even count it is the lower of the two middles (with four values,
        /// left is 1 and right is 2).
        /// </summary>
        public struct MedianNode
        {
            public LinkedListNode<double> node;
            public int leftNodeCount;
            public int rightNodeCount;
        }

        /// <summary>
        /// Per-output window width and shift, set through Size and Offset and read only by
        /// ApplyVariableWidthFilter. Both are indexed by the output index i, so they need at least
        /// numberOfPoints entries.
        /// </summary>
        int[] size;
        int[] offset;
        Stopwatch stopwatch = new Stopwatch();
        long elapsedTimeMs;
        /// <summary>
        /// Window nodes in arrival order. ringBufferIndex marks the oldest one, which is the next
        /// to be removed and the slot the next sample replaces.
        /// </summary>
        LinkedListNode<double>[] ringBuffer;
        int ringBufferIndex;
        /// <summary>
        /// These fields are used only by the variable-width path. The ApplyFilter overloads keep
        /// locals of the same roles instead.
        /// </summary>
        LinkedList<double> sortedBuffer;
        MedianNode median;

        public long ElapsedTimeMs
        {
            get { return elapsedTimeMs; }
        }

        public int[] Size
        {
            get { return size; }
            set { size = value; }
        }

        public int[] Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        /// <summary>
        /// Finds the sorted position by walking from the median rather than from either end, so the
        /// cost grows with the distance from the median. It then makes at most one rebalancing
        /// step, which is enough because a single insert shifts the counts by one.
        /// </summary>
        static void InsertElementToFastMedianList(LinkedList<double> sortedBuffer,
                LinkedListNode<double> node, ref MedianNode median)
        {
            LinkedListNode<double> current = median.node;

            // Only a strictly greater value goes right. An equal value takes the else branch and
            // is counted on the left.
            if (node.Value > current.Value)
            {
                // Our element is on the right side of the median
                while (node.Value > current.Value && current.Next != null)
                {                              // take median node to the rightmost node
                    current = current.Next;
                }

                // True only when the walk stopped at the tail without meeting a larger value, so
                // the node becomes the new maximum.
                if (node.Value > current.Value)
                {                          // add node after the list
                    sortedBuffer.AddLast(node);
                }
                else
                {
                    sortedBuffer.AddBefore(current, node);
                }

                ++median.rightNodeCount;
            }
            else
            {
                // our element is on the left side of the median
                while (node.Value <= current.Value && current.Previous != null)
                {
                    current = current.Previous;                // take median node to the left most node
                }

                // The walk passes over equal values, so it stops on the first smaller value or at
                // the head. The IsNaN test inserts after a NaN node, because every comparison with
                // NaN is false and the node would otherwise fall through to AddFirst.
                if (node.Value > current.Value || double.IsNaN(current.Value))
                {                          // add after the list
                    sortedBuffer.AddAfter(current, node);
                }
                else
                {
                    // The walk reached the head holding a value no smaller than the node, so the
                    // node becomes the new minimum.
                    sortedBuffer.AddFirst(node);
                }

                ++median.leftNodeCount;
            }

            // rebalance to keep left and right length balanced
            if (median.leftNodeCount < median.rightNodeCount - 1)
            {
                // Example: with 1,3,4,5 and median 3 (left 1, right 2), inserting 6 appends it and
                // right becomes 3. Since 1 < 2, the median moves to 4, with left 2 and right 2.
                median.node = median.node.Next;
                ++median.leftNodeCount;
                --median.rightNodeCount;
            }
            else if (median.leftNodeCount > median.rightNodeCount)
            {
                median.node = median.node.Previous;
                --median.leftNodeCount;
                ++median.rightNodeCount;
            }
        }

        /// <summary>
        /// Decides which side the node leaves from before unlinking it, because the counts describe
        /// the list as it was. It then rebalances once, like the insert.
        /// </summary>
        static void RemoveElementFromFastMedianList(LinkedList<double> sortedBuffer,
                LinkedListNode<double> nodeToRemove, ref MedianNode median)
        {
            // Equal values can sit on both sides of the median, so comparing values cannot tell
            // the side. For a value equal to the median, node identity decides instead.
            if (nodeToRemove.Value == median.node.Value)
            {
                // Caller wants to get rid of the median. Assume left pointer
                if (nodeToRemove == median.node)
                {
                    // If we're crossing the median, assume left to satisfy property (1) 
                    if (median.node.Previous != null)
                    {
                        // The neighbour that becomes the median was counted on its own side, so
                        // that side shrinks by one. Example: with 1,2,3 and median 2, removing 2
                        // makes 1 the median with left 0 and right 1, the lower middle of 1,3.
                        median.node = median.node.Previous;
                        --median.leftNodeCount;
                    }
                    else if (median.node.Next != null)
                    {
                        // Taken only when the median is the head. With a single node, neither
                        // branch runs and both counts stay 0.
                        median.node = median.node.Next;
                        --median.rightNodeCount;
                    }
                }
                else
                {
                    //We're not removing the node pointed to by median.node. 
                    //Find out whether it is on the left or right
                    LinkedListNode<double> current = median.node;
                    
                    // We search in backward direction, assuming there is a higher probability the nodes 
                    // that we are removing from this period of signal have recently been added. 
                    while (current != nodeToRemove && current != null)
                    {
                        current = current.Previous;
                    }

                    // If the backward walk hit null, the node is not left of the median, so it is
                    // counted on the right.
                    if (current == nodeToRemove)
                    {
                        --median.leftNodeCount;
                    }
                    else
                    {
                        --median.rightNodeCount;
                    }
                }
            }
            else
            {
                // A value different from the median's has its side fixed by ordering alone.
                if (nodeToRemove.Value < median.node.Value)
                {
                    --median.leftNodeCount;
                }
                else
                {
                    --median.rightNodeCount;
                }

            }
            // Unlinked only after the counts are adjusted, so the side tests above still see the
            // node in place.
            sortedBuffer.Remove(nodeToRemove);

            // rebalance to keep left and right length balanced
            if (median.leftNodeCount < median.rightNodeCount - 1)
            {
                median.node = median.node.Next;
                ++median.leftNodeCount;
                --median.rightNodeCount;
            }
            else if (median.leftNodeCount > median.rightNodeCount)
            {
                median.node = median.node.Previous;
                --median.leftNodeCount;
                ++median.rightNodeCount;
            }
        }

        /// <summary>
        /// For an odd filterSize, results[i] receives the median of the filterSize samples centered
        /// on data[startIndex + i], for i up to numberOfPoints - 1. The first windowCenter outputs
        /// come from the growing warm-up window.
        /// </summary>
        public void ApplyFilter(double[] data, int startIndex, int numberOfPoints, int filterSize, double[] results)
        {
            elapsedTimeMs = 0;

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            // Keeps the warm-up reads data[startIndex] through data[startIndex + filterSize - 1]
            // in range. For example, with 10 samples and filterSize 5, startIndex may be at most
            // 5.
            if (startIndex > (data.Length - filterSize))
            {
                throw new InvalidDataException("FastMedianSliding() : startIndex or maxFilterSize parameters are too large for the data array.");
            }

            // Copy/Pasting the data as-is, no need to spend time on with the algorithm
            if (filterSize <= 1)
            {
                // This shortcut copies the whole array from index 0, ignoring startIndex and
                // numberOfPoints, so results must be at least data.Length long.
                data.CopyTo(results, 0);
                return;
            }

            // Only the filtering itself is timed. Calls that throw or take the copy shortcut leave
            // ElapsedTimeMs at 0.
            stopwatch.Reset();
            stopwatch.Start();
            OtdrPerformanceCounterCategory.Current.FastMedianSlidingBegin();

            // Initialization phase
            ringBuffer = new LinkedListNode<double>[filterSize];

            // A local list, separate from the sortedBuffer field, so this overload leaves the
            // variable-width state untouched.
            LinkedList<double> sortedBuffer = new LinkedList<double>();
            LinkedListNode<double> newNode = new LinkedListNode<double>(data[startIndex]);
            
            MedianNode medianNode = new MedianNode();
            medianNode.node = newNode;

            sortedBuffer.AddFirst(newNode);		// left element: a[k/2]
            ringBuffer[0] = newNode;

            // Warm-up: once windowCenter + 1 samples are in, each step writes the median of the
            // partial window. Example with filterSize 5: i = 2 writes results[0] from 3 samples, i
            // = 3 writes results[1] from 4 (the lower middle), and i = 4 writes results[2] from
            // all 5.
            int windowCenter = filterSize / 2;
	        for (int i = 1; i < filterSize; i++)
            {
                newNode = new LinkedListNode<double>(data[i + startIndex]);

		        InsertElementToFastMedianList(sortedBuffer, newNode, ref medianNode);

		        if (i >= windowCenter)
		        {
			        // The cast rounds each median to single precision, in this double[] overload
			        // as well.
			        results[i - windowCenter] = (float)medianNode.node.Value;
		        }

		        ringBuffer[i] = newNode;
	        }
	        // Slot 0 holds data[startIndex], the oldest sample, so it leaves first.
	        ringBufferIndex = 0;

	        // Sliding phase
            int newIndex = filterSize + startIndex;
	        // Begins by rewriting results[windowCenter] with the same full-window median the
	        // warm-up just stored. At step i the window is data[startIndex + i - windowCenter]
	        // through data[startIndex + i - windowCenter + filterSize - 1], and each pass swaps
	        // its oldest sample for data[newIndex].
	        for (int i = windowCenter; i < numberOfPoints; i++)
            {
		        results[i] = (float)medianNode.node.Value;

		        // The oldest node leaves before the new one enters, so the list never holds more
		        // than filterSize nodes.
		        RemoveElementFromFastMedianList(sortedBuffer, ringBuffer[ringBufferIndex], ref medianNode);

		        // Past the end of data nothing is inserted, so the window shrinks and the
		        // remaining medians cover fewer samples.
		        if (newIndex < data.Length)
		        {
			        newNode = new LinkedListNode<double>(data[newIndex]);
			        InsertElementToFastMedianList(sortedBuffer, newNode, ref medianNode);
			        ringBuffer[ringBufferIndex] = newNode;
		        }
                ringBufferIndex = (++ringBufferIndex) % filterSize;
                newIndex++;
	        }

            OtdrPerformanceCounterCategory.Current.FastMedianSlidingEnd();
            stopwatch.Stop();
            // Wall-clock milliseconds for this call only, since the stopwatch was reset above.
            elapsedTimeMs = stopwatch.ElapsedMilliseconds;
        }

        /// <summary>
        /// Same steps as the double[] overload, but the samples are float.
        /// </summary>
        public void ApplyFilter(float[] data, int startIndex, int numberOfPoints, int filterSize, double[] results)
        {
            elapsedTimeMs = 0;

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
                throw new InvalidDataException("FastMedianSliding() : startIndex or maxFilterSize parameters are too large for the data array.");
            }

            // Copy/Pasting the data as-is, no need to spend time on with the algorithm
            if (filterSize <= 1)
            {
                data.CopyTo(results, 0);
                return;
            }

            stopwatch.Reset();
            stopwatch.Start();
            OtdrPerformanceCounterCategory.Current.FastMedianSlidingBegin();

            // Initialization phase
            ringBuffer = new LinkedListNode<double>[filterSize];

            LinkedList<double> sortedBuffer = new LinkedList<double>();
            LinkedListNode<double> newNode = new LinkedListNode<double>(data[startIndex]);

            MedianNode medianNode = new MedianNode();
            medianNode.node = newNode;

            sortedBuffer.AddFirst(newNode);		// left element: a[k/2]
            ringBuffer[0] = newNode;

            int windowCenter = filterSize / 2;
            for (int i = 1; i < filterSize; i++)
            {
                newNode = new LinkedListNode<double>(data[i + startIndex]);

                InsertElementToFastMedianList(sortedBuffer, newNode, ref medianNode);

                if (i >= windowCenter)
                {
                    results[i - windowCenter] = (float)medianNode.node.Value;
                }

                ringBuffer[i] = newNode;
            }
            ringBufferIndex = 0;

            // Sliding phase
            int newIndex = filterSize + startIndex;
            for (int i = windowCenter; i < numberOfPoints; i++)
            {
                results[i] = (float)medianNode.node.Value;

                RemoveElementFromFastMedianList(sortedBuffer, ringBuffer[ringBufferIndex], ref medianNode);

                if (newIndex < data.Length)
                {
                    newNode = new LinkedListNode<double>(data[newIndex]);
                    InsertElementToFastMedianList(sortedBuffer, newNode, ref medianNode);
                    ringBuffer[ringBufferIndex] = newNode;
                }
                ringBufferIndex = (++ringBufferIndex) % filterSize;
                newIndex++;
            }
            OtdrPerformanceCounterCategory.Current.FastMedianSlidingEnd();
            stopwatch.Stop();
            elapsedTimeMs = stopwatch.ElapsedMilliseconds;
        }

        /// <summary>
        /// Same steps again, with both float samples and float results.
        /// </summary>
        public void ApplyFilter(float[] data, int startIndex, int numberOfPoints, int filterSize, float[] results)
        {
            elapsedTimeMs = 0;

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
                throw new InvalidDataException("FastMedianSliding() : startIndex or maxFilterSize parameters are too large for the data array.");
            }

            // Copy/Pasting the data as-is, no need to spend time on with the algorithm
            if (filterSize <= 1)
            {
                data.CopyTo(results, 0);
                return;
            }
            
            stopwatch.Reset();
            stopwatch.Start();
            OtdrPerformanceCounterCategory.Current.FastMedianSlidingBegin();

            // Initialization phase
            ringBuffer = new LinkedListNode<double>[filterSize];

            LinkedList<double> sortedBuffer = new LinkedList<double>();
            LinkedListNode<double> newNode = new LinkedListNode<double>(data[startIndex]);

            MedianNode medianNode = new MedianNode();
            medianNode.node = newNode;

            sortedBuffer.AddFirst(newNode);     // left element: a[k/2]
            ringBuffer[0] = newNode;

            int windowCenter = filterSize / 2;
            for (int i = 1; i < filterSize; i++)
            {
                newNode = new LinkedListNode<double>(data[i + startIndex]);

                InsertElementToFastMedianList(sortedBuffer, newNode, ref medianNode);

                if (i >= windowCenter)
                {
                    results[i - windowCenter] = (float)medianNode.node.Value;
                }

                ringBuffer[i] = newNode;
            }
            ringBufferIndex = 0;

            // Sliding phase
            int newIndex = filterSize + startIndex;
            for (int i = windowCenter; i < numberOfPoints; i++)
            {
                results[i] = (float)medianNode.node.Value;

                RemoveElementFromFastMedianList(sortedBuffer, ringBuffer[ringBufferIndex], ref medianNode);
                if (newIndex < data.Length)
                {
                    newNode = new LinkedListNode<double>(data[newIndex]);
                    InsertElementToFastMedianList(sortedBuffer, newNode, ref medianNode);
                    ringBuffer[ringBufferIndex] = newNode;
                }
                ringBufferIndex = (++ringBufferIndex) % filterSize;
                newIndex++;
            }
            OtdrPerformanceCounterCategory.Current.FastMedianSlidingEnd();
            stopwatch.Stop();
            elapsedTimeMs = stopwatch.ElapsedMilliseconds;
        }

        /// <summary>
        /// Slides a maxFilterSize window exactly like ApplyFilter, but for each output i it takes
        /// the median of only the size[i] samples that NodeIsInCentralZone selects with offset[i].
        /// A size[i] of 0 or less passes the raw sample through. It does not use the stopwatch, so
        /// ElapsedTimeMs still holds the last ApplyFilter timing.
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
                throw new InvalidDataException("ApplyVariableWidthFilter() : startIndex or maxFilterSize parameters are too large for the data array.");
            }

            // Copy/Pasting the data as-is, no need to spend time on with the algorithm
            if (maxFilterSize <= 1)
            {
                data.CopyTo(results, 0);
                return;
            }

            OtdrPerformanceCounterCategory.Current.FastMedianSlidingBegin();

            // Initialization phase
            ringBuffer = new LinkedListNode<double>[maxFilterSize];
            // Kept in fields, not locals, because GetMedian and NodeIsInCentralZone read the list,
            // the median and the ring.
            sortedBuffer = new LinkedList<double>();

            LinkedListNode<double> newNode = new LinkedListNode<double>(data[startIndex]);

            median = new MedianNode();
            median.node = newNode;

            sortedBuffer.AddFirst(newNode);       // left element: a[k/2]
            ringBuffer[0] = newNode;

            // The first (maxFilterSize - 1) / 2 outputs keep these partial-window medians and
            // never consult size or offset.
            int windowCenter = maxFilterSize / 2;
            for (int i = 1; i < maxFilterSize; i++)
            {
                newNode = new LinkedListNode<double>(data[i + startIndex]);

                InsertElementToFastMedianList(sortedBuffer, newNode, ref median);

                if (i >= windowCenter)
                {
                    results[i - windowCenter] = (float)median.node.Value;
                }
                ringBuffer[i] = newNode;
            }
            ringBufferIndex = 0;

            // The sliding loop below starts at (maxFilterSize - 1) / 2, not maxFilterSize / 2. The
            // two agree for odd sizes, but maxFilterSize 4 gives 1 instead of 2, so the warm-up
            // value in results[1] is overwritten. The starting index equals the ring position of
            // data[startIndex + i].
            int newIndex = maxFilterSize + startIndex;

            // Sliding phase
            for(int i = (maxFilterSize - 1) / 2; i < numberOfPoints; ++i)
            {
                if (size[i] > 0)
                {
                    // Called before the removal below, so ringBufferIndex still points at the
                    // oldest sample, which NodeIsInCentralZone counts as position 0.
                    results[i] = GetMedian(size[i], maxFilterSize, offset[i]);
                }
                else
                {
                    // A non-positive size means no filtering at this point.
                    results[i] = data[i + startIndex];
                }

                RemoveElementFromFastMedianList(sortedBuffer, ringBuffer[ringBufferIndex], ref median);

                if (newIndex < data.Length)
                {
                    newNode = new LinkedListNode<double>(data[newIndex]);
                    InsertElementToFastMedianList(sortedBuffer, newNode, ref median);
                    ringBuffer[ringBufferIndex] = newNode;
                }
                ringBufferIndex = (++ringBufferIndex) % maxFilterSize;
                newIndex++;
            }

            OtdrPerformanceCounterCategory.Current.FastMedianSlidingEnd();
        }

        /// <summary>
        /// Finds the smallest-valued node inside the selected zone, then walks up the sorted list
        /// counting zone nodes until it reaches the ceil(size / 2)-th one. Each zone test scans the
        /// whole ring, so one call costs about the list length times maxFilterSize.
        /// </summary>
        private float GetMedian(int size, int maxFilterSize, int windowOffset)
        {
            // A full-width request is answered by the tracked median with no scanning.
            if (size == maxFilterSize) 
            {
                return (float) median.node.Value;
            }

            LinkedListNode<double> current = median.node;
            LinkedListNode<double> medianNode = null;
            // Walks all the way to the head, overwriting medianNode at each hit, so it ends on the
            // leftmost zone node at or below the median.
            while (current != null) 
            {
                if (this.NodeIsInCentralZone(current, size, windowOffset)) 
                {
                    medianNode = current;
                }

                current = current.Previous;
            }

            // No zone node lies at or left of the median, so the first zone node to its right is
            // the smallest one.
            if (medianNode == null) 
            {
                current = this.median.node.Next;
                while (current != null) 
                {
                    if (NodeIsInCentralZone(current, size, windowOffset)) 
                    {
                        if (medianNode != null) 
                        {
                            break;
                        }
                        medianNode = current;
                        break;
                    }
                    current = current.Next;
                }
            }

            // The ceil(size / 2)-th zone node is the true median for an odd size and the lower
            // middle for an even one. Size 3 gives 2, size 4 gives 2, and size 5 gives 3.
            var medianIndex = (int) Math.Ceiling(size / 2f);
            int nodeIndex = 0;
            current = medianNode;
            while (current != null) 
            {
                if (NodeIsInCentralZone(current, size, windowOffset)) 
                {
                    ++nodeIndex;
                    if (nodeIndex == medianIndex) 
                    {
                        return (float)current.Value;
                    }
                }

                current = current.Next;
            }

            // Reached when fewer than medianIndex zone nodes exist, for example when the offset
            // pushes part of the band outside ring positions 0 to maxFilterSize - 1. It then falls
            // back to the full-window median.
            return (float)median.node.Value;
        }

        /// <summary>
        /// Finds the node's age position i, counting from the oldest slot at ringBufferIndex. It
        /// then tests whether i lies in a size-wide band centered on position floor((length - 1) /
        /// 2) and shifted by windowOffset.
        /// </summary>
        private bool NodeIsInCentralZone(LinkedListNode<double> currentNode, int size, int windowOffset)
        {
            // Example with a ring of length 9 and size 3: offset 0 gives band 3..5 around position
            // 4, offset 2 gives 5..7, and size 4 gives 2..5.
            int medianStart = (int) Math.Floor((ringBuffer.Length - 1) / 2f) - (int) Math.Floor(size / 2f) + windowOffset;
            int medianEnd = medianStart + size - 1;

            for (int i = 0; i < ringBuffer.Length; i++)
            {
                int circularBufferIndex = (i + ringBufferIndex) % ringBuffer.Length;

                if (ringBuffer[circularBufferIndex] == currentNode) 
                {
                    return i >= medianStart && i <= medianEnd;
                }
            }

            // A node not found in the ring is never in the zone.
            return false;
        }
    }
}
