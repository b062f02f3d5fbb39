/*
 * Supplies fixed lists of resource captions, one list each for the location, instrument, operator
 * and job views. Every call builds a new list, so a caller can change what it receives without
 * affecting other callers. The first three lists share Status, Identifiers, Type and TestDateTime.
 */
using System.Collections.Generic;
using Ralsanex.FastReporter.Common.Properties;

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
    /// <summary>
    /// FilterStrings class to assign Filter String based Measurement object Type.
    /// </summary>
    public static class FilterStrings
    {
        public static List<string> BuildLocationFilterString()
        {
            return new List<string> { Resources.Status, Resources.Identifiers, Resources.Type, Resources.Locations, Resources.TestDateTime };
        }

        public static List<string> BuildInstrumentsFilterString()
        {
            return new List<string> { Resources.Status, Resources.Identifiers, Resources.Type, Resources.A_B_MODEL, Resources.A_B_SERIAL_NUMBER, 
                Resources.B_A_MODEL, Resources.B_A_SERIAL_NUMBER, Resources.TestDateTime };
        }

        public static List<string> BuildOperatorsFilterString()
        {
            return new List<string> { Resources.Status, Resources.Identifiers, Resources.Type, Resources.Operators, Resources.TestDateTime };
        }

        /// <summary>
        /// The job list uses job ID, customer and company in place of Identifiers.
        /// </summary>
        public static List<string> BuildJobFilterString()
        {
            return new List<string> { Resources.Status, Resources.JobID, Resources.Customer, Resources.Company, Resources.Type, Resources.TestDateTime };
        }
    }
}
