/*
 * Declares asynchronous measurement storage: save returns a measurement, delete reports a boolean,
 * and queries list all measurements or one device type's.
 */
using Ralsanex.Opm.Devices;
using Ralsanex.Opm.Measurements;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ralsanex.Opm.MobileApp.Models.Measurements
{
    public interface IAppMeasurementService
    {
        Task<Measurement> Save(Measurement item);
        Task<bool> Delete(Measurement item);
        Task<List<Measurement>> GetAll();
        Task<List<Measurement>> GetAllOfType(DeviceType deviceType);
    }
}
