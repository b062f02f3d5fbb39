namespace Ralsanex.FastReporter.ProbePlug.Classes
{
    using System.Collections.Generic;
    using Ralsanex.FastReporter.Common;
    using Ralsanex.FastReporter.ContractLayer;

    /// <summary>
    ///     Sorts the fields based on the Fiber IDs
    /// </summary>
    public class MeasurementSortByFiberId : IComparer<IMeasurement>
    {
        private readonly FieldComparer comparer = new FieldComparer();

        /// <summary>
        ///     Compares the field by its Fiber ID
        /// </summary>
        /// <param name="x">Field from the row to be matched</param>
        /// <param name="y">Field from the current row in the loop</param>
        public int Compare(IMeasurement x, IMeasurement y)
        {
            // Null measurements sort before any non-null one, and two nulls count as equal.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }

                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            // Only the first identifier field is compared; a missing field sorts first, like a
            // null measurement.
            Field someField = x.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers1"];
            Field anotherField = y.MeasurementData[ServiceRepository.CommonResourceManager.GetString("Identification")].GroupsList[ServiceRepository.CommonResourceManager.GetString("Identifiers")].Fields["Identifiers1"];
            if (someField == null)
            {
                if (anotherField == null)
                {
                    return 0;
                }

                return -1;
            }

            if (anotherField == null)
            {
                return 1;
            }

            // A missing display value is compared as an empty string, so it is never passed on as
            // null.
            string value1 = someField.DisplayValue ?? string.Empty;
            string value2 = anotherField.DisplayValue ?? string.Empty;
            int compareResult = this.comparer.CompareString(value1, value2);
            // When FieldComparer ranks two different texts as equal, they are ordered by ordinal
            // text so distinct identifiers never count as equal.
            if (compareResult == 0 && !value1.Equals(value2))
            {
                return string.CompareOrdinal(value1, value2);
            }

            return compareResult;
        }
    }
}
