/*
 * Orders measurements for an OTDR list: nulls first, then by the Identifiers field, then by
 * wavelength, then by direction. Measurements from the same test file skip the identifier step and
 * go straight to wavelength. Text comparisons go through a shared FieldComparer, and two different
 * strings it reports as equal are split by ordinal order, so distinct values never compare as 0.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.Otdr.Properties;
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    public class MeasurementSortByFiberId : IComparer<IMeasurement>
    {
        #region Variables / Constants
        /// <summary>
        /// Shared for identifier comparisons and for wavelengths that are not both integers.
        /// </summary>
        private readonly FieldComparer comparer = new FieldComparer();
        #endregion

        /// <summary>
        /// Specific compare method for OTDR file
        /// </summary>
        /// <param name="x">First IMeasurement</param>
        /// <param name="y">Second IMeasurement</param>
        /// <returns></returns>
        public int Compare(IMeasurement x, IMeasurement y)
        {
            #region Variables

            int compareResult = 0;

            #endregion

            #region Null Conditions

            // A null measurement sorts before any non-null one, and two nulls are equal.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (y == null)
                {
                    return 1;
                }
            }

            // A missing Identifiers field sorts first, in the same way as a null measurement.
            Field xFiberIdField = x.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"];
            Field yFiberIdField = y.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"];
            if (xFiberIdField == null)
            {
                if (yFiberIdField == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (yFiberIdField == null)
                {
                    return 1;
                }
            }

            #endregion

            //Check if Fiber ID are same for measurements
            if (x.TestFile.FileName != y.TestFile.FileName)
            {
                // Identifiers are compared only across different files, and a null display value
                // counts as empty text.
                string xFiberValue = xFiberIdField.DisplayValue ?? string.Empty;
                string yFiberValue = yFiberIdField.DisplayValue ?? string.Empty;
                if (xFiberValue == yFiberValue)
                {
                    compareResult = 0;
                }
                else
                {
                    //Compare the actual FiberIds of two measurements
                    compareResult = comparer.CompareString(xFiberValue, yFiberValue);
                    // If the field comparer calls two different strings equal, they are ordered by
                    // ordinal text so they are never treated as the same fiber.
                    if (compareResult == 0 && !xFiberValue.Equals(yFiberValue))
                    {
                        return string.CompareOrdinal(xFiberValue, yFiberValue);
                    }
                }
            }

            // When Fiber ID is same, compare with respect to wavelength
            if (compareResult == 0)
            {
                string xWaveLength = string.Empty;
                string yWaveLength = string.Empty;

                // A wavelength missing at any level of Summary, TestParameter or Wavelength is
                // read as empty text.
                if (x.MeasurementData[Resource.Summary] != null && x.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter] != null && x.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Wavelength"] != null)
                {
                    xWaveLength = x.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Wavelength"].DisplayValue;
                }
                if (y.MeasurementData[Resource.Summary] != null && y.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter] != null && y.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Wavelength"] != null)
                {
                    yWaveLength = y.MeasurementData[Resource.Summary].GroupsList[Resource.TestParameter].Fields["Wavelength"].DisplayValue;
                }
                if (xWaveLength == yWaveLength)
                {
                    compareResult = 0;
                }
                else
                {
                    int n, m;
                    // When both parse as integers they are compared numerically, so "850" sorts
                    // before "1310", which ordinal text would place after it; otherwise the
                    // FieldComparer decides.
                    if (int.TryParse(xWaveLength, out n) && int.TryParse(yWaveLength, out m))
                    {
                        if (n == m)
                        {
                            compareResult = 0;
                        }
                        else if (n < m)
                        {
                            compareResult = -1;
                        }
                        else
                        {
                            compareResult = 1;
                        }
                    }
                    else
                    {
                        compareResult = comparer.CompareString(xWaveLength, yWaveLength);
                    }
                }
                // Different wavelength text that still compares equal is ordered by ordinal text, as
                // with the identifiers above.
                if (compareResult == 0 && !xWaveLength.Equals(yWaveLength))
                {
                    return string.CompareOrdinal(xWaveLength, yWaveLength);
                }
                //This condition will handle sorting when wavelength and FiberId are same and user can sort/shuffle B&A and A&B files
                else if (compareResult == 0 && xWaveLength.Equals(yWaveLength))
                {
                    return x.Direction.CompareTo(y.Direction);
                }
                else if (x.TestFile.Direction == MeasurementDirection.BA && x.TestFile.FileName == y.TestFile.FileName)
                {
                    // This is reached only with a non-zero wavelength result. For a B-A file
                    // compared with itself, a BA-direction measurement is placed before a non-BA
                    // one regardless of wavelength.
                    if (y.Direction == MeasurementDirection.BA && x.Direction != MeasurementDirection.BA)
                        return 1;
                    if (x.Direction == MeasurementDirection.BA && y.Direction != MeasurementDirection.BA)
                        return -1;
                }
            }


            // Otherwise the identifier or wavelength result stands.
            return compareResult;
        }
    }
}
