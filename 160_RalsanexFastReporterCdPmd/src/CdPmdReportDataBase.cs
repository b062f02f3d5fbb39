using System.Collections.Generic;
using System.Data;
using System.IO;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.CdPmd
{
    /// <summary>
    /// Fills the report database of a report template with the CD or PMD measurements (the host hands every
    /// plug-in all the measurements of the report): one row per measurement of the type in each of the type's
    /// tables the template uses (CDPMDCommonInfo, and CDTable or PMDTable), each column taking the value of the
    /// measurement's field of that name (its data, then its measurement window columns), and FileName the
    /// measurement's file name.
    /// </summary>
    public static class CdPmdReportDataBase
    {
        public static void Fill(List<IMeasurement> measurements, DataSet ds, List<string> tableList, string measurementType)
        {
            foreach (var tableName in tableList)
            {
                var table = ds.Tables[tableName];
                if (table == null || (tableName != "CDPMDCommonInfo" && tableName != measurementType + "Table"))
                    continue;
                foreach (var measurement in measurements)
                {
                    if (measurement.MeasurementType != measurementType)
                        continue;
                    var fields = GetFields(measurement);
                    var row = table.NewRow();
                    foreach (DataColumn column in table.Columns)
                    {
                        if (column.ColumnName == "FileName" && measurement.TestFile != null)
                            row[column] = Path.GetFileName(measurement.TestFile.FileName);
                        else if (fields.TryGetValue(column.ColumnName, out var field) && field.Value != null)
                            row[column] = column.DataType == typeof(string) ? (object)field.DisplayValue : field.Value;
                    }
                    table.Rows.Add(row);
                }
            }
        }

        private static Dictionary<string, Field> GetFields(IMeasurement measurement)
        {
            var fields = new Dictionary<string, Field>();
            foreach (Groups groups in measurement.MeasurementData)
                foreach (Group group in groups.GroupsList)
                    foreach (Field field in group.Fields)
                        if (field?.Name != null && !fields.ContainsKey(field.Name))
                            fields.Add(field.Name, field);
            if (measurement.MeasurementWindowInfo?.PlugSpecificFields != null)
                foreach (Field field in measurement.MeasurementWindowInfo.PlugSpecificFields)
                    if (field?.Name != null && !fields.ContainsKey(field.Name))
                        fields.Add(field.Name, field);
            return fields;
        }
    }
}
