/*
 * Orders DataRows by their "Wavelength" column for APIs that take a non-generic IComparer, placing
 * DBNull values before all numbers.
 */
using System.Collections;
using System.Data;

namespace FastReporter.BL.HelperClasses
{
    /// <summary>
    /// Sort wavelengths of a list
    /// </summary>
    public class WaveLengthSorter : IComparer
    {

        /// <summary>
        /// Compares two wavelength rows
        /// </summary>
        /// <param name="x">First row</param>
        /// <param name="y">Second row</param>
        /// <returns></returns>
        public int Compare(object x, object y)
        {
            int r = 0;
            DataRow firstRow = x as DataRow;
            DataRow secondRow = y as DataRow;
            // If either argument is not a DataRow, r stays 0 and the two are treated as equal.
            if (firstRow != null && secondRow != null)
            {
                // Two DBNull values compare as equal, and a DBNull compares below any number.
                if (firstRow["Wavelength"] == System.DBNull.Value)
                    r = secondRow["Wavelength"] == System.DBNull.Value ? 0 : -1;
                else if (secondRow["Wavelength"] == System.DBNull.Value)
                    r = 1;
                else
                {
                    // A direct unboxing cast, so the column must hold double values; a value of
                    // another numeric type throws InvalidCastException.
                    double firstValue = (double)firstRow["Wavelength"];
                    double secondValue = (double)secondRow["Wavelength"];
                    r = firstValue.CompareTo(secondValue);
                }
            }
            return r;
        }

    }
}
