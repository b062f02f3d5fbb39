/*
 * Defines the column layout of the OPM table page result table. A single static factory returns a
 * new ResultDataTable named "OPMTablePage" with nine string columns, whose headers come from the
 * two resource classes, followed by three integer status columns with fixed names. Each call
 * builds a fresh table and no fields are kept, so callers share no state and fill rows in this
 * column order.
 */
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.PPMPlug350.Properties;

namespace Ralsanex.FastReporter.PPMPlug350.Classes
{
    /// <summary>
    /// Holds only the table schema and has no state; with no access modifier the class is internal,
    /// so the factory is reachable only inside this assembly.
    /// </summary>
    class OpmBasePowerResultTable
    {
        /// <summary>
        /// Builds OPMTablePage DataTable.
        /// </summary>
        /// <returns>OPMTablePage Data Table.</returns>
        internal static ResultDataTable BuildResultDataTable()
        {
            // The collection initializer adds the columns in the listed order, from the identifier
            // column first to MaxPowerStatus twelfth, so reordering entries shifts every column
            // position. Measurement columns such as power are typed string yet still pass a
            // significantDigit value. The three status columns are typed int and omit it, leaving
            // the constructor's default.
            return new ResultDataTable("OPMTablePage")
            {
                Columns = {
                    new ResultDataColumn(
                        columnName: Resource.IDENTIFIERS,
                        dataType: typeof(string),
                        significantDigit: 2) ,
                    new ResultDataColumn(
                        columnName: Resource.Wavelength,
                        dataType: typeof(string),
                        significantDigit: 3) ,
                    new ResultDataColumn(
                        columnName: Resources.Direction,
                        dataType: typeof(string),
                        significantDigit: 0 ),
                    new ResultDataColumn(
                        columnName: Resource.ItuChannel,
                        dataType: typeof(string),
                        significantDigit: 0 ),
                    new ResultDataColumn(
                        columnName: Resources.Technology,
                        dataType: typeof(string),
                        significantDigit: 0 ),
                    new ResultDataColumn(
                        columnName: Resource.Power,
                        dataType: typeof(string),
                        significantDigit: 2 ),
                    new ResultDataColumn(
                        columnName: Resource.MinPowerReading,
                        dataType: typeof(string),
                        significantDigit: 2),
                    new ResultDataColumn(
                        columnName: Resource.MaxPowerReading,
                        dataType: typeof(string),
                        significantDigit: 2) ,
                    new ResultDataColumn(
                        columnName: Resource.Modulation,
                        dataType: typeof(string),
                        significantDigit: 2),
                    new ResultDataColumn(
                        columnName: "PowerStatus", // Power
                        dataType: typeof(int) ),
                    new ResultDataColumn(
                        columnName: "MinPowerStatus",  // MinPower
                        dataType: typeof(int) ),
                    new ResultDataColumn(
                        columnName: "MaxPowerStatus",  // MaxPower
                        dataType: typeof(int) )
                                    }
                               };

        }
    }
}
