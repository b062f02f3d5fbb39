/*
 * Sorts a list of test files, or a list of measurements by their test files, in place with a
 * bubble sort so that lower MatchingPriority comes first. Ties are broken by Direction, then by
 * the display value of each file's first measurement window type. Both sort methods share one
 * comparison and one swap helper, and each returns the same list it received.
 */
using Ralsanex.FastReporter.ContractLayer;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.HostApplication.MeasurementMatching
{
    /// <summary>
    /// Bubble Sort class for MatchingPriority property
    /// This will organize the TestFile based on the MatchingPriority and move them to the end of the list
    /// </summary>
    class BubbleSortMatchingPriorityComparer
    {
        /// <summary>
        /// Makes Count passes over adjacent pairs and swaps a pair only when the comparison is
        /// positive, so equal elements keep their order. Example: priorities [3,1,2] become [1,2,3]
        /// in the first pass.
        /// </summary>
        internal static List<ITestFile> BubbleSortTestFiles(List<ITestFile> files)
        {
            for (int i = 0; i < files.Count; i++)
            {
                for (int j = 0; j < files.Count - 1; j++)
                {
                    if (PrioritizeTestFile(files[j], files[j + 1]) > 0)
                    {
                        ITestFile temp = files[j];
                        ITestFile temp2 = files[j + 1];
                        Swap<ITestFile>(ref temp, ref temp2);

                        files[j] = temp;
                        files[j + 1] = temp2;
                    }
                }
            }

            return files;
        }

        internal static List<IMeasurement> BubbleSortMeasurements(List<IMeasurement> measurements)
        {
            for (int i = 0; i < measurements.Count; i++)
            {
                for (int j = 0; j < measurements.Count - 1; j++)
                {
                    // Measurements are ordered only by comparing their TestFile values, using the
                    // same rules as the test file sort.
                    if (PrioritizeTestFile(measurements[j].TestFile, measurements[j + 1].TestFile) > 0)
                    {
                        IMeasurement temp = measurements[j];
                        IMeasurement temp2 = measurements[j + 1];
                        Swap<IMeasurement>(ref temp, ref temp2);

                        measurements[j] = temp;
                        measurements[j + 1] = temp2;
                    }
                }
            }
            return measurements;
        }

        private static int PrioritizeTestFile(ITestFile x, ITestFile y)
        {
            int returnValue = x.MatchingPriority.CompareTo(y.MatchingPriority);
            if (returnValue == 0)
            {
                returnValue = (x.Direction).CompareTo(y.Direction);

                if (returnValue == 0)
                {
                    // If either file has no measurements, the result stays 0 and the pair is left
                    // unswapped.
                    if ((x.Measurements.Count > 0) && (y.Measurements.Count > 0))
                    {
                        // Both cast to DockWindowInfo; any other window info type makes the cast
                        // throw.
                        returnValue = (((Ralsanex.FastReporter.ContractLayer.Classes.DockWindowInfo)x.Measurements[0].MeasurementWindowInfo).Type.DisplayValue).CompareTo(((Ralsanex.FastReporter.ContractLayer.Classes.DockWindowInfo)y.Measurements[0].MeasurementWindowInfo).Type.DisplayValue);
                    }
                }
            }

            return returnValue;
        }

        private static void Swap<T>(ref T x, ref T y)
        {
            T tempValue = x;
            x = y;
            y = tempValue;
        }
    }
}
