using System;
using System.Collections.Generic;

namespace Ralsanex.Otdr.SignalProcessing
{
    /// <summary>
    /// Signal processing functions of the OTDR acquisitions and traces: means, medians, deviations,
    /// sliding filters, IIR filtering and convolution. Loops poll the thread's
    /// <see cref="OtdrCancellationToken"/>.
    /// </summary>
    public static class DspTools
    {
        /// <summary>
        /// Decay applied to running sums in the sliding filters so rounding drift fades out. It
        /// must stay just below 1.
        /// </summary>
        private const double ForgetFactor = 0.9999999999;
        /// <summary>
        /// Loops poll the cancellation token once every this many iterations, to keep the polling
        /// cost low.
        /// </summary>
        private const int CheckCancelIterationCount = 1000;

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

            var tokenSource = OtdrCancellationToken.CancellationToken;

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
            var tokenSource = OtdrCancellationToken.CancellationToken;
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
            var tokenSource = OtdrCancellationToken.CancellationToken;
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

        /// <summary>
        /// A circular buffer that also keeps the sum of squares, for a sliding standard deviation (the OLM
        /// analysis, 208, estimates its local noise with it; the same class stands in 247's DspTools).
        /// </summary>
        public class CircularStatBuffer : CircularBuffer
        {
            protected double squareSum;

            public CircularStatBuffer(int size) : base(size)
            {
                squareSum = 0.0;
            }

            public void Set(double data)
            {
                // The old square must be removed before base.Set advances index.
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
                        // Population variance: E[x²] - E[x]²; small negative rounding results give 0.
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

        // Functions the OLM analysis (208) calls, joined from the same functions of 247's DspTools (the CD/PMD copy of
        // these tools); LinearInterpolation is written from its caller.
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
		/// Simple 1D (i.e. no Multi-Variate) Kmeans classification algorithm, maximum itterations allowed
		/// </summary>
		/// <param name="centroids">Centroids that are continiously updated until convergence</param>
		/// <param name="pts">Points to be classified</param>
        /// <param name="maxItteration">the maximum number of iterations to perform</param>
		/// <returns>The list of lists containing the clusters</returns>
        public static List<List<double>> ItterateKmeans1D(List<double> centroids, List<double> pts, int maxItteration)
        {
            var tokenSource = OtdrCancellationToken.CancellationToken;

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

        public static ushort Min(ushort[] data)
        {
            return Min(data, 0, data.Length);
        }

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
        /// Resamples y, known at the increasing abscissas x, at the abscissas xNew by linear interpolation; a point outside
        /// x takes the nearest end value.
        /// </summary>
        public static float[] LinearInterpolation(double[] x, float[] y, double[] xNew)
        {
            float[] result = new float[xNew.Length];
            int n = Math.Min(x.Length, y.Length);
            int k = 0;
            for (int i = 0; i < xNew.Length; i++)
            {
                double v = xNew[i];
                if (n == 0) { result[i] = float.NaN; continue; }
                if (v <= x[0]) { result[i] = y[0]; continue; }
                if (v >= x[n - 1]) { result[i] = y[n - 1]; continue; }
                // x and xNew both increase, so the search goes on from the last segment.
                if (k > 0 && x[k] > v) k = 0;
                while (k < n - 2 && x[k + 1] < v) k++;
                result[i] = (float)InterpolationLineaire(x[k], y[k], x[k + 1], y[k + 1], v);
            }
            return result;
        }

    }
}
