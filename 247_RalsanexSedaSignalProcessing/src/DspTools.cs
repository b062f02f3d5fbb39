using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Seda;
using System.Runtime.CompilerServices;

namespace Ralsanex.Seda.SignalProcessing
{
    /// <summary>
    /// This is a library of mathematical functions that can be useful for signal processing applications
    /// </summary>
    public static class DspTools
    {
        /// <summary>
        /// Decay applied to running sums in the sliding filters so rounding drift fades out. It
        /// must stay just below 1.
        /// </summary>
        private const double ForgetFactor = 0.9999999999;
        /// <summary>
        /// Loops poll the shared cancellation token once every this many iterations, to keep the
        /// polling cost low.
        /// </summary>
        private const int CheckCancelIterationCount = 1000;

        /// <summary>
        /// Find the minimum value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the minimum value</returns>
        [CLSCompliant(false)]
        public static ushort Min(ushort[] data)
        {
            return Min(data, 0, data.Length);
        }

        /// <summary>
        /// Find the minimum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="endIndex">the end index</param>
        /// <returns>the minimum value</returns>
        [CLSCompliant(false)]
        public static ushort Min(ushort[] data, int startIndex, int endIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var min = data[startIndex];

            for (int i = startIndex; i < endIndex; i++)
            {
                if (min > data[i])
                    min = data[i];
            }

            return min;
        }

        /// <summary>
        /// Computes the max of the absolute of a subset of an array. Return the max of the startValue, stopValue and inner values
        /// </summary>
        /// <param name="data">Array of values</param>
        /// <param name="startIndex">inclusive index</param>
        /// <param name="stopIndex">exclusive index</param>
        /// <returns>the max of the absolute of a subset of an array.</returns>
        public static double MaxAbs(double[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = Math.Abs(data[startIndex]);

            // Guards startIndex + 1 against int overflow. The value at startIndex is read first,
            // so an empty range returns data[startIndex].
            if (startIndex < int.MaxValue)
            {
                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (max < Math.Abs(data[i]))
                        max = Math.Abs(data[i]);
                }
            }

            return max;
        }

        /// <summary>
        /// Computes the max of the absolute of a subset of an array. Return the max of the startValue, stopValue and inner values
        /// </summary>
        /// <param name="data">Array of values</param>
        /// <param name="startIndex">inclusive index</param>
        /// <param name="stopIndex">exclusive index</param>
        /// <returns>the max of the absolute of a subset of an array.</returns>
        public static float MaxAbs(float[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = Math.Abs(data[startIndex]);

            if (startIndex < int.MaxValue)
            {
                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (max < Math.Abs(data[i]))
                        max = Math.Abs(data[i]);
                }
            }

            return max;
        }

        /// <summary>
        /// Computes the index of the greatest absolute value of a subset of an array ([startIndex, stopIndex[)
        /// </summary>
        /// <param name="data">Array of values</param>
        /// <param name="startIndex">inclusive index</param>
        /// <param name="stopIndex">exclusive index</param>
        /// <returns>The index of the max of the absolute of a subset of an array.</returns>
        public static int MaxAbsIndex(double[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = Math.Abs(data[startIndex]);
            var maxIdx = startIndex;

            // stopIndex is clamped to the array length, so a stop index past the end is accepted.
            stopIndex = Math.Min(stopIndex, data.Length);

            for (int i = startIndex + 1; i < stopIndex; i++)
            {
                if (Math.Abs(data[i]) > max)
                {
                    max = Math.Abs(data[i]);
                    maxIdx = i;
                }
            }

            return maxIdx;
        }

        /// <summary>
        /// Computes the index of the greatest absolute value of a subset of an array ([startIndex, stopIndex[)
        /// </summary>
        /// <param name="data">Array of values</param>
        /// <param name="startIndex">inclusive index</param>
        /// <param name="stopIndex">exclusive index</param>
        /// <returns>The index of the max of the absolute of a subset of an array.</returns>
        public static int MaxAbsIndex(float[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = Math.Abs(data[startIndex]);
            var maxIdx = startIndex;

            stopIndex = Math.Min(stopIndex, data.Length);

            for (int i = startIndex + 1; i < stopIndex; i++)
            {
                if (Math.Abs(data[i]) > max)
                {
                    max = Math.Abs(data[i]);
                    maxIdx = i;
                }
            }

            return maxIdx;
        }

        /// <summary>
        /// Find the maximum value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the maximum value</returns>
        [CLSCompliant(false)]
        public static ushort Max(ushort[] data)
        {
            return Max(data, 0, data.Length);
        }

        /// <summary>
        /// Find the maximum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="endIndex">the end index</param>
        /// <returns>the maximum value</returns>
        [CLSCompliant(false)]
        public static ushort Max(ushort[] data, int startIndex, int endIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = data[startIndex];

            for (int i = startIndex; i < endIndex; i++)
            {
                if (max < data[i])
                    max = data[i];
            }

            return max;
        }

        /// <summary>
        /// Find the maximum value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the maximum value</returns>
        /// <remarks>If array contains NaN, it returns the first number</remarks>
        public static double Max(double[] data)
        {
            return Max(data, 0, data.Length);
        }

        /// <summary>
        /// Find the maximum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the maximum value</returns>
        public static double Max(double[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = data[startIndex];

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    // '|| IsNaN(max)' replaces a NaN held in max with the next value, so leading
                    // NaNs are skipped.
                    if (max < data[i] || double.IsNaN(max))
                        max = data[i];
                }
            }

            return max;
        }

        /// <summary>
        /// Find the maximum value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the maximum value</returns>
        /// <remarks>If array contains NaN, it returns the greatest value</remarks>
        public static float Max(float[] data)
        {
            return Max(data, 0, data.Length);
        }

        /// <summary>
        /// Find the maximum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the maximum value</returns>
        public static float Max(float[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            
            var max = data[startIndex];

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    // Math.Max propagates NaN, so unlike the double overload a NaN here makes the
                    // result NaN.
                    max = Math.Max(max, data[i]);
                }
            }

            return max;
        }


