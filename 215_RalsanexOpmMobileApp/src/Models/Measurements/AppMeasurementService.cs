/*
 * Sends measurement storage to one of two repositories by concrete type, PpmMeasurement or
 * MpcMeasurement, and merges their results for reads. Save and Delete pass through whatever the
 * chosen repository returns. Both throw ArgumentException for any other type, null included.
 * GetAll and GetAllOfType copy the repository collections into a new list, so callers can change
 * that list without altering the repositories' collections.
 */
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.Measurements.Repositories;
using Ralsanex.Mpc.Measurements;
using Ralsanex.Mpc.Measurements.Repositories;
using Ralsanex.Opm.Measurements;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Ralsanex.Opm.Devices;

namespace Ralsanex.Opm.MobileApp.Models.Measurements
{
    public class AppMeasurementService : IAppMeasurementService
    {
        private readonly IPpmMeasurementRepository _ppmMeasurementRepository;
        private readonly IMpcMeasurementRepository _mpcMeasurementRepository;

        public AppMeasurementService(
            IPpmMeasurementRepository ppmMeasurementRepository,
            IMpcMeasurementRepository mpcMeasurementRepository)
        {
            _ppmMeasurementRepository = ppmMeasurementRepository;
            _mpcMeasurementRepository = mpcMeasurementRepository;
        }

        public async Task<Measurement> Save(Measurement measurement)
        {
            switch (measurement)
            {
                case PpmMeasurement ppmMeasurement:
                    // Returns the repository's result, not the argument itself.
                    return await _ppmMeasurementRepository.Save(ppmMeasurement);
                case MpcMeasurement mpcMeasurement:
                    return await _mpcMeasurementRepository.Save(mpcMeasurement);
                default:
                    throw new ArgumentException("The measurement type is invalid.");
            }
        }

        public async Task<bool> Delete(Measurement measurement)
        {
            switch (measurement)
            {
                case PpmMeasurement ppmMeasurement:
                    return await _ppmMeasurementRepository.Delete(ppmMeasurement);
                case MpcMeasurement mpcMeasurement:
                    return await _mpcMeasurementRepository.Delete(mpcMeasurement);
                default:
                    throw new ArgumentException("The measurement type is invalid.");
            }
        }

        public async Task<List<Measurement>> GetAll()
        {
            var measurements = new List<Measurement>();

            // The two queries run one after the other, not concurrently. The result lists PPM
            // measurements first and then MPC, each in its repository's order.
            Collection<PpmMeasurement> ppmMeasurements = await _ppmMeasurementRepository.GetAll();
            Collection<MpcMeasurement> mpcMeasurements = await _mpcMeasurementRepository.GetAll();

            measurements.AddRange(ppmMeasurements);
            measurements.AddRange(mpcMeasurements);

            return measurements;
        }

        public async Task<List<Measurement>> GetAllOfType(DeviceType deviceType)
        {
            var measurements = new List<Measurement>();

            // IsPpm is checked before IsMpc, so a type for which both held would read only PPM
            // measurements. A type for which neither holds throws instead of returning an empty
            // list.
            if (deviceType.IsPpm())
            {
                var ppmMeasurements = await _ppmMeasurementRepository.GetAll();
                measurements.AddRange(ppmMeasurements);
            }
            else if (deviceType.IsMpc())
            {
                var mpcMeasurements = await _mpcMeasurementRepository.GetAll();
                measurements.AddRange(mpcMeasurements);
            }
            else
            {
                throw new Exception($"Device type {deviceType} is not supported");
            }

            // An empty repository yields an empty list, not an error.
            return measurements;
        }
    }
}
