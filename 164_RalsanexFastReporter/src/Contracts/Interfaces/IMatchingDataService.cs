/*
 * Holds matched measurements as a single settable DataTable.
 */
using System.Data;

namespace Ralsanex.FastReporter.Contracts.Interfaces
{
    public interface IMatchingDataService
    {
        DataTable MatchedMeasurements { get; set; }
    }
}
