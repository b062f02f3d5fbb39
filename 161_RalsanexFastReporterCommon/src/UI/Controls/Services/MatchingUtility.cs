/*
 * Decides whether two measurement files are paired by a table whose rows list files that belong
 * together. The string overload checks equality first, then finds the first row holding either
 * name and checks whether that same row holds the other. The measurement overload resolves each
 * measurement to the first member of its linked group, builds a "fileName<measurementId>" key for
 * each and passes them to the string overload.
 */
using System.Data;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
    public class MatchingUtility
    {
        /// <summary>
        /// get matched status from match data table
        /// </summary>
        /// <param name="fileNameForMatch"></param>
        /// <param name="fileNameToMatch"></param>
        /// <param name="matchedDataTable"></param>
        public static bool GetMatchedStatus(string fileNameForMatch, string fileNameToMatch, DataTable matchedDataTable)
        {
            bool matchFileFindForMatch = false;
            bool matchFileForMatchFindToMatch = false;
            bool isMatched = false;
            // A null name never matches, not even another null.
            if ((fileNameForMatch == null) || (fileNameToMatch == null))
            {
                return false;
            }

            // Equal names match without reading the table.
            if (fileNameForMatch.Equals(fileNameToMatch))
            {
                return true;
            }

            // search matching row first
            foreach (DataRow row in matchedDataTable.Rows)
            {
                foreach (DataColumn col in matchedDataTable.Columns)
                {
                    // Convert.ToString turns DBNull into an empty string, so null cells are
                    // skipped together with empty ones.
                    string columnValue = System.Convert.ToString(row[col]);
                    if (columnValue.Equals(string.Empty))
                    { continue; }

                    // Within a row the first cell equal to either name decides which one was
                    // found; the other is sought in the second pass.
                    if (columnValue.Equals(fileNameForMatch))
                    {
                        matchFileFindForMatch = true;
                        break;
                    }
                    else if (columnValue.Equals(fileNameToMatch))
                    {
                        matchFileForMatchFindToMatch = true;
                        break;
                    }
                }//end #col

                // Only the first row holding either name is examined; the outer break ends the
                // search there. Example: with rows {a,b} and {a,c}, a and c find the first row, c
                // is not in it, and the result is false.
                if (matchFileFindForMatch || matchFileForMatchFindToMatch)
                {
                    foreach (DataColumn col in matchedDataTable.Columns)
                    {
                        string columnValue = System.Convert.ToString(row[col]);
                        if (columnValue.Equals(string.Empty))
                        { continue; }

                        // The found name's own cell cannot satisfy this test, since the two names
                        // differ at this point.
                        if ((matchFileFindForMatch && columnValue.Equals(fileNameToMatch)) ||
                            (matchFileForMatchFindToMatch && columnValue.Equals(fileNameForMatch)))
                        {
                            isMatched = true;
                            break;
                        }
                    }//end #col
                    break;
                }
            }//end #row
            return isMatched;
        }

        /// <summary>
        /// get matched status from match data table
        /// </summary>
        /// <param name="measurement"></param>
        /// <param name="measurement2"></param>
        /// <param name="matchedDataTable"></param>
        public static bool GetMatchedStatus(IMeasurement measurement, IMeasurement measurement2, DataTable matchedDataTable)
        {
            IMeasurement measurementAsKey = null;
            // The key is the first member of the linked list that contains the measurement, so all
            // members of one linked group share a key and match alike.
            foreach (var item in measurement.TestFile.LinkedMeasurements)
            {
                if (item.Value.Contains(measurement))
                {
                    measurementAsKey = item.Value[0];
                    break;
                }
            }
            IMeasurement measurement2AsKey = null;
            foreach (var item in measurement2.TestFile.LinkedMeasurements)
            {
                if (item.Value.Contains(measurement2))
                {
                    measurement2AsKey = item.Value[0];
                    break;
                }
            }
            // A measurement in no linked group matches nothing.
            if ((measurement2AsKey != null) && (measurementAsKey != null))
            {
                // Example: file "run.sor" with measurement id "2" gives "run.sor<2>"; the
                // comparison is exact, so table cells must use the same form.
                string measurementPathId = measurementAsKey.TestFile.FileName + '<' + measurementAsKey.MeasurementWindowInfo.MeasurementId.DisplayValue + '>';
                string measurement2PathId = measurement2AsKey.TestFile.FileName + '<' + measurement2AsKey.MeasurementWindowInfo.MeasurementId.DisplayValue + '>';

                return MatchingUtility.GetMatchedStatus(measurementPathId, measurement2PathId, matchedDataTable);
            }
            return false;
        }
    }
}
