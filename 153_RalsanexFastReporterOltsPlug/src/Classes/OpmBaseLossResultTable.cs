/*
 * Defines the column layout of the OltsSingdiTablePage loss result table; BuildResultDataTable
 * returns a table with thirteen columns and no rows.
 */
namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    using System.Globalization;
    using Ralsanex.FastReporter.Common.Services;
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.ContractLayer.Classes;
    using Ralsanex.FastReporter.OltsPlug.Properties;
    using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

    /// <summary>
    /// Represents OPM base loss result table.
    /// </summary>
    internal class OpmBaseLossResultTable
    {
        #region Internal methods

        /// <summary>
        /// Headers come from two resource sets: Resource is the plug-in's own strings, and
        /// Resources, through the alias, is the common library's. A header text may therefore live
        /// in either set.
        /// </summary>
        internal static ResultDataTable BuildResultDataTable(IMeasurement measurement)
        {
                    
            // Each of the three loss headers is its label followed by the power unit in
            // parentheses, formatted with the invariant culture so the layout does not vary with
            // the current culture. These columns and the reference column also pass a unit string,
            // dB or dBm. The lossab, minloss and maxloss columns are integer-typed with an empty
            // unit, unlike the string-typed display columns, and Direction comes last.
            ResultDataTable resultDataTable = new ResultDataTable("OltsSingdiTablePage")
                                {
                                    Columns =
                                        {
                                            new ResultDataColumn(Resource.Identifiers, typeof(string), 2),
                                            new ResultDataColumn(Resource.RT_WaveLength, typeof(string), 3),
                                            new ResultDataColumn(Resource.RT_ItuChannel, typeof(string), 0),
                                            new ResultDataColumn(Resources.Technology, typeof(string), 0),
                                            new ResultDataColumn(
                                                string.Format(
                                                    CultureInfo.InvariantCulture,
                                                    "{0} ({1})",
                                                    Resource.Loss,
                                                    Resource.Loss_PowerUnit),
                                                typeof(string),
                                                2,
                                                "dB",
                                                null),
                                            new ResultDataColumn(
                                                string.Format(
                                                    CultureInfo.InvariantCulture,
                                                    "{0} ({1})",
                                                    Resource.RT_MinLoss,
                                                    Resource.Loss_PowerUnit),
                                                typeof(string),
                                                2,
                                                "dB",
                                                null),
                                            new ResultDataColumn(
                                                string.Format(
                                                    CultureInfo.InvariantCulture,
                                                    "{0} ({1})",
                                                    Resource.RT_MaxLoss,
                                                    Resource.Loss_PowerUnit),
                                                typeof(string),
                                                2,
                                                "dB",
                                                null),
                                            new ResultDataColumn(Resource.Modulation, typeof(string), 0),
                                            new ResultDataColumn(
                                                Resource.RT_Ref,
                                                typeof(string),
                                                2,
                                                "dBm",
                                                null),
                                            new ResultDataColumn("lossab", typeof(int), 0, string.Empty, null),
                                            new ResultDataColumn("minloss", typeof(int), 0, string.Empty, null),
                                            new ResultDataColumn("maxloss", typeof(int), 0, string.Empty, null),
                                            new ResultDataColumn(Resources.Direction, typeof(string), 0)
                                        }
                                    };
            // A new table is built on every call, so changes a caller makes to it do not reach
            // other callers.
            return resultDataTable;
        }
        #endregion
    }
}