        /// <summary>
        /// Find the maximum value of a subset of an array ([start_index, end_index[) and it's index
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <param name="maxIdx">the maximum value index</param>
        /// <returns>the maximum value</returns>
        public static float Max(float[] data, int startIndex, int stopIndex, out int maxIdx)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = data[startIndex];
            maxIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (data[i] > max)
                    {
                        max = data[i];
                        maxIdx = i;
                    }
                }
            }

            return max;
        }

        /// <summary>
        /// Find the maximum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the maximum value</returns>
        public static int Max(int[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            int max = data[startIndex];

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (max < data[i] || double.IsNaN(max))
                        max = data[i];
                }
            }

            return max;
        }

        /// <summary>
        /// Find the maximum value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the maximum value</returns>
        public static int Max(int[] data)
        {
            return Max(data, 0, data.Length);
        }

        /// <summary>
        /// Find the maximum value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the maximum value</returns>
        [CLSCompliant(false)]
        public static uint Max(uint[] data)
        {
            return Max(data, 0, data.Length);
        }

        /// <summary>
        /// Find the maximum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="endIndex">the end index</param>
        /// <returns>the maximum value</returns>
        [CLSCompliant(false)]
        public static uint Max(uint[] data, int startIndex, int endIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = data[startIndex];

            for (int i = startIndex; i < endIndex; i++)
            {
                if (max < data[i])
                    max = data[i];
            }

            return max;
        }

        /// <summary>
        /// Return the max of two doubles
        /// </summary>
        /// <param name="a">first double</param>
        /// <param name="b">second double</param>
        /// <returns>the max between a and b</returns>
        /// <remarks>If a or b is NaN, it returns the other value</remarks>
        public static double Max(double a, double b)
        {
            // Math.Max returns NaN if either argument is NaN. The branch below returns the other
            // argument instead.
            var res = Math.Max(a, b);

            if (double.IsNaN(res))
            {
                if (double.IsNaN(a))
                {
                    res = b;
                }
                else
                {
                    res = a;
                }
            }

            return res;
        }

        /// <summary>
        /// Find the index of the maximum value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the index of the maximum value</returns>
        public static int MaxIndex(double[] data)
        {
            return MaxIndex(data, 0, data.Length);
        }

        /// <summary>
        /// Find the index of the maximum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the index of the max value</returns>
        public static int MaxIndex(double[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = data[startIndex];
            var maxIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (data[i] > max || double.IsNaN(max))
                    {
                        max = data[i];
                        maxIdx = i;
                    }
                }
            }

            return maxIdx;
        }

        /// <summary>
        /// Find the index of the maximum value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the index of the maximum value</returns>
        public static int MaxIndex(float[] data)
        {
            return MaxIndex(data, 0, data.Length);
        }

        /// <summary>
        /// Find the index of the maximum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the index of the max value</returns>
        public static int MaxIndex(float[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            double max = data[startIndex];
            var maxIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (data[i] > max)
                    {
                        max = data[i];
                        maxIdx = i;
                    }
                }
            }

            return maxIdx;
        }

        /// <summary>
        /// Find the index of the maximum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the index of the max value</returns>
        public static int MaxIndex(int[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            int max = data[startIndex];
            var maxIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (data[i] > max)
                    {
                        max = data[i];
                        maxIdx = i;
                    }
                }
            }


            return maxIdx;
        }

        /// <summary>
        /// Find the index of the maximum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the index of the max value</returns>
        [CLSCompliant(false)]
        public static int MaxIndex(ushort[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            ushort max = data[startIndex];
            var maxIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (data[i] > max)
                    {
                        max = data[i];
                        maxIdx = i;
                    }
                }
            }

            return maxIdx;
        }

        /// <summary>
        /// Find the maximum value of a subset of an array ([start_index, end_index[) after removing a slope
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <param name="slope">slope to remove</param>
        /// <returns>the maximum value</returns>
        public static float MaxSlopeRemoved(float[] data, int startIndex, int stopIndex, float slope)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = data[startIndex];

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    // The slope is removed relative to startIndex, so data[startIndex] is compared
                    // uncorrected.
                    var curSlopeRemovedValue = data[i] - slope * (i - startIndex);
                    if (max < curSlopeRemovedValue || double.IsNaN(max))
                        max = curSlopeRemovedValue;
                }
            }


            return max;
        }

        /// <summary>
        /// Find the index of the maximum value of a subset of an array ([start_index, end_index[)  after removing a slope
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <param name="slope">slope to remove</param>
        /// <returns>the index of the max value</returns>
        public static int MaxIndexSlopeRemoved(float[] data, int startIndex, int stopIndex, float slope)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = data[startIndex];
            var maxIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    var curSlopeRemovedValue = data[i] - slope * (i - startIndex);

                    if (max < curSlopeRemovedValue || double.IsNaN(max))
                    {
                        max = curSlopeRemovedValue;
                        maxIdx = i;
                    }
                }
            }


            return maxIdx;
        }

        /// <summary>
        /// Find the index of the maximum value of a subset of an array ([start_index, end_index[)  after removing a first order equation
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <param name="lsa">first order equation to remove</param>
        /// <returns>the index of the max value</returns>
        public static int MaxIndexSlopeRemoved(float[] data, int startIndex, int stopIndex, Lsa lsa)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // The fit is evaluated at the index shifted by lsa.RefIndexForStartPoint, and the
            // start point gets the same correction as the others.
            float fit = (float)lsa.ValueFit(startIndex - lsa.RefIndexForStartPoint);
            var max = data[startIndex] - fit;
            
            var maxIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    fit = (float)lsa.ValueFit(i - lsa.RefIndexForStartPoint);
                    var curSlopeRemovedValue = data[i] - fit;

                    if (max < curSlopeRemovedValue || double.IsNaN(max))
                    {
                        max = curSlopeRemovedValue;
                        maxIdx = i;
                    }
                }
            }


            return maxIdx;
        }

        /// <summary>
        /// Find the minimum value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the minimum value</returns>
        public static double Min(double[] data)
        {
            return Min(data, 0, data.Length);
        }

        /// <summary>
        /// Find the minimum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the minimum value</returns>
        public static double Min(double[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var min = data[startIndex];

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (min > data[i] || double.IsNaN(min))
                        min = data[i];
                }
            }

            return min;
        }

        /// <summary>
        /// Find the minimum value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the minimum value</returns>
        public static float Min(float[] data)
        {
            return Min(data, 0, data.Length);
        }


        /// <summary>
        /// Find the minimum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the minimum value</returns>
        public static float Min(float[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var min = data[startIndex];

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    min = Math.Min(min, data[i]);
                }
            }

            return min;
        }

        /// <summary>
        /// Return the min of two doubles
        /// </summary>
        /// <param name="a">first double</param>
        /// <param name="b">second double</param>
        /// <returns>the min between a and b</returns>
        /// <remarks>If a or b is NaN, it returns the other value</remarks>
        public static double Min(double a, double b)
        {
            // Math.Min returns NaN if either argument is NaN. The branch below returns the other
            // argument instead.
            var res = Math.Min(a, b);

            if (double.IsNaN(res))
            {
                if (double.IsNaN(a))
                {
                    res = b;
                }
                else
                {
                    res = a;
                }
            }

            return res;
        }

        /// <summary>
        /// Find the index of the minimum value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the index of the minimum value</returns>
        public static int MinIndex(float[] data)
        {
            return MinIndex(data, 0, data.Length);
        }

        /// <summary>
        /// Find the index of the minimum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the index of the min value</returns>
        public static int MinIndex(double[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            double min = data[startIndex];
            var minIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (data[i] < min)
                    {
                        min = data[i];
                        minIdx = i;
                    }
                }
            }


            return minIdx;
        }

        /// <summary>
        /// Find the index of the minimum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the index of the min value</returns>
        public static int MinIndex(float[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            double min = data[startIndex];
            var minIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (data[i] < min)
                    {
                        min = data[i];
                        minIdx = i;
                    }
                }
            }


            return minIdx;
        }

        /// <summary>
        /// Find the index of the minimum value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the index of the min value</returns>
        [CLSCompliant(false)]
        public static int MinIndex(ushort[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            ushort min = data[startIndex];
            var minIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (data[i] < min)
                    {
                        min = data[i];
                        minIdx = i;
                    }
                }
            }


            return minIdx;
        }

        /// <summary>
        /// Find the minimum value of a subset of an array ([start_index, end_index[) after removing a slope
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <param name="slope">slope to remove</param>
        /// <returns>the minimum value</returns>
        public static float MinSlopeRemoved(float[] data, int startIndex, int stopIndex, float slope)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var min = data[startIndex];

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    var curSlopeRemovedValue = data[i] - slope * (i - startIndex);
                    if (min > curSlopeRemovedValue || double.IsNaN(min))
                        min = curSlopeRemovedValue;
                }
            }


            return min;
        }

        /// <summary>
        /// Find the index of the minimum value of a subset of an array ([start_index, end_index[)  after removing a slope
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <param name="slope">slope to remove</param>
        /// <returns>the index of the min value</returns>
        public static int MinIndexSlopeRemoved(float[] data, int startIndex, int stopIndex, float slope)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var min = data[startIndex];
            var minIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    var curSlopeRemovedValue = data[i] - slope * (i - startIndex);

                    if (min > curSlopeRemovedValue || double.IsNaN(min))
                    {
                        min = curSlopeRemovedValue;
                        minIdx = i;
                    }
                }
            }


            return minIdx;
        }
        
        /// <summary>
        /// Find the index of the minimum value of a subset of an array ([start_index, end_index[)  after removing a first order equation
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <param name="lsa">first order equation to remove</param>
        /// <returns>the index of the min value</returns>
        public static int MinIndexSlopeRemoved(float[] data, int startIndex, int stopIndex, Lsa lsa)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            float fit = (float)lsa.ValueFit(startIndex - lsa.RefIndexForStartPoint);
            var min = data[startIndex] - fit;

            var minIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    fit = (float)lsa.ValueFit(i - lsa.RefIndexForStartPoint);
                    var curSlopeRemovedValue = data[i] - fit;

                    if (min > curSlopeRemovedValue || double.IsNaN(min))
                    {
                        min = curSlopeRemovedValue;
                        minIdx = i;
                    }
                }
            }


            return minIdx;
        }

        /// <summary>
        /// Return the delta range of the concerned ramp. Get the max range and minus the min range
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <param name="slope">slope to remove</param>
        /// <returns>the delta range</returns>
        public static float DeltaSlopeRemoved(float[] data, int startIndex, int stopIndex, float slope)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var max = data[startIndex];
            var min = data[startIndex];

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    var curSlopeRemovedValue = data[i] - slope * (i - startIndex);

                    if (max < curSlopeRemovedValue || double.IsNaN(max))
                        max = curSlopeRemovedValue;

                    if (min > curSlopeRemovedValue || double.IsNaN(min))
                        min = curSlopeRemovedValue;
                }
            }


            return max - min;
        }


        /// <summary>
        /// Find the index of the nearest value to a given value in a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="target">the value</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the index of the nearest value</returns>
        public static int NearestIndex(double[] data,
                                      double target,
                                      int startIndex,
                                      int stopIndex
                                        )
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var minDiff = Math.Abs(data[startIndex] - target);
            var minIdx = startIndex;

            if (startIndex < int.MaxValue)
            {
                stopIndex = Math.Min(stopIndex, data.Length);

                for (int i = startIndex + 1; i < stopIndex; i++)
                {
                    if (Math.Abs(data[i] - target) < minDiff || double.IsNaN(minDiff))
                    {
                        minDiff = Math.Abs(data[i] - target);
                        minIdx = i;
                    }
                }
            }


            return minIdx;
        }

        /// <summary>
        /// Find the index of the value in the data array the closest to the target value
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="target">the value</param>
        /// <returns>the index of the value the closest to the target value</returns>
        public static int NearestIndex(double[] data,
                                      double target
                                        )
        {
            return NearestIndex(data, target, 0, data.Length);
        }

        /// <summary>
        /// Find the mean (average) value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the mean (average) value</returns>
        public static float Mean(float[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            double sum = (double)0;

            stopIndex = Math.Min(stopIndex, data.Length);

            for (int i = startIndex; i < stopIndex; i++)
            {
                sum += data[i];
            }

            // Math.Max(1, …) makes an empty range return 0 instead of NaN.
            return (float)(sum / Math.Max(1, stopIndex - startIndex));
        }

        /// <summary>
        /// Find the mean (average) value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the mean (average) value</returns>
        public static double Mean(double[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            double sum = (double) 0;

            stopIndex = Math.Min(stopIndex, data.Length);

            for (int i = startIndex; i < stopIndex; i++)
            {
                sum += data[i];
            }

            return sum / Math.Max(1, stopIndex - startIndex);
        }

        /// <summary>
        /// Find the mean (average) value of a subset of an array ([start_index, end_index[), ignoring NaN values
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the mean (average) value</returns>
        public static double MeanWithNaNCare(double[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            double sum = (double)0;

            int nbValues = 0;

            stopIndex = Math.Min(stopIndex, data.Length);

            for (int i = startIndex; i < stopIndex; i++)
            {
                if (!Double.IsNaN(data[i]))
                {
                    sum += data[i];
                    nbValues++;
                }
            }

            // If every value is NaN, the result is 0.
            return sum / Math.Max(1, nbValues);
        }

        /// <summary>
        /// Find the mean (average) value of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the mean (average) value</returns>
        [CLSCompliant(false)]
        public static double Mean(ushort[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // Sum in uint: ushort values cannot overflow it for ranges up to 65537 points.
            uint sum = (uint)0;

            stopIndex = Math.Min(stopIndex, data.Length);

            for (int i = startIndex; i < stopIndex; i++)
            {
                sum += data[i];
            }

            return (double)sum / Math.Max(1, stopIndex - startIndex);
        }

        /// <summary>
        /// Find the mean (average) value of an array, using numberOfPoints elements
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="numberOfPoints">the number of values used for the computation</param>
        /// <returns>the mean (average) value</returns>
        public static double Mean(double[] data, int numberOfPoints)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var sum = (double)0;

            for (int i = 0; i < numberOfPoints; i++)
            {
                sum += data[i];
            }

            return sum / numberOfPoints;
        }

        /// <summary>
        /// Find the mean (average) value of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the mean (average) value</returns>
        public static double Mean(double[] data)
        {
            return Mean(data, data.Length);
        }

        /// <summary>
        /// Find the mean (average) value of a positive integer array, using numberOfPoints elements
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="numberOfPoints">the number of values used for the computation</param>
        /// <returns>the mean (average) value</returns>
        public static double Mean(int[] data, int numberOfPoints)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var sum = (double)0;

            for (int i = 0; i < numberOfPoints; i++)
            {
                sum += data[i];
            }

            return sum / numberOfPoints;
        }

        /// <summary>
        /// Find the mean (average) value of a positive integer array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the mean (average) value</returns>
        public static double Mean(int[] data)
        {
            return Mean(data, data.Length);
        }

        /// <summary>
        /// Find the mean (average) value of an float array, using numberOfPoints elements
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="numberOfPoints">the number of values used for the computation</param>
        /// <returns>the mean (average) value</returns>
        public static float Mean(float[] data, int numberOfPoints)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var sum = (double)0;

            for (int i = 0; i < numberOfPoints; i++)
            {
                sum += data[i];
            }

            return (float)(sum / numberOfPoints);
        }

        /// <summary>
        /// Find the mean (average) value of an float array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the mean (average) value</returns>
        public static float Mean(float[] data)
        {
            return Mean(data, 0, data.Length);
        }

        /// <summary>
        /// Find the mean (average) value of a positive integer array, using numberOfPoints elements
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="numberOfPoints">the number of values used for the computation</param>
        /// <returns>the mean (average) value</returns>
        [CLSCompliant(false)]
        public static double Mean(ushort[] data, int numberOfPoints)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            uint sum = 0;

            for (int i = 0; i < numberOfPoints; i++)
            {
                sum += data[i];
            }

            return (double)sum / numberOfPoints;
        }

        /// <summary>
        /// Find the mean (average) value of a positive integer array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the mean (average) value</returns>
        [CLSCompliant(false)]
        public static double Mean(ushort[] data)
        {
            return Mean(data, data.Length);
        }

        /// <summary>
        /// Find the standard deviation of an array, using numberOfPoints elements
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="numberOfPoints">the number of values used for the computation</param>
        /// <returns>the standard deviation</returns>
        public static double StandardDeviation(float[] data, int numberOfPoints)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var sumSquare = (double)0;
            var sum = (double)0;

            for (int i = 0; i < numberOfPoints; i++)
            {
                double d = data[i];
                sumSquare += d * d;
                sum += d;
            }

            // One-pass sample variance: (Σx² - (Σx)²/n)/(n - 1). For example, [1, 2, 3] gives (14
            // - 12)/2 = 1. Abs absorbs tiny negative rounding; n = 1 gives 0/0.
            return Math.Sqrt(Math.Abs((sumSquare - sum * sum / numberOfPoints) / (numberOfPoints - 1)));
        }

        /// <summary>
        /// Find the standard deviation of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the standard deviation</returns>
        public static double StandardDeviation(float[] data)
        {
            return StandardDeviation(data, data.Length);
        }


        /// <summary>
        /// Find the standard deviation of an array, using numberOfPoints elements
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="numberOfPoints">the number of values used for the computation</param>
        /// <returns>the standard deviation</returns>
        public static double StandardDeviation(double[] data, int numberOfPoints)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            var sumSquare = (double)0;
            var sum = (double)0;

            for (int i = 0; i < numberOfPoints; i++)
            {
                var d = data[i];
                sumSquare += d * d;
                sum += d;
            }

            return Math.Sqrt(Math.Abs((sumSquare - sum * sum / numberOfPoints) / (numberOfPoints - 1)));
        }

        /// <summary>
        /// Find the standard deviation of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the standard deviation</returns>
        public static double StandardDeviation(double[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            double sumSquare = (double)0;
            double sum = (double)0;

            stopIndex = Math.Min(stopIndex, data.Length);

            for (int i = startIndex; i < stopIndex; i++)
            {
                var d = data[i];
                sumSquare += d * d;
                sum += d;
            }

            int numberOfPoints = stopIndex - startIndex;

            return Math.Sqrt(Math.Abs((sumSquare - sum * sum / numberOfPoints) / (numberOfPoints - 1)));
        }


        /// <summary>
        /// Find the standard deviation of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the standard deviation</returns>
        public static double StandardDeviation(float[] data, int startIndex, int stopIndex)
        {
            double min, max;
            return StandardDeviation(data, startIndex, stopIndex, out min, out max);
        }


        /// <summary>
        /// Find the standard deviation of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <param name="minValue">the min value</param>
        /// <param name="maxValue">the max value</param>
        /// <returns>the standard deviation</returns>
        public static double StandardDeviation(float[] data, int startIndex, int stopIndex, out double minValue, out double maxValue)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            double sumSquare = (double)0;
            double sum = (double)0;

            minValue = data[startIndex];
            maxValue = data[startIndex];

            stopIndex = Math.Min(stopIndex, data.Length);

            for (int i = startIndex; i < stopIndex; i++)
            {
                double curValue = data[i];
                sumSquare += curValue * curValue;
                sum += curValue;
                minValue = Math.Min(minValue, data[i]);
                maxValue = Math.Max(maxValue, data[i]);
            }

            int numberOfPoints = stopIndex - startIndex;

            return Math.Sqrt(Math.Abs((sumSquare - sum * sum / numberOfPoints) / (numberOfPoints - 1)));
        }

        /// <summary>
        /// Find the standard deviation of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the standard deviation</returns>
        public static double StandardDeviation(double[] data)
        {
            return StandardDeviation(data, data.Length);
        }

        /// <summary>
        /// Find the standard deviation of an array
        /// </summary>
        /// <param name="data">the array</param>
        /// <returns>the standard deviation</returns>
        [CLSCompliant(false)]
        public static double StandardDeviation(uint[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            return StandardDeviation(data, 0, data.Length);
        }

        /// <summary>
        /// Find the standard deviation of a subset of an array ([start_index, end_index[)
        /// </summary>
        /// <param name="data">the array</param>
        /// <param name="startIndex">the start index</param>
        /// <param name="stopIndex">the end index</param>
        /// <returns>the standard deviation</returns>
        [CLSCompliant(false)]
        public static double StandardDeviation(uint[] data, int startIndex, int stopIndex)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            double sumSquare = (double)0;
            double sum = (double)0;

            stopIndex = Math.Min(stopIndex, data.Length);

            for (int i = startIndex; i < stopIndex; i++)
            {
                double curValue = data[i];
                sumSquare += curValue * curValue;
                sum += curValue;
            }

            int numberOfPoints = stopIndex - startIndex;

            return Math.Sqrt(Math.Abs((sumSquare - sum * sum / numberOfPoints) / (numberOfPoints - 1)));
        }


        /// <summary>
        /// Compute the mean value of an input data vector after discarding the numberOfPoints firsts items
        /// </summary>
        /// <param name="data">The source vector</param>
        /// <param name="startIndex">The start index</param>
        /// <param name="numberOfPoints">The number of points to compute</param>
        /// <param name="numberOfMeanPoints">The number of point to mean</param>
        /// <param name="results">The output buffer</param>
        public static void MeanSliding(double[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints, double[] results)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            double calculatedMean = 0;

            for (int i = 0; i < numberOfMeanPoints; i++)
            {
                // ForgetFactor, just under 1, makes the error accumulated by the running
                // add/subtract decay over time instead of growing. The result differs from an
                // exact mean by a negligible amount.
                calculatedMean = data[i + startIndex] + calculatedMean * ForgetFactor;
                results[i] = calculatedMean / (double)numberOfMeanPoints;
            }


            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                calculatedMean -= data[i - numberOfMeanPoints + startIndex];
                calculatedMean = data[i + startIndex] + calculatedMean * ForgetFactor;
                results[i] = calculatedMean / (double)numberOfMeanPoints;
            }
        }

        /// <summary>
        /// Compute the mean value of an input data vector after discarding the numberOfPoints firsts items
        /// </summary>
        /// <param name="data">The source vector</param>
        /// <param name="startIndex">The start index</param>
        /// <param name="numberOfPoints">The number of points to compute</param>
        /// <param name="numberOfMeanPoints">The number of point to mean</param>
        /// <param name="results">The output buffer</param>
        public static void MeanSlidingWithNaNCare(double[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints, double[] results)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            double calculatedMean = 0;


            for (int i = 0; i < numberOfMeanPoints; i++)
            {
                if (!Double.IsNaN(data[i + startIndex]))
                {
                    calculatedMean = data[i + startIndex] + calculatedMean * ForgetFactor;
                    results[i] = calculatedMean / (double)numberOfMeanPoints;
                }
                else
                {
                    results[i] = Double.NaN;
                }
            }


            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                if (!Double.IsNaN(data[i - numberOfMeanPoints + startIndex]))
                {
                    calculatedMean -= data[i - numberOfMeanPoints + startIndex];
                }
                if (!Double.IsNaN(data[i + startIndex]))
                {
                    calculatedMean = data[i + startIndex] + calculatedMean * ForgetFactor;
                    results[i] = calculatedMean / (double)numberOfMeanPoints;
                }
                else
                {
                    results[i] = Double.NaN;
                }
            }
        }

        /// <summary>
        /// Compute the mean value of an input data vector after discarding the numberOfPoints firsts items
        /// </summary>
        /// <param name="data">The source vector</param>
        /// <param name="startIndex">The start index</param>
        /// <param name="numberOfPoints">The number of points to compute</param>
        /// <param name="numberOfMeanPoints">The number of point to mean</param>
        /// <param name="results">The output buffer</param>
        public static void MeanSliding(float[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints, float[] results)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            double calculatedMean = 0;

            for (int i = 0; i < Math.Min(numberOfMeanPoints, numberOfPoints); i++)
            {
                calculatedMean = data[i + startIndex] + calculatedMean * ForgetFactor;
                // During warm-up, the float version divides by the number of samples seen so far
                // (i + 1), giving true partial means. The double overloads divide by the full
                // window instead.
                results[i] = (float)(calculatedMean / (double)(i+1));
            }


            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                calculatedMean -= data[i - numberOfMeanPoints + startIndex];
                calculatedMean = data[i + startIndex] + calculatedMean * ForgetFactor;
                results[i] = (float)(calculatedMean / (double)numberOfMeanPoints);

            }
        }

        /// <summary>
        /// Compute the mean value of an input data vector after discarding the numberOfPoints firsts items
        /// </summary>
        /// <param name="data">The source vector</param>
        /// <param name="startIndex">The start index</param>
        /// <param name="numberOfPoints">The number of points to compute</param>
        /// <param name="numberOfMeanPoints">The number of point to mean</param>
        /// <param name="results">The output buffer</param>
        [CLSCompliant(false)]
        public static void MeanSliding(ushort[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints, double[] results)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            // The uint running sum cannot go below zero: the subtracted sample was added earlier.
            // It fits for windows of up to 65537 ushort samples.
            uint calculatedMean = 0;

            for (int i = 0; i < numberOfMeanPoints; i++)
            {
                calculatedMean = data[i + startIndex] + calculatedMean;
                results[i] = (double)calculatedMean / (double)numberOfMeanPoints;
            }


            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                calculatedMean -= data[i - numberOfMeanPoints + startIndex];
                calculatedMean = data[i + startIndex] + calculatedMean;
                results[i] = (double)calculatedMean / (double)numberOfMeanPoints;
            }
        }

        /// <summary>
        /// Compute the mean value of an input data vector after discarding the numberOfPoints firsts items
        /// </summary>
        /// <param name="data">The source vector</param>
        /// <param name="startIndex">The start index</param>
        /// <param name="numberOfPoints">The number of points to compute</param>
        /// <param name="numberOfMeanPoints">The number of point to mean</param>
        /// <param name="results">The output buffer</param>
        [CLSCompliant(false)]
        public static void MeanSliding(ushort[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints, float[] results)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            uint calculatedMean = 0;

            for (int i = 0; i < numberOfMeanPoints; i++)
            {
                calculatedMean = data[i + startIndex] + calculatedMean;
                results[i] = (float)((double)calculatedMean / (double)numberOfMeanPoints);
            }


            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                calculatedMean -= data[i - numberOfMeanPoints + startIndex];
                calculatedMean = data[i + startIndex] + calculatedMean;
                results[i] = (float)((double)calculatedMean / (double)numberOfMeanPoints);
            }
        }

        /// <summary>
        /// Compute the sliding sum of an input data vector after discarding the numberOfPoints first items
        /// </summary>
        /// <param name="data">The source vector</param>
        /// <param name="startIndex">The start index</param>
        /// <param name="numberOfPoints">The number of points to compute</param>
        /// <param name="numberOfMeanPoints">The number of point to mean</param>
        /// <param name="results">The output buffer</param>
        [CLSCompliant(false)]
        public static void MeanSliding(ushort[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints,int[] results)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            int calculatedMean = 0;

            for (int i = 0; i < numberOfMeanPoints; i++)
            {
                calculatedMean = data[i + startIndex] + calculatedMean;
                results[i] = calculatedMean;
            }


            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                calculatedMean -= data[i - numberOfMeanPoints + startIndex];
                calculatedMean = data[i + startIndex] + calculatedMean;
                results[i] = calculatedMean;
            }
        }

        /// <summary>
        /// Applies mean sliding filter to a vector representing DB otdr.
        /// </summary>
        /// <param name="data">The source vector</param>
        /// <param name="startIndex">The start index</param>
        /// <param name="numberOfPoints">The number of points to compute</param>
        /// <param name="numberOfMeanPoints">The number of point to mean</param>
        /// <param name="results">The output buffer</param>
        /// <param name="normalisationConstant">A constant used for normalisation.</param>
        [CLSCompliant(false)]
        public static void MeanSlidingDBOtdr(ushort[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints, float[] results, float normalisationConstant)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            uint calculatedMean = 0;
            float normFactor = numberOfMeanPoints * normalisationConstant;

            for (int i = 0; i < numberOfMeanPoints; i++)
            {
                calculatedMean = data[i + startIndex] + calculatedMean;
                results[i] = (float)calculatedMean / normFactor;
            }

            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                calculatedMean -= data[i - numberOfMeanPoints + startIndex];
                calculatedMean = data[i + startIndex] + calculatedMean;
                results[i] = (float)calculatedMean / normFactor;
            }
        }

        /// <summary>
        /// Applies mean sliding filter to a linear vector before db conversion.
        /// </summary>
        /// <param name="data">The source vector</param>
        /// <param name="startIndex">The start index</param>
        /// <param name="numberOfPoints">The number of points to compute</param>
        /// <param name="numberOfMeanPoints">The number of point to mean</param>
        /// <param name="results">The output buffer</param>
        /// <param name="lowBound">The value under which the conversion must't go.</param>
        /// <param name="normalizationFactor">A factor to apply in the mean before the conversion.</param>
        [CLSCompliant(false)]
        public static void MeanSlidingLinearToDb(float[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints,
            float[] results, float lowBound, float normalizationFactor)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            double calculatedMean = 0;

            for (int i = 0; i < numberOfMeanPoints; i++)
            {
                calculatedMean = data[i + startIndex] + calculatedMean;
                // The mean is scaled, then clamped to lowBound so Log10 never sees zero or a
                // negative value. The factor 5 gives half of 10·log10; for example, a mean of 100
                // gives 10.
                results[i] = (float)(5 * Math.Log10(Math.Max((double)(calculatedMean / numberOfMeanPoints * normalizationFactor),
                    (double)lowBound)));
            }

            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                calculatedMean -= data[i - numberOfMeanPoints + startIndex];
                calculatedMean = data[i + startIndex] + calculatedMean;
                results[i] = (float)(5 * Math.Log10(Math.Max((double)(calculatedMean / numberOfMeanPoints * normalizationFactor),
                    (double)lowBound)));
            }
        }

        /// <summary>
        /// Applies mean sliding filter to a linear vector before db conversion.
        /// </summary>
        /// <param name="data">The source vector</param>
        /// <param name="startIndex">The start index</param>
        /// <param name="numberOfPoints">The number of points to compute</param>
        /// <param name="numberOfMeanPoints">The number of point to mean</param>
        /// <param name="results">The output buffer</param>
        /// <param name="lowBound">The value under which the conversion must't go.</param>
        /// <param name="normalizationFactor">A factor to apply in the mean before the conversion.</param>
        [CLSCompliant(false)]
        public static void MeanSlidingLinearToDb(double[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints,
            double[] results, double lowBound, double normalizationFactor)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            double calculatedMean = 0;

            for (int i = 0; i < numberOfMeanPoints; i++)
            {
                calculatedMean = data[i + startIndex] + calculatedMean;
                results[i] = (5 * Math.Log10(Math.Max((double)(calculatedMean / numberOfMeanPoints * normalizationFactor),
                    (double)lowBound)));
            }

            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                calculatedMean -= data[i - numberOfMeanPoints + startIndex];
                calculatedMean = data[i + startIndex] + calculatedMean;
                results[i] = (5 * Math.Log10(Math.Max((double)(calculatedMean / numberOfMeanPoints * normalizationFactor),
                    (double)lowBound)));
            }
        }

        /// <summary>
        /// Compute the mean value of data with a centered window
        /// x |
        /// | x | 
        ///     x |
        /// result[0] = (data[1] + data[0] + data[1]) / 3
        /// result[1] = (data[0] + data[1] + data[2]) / 3
        /// result[2] = (data[1] + data[2] + data[3]) / 3
        /// </summary>
        /// <param name="data">The source vector</param>
        /// <param name="startIndex">The start index</param>
        /// <param name="numberOfPoints">The number of points to compute</param>
        /// <param name="filterSize">The size of the filter window</param>
        /// <param name="results">The output buffer</param>
        public static void MeanSlidingCentered(float[] data, int startIndex, int numberOfPoints, int filterSize, float[] results)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            double calculatedMean = 0;
            // The window for output n covers data[n - half .. n + nextIdx]. For example,
            // filterSize 5 gives half 2 and nextIdx 2; filterSize 4 gives half 2 and nextIdx 1.
            int half = filterSize / 2;
            int nextIdx = filterSize - 1 - half;


            for (int i = 0; i < filterSize; i++)
            {
                // Math.Abs mirrors indices that fall before 0 about index 0, matching the
                // result[0] example in the summary.
                calculatedMean += data[Math.Abs(i - half + startIndex)];
            }

            int n = 1;
            results[0] = (float)(calculatedMean / filterSize);

            for (; n < half + 1 - startIndex; n++)
            {
                calculatedMean -= data[Math.Abs(n - half - 1 + startIndex)];
                calculatedMean = data[Math.Abs(n + nextIdx + startIndex)] + calculatedMean * ForgetFactor;
                results[n] = (float)(calculatedMean / filterSize);
            }

            // Middle section: every window index is inside the array, so no mirroring is needed.
            for (int stop = Math.Min(data.Length - nextIdx - startIndex, numberOfPoints); n < stop; n++)
            {
                calculatedMean -= data[n - half - 1 + startIndex];
                calculatedMean = data[n + nextIdx + startIndex] + calculatedMean * ForgetFactor;
                results[n] = (float)(calculatedMean / filterSize);
            }

            for (; n < numberOfPoints; n++)
            {
                calculatedMean -= data[n - half - 1 + startIndex];
                int idx = n + nextIdx + startIndex;
                // Mirrors past the end about the last element: idx becomes 2·(Length - 1) - idx.
                // For example, Length 10 and idx 11 give 7.
                idx = Math.Min(idx, 2 * (data.Length - 1) - idx);
                calculatedMean = data[idx] + calculatedMean * ForgetFactor;
                results[n] = (float)(calculatedMean / filterSize);
            }
        }

        /// <summary>
        /// Compute the mean value of data with a centered window
        /// x |
        /// | x | 
        ///     x |
        /// result[0] = (data[1] + data[0] + data[1]) / 3
        /// result[1] = (data[0] + data[1] + data[2]) / 3
        /// result[2] = (data[1] + data[2] + data[3]) / 3
        /// </summary>
        /// <param name="data">The source vector</param>
        /// <param name="startIndex">The start index</param>
        /// <param name="numberOfPoints">The number of points to compute</param>
        /// <param name="filterSize">The size of the filter window</param>
        /// <param name="results">The output buffer</param>
        public static void MeanSlidingCentered(double[] data, int startIndex, int numberOfPoints, int filterSize, double[] results)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            double calculatedMean = 0;
            int half = filterSize / 2;
            int nextIdx = filterSize - 1 - half;


            for (int i = 0; i < filterSize; i++)
            {
                calculatedMean += data[Math.Abs(i - half + startIndex)];
            }

            int n = 1;
            results[0] = calculatedMean / filterSize;

            for (; n < half + 1 - startIndex; n++)
            {
                calculatedMean -= data[Math.Abs(n - half - 1 + startIndex)];
                calculatedMean = data[Math.Abs(n + nextIdx + startIndex)] + calculatedMean * ForgetFactor;
                results[n] = calculatedMean / filterSize;
            }

            for (int stop = Math.Min(data.Length - nextIdx - startIndex, numberOfPoints); n < stop; n++)
            {
                calculatedMean -= data[n - half - 1 + startIndex];
                calculatedMean = data[n + nextIdx + startIndex] + calculatedMean * ForgetFactor;
                results[n] = calculatedMean / filterSize;
            }

            for (; n < numberOfPoints; n++)
            {
                calculatedMean -= data[n - half - 1 + startIndex];
                int idx = n + nextIdx + startIndex;
                idx = Math.Min(idx, 2 * (data.Length - 1) - idx);
                calculatedMean = data[idx] + calculatedMean * ForgetFactor;
                results[n] = calculatedMean / filterSize;
            }
        }


        /// <summary>
        /// Find the convolution between two vectors : data1 conv data2
        /// </summary>
        /// <param name="data1">The first vector</param>
        /// <param name="data2">The second vector</param>
        /// <param name="numberOfPoints1">The number of points of the first vector, starting from the first element</param>
        /// <param name="numberOfPoints2">The number of points of the second vector, starting from the first element</param>
        /// <param name="results">the buffer supposed to hold results : it is mandatory to have a buffer of nb_points1+nb_points2-1</param>
        public static void Conv(double[] data1, double[] data2, int numberOfPoints1, int numberOfPoints2, double[] results)
        {
            double d = (double)0;

            for (int i = 0; i < numberOfPoints2; i++)
            {
                // First loop: output i uses only the first i + 1 samples of data1 against the tail
                // of data2 (partial overlap). The second loop uses full overlap.
                int j = numberOfPoints2 - i - 1;
                d = (double)0;
                for (int m = 0; m <= i; m++)
                {
                    d += data1[m] * data2[j + m];
                }

                results[i] = d;
            }

            for (int i = numberOfPoints2; i < numberOfPoints1; i++)
            {
                int k = i - numberOfPoints2 + 1;
                d = (double)0;
                for (int m = 0; m < numberOfPoints2; m++)
                {
                    d += data1[k + m] * data2[m];
                }
                results[i] = d;
            }
        }

        /// <summary>
        /// Evaluate the dot product of the two vectors (element by element).
        /// </summary>
        /// <param name="data1">Vector 1.</param>
        /// <param name="data2">Vector 2.</param>
        /// <param name="numberOfPoints">Number of elements to be evaluated.</param>
        /// <returns>Dot product of data1 and data2 vectors.</returns>
        public static double DotProduct(double[] data1, double[] data2, int numberOfPoints)
        {
            double d = (double)0;

            for (int i = 0; i < numberOfPoints; i++)
            {
                d += data1[i] * data2[i];
            }

            return d;
        }

        /// <summary>
        /// Computes the median of an array
        /// </summary>
        /// <param name="data">array from wich the median is to be computed</param>
        /// <returns>the median of an array</returns>
        public static double Median(double[] data)
        {
            int numberOfPoints = data == null ? 0 : data.Length;

            if (data != null && numberOfPoints > 0)
            {
                if (data.Length == 1)
                {
                    return data[0];
                }

                // Sorts a copy so the caller's array keeps its order. A null or empty array
                // returns 0.
                var sortedArray = (double[])data.Clone();

                Array.Sort(sortedArray);

                if ((numberOfPoints % 2) != 0)
                {
                    return sortedArray[numberOfPoints / 2];
                }
                else
                {
                    return (double)((sortedArray[numberOfPoints / 2 - 1] + sortedArray[numberOfPoints / 2]) / 2);
                }
            }

            return (double)0;
        }

        /// <summary>
        /// Computes the median of a subset of an array ([startIndex, endIndex[)
        /// </summary>
        /// <param name="data">array from wich the median is to be computed</param>
        /// <param name="startIndex">low bound of the subset</param>
        /// <param name="endIndex">high bound of the subset</param>
        /// <returns>the median of an array</returns>
        public static double Median(double[] data, int startIndex, int endIndex)
        {
            if (startIndex == endIndex)
            {
                return data[startIndex];
            }

            int nbPoints = endIndex - startIndex;
            var sortedArray = new double[nbPoints];
            // BlockCopy offsets and counts are in bytes, hence the sizeof multipliers.
            Buffer.BlockCopy(data, startIndex * sizeof(double), sortedArray, 0, nbPoints * sizeof(double));
            Array.Sort(sortedArray);
            // Works for both parities. For 5 points, i = j = 2. For 4 points, i = 1 and j = 2, and
            // the two middle values are averaged. '+' binds tighter than '&', so this is (nbPoints
            // + 1) & 1.
            int i = (nbPoints + 1) / 2 - 1;
            int j = i + (nbPoints + 1 & 1);
            return (sortedArray[i] + sortedArray[j]) / 2.0;
        }

        /// <summary>
        /// Computes the median of a subset of an array ([startIndex, endIndex[)
        /// </summary>
        /// <param name="data">array from wich the median is to be computed</param>
        /// <param name="startIndex">low bound of the subset</param>
        /// <param name="endIndex">high bound of the subset</param>
        /// <returns>the median of an array</returns>
        public static double Median(float[] data, int startIndex, int endIndex)
        {
            if (startIndex == endIndex)
            {
                return data[startIndex];
            }

            var destIndex = endIndex - startIndex;
            var sortedArray = new float[destIndex];
            Buffer.BlockCopy(data, startIndex * sizeof(float), sortedArray, 0, destIndex * sizeof(float));
            Array.Sort(sortedArray);
            var i = (destIndex + 1) / 2 - 1;
            var j = i + (destIndex + 1 & 1);
            return (sortedArray[i] + sortedArray[j]) / 2.0;
        }

        /// <summary>
        /// Computes the median of a given array
        /// </summary>
        /// <param name="data">The array in wich the computation is to be made</param>
        /// <param name="startIndex">The start index in the given array of the computation range</param>
        /// <param name="numberOfPoints">The number of points to sort</param>
        /// <param name="sortedBuffer">The buffer where the sort will be performed. The length of this array must be at least equal to numberOfPoints</param>
        /// <param name="index">The index of the median in the sorted buffer (startIndex if numberOfPoints = 0)</param>
        /// <returns>The median</returns>
        public static double Median(float[] data, int startIndex, int numberOfPoints, float[] sortedBuffer, out int index)
        {
            index = startIndex;

            if (numberOfPoints == 0)
            {
                return data[startIndex];
            }

            Buffer.BlockCopy(data, startIndex * sizeof(float), sortedBuffer, 0, numberOfPoints * sizeof(float));
            Array.Sort(sortedBuffer, 0, numberOfPoints);
            int i = (numberOfPoints + 1) / 2 - 1;
            int j = i + (numberOfPoints + 1 & 1);
            // index is a position in the sorted buffer, not in data.
            index = i;
            return (sortedBuffer[i] + sortedBuffer[j]) / 2.0;
        }

        /// <summary>
        /// Computes the median of a subset of an array ([startIndex, endIndex[)
        /// </summary>
        /// <param name="data">array from wich the median is to be computed</param>
        /// <param name="startIndex">low bound of the subset</param>
        /// <param name="endIndex">high bound of the subset</param>
        /// <param name="normalizationFactor">the division constant applied to the data before making the median</param>
        /// <returns>the median of an array</returns>
        [CLSCompliant(false)]
        public static double Median(ushort[] data, int startIndex, int endIndex, double normalizationFactor)
        {
            if (startIndex >= endIndex)
            {
                return data[startIndex] / normalizationFactor;
            }

            int nbPoints = endIndex - startIndex;
            var sortedArray = new ushort[nbPoints];
            Buffer.BlockCopy(data, startIndex * sizeof(ushort), sortedArray, 0, nbPoints * sizeof(ushort));
            Array.Sort(sortedArray);
            int i = (nbPoints + 1) / 2 - 1;
            int j = i + (nbPoints + 1 & 1);
            return (sortedArray[i] + sortedArray[j]) / 2.0 / normalizationFactor;
        }

        /// <summary>
        /// Applies a sliding median filter to a double array. The filter size is an odd number, the filtered vector has the same size as the input one.
        /// </summary>
        /// <param name="data">vector that is to be filtered</param>
        /// <param name="startIndex">the Index of the first element in the vector that is to be filtered</param>
        /// <param name="numberOfPoints">the number of points to filter</param>
        /// <param name="filterSize">The filter's size, supposed to be odd</param>
        /// <param name="results">vector contaning signal after filtering</param>
        public static void FastMedianSliding(double[] data, int startIndex, int numberOfPoints, int filterSize, double[] results)
        {
            // A new instance per call, so no filter state is shared between calls.
            FastMedianSliding medianSliding = new FastMedianSliding();

            medianSliding.ApplyFilter(data, startIndex, numberOfPoints, filterSize, results);
        }

        /// <summary>
        /// Applies a sliding median filter to a float array. The filter size is an odd number, the filtered vector has the same size as the input one.
        /// </summary>
        /// <param name="data">vector that is to be filtered</param>
        /// <param name="startIndex">the Index of the first element in the vector that is to be filtered</param>
        /// <param name="numberOfPoints">the number of points to filter</param>
        /// <param name="filterSize">The filter's size, supposed to be odd</param>
        /// <param name="results">vector contaning signal after filtering</param>
        public static void FastMedianSliding(float[] data, int startIndex, int numberOfPoints, int filterSize, double[] results)
        {
            FastMedianSliding medianSliding = new FastMedianSliding();

            medianSliding.ApplyFilter(data, startIndex, numberOfPoints, filterSize, results);
        }

        /// <summary>
        /// Applies a sliding median filter to a float array. The filter size is an odd number, the filtered vector has the same size as the input one.
        /// </summary>
        /// <param name="data">vector that is to be filtered</param>
        /// <param name="startIndex">the Index of the first element in the vector that is to be filtered</param>
        /// <param name="numberOfPoints">the number of points to filter</param>
        /// <param name="filterSize">The filter's size, supposed to be odd</param>
        /// <param name="results">vector contaning signal after filtering</param>
        public static void FastMedianSliding(float[] data, int startIndex, int numberOfPoints, int filterSize, float[] results)
        {
            var medianSliding = new FastMedianSliding();

            medianSliding.ApplyFilter(data, startIndex, numberOfPoints, filterSize, results);
        }

        /// <summary>
        /// Total order for sorting: NaN ranks above every number and equal to another NaN. Plain
        /// comparison gives an inconsistent ordering, which Array.Sort does not handle well.
        /// </summary>
        private static int CompareDoubleWithNanCare(double x, double y)
        {
            if (x > y)
            {
                return 1;
            }

            if (x < y)
            {
                return -1;
            }

            if (x == y)
            {
                return 0;
            }

            if (Double.IsNaN(x))
            {
                if (Double.IsNaN(y))
                {
                    return 0;
                }

                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Applies a sliding median filter to a double array. The sliding median filter is applied at the start of the array with a smaller window to avoid taking in
        /// account non existing datas.The filter size is an odd number, the filtered vector has the same size as the input one.
        /// </summary>
        /// <param name="data">vector that is to be filtered</param>
        /// <param name="startIndex">the Index of the first element in the vector that is to be filtered</param>
        /// <param name="numberOfPoints">the number of points to filter</param>
        /// <param name="numberOfMeanPoints">The filter's size, supposed to be odd</param>
        /// <param name="results">vector contaning signal after filtering</param>
        public static void MedianSlidingWithNaNCare(double[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints, double[] results)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            var sortedArray = new double[numberOfMeanPoints];

            for (int i = 0; i < numberOfMeanPoints; i++)
            {
                Buffer.BlockCopy(data, startIndex * sizeof(double), sortedArray, 0, (i + 1) * sizeof(double));

                Array.Sort(sortedArray, 0, i + 1);

                // For i + 1 samples, j and k are the middle positions. For example, i = 3 gives 1 and
                // 2.
                int j = i / 2;
                int k = j + (i & 1);

                results[i] = (sortedArray[j] + sortedArray[k]) / 2;
            }

            var startMedian = (numberOfMeanPoints + 1) / 2 - 1;
            var stopMedian = startMedian + (numberOfMeanPoints + 1 & 1);

            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                Buffer.BlockCopy(
                    data,
                    (i - numberOfMeanPoints + startIndex) * sizeof(double),
                    sortedArray,
                    0,
                    numberOfMeanPoints * sizeof(double));

                // The NaN-aware comparer puts NaNs at the high end, so a few NaNs in a window
                // shift the median rather than scrambling the sort.
                Array.Sort(sortedArray, CompareDoubleWithNanCare);
                results[i] = (sortedArray[startMedian] + sortedArray[stopMedian]) / 2.0;
            }
        }

        /// <summary>
        /// Applies a sliding median filter to a double array. The sliding median filter is applied at the start of the array with a smaller window to avoid taking in
        /// account non existing datas.The filter size is an odd number, the filtered vector has the same size as the input one.
        /// </summary>
        /// <param name="data">vector that is to be filtered</param>
        /// <param name="startIndex">the Index of the first element in the vector that is to be filtered</param>
        /// <param name="numberOfPoints">the number of points to filter</param>
        /// <param name="numberOfMeanPoints">The filter's size, supposed to be odd</param>
        /// <param name="results">vector contaning signal after filtering</param>
        public static void MedianSliding(double[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints, double[] results)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            var sortedArray = new double[numberOfMeanPoints];

            for (int i = 0; i < numberOfMeanPoints; i++)
            {
                Buffer.BlockCopy(data, startIndex * sizeof(double), sortedArray, 0, (i + 1) * sizeof(double));

                Array.Sort(sortedArray, 0, i + 1);

                int j = i / 2;
                int k = j + (i & 1);

                results[i] = (sortedArray[j] + sortedArray[k]) / 2.0;
            }

            // Steady-state middle indices, computed the same way as in Median. Each step copies
            // and re-sorts the whole window, costing O(w log w) per point.
            var startMedian = (numberOfMeanPoints + 1) / 2 - 1;
            var stopMedian = startMedian + (numberOfMeanPoints + 1 & 1);

            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                Buffer.BlockCopy(data, (i - numberOfMeanPoints + startIndex) * sizeof(double), sortedArray, 0, numberOfMeanPoints * sizeof(double));

                Array.Sort(sortedArray);
                results[i] = (sortedArray[startMedian] + sortedArray[stopMedian]) / 2.0;
            }
        }

        /// <summary>
        /// Applies a sliding median filter to an unsigned short array, dividing the result by a normalisation factor. The sliding median filter is applied at the start
        /// of the array with a smaller window to avoid taking in account non existing datas.The filter size is an odd number, the filtered vector has the same size as the input one.
        /// </summary>
        /// <param name="data">vector that is to be filtered</param>
        /// <param name="startIndex">the Index of the first element in the vector that is to be filtered</param>
        /// <param name="numberOfPoints">the number of points to filter</param>
        /// <param name="numberOfMeanPoints">The filter's size, supposed to be odd</param>
        /// <param name="results">vector contaning signal after filtering</param>
        /// <param name="normalisationFactor">The normalisation factor to be applied.</param>
        [CLSCompliant(false)]
        public static void MedianSliding(ushort[] data, int startIndex, int numberOfPoints, int numberOfMeanPoints, double[] results,
            double normalisationFactor)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            if (results == null)
            {
                throw new ArgumentNullException("results");
            }

            var sortedArray = new ushort[numberOfMeanPoints];

            for (int i = 0; i < numberOfMeanPoints; i++)
            {
                Buffer.BlockCopy(
                    data,
                    startIndex * sizeof(ushort),
                    sortedArray,
                    0, (i + 1) * sizeof(ushort));

                Array.Sort(sortedArray, 0, i + 1);

                int j = i / 2;
                int k = j + (i & 1);

                results[i] = (sortedArray[j] + sortedArray[k]) / 2.0 / normalisationFactor;
            }

            var startMedian = (numberOfMeanPoints + 1) / 2 - 1;
            var stopMedian = startMedian + (numberOfMeanPoints + 1 & 1);

            for (int i = numberOfMeanPoints; i < numberOfPoints; i++)
            {
                Buffer.BlockCopy(data, (i - numberOfMeanPoints + startIndex) * sizeof(ushort), sortedArray, 0, numberOfMeanPoints * sizeof(ushort));

                Array.Sort(sortedArray);
                results[i] = (sortedArray[startMedian] + sortedArray[stopMedian]) / 2.0 / normalisationFactor;
            }
        }

        /// <summary>
        /// Computes the square of a value considering the sign of it
        /// </summary>
        /// <example>
        /// SignedSquare(3) = 3*3 = 9
        /// SignedSquare(-2) = -(2*2) = -4
        /// </example>
        /// <param name="x">the value</param>
        /// <returns>the signed squared value</returns>
        public static double SignedSquare(double x)
        {
            return Sign(x) * (x * x);
        }

        /// <summary>
        /// Computes the square of an array of value considering the sign of each values
        /// </summary>
        /// <param name="x">the array of value</param>
        /// <returns>the array of signed squared values</returns>
        public static double[] SignedSquare(double[] x)
        {
            // The stop index is inclusive, hence Length - 1.
            return SignedSquare(x, 0, x.Length - 1);
        }

        /// <summary>
        /// Computes the square of an array of value considering the sign of each values between startIndex and stopIndex
        /// </summary>
        /// <param name="x">the array of value</param>
        /// <param name="startIndex">the first index to includes in the output</param>
        /// <param name="stopIndex">the last index to includes in the output</param>
        /// <returns>the array of signed squared value from startIndex to stopIndex</returns>
        public static double[] SignedSquare(double[] x, int startIndex, int stopIndex)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (startIndex > stopIndex ||
                startIndex < 0 ||
                stopIndex >= x.Length)
            {
                throw new InvalidDataException();
            }

            var result = new double[stopIndex - startIndex + 1];
            for (int i = startIndex; i <= stopIndex; i++)
            {
                result[i - startIndex] = SignedSquare(x[i]);
            }

            return result;
        }

        /// <summary>
        /// Computes the square root of a value considering the sign of it
        /// </summary>
        /// <example>
        /// SignedSquareRoot(9) = 3
        /// SignedSquareRoot(-4) = -2
        /// </example>
        /// <param name="x">the value</param>
        /// <returns>the signed square root of the value</returns>
        public static double SignedSquareRoot(double x)
        {
            return Sign(x) * Math.Sqrt(Math.Abs(x));
        }

        /// <summary>
        /// Computes the square root of an array of value considering the sign of each values
        /// </summary>
        /// <param name="x">the array of value</param>
        /// <returns>the array of signed square roots</returns>
        public static double[] SignedSquareRoot(double[] x)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            var result = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                result[i] = Sign(x[i]) * Math.Sqrt(Math.Abs(x[i]));
            }

            return result;
        }

        /// <summary>
        /// Sign of a value
        /// </summary>
        /// <param name="x">the value</param>
        /// <returns>the sign</returns>
        public static double Sign(double x)
        {
            // Math.Sign throws ArithmeticException for NaN, so NaN is handled first.
            if (double.IsNaN(x))
            {
                return double.NaN;
            }

            return Math.Sign(x);
        }

        /// <summary>
        /// Counts the number of not NaN values in an array
        /// </summary>
        /// <param name="data">The array</param>
        /// <returns>the number of not NaN values in the input array</returns>
        public static int CountNumberValues(double[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            int nbValues = 0;
            for (int i = 0; i < data.Length; i++)
            {
                if (!Double.IsNaN(data[i]))
                {
                    nbValues++;
                }
            }

            return nbValues;
        }

        /// <summary>
        /// Finds the peak limits. The peak is extended on each side of maxIndex while the data stays above powerThreshold,
        /// the width stays below maxSearchWidth and no step greater than 6*rmsNoise is met where data is below 3/4 of the peak value.
        /// </summary>
        /// <param name="data">The data</param>
        /// <param name="maxIndex">index of the maximum value in data</param>
        /// <param name="powerThreshold">Lower limit for data</param>
        /// <param name="rmsNoise">Noise power in linear units</param>
        /// <param name="maxSearchWidth">Max with of the searched peak</param>
        /// <param name="leftIndex">index of the first point that belongs to the peak</param>
        /// <param name="rightIndex">index of the last point that belongs to the peak</param>
        /// <returns>the number of points between leftIndex and rightIndex</returns>
        public static int FindPeakLimits(float[] data, int maxIndex, double powerThreshold, double rmsNoise, int maxSearchWidth,
            out int leftIndex, out int rightIndex)
        {
            int nIndex = 0;
            int pIndex = 0;

            const double sigmaNoiseNumber = 6.0;

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            leftIndex = maxIndex;
            rightIndex = maxIndex;

            double nthreshold = sigmaNoiseNumber * rmsNoise;
            double ratioThreshold = data[maxIndex] * 3f / 4f;
            // Both sides advance one step per pass, so the shared width limit is reached fairly by
            // both sides.
            while (nIndex == 0 || pIndex == 0)
            {
                if (nIndex == 0)
                {
                    // leftIndex <= 1 stops before leftIndex - 1 could fall outside the array. The
                    // right side uses Length - 2 for the same reason.
                    if ((data[leftIndex] <= powerThreshold)
                        || (leftIndex <= 1)
                        || (rightIndex - leftIndex >= maxSearchWidth)
                        || (((data[leftIndex -1] - data[leftIndex]) > nthreshold)
                            && (data[leftIndex] < ratioThreshold)) )
                    {
                        nIndex = 1;
                    }
                    else
                    {
                        leftIndex = leftIndex - 1;
                    }
                }
                if (pIndex == 0)
                {
                    if ((data[rightIndex] <= powerThreshold)
                        || (rightIndex >= data.Length - 2)
                        || (rightIndex - leftIndex >= maxSearchWidth)
                        || (((data[rightIndex + 1] - data[rightIndex]) > nthreshold)
                            && (data[rightIndex] < ratioThreshold)))
                    {
                        pIndex = 1;
                    }
                    else
                    {
                        rightIndex = rightIndex + 1;
                    }
                }
            }
            // This is the last index minus the first index. For example, left 3 and right 7 return
            // 4.
            return (rightIndex - leftIndex);
        }

        /// <summary>
        /// Computes the periodogram of a function y(x)
        /// </summary>
        /// <param name="x">x axis signal</param>
        /// <param name="y">y axis signal</param>
        /// <param name="overSamplingFactor">Factor used to sample more accurately the X axis</param>
        /// <param name="scalingFactor">Default is 1. Quantity used to scale the number of points in X axis</param>
        /// <param name="xPeriod">Period values</param>
        /// <param name="yPeriod">Periodogram power values</param>
        /// <param name="peaksNumber">Max number of peaks to detect</param>
        /// <param name="peaksIndex">Peaks indexes</param>
        /// <param name="peaksSignificance">peaks significance</param>
        public static void ComputePeriodogram(float[] x, float[] y, int overSamplingFactor, int scalingFactor,
            out float[] xPeriod, out float[] yPeriod, int peaksNumber, out int[] peaksIndex, out float[] peaksSignificance)
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }
            if (y == null)
            {
                throw new ArgumentNullException("y");
            }
            if (x.Length != y.Length)
            {
                throw new InvalidDataException("Data array size mismatch");
            }

            double arg, cw, s2w, sw, c2, c2w, cc, co, hypo, s, s2, si, ss, sumc, ave, variance, xc, xdif, xmax, xmin;

            int n = x.Length;

            peaksIndex = new int[peaksNumber];
            peaksSignificance = new float[peaksNumber];
            var cwt = new double[n];
            var swt = new double[n];
            var wtau = new double[n];
            var c2wt = new double[n];

            peaksIndex[0] = 0;

            // Number of output frequencies. For example, n = 100, overSamplingFactor 4 and
            // scalingFactor 1 give 200.
            int nout = (int)(0.5 * overSamplingFactor * scalingFactor * n);

            xPeriod = new float[nout];
            yPeriod = new float[nout];

            avevar(y, out ave, out variance);

            xmax = x[0];
            xmin = x[0];
            for (int j = 0; j < n; j++)
            {
                if (x[j] > xmax)
                {
                    xmax = x[j];
                }

                if (x[j] < xmin)
                {
                    xmin = x[j];
                }
            }

            xdif = xmax - xmin;

            // x is centred on the midpoint of its range before computing angles, which keeps the
            // arguments small.
            xc = 0.5 * (xmax + xmin);
            // The first frequency and the step between frequencies are both
            // 1/(xdif·overSamplingFactor). All x values equal makes xdif zero and this infinite.
            hypo = 1.0 / (xdif * overSamplingFactor);
            for (int j = 0; j < n; j++)
            {
                // wtau holds -2·sin²(arg/2), which equals cos(arg) - 1. The update at the bottom
                // of the frequency loop uses it to rotate each sample's angle by one frequency
                // step without calling Sin or Cos again.
                arg = 2 * Math.PI * ((x[j] - xc) * hypo);
                wtau[j] = -2 * Math.Sin(0.5 * arg) * Math.Sin(0.5 * arg);
                swt[j] = Math.Sin(arg);
                c2wt[j] = Math.Cos(arg);
                cwt[j] = swt[j];
            }

            for (int jj = 0; jj < nout; jj++)
            {
                xPeriod[jj] = (float)hypo;

                cw = c2w = 0.0;

                for (int j = 0; j < n; j++)
                {
                    c2 = c2wt[j];
                    s = cwt[j];
                    cw += s * c2;
                    c2w += (c2 - s) * (c2 + s);
                }

                // theta is the Lomb offset that makes the sine and cosine sums orthogonal at this
                // frequency. Without it, the power would depend on where the x origin is.
                double theta = 0.5 * Math.Atan2(2 * cw, c2w);

                si = Math.Sin(theta);
                co = Math.Cos(theta);

                sumc = sw = c2w = s2w = 0.0;

                for (int j = 0; j < n; j++)
                {
                    s = cwt[j];
                    c2 = c2wt[j];
                    ss = s * co - c2 * si;
                    cc = c2 * co + s * si;
                    s2w += ss * ss;
                    c2w += cc * cc;
                    s2 = y[j] - ave;
                    sw += s2 * ss;
                    sumc += s2 * cc;
                    // Trigonometric recurrence: the cosine becomes cos·(1 + wtau) - sin·swt. s2
                    // keeps the old cosine so the sine update on the next line still uses the
                    // pre-rotation value. Both lines must stay in this order.
                    c2wt[j] = (s2 = c2wt[j]) * wtau[j] - cwt[j] * swt[j] + c2wt[j];
                    cwt[j] = cwt[j] * wtau[j] + s2 * swt[j] + cwt[j];
                }

                // Power is normalised by the variance of y, so peak heights are comparable between
                // signals of different amplitude.
                yPeriod[jj] = (float)(0.5 * (sumc * sumc / c2w + sw * sw / s2w) / variance);
                hypo += 1.0 / (overSamplingFactor * xdif);
            }

            peaksIndex = FindMainPeaks(yPeriod, peaksNumber, 0, yPeriod.Length - 1, 0).ToArray();
            // Number of independent frequencies used in the false-alarm estimate:
            // 2·nout/overSamplingFactor. For example, nout 200 with factor 4 gives 100.
            double ofac = 2 * nout / (double)overSamplingFactor;


            // Significance is the false-alarm probability 1 - (1 - e^-P)^M. While M·e^-P is under
            // 0.01 that linear approximation is kept, because the exact form loses precision when
            // 1 - e^-P is close to 1.
            for (int i = 0; i < peaksIndex.Length; i++)
            {
                var exponential = Math.Exp(-yPeriod[peaksIndex[i]]);
                peaksSignificance[i] = (float)(ofac * exponential);
                if (peaksSignificance[i] > 0.01)
                    peaksSignificance[i] = (float)(1 - Math.Pow(1 - exponential, ofac));
            }
        }

        /// <summary>
        /// Compute the mean value and the variance (square of the standard deviation) of a data vector
        /// </summary>
        /// <param name="data">the vector of which we want to evaluate the mean and variance</param>
        /// <param name="ave">the variable where the mean value will be output</param>
        /// <param name="variance">the variable where the variance will be output</param>
        private static void avevar(float[] data, out double ave, out double variance)
        {
            ave = 0.0;

            int n = data.Length;
            for (int j = 0; j < n; j++)
            {
                ave += data[j];
            }

            ave /= n;
            double s2, s;
            variance = s2 = 0;

            for (int j = 0; j < n; j++)
            {
                s = data[j] - ave;
                // s2 sums the deviations, which would be zero in exact arithmetic. Subtracting
                // s2²/n below removes the rounding error of the mean (two-pass corrected
                // variance).
                s2 += s;
                variance += s * s;
            }

            // Sample variance with n - 1. A single point gives 0/0.
            variance = (variance - s2 * s2 / n) / (n - 1);
        }

        /// <summary>
        /// Get the main periodogram peaks
        /// </summary>
        /// <param name="data">The periodogram</param>
        /// <param name="peaksNumber">Max number of peaks</param>
        /// <param name="startIndex">Index in the data from which the peaks are to be found</param>
        /// <param name="stopIndex">Index in the data to which the peaks are to be found</param>
        /// <param name="recursionLevel">Not to be set by uses</param>
        /// <returns>A list of peak indexes</returns>
        private static List<int> FindMainPeaks(float[] data, int peaksNumber, int startIndex, int stopIndex, int recursionLevel)
        {
            var max = MaxIndex(data, startIndex, stopIndex);
            var result = new List<int>();
            result.Add(max);
            // Peak limits stop where data drops to 1% of the peak. With rmsNoise 0, any rise while
            // below 3/4 of the peak also ends the peak.
            var peakPower = data[max] / 100.0f;
            int leftIndex, rightIndex;
            FindPeakLimits(data, max, peakPower, 0, data.Length, out leftIndex, out rightIndex);

            // Limits are clamped to the current range so the sub-ranges searched on each side
            // never overlap a parent range.
            leftIndex = Math.Max(leftIndex, startIndex);
            rightIndex = Math.Min(rightIndex, stopIndex);

            // Limits the recursion depth: a level recurses further only while 2^(level+1) - 1 <
            // 2·peaksNumber. For example, with peaksNumber 3, levels 0 and 1 recurse and level 2
            // only reports its own maximum.
            if ((Math.Pow(2, recursionLevel + 1) - 1 < (2 * peaksNumber)))
            {
                var leftPeaks = new List<int>();
                var rightPeaks = new List<int>();
                if (leftIndex > startIndex)
                {
                    leftPeaks = FindMainPeaks(data, peaksNumber, startIndex, leftIndex - 1, recursionLevel + 1);
                }

                if (rightIndex < stopIndex)
                {
                    rightPeaks = FindMainPeaks(data, peaksNumber, rightIndex + 1, stopIndex, recursionLevel + 1);
                }

                result.AddRange(leftPeaks);
                result.AddRange(rightPeaks);
            }

            if (recursionLevel == 0)
            {
                var index = result.ToArray();
                var powers = new float[result.Count];

                for (int i = 0; i < result.Count; i++)
                {
                    powers[i] = data[index[i]];
                }
                // Sorts indexes by ascending power. The loop below reads from the end, so the
                // result is in descending power order, truncated to peaksNumber.
                Array.Sort(powers, index);

                result.Clear();
                var size = Math.Min(index.Length, peaksNumber);
                for (int i = 0; i < size; i++)
                {
                    result.Add(index[index.Length - 1 - i]);
                }
            }

            return result;
        }

        /// <summary>
        /// Linear interpolation between data1[i] and data1[i+1]
        /// </summary>
        /// <param name="samples">samples to be interpolated. Vector must not be empty and must not contain NaN values</param>
        /// <param name="offset">the offset in samples value</param>
        /// <returns>The interpolated samples</returns>
        public static float[] ComputeInterpolatedValues(float[] samples, float offset)
        {
            if (samples == null)
                throw new ArgumentNullException("samples");

            // Floor splits the offset into whole samples and a fraction in [0, 1). For example,
            // -1.5 gives -2 and 0.5.
            int tempPoints = Convert.ToInt32(Math.Floor(offset));
            float tempPointFraction = offset - tempPoints;
            var diff = new float[samples.Length];

            int start;
            int stop;

            // special processing to avoid out of bond accesses when extrapolating
            if (Math.Sign(offset) == -1)
            {
                start = Math.Abs(tempPoints);
                stop = samples.Length;

                // A negative shift reads before the start, so the first |tempPoints| outputs
                // repeat samples[0].
                for (int i = 0, length = Math.Abs(tempPoints); i < length; i++)
                {
                    diff[i] = samples[0];
                }
            }
            else
            {
                start = 0;
                stop = samples.Length - Math.Abs(tempPoints) - 1;
                // A positive shift reads past the end, so the tail outputs repeat the last sample.
                for (int i = samples.Length - 1, length = Math.Max(0, stop); i >= length; i--)
                {
                    diff[i] = samples[samples.Length - 1];
                }
            }


            for (int i = start; i < stop; i++)
            {
                // Output i is the linear blend of the samples at i + tempPoints and the next one.
                diff[i] = (1 - tempPointFraction) * samples[i + tempPoints] + tempPointFraction * samples[1 + i + tempPoints];
            }

            return diff;
        }

        /// <summary>
        /// Compute the value at x of the line going through 2 known points
        /// </summary>
        /// <param name="x1">The x1 point</param>
        /// <param name="y1">The x1 point value</param>
        /// <param name="x2">The x2 point</param>
        /// <param name="y2">The x2 point value</param>
        /// <param name="x">The point where the value is computed</param>
        /// <returns>the value at x</returns>
        public static double InterpolationLineaire(double x1, double y1, double x2, double y2, double x)
        {
            // x1 equal to x2 makes the slope infinite or NaN.
            double a = (y2 - y1) / (x2 - x1);
            double b = y1 - (a * x1);

            return (a * x) + b;
        }

        /// <summary>
        /// Construct a Window Hamming of Length <paramref name="length"/>
        /// </summary>	
        /// <param name="length">size of the window</param>	
        /// <returns>The Hamming window</returns>
        /// <exception cref="ArgumentOutOfRangeException">
        ///					Thrown when <paramref name="length"/> is zero or less. 
        /// </exception>  
        public static double[] BuildHammingWindow(int length)
        {
            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            if (length == 1)
            {
                return new[] { 1.0 };
            }

            double arg = 2.0 * Math.PI / (length - 1);
            var output = new double[length];

            for (int i = 0; i < length; i++)
                output[i] = 0.54 - 0.46 * Math.Cos(arg * i);

            return output;
        }

        public static double[] BuildNormalizedHanningWindow(int length)
        {
            double windowNormFactor;
            var output = BuildHanningWindow(length, out windowNormFactor);
            // Dividing by the sum makes the window total 1.
            for (int i = 0; i < length; i++)
                output[i] /= windowNormFactor;

            return output;
        }

        public static double[] BuildHanningWindow(int length)
        {
            double normFactor;
            return BuildHanningWindow(length, out normFactor);
        }

        /// <summary>
        /// Construct a Window Hanning of Length <paramref name="length"/>
        /// </summary>	
        /// <param name="length">size of the window</param>	
        /// <param name="normFactor">The normalization factor, corresponding to the sum of all the points of the window</param>
        /// <returns>The Hanning window</returns>
        /// <exception cref="ArgumentOutOfRangeException">
        ///					Thrown when <paramref name="length"/> is zero or less. 
        /// </exception>  
        public static double[] BuildHanningWindow(int length, out double normFactor)
        {
            if (length <= 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            var output = new double[length];
            // Length 1 would divide by zero in arg, so it returns a single 1.
            if (length == 1)
            {
                output[0] = 1.0;
                normFactor = 1.0;
                return output;
            }

            double arg = 2.0 * Math.PI / (length - 1);
            normFactor = 0.0;

            for (int i = 0; i < length; i++)
            {
                // Symmetric window with zero endpoints. normFactor is its sum; for example, length
                // 3 gives 0, 1, 0 and a sum of 1.
                output[i] = 0.5 * (1 - Math.Cos(arg * i));
                normFactor += output[i];
            }

            return output;
        }

        /// <summary>
        /// Computes the full convolution of the data with the filter.
        /// </summary>
        /// <returns>the convolution, of length data.Length + filter.Length - 1</returns>
        public static double[] ComputeConvolution(double[] data, double[] filter)
        {
            return ComputeConvolution(data, filter, 1);
        }

        public static double[] ComputeConvolution(double[] data, double[] filter, double normalizationCoeff)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            if (filter == null)
                throw new ArgumentNullException("filter");

            var tokenSource = SedaCancellationToken.CancellationToken;

            int outputSize = data.Length + filter.Length - 1;
            var output = new double[outputSize];

            for (int _i = 0; _i < outputSize; ++_i)
            {
                if (_i % DspTools.CheckCancelIterationCount == 0)
                    tokenSource.ThrowIfCancellationRequested();
                
                double result = output[_i];
                // The _j bounds keep both filter[_j] and data[_i - _j] inside their arrays. For
                // example, data length 3 and filter length 2 give 4 outputs.
                for (int _jMax = Math.Min(_i + 1, filter.Length), _j = Math.Max(0, _i - data.Length + 1); _j < _jMax; ++_j)
                {
                    result += filter[_j] * data[_i - _j];
                }

                output[_i] = result / normalizationCoeff;
            }

            return output;
        }

        /// <summary>
        /// Compute covariance between two input arrays, for a given shift between them
        /// </summary>
        public static double ComputeCovariance(double[] x, double[] y, int shift, bool normaliseInCorrelation)
        {
            double result = 0;
            if (x == null)
                throw new ArgumentNullException("x");
            if (y == null)
                throw new ArgumentNullException("y");
            if (x.Length != y.Length)
                throw new ArgumentException("Covariance not implemented yet for vectors of different size");
            
            int minShift = -(y.Length - 1);
            int maxShift = x.Length - 1;

            if (shift >= minShift && shift <= maxShift)
            {
                // indexMin and indexMax keep both x[i] and y[i - shift] in range. For example,
                // length 5 and shift 2 pair x[2..4] with y[0..2].
                int indexMin = Math.Max(0, shift);
                int indexMax = Math.Min(x.Length, y.Length + shift);
                double resXY = 0;
                double resXX = 0;
                double resYY = 0;
                for (int i = indexMin; i < indexMax; i++)
                {
                    resXY += x[i] * y[i - shift];
                    if (Equals(normaliseInCorrelation, true))
                    {
                        resXX += x[i] * x[i];
                        resYY += y[i - shift] * y[i - shift];
                    }
                }

                if (Equals(normaliseInCorrelation, true))
                {
                    // The normalised result is a correlation coefficient in [-1, 1]. If either
                    // overlapped part has zero energy, this is 0/0.
                    result = resXY / Math.Sqrt(resXX * resYY);
                }
                else
                {
                    // The unnormalised sum is divided by the full length whatever the overlap, so
                    // large shifts are damped.
                    result = resXY / x.Length;
                }
            }
            return result;
        }

        /// <summary>
        /// Compute covariance between two input arrays, for all the shifts from shiftStart to shiftStop
        /// </summary>
        public static double[] ComputeCrossCovariance(double[] x, double[] y, int shiftStart, int shiftStop,
            bool normaliseInCorrelation)
        {
            var tokenSource = SedaCancellationToken.CancellationToken;
            
            // One entry per shift, both ends included. All shifts of two length-n arrays give 2n -
            // 1 entries.
            double[] results = new double[shiftStop - shiftStart + 1];
            for (int index = 0; index < results.Length; index++)
            {
                if (index % DspTools.CheckCancelIterationCount == 0)
                    tokenSource.ThrowIfCancellationRequested();

                int shift = shiftStart + index;
                results[index] = ComputeCovariance(x, y, shift, normaliseInCorrelation);
            }

            return results;
        }

        /// <summary>
        /// Compute covariance between two input arrays, for all the possible shifts between them
        /// </summary>
        public static double[] ComputeCrossCovariance(double[] x, double[] y, bool normaliseInCorrelation)
        {
            if (x == null)
                throw new ArgumentNullException("x");
            if (y == null)
                throw new ArgumentNullException("y");
            
            int minShift = -(y.Length - 1);
            int maxShift = x.Length - 1;
            return ComputeCrossCovariance(x, y, minShift, maxShift, normaliseInCorrelation);
        }

        /// <summary>
        /// Method to find maxs sliding for each vector's value. Method input must not be empty or contain undefined values.
        /// </summary>
        /// <param name="vector"> Entrance table</param>
        /// <param name="nbPts">Number of points used for the comparison. Must be at least 1</param>
        /// <returns> Vector wich spread vectors values</returns>
        public static double[] MaxSliding(double[] vector, int nbPts)
        {
            if (vector == null)
                throw new ArgumentNullException("vector");
            if (nbPts < 1)
                throw new ArgumentException("Number of points cannot be smaller than 1");
            
            var results = new double[vector.Length];

            // data for which index (current point - nbPts/2) < 0
            double curMin;
            // Output i is the maximum over vector[i - half .. i - half + nbPts - 1].
            int half = nbPts/2;
            // Head section: the window starts at i and holds nbPts - half values, so no negative
            // index is read.
            for (int i = 0; i < half; i++)
            {
                int offset = Math.Max(0, i - half);
                curMin = vector[i - offset];

                for (int j = 1; j < nbPts - half; j++)
                {
                    curMin = Math.Max(curMin, vector[i + j - offset]);
                }

                results[i] = curMin;
            }

            // regular data
            for (int i = half; i < vector.Length - nbPts + half; i++)
            {
                curMin = vector[i - half];

                for (int j = 1; j < nbPts; j++)
                {
                    curMin = Math.Max(curMin, vector[i + j - half]);
                }

                results[i] = curMin;
            }

            // data for which index + nbPts > vector.Length
            for (int i = vector.Length - nbPts + half; i < vector.Length; i++)
            {
                curMin = vector[i - half];

                for (int j = 1; j < nbPts; j++)
                {
                    curMin = Math.Max(curMin, vector[i + j - half]);
                }

                results[i] = curMin;
                --nbPts;
            }

            return results;
        }

        /// <summary>
        /// Change the input data by another vector, obtained running a given filter on input data.
        /// </summary>
        /// <returns>the vector after the filter, of the same length as the input</returns>
        /// <remarks>
        /// At the limits of the input values, we cannot run the filter normally,
        /// so we extend the filter spectrum and the input spectrum:
        /// - the filter spectrum(defined by the num/denominator coefficient) is assumed to be 0
        ///   for below wholeFilter[0]. In this range, the [num] coefficients are used without the
        ///   auto-regressive part of the filter, nor elements of the input data.
        /// - the input data spectrum is assumed to be 0 for below wholeData[data.Length-1].
        /// 
        /// So the filter output depends on the data %at the beginning %of the data vector and on
        /// the decay caracteristics of the filter. The transient output depends on several factors:
        /// - the spectral decay constant of the filter.
        /// - the initial value and first derivative of the filter.
        /// - the initial value and first derivative of the data.
        /// - the nature (spectrum) of the data.
        /// </remarks>
        public static double[] ApplyFilter(double[] numCoef, double[] denomCoef, double[] data)
        {
            if (numCoef == null)
                throw new ArgumentNullException("numCoef");
            if (denomCoef == null)
                throw new ArgumentNullException("denomCoef");
            if (data == null)
                throw new ArgumentNullException("data");
            var result = new double[data.Length];
            var tokenSource = SedaCancellationToken.CancellationToken;
            for (int i = 0; i < result.Length; ++i)
            {
                if (i % DspTools.CheckCancelIterationCount == 0)
                    tokenSource.ThrowIfCancellationRequested();
                // Difference equation: y[i] = Σ num[k]·x[i-k] - Σ_{k≥1} den[k]·y[i-k]. Samples
                // before index 0 count as zero. den[0] is never read and is taken as 1.
                int kMax = Math.Min(i, numCoef.Length - 1);
                for (int k = 0; k <= kMax; ++k)
                {
                    result[i] += numCoef[k] * data[i - k];
                }
                kMax = Math.Min(i, denomCoef.Length - 1);
                for (int k = 1; k <= kMax; ++k)
                {
                    result[i] -= denomCoef[k] * result[i - k];
                }
            }
            return result;
        }

        /// <summary>
        /// Change the input data by another vector, obtained running a given filter on input data.
        /// </summary>
        /// <returns>the vector after the filter, of the same length as the input</returns>
        /// <remarks>
        /// At the limits of the input values, we cannot run the filter normally,
        /// so we extend the filter spectrum and the input spectrum:
        /// - the filter spectrum(defined by the num/denominator coefficient) is assumed to be 0
        ///   for below wholeFilter[0]. In this range, the [num] coefficients are used without the
        ///   auto-regressive part of the filter, nor elements of the input data.
        /// - the input data spectrum is assumed to be 0 for below wholeData[data.Length-1].
        /// 
        /// So the filter output depends on the data %at the beginning %of the data vector and on
        /// the decay caracteristics of the filter. The transient output depends on several factors:
        /// - the spectral decay constant of the filter.
        /// - the initial value and first derivative of the filter.
        /// - the initial value and first derivative of the data
        /// - the nature (spectrum) of the data.
        /// </remarks>
        public static float[] ApplyFilter(float[] numCoef, float[] denomCoef, float[] data)
        {
            if (numCoef == null)
                throw new ArgumentNullException("numCoef");
            if (denomCoef == null)
                throw new ArgumentNullException("denomCoef");
            if (data == null)
                throw new ArgumentNullException("data");
            var result = new float[data.Length];
            var tokenSource = SedaCancellationToken.CancellationToken;
            for (int i = 0; i < result.Length; ++i)
            {
                if (i % DspTools.CheckCancelIterationCount == 0)
                    tokenSource.ThrowIfCancellationRequested();
                int kMax = Math.Min(i, numCoef.Length-1);
                for (int k = 0; k <= kMax; ++k)
                {
                    result[i] += numCoef[k] * data[i - k];
                }
                kMax = Math.Min(i, denomCoef.Length - 1);
                for (int k = 1; k <= kMax; ++k)
                {
                    result[i] -= denomCoef[k] * result[i - k];
                }
            }
            return result;
        }

        /// <summary>
        /// Computes the sum of all doubles in an input array
        /// </summary>
        /// <param name="data">The array</param>
        /// <returns>the sum of all doubles in the input array</returns>
        public static double Sum(double[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            double sum = 0;
            for (int i = 0; i < data.Length; i++)
            {
                sum += data[i];
            }

            return sum;
        }

        /// <summary>
        /// Tell if the two double are equal including NaN care
        /// </summary>
        /// <example>
        /// DspTools.IsEqual(0,        NaN) is false
        /// DspTools.IsEqual(NaN,      NaN) is true
        /// DspTools.IsEqual(double.MinValue, double.MinValue) is true
        /// DspTools.IsEqual(double.MaxValue, double.MaxValue) is true
        /// DspTools.IsEqual(+Infinity,+Infinity) is true
        /// DspTools.IsEqual(-Infinity,-Infinity) is true
        /// DspTools.IsEqual(+Infinity,-Infinity) is false
        /// </example>
        public static bool IsEqual(double x, double y)
        {
            // NaN never compares equal with ==, so two NaNs are treated as equal here explicitly.
            if (double.IsNaN(x) && double.IsNaN(y))
            {
                return true;
            }

            return x == y;
        }

        /// <summary>
        /// The type of method used to assess the fit's distance to the points
        /// This method calculates the difference in Y (F(X) - Y) values of a point.
        /// </summary>
        /// <param name="expectedY">expected Y</param>
        /// <param name="x">input x value to compute</param>
        /// <param name="parameters">Parameters defined for the fit</param>
        /// <returns>Distance from a point</returns>
        public delegate double CostFunction(double expectedY, double x, double[] parameters);

        /// <summary>
        /// Represents the model used to fit the points in the simplex fit 
        /// </summary>
        /// <param name="x">Input X value to compute ModelToFit</param>
        /// <param name="parameters">Parameters defined for the ModelToFit</param>
        /// <returns>value of function at X</returns>
        public delegate double ModelToFit(double x, double[] parameters);

        /// <summary>
        /// find the model closest to the points X and Y defined in Arguments
        /// calls other simplex fit with a default precision of 1e-9 and max interation of 15000
        /// </summary>
        /// <param name="xData">X Coordinate of points</param>
        /// <param name="yData">Y Coordinate of Points</param>
        /// <param name="model">The model definition</param>
        /// <param name="guess">Vector of parameter corresponding to definition of model</param>
        /// <returns>the equation closest to all points with defined paramters</returns>
        public static double[] SimplexFit(double[] xData, double[] yData, DspTools.ModelToFit model, double[] guess)
        {
            double precision = 1e-9;
            long nbMaxIter = 15000;
            bool weightedCentroidMethod = true;
            return SimplexFit(xData, yData, model, guess, precision, nbMaxIter, weightedCentroidMethod);
        }

        /// <summary>
        /// find the model closest to the points X and Y defined in Arguments
        /// calls the other simplex fit (absolute value cost functiuon)
        /// </summary>
        /// <param name="xData">X Coordinate of points</param>
        /// <param name="yData">Y Coordinate of Points</param>
        /// <param name="model">The model definition</param>
        /// <param name="guess">Vector of parameter corresponding to definition of model</param>
        /// <param name="precision">Precision required</param>
        /// <param name="nbMaxIter">Maximum number of iterations</param>
        /// <param name="weightedCentroidMethod">Weighted centroid Method</param>
        /// <returns>the equation closest to all points with defined paramters</returns>
        public static double[] SimplexFit(double[] xData, double[] yData, DspTools.ModelToFit model, double[] guess,
                                           double precision, long nbMaxIter, bool weightedCentroidMethod)
        {
            return SimplexFit(xData, yData, model, null, guess, precision, nbMaxIter, weightedCentroidMethod);
        }

        /// <summary>
        /// find the model closest to the points X and Y defined in Arguments
        /// </summary>
        /// <param name="xData">X Coordinate of points</param>
        /// <param name="yData">Y Coordinate of Points</param>
        /// <param name="model">The model definition</param>
        /// <param name="errorFunction">The Cost Function</param>
        /// <param name="guess">Vector of parameter corresponding to definition of model</param>
        /// <param name="precision">Precision required</param>
        /// <param name="nbMaxIter">Maximum number of iterations</param>
        /// <param name="weightedCentroidMethod">Weighted centroid Method</param>
        /// <returns>the equation closest to all points with defined paramters</returns>
        public static double[] SimplexFit(double[] xData, double[] yData, DspTools.ModelToFit model,
            DspTools.CostFunction errorFunction, double[] guess,
            double precision, long nbMaxIter, bool weightedCentroidMethod)
        {
            var errorEval = new SimplexHelper();
            errorEval.xData = xData;
            errorEval.yData = yData;
            errorEval.Model = model;
            if (errorFunction != null)
                errorEval.ErrorFunction = errorFunction;
            
            var numberOfParamters = guess.Length;
            var simplex = new SimplexNelderMead(errorEval.Error, numberOfParamters);
            simplex.WCM = weightedCentroidMethod;
            // Nelder-Mead needs n + 1 vertices for n parameters. Vertex i scales parameter i by
            // 1.05, and the last vertex is the guess itself. A zero guess value gives no spread
            // along its axis.
            var s = new double[numberOfParamters + 1, numberOfParamters];
            // default value modification
            for (int i = 0; i < numberOfParamters + 1; i++)
            {
                for (int j = 0; j < numberOfParamters; j++)
                {                    
                    if (i == j)
                    {
                        s[i, j] = guess[j] * 1.05;
                    }
                    else
                    {
                        s[i, j] = guess[j];
                    }
                }
            }

            // determine minimum
            simplex.Initialize(s);
            simplex.FindMinimum(precision, nbMaxIter);
            var result = new double[numberOfParamters];
            simplex.GetFinalValue(result);
            return result;
        }

        /// <summary>
        /// Simple 1D (i.e. no Multi-Variate) Kmeans classification algorithm
        /// </summary>
        /// <param name="centroids">Classes</param>
        /// <param name="pts">Points to be classified</param>
        /// <returns>The points assigned to each centroid</returns>
        private static List<List<double>> AssignClustersKmeans1D(List<double> centroids, List<double> pts)
        {
            if (centroids.Count < 1)
            {
                throw new Exception("There must be Centroids used for classification in the input");
            }

			var returnedList = new List<List<double>>();
			foreach (var locCentroid in centroids)
			{
				returnedList.Add(new List<double>());
			}
            foreach (var locPoints in pts)
            {
                var minDist = double.MaxValue;
                // Ties keep the first centroid found.
                var closestCentroid = centroids[0];
                foreach (var locCentroid in centroids)
                {
                    if (Math.Abs(locPoints - locCentroid) < minDist)
                    {
                        minDist = Math.Abs(locPoints - locCentroid);
                        closestCentroid = locCentroid;
                    }
                }
                // IndexOf finds the first equal centroid, so centroids with duplicate values send
                // all their points to the first one's list.
                returnedList[centroids.IndexOf(closestCentroid)].Add(locPoints);
            }
			return returnedList;
		}

        /// <summary>
        /// Simple method to check whether the assignations between two lists with the same number of elements have changed or not
        /// </summary>
        /// <param name="previousAssignations">The list of list of the previous assignation (calculated in a latter loop)</param>
        /// <param name="currentAssignations">The list of list of the current assignation</param>
        /// <returns>a boolean indicating whether the assignations have changed (true) or not (false)</returns>
        private static bool HasAssignationsChanged(List<List<double>> previousAssignations, List<List<double>> currentAssignations)
        {
            bool hasChanged = false;
            if (previousAssignations.Count != currentAssignations.Count)
            {
                return hasChanged = true;
            }
            else
            {
                for (int z = 0; z < currentAssignations.Count; ++z)
                {
                    // Compares by value membership only, so equal values moved between clusters
                    // can go undetected.
                    foreach (var locElement in currentAssignations[z])
                    {
                        if (!previousAssignations[z].Contains(locElement))
                        {
                            return hasChanged = true;
                        }
                    }
                }

                // Assignations have not changed
                return hasChanged;
            }
        }

		/// <summary>
		/// Simple 1D (i.e. no Multi-Variate) Kmeans classification algorithm, maximum itterations allowed
		/// </summary>
		/// <param name="centroids">Centroids that are continiously updated until convergence</param>
		/// <param name="pts">Points to be classified</param>
        /// <param name="maxItteration">the maximum number of iterations to perform</param>
		/// <returns>The list of lists containing the clusters</returns>
        public static List<List<double>> ItterateKmeans1D(List<double> centroids, List<double> pts, int maxItteration)
        {
            var tokenSource = SedaCancellationToken.CancellationToken;

            List<List<double>> previousAssignations = new List<List<double>>();

            for (int i = 0; i < maxItteration; ++i)
            {
                if (i % DspTools.CheckCancelIterationCount == 0)
                    tokenSource.ThrowIfCancellationRequested();

                var assignations = AssignClustersKmeans1D(centroids, pts);
                // The first pass compares against an empty list, so it always counts as changed
                // and the centroids are updated at least once.
                if (!HasAssignationsChanged(previousAssignations, assignations))
                    break;
                
                for (int w = 0; w < assignations.Count; w++)
                {
                    // An empty cluster gives a mean of 0/0, so its centroid becomes NaN.
                    centroids[w] = Mean(assignations[w].ToArray());
                }

                previousAssignations = assignations;
            }

            // Returns the last assignments before convergence. With maxItteration 0 the list is
            // empty.
            return previousAssignations;
        }

        public class CircularBuffer
        {
            /// <summary>
            /// Ring storage. index is both the next slot to write and the oldest value.
            /// </summary>
            protected double[] buffer;
            protected int index;
            private int size;
            protected double sum;

            public CircularBuffer(int size)
            {
                index = 0;
                this.size = size;
                buffer = new double[size];
                sum = 0.0;
            }

            public int Size
            {
                get { return size; }
            }

            public void Fill(double data)
            {
                sum = 0;
                for (int i = 0; i < size; i++)
                {
                    buffer[i] = data;
                    sum += data;
                }
            }

            public void Set(double data)
            {
                // Keeps sum equal to the buffer total in O(1) per write.
                sum -= buffer[index];
                buffer[index] = data;
                sum += data;
                index = (index + 1) % size;
            }

            /// <summary>
            /// Returns the oldest value of the buffer
            /// </summary>
            /// <returns>the value that will be overwritten by the next Set</returns>
            public double GetDelayed()
            {
                return buffer[index];
            }

            public double GetDelayed(int delay)
            {
                if (delay < 0 || delay >= size)
                {
                    return double.NaN;
                }

                // Delay 0 is the last value written. For example, size 4 and index 1 give slot 0.
                return buffer[(index + size - delay - 1) % size];
            }

            public double GetLast()
            {
                return buffer[(index + size - 1) % size];
            }

            public double Mean
            {
                get
                {
                    if (size > 0)
                    {
                        // Divides by the full size, so slots not yet written count as zero.
                        return sum / size;
                    }

                    return double.NaN;
                }
            }
        }

        public class CircularStatBuffer : CircularBuffer
        {
            protected double squareSum;

            public CircularStatBuffer(int size) : base(size)
            {
                squareSum = 0.0;
            }

            public void Fill(double data)
            {
                sum = 0;
                squareSum = 0;
                for (int i = 0; i < Size; i++)
                {
                    buffer[i] = data;
                    sum += data;
                    squareSum += data * data;
                }
            }

            public void Fill(double[] data)
            {
                sum = 0;
                squareSum = 0;
                for (int i = Math.Min(Size, data.Length), j = 0; j < i; j++)
                {
                    buffer[j] = data[j];
                    sum += data[j];
                    squareSum += data[j] * data[j];
                }
            }

            public void Set(double data)
            {
                // The old square must be removed before base.Set advances index, or the wrong slot
                // would be subtracted.
                squareSum -= buffer[index] * buffer[index];
                base.Set(data);
                squareSum += data * data;
            }

            public double StandardDeviation
            {
                get
                {
                    if (Size > 0)
                    {
                        // Population variance: E[x²] - E[x]². Small negative rounding results are
                        // returned as 0.
                        var variance = squareSum / Size - Math.Pow(sum / Size, 2);
                        if (variance > 0)
                        {
                            return Math.Sqrt(variance);
                        }

                        return 0;
                    }

                    return double.NaN;
                }
            }
        }

        private class SimplexHelper
        {
            public double[] xData { get; set; }
            public double[] yData { get; set; }
            public ModelToFit Model { get; set; }
            public CostFunction ErrorFunction { get; set; }

            public SimplexHelper()
            {
                ErrorFunction = RMSError;
            }

            /// <summary>
            /// The quantity minimised by the simplex fit: the square root of the sum of the squared errors over all points.
            /// </summary>
            /// <param name="parameters">Parameters defined for the fit</param>
            /// <returns>The total error</returns>
            public double Error(double[] parameters)
            {
                var numberOfPoints = xData.Length;
                var rmsError = 0.0;
                for (int i = 0; i < numberOfPoints; i++)
                {
                    var error = ErrorFunction(yData[i], xData[i], parameters);
                    rmsError += error * error;
                }

                // The square root of the sum of squared errors, not divided by the point count.
                // Minimisation gives the same optimum either way.
                return Math.Sqrt(rmsError);
            }

            private double RMSError(double expectedY, double x, double[] parameters)
            {
                return expectedY - Model(x, parameters);
            }
        }
    }
}
