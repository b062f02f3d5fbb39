/*
 * Contract letting callers drop recorded undo operations tied to one measurement.
 */
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Contracts.Interfaces;

public interface IUndoHistory
{
    void RemoveOperationsForMeasurement(IMeasurement measurement);
}
