/*
 * A DataTable whose constructor defines seven columns for compliance validation problems; rows
 * added later must match this column schema.
 */
#region Using directives

using System.Data;

#endregion

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    /// <summary>
    /// Table holding the problems found by compliance validation
    /// </summary>
    public class ComplianceValidatorResults : DataTable
    {
        public ComplianceValidatorResults()
        {
            Columns.Add(new DataColumn("Problem", typeof(string)));
            Columns.Add(new DataColumn("Type", typeof(string)));
            Columns.Add(new DataColumn("FailedTopic", typeof(string)));
            Columns.Add(new DataColumn("Parameters", typeof(string)));
            // CurrentValue and ExpectedValue are typed object so they can hold any value type,
            // while the other five columns accept only strings.
            Columns.Add(new DataColumn("CurrentValue", typeof(object)));
            Columns.Add(new DataColumn("ExpectedValue", typeof(object)));
            Columns.Add(new DataColumn("AutoCorrectStatus", typeof(string)));
        }
    }
}
