/*
 * Builds the column header lists for four filter views: location, instrument, operator and job.
 * Each method creates a new list from localized resource strings on every call, so a caller can
 * change its list without touching the lists other callers get. Every list starts with Status and
 * ends with TestDateTime; the columns in between differ by view.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.CdPmd
{
    /// <summary>
    /// CD,PMD Filters
    /// </summary>
    public static class CdPmdFilters
    {
        /// <summary>
        /// Get Location Filter String
        /// </summary>
        /// <returns>LocationFilterString</returns>
        public static List<string> GetLocationFilterString()
        {
            // Order matters, since each position names one column: Status, Identifiers, Type,
            // Locations, then the test date and time.
            List<string> headers = new List<string>()
            {
                Resources.Status, Resources.Identifiers, Resources.Type, Resources.Locations, Resources.TestDateTime
            };

            return headers;
        }

        /// <summary>
        /// Get Instrument Filter String
        /// </summary>
        /// <returns>InstrumentFilterString</returns>
        public static List<string> GetInstrumentFilterString()
        {
            // Swaps the single Locations column for two columns, A_B_MODEL then A_B_SERIAL_NUMBER,
            // which makes this the six-column variant.
            List<string> headers = new List<string>()
            {
                Resources.Status, Resources.Identifiers, Resources.Type, Resources.A_B_MODEL, Resources.A_B_SERIAL_NUMBER, Resources.TestDateTime
            };
            return headers;
        }

        /// <summary>
        /// Get Operator FilterString
        /// </summary>
        /// <returns>OperatorFilterString</returns>
        public static List<string> GetOperatorFilterString()
        {
            List<string> headers = new List<string>()
            {
                Resources.Status, Resources.Identifiers, Resources.Type, Resources.Operators, Resources.TestDateTime
            };
            return headers;
        }

        /// <summary>
        /// Get Job FilterString
        /// </summary>
        /// <returns>JobFilterString</returns>
        public static List<string> GetJobFilterString()
        {
            // This view has no Identifiers column. It puts JobID, Customer and Company before
            // Type.
            List<string> headers = new List<string>()
            {
                Resources.Status, Resources.JobID, Resources.Customer, Resources.Company, Resources.Type, Resources.TestDateTime
            };
            return headers;
        }
    }
}
