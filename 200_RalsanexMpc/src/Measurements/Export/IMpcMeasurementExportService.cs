/*
 * Exports a single MPC measurement asynchronously.
 */
using System.Threading.Tasks;

namespace Ralsanex.Mpc.Measurements.Export
{
    public interface IMpcMeasurementExportService
    {
        Task ExportMeasurement(MpcMeasurement measurement);
    }
}
