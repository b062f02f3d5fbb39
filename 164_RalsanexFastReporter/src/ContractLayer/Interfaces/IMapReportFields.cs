/*
 * Maps a DataSet to a two-level dictionary of strings, where each outer key holds its own map of
 * inner keys to values.
 */
using System.Data;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IMapReportFields
    {
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> MapFields(DataSet ds);
    }
}
