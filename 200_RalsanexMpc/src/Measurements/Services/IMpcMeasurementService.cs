/*
 * Measurement service for MPC. It keeps the latest live reading and a life span used to judge
 * whether a live measurement is still valid. It takes simplex or duplex measurements, and each
 * Take method has a matching Can check for callers to test first. Duplex calls take the Tx and Rx
 * channel results, each with the time it was measured.
 */
using System;
using System.Threading.Tasks;
using Ralsanex.Opm.LiveMeasurements;
using Ralsanex.Mpc.LiveMeasurements;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.Measurements.Services;
using Ralsanex.Opm.Services;

namespace Ralsanex.Mpc.Measurements.Services
{
    public interface IMpcMeasurementService : IMeasurementService, IDeviceService
    {
        TimeSpan LiveMeasurementLifeSpan { get; }
        MpcLiveMeasurement LastLiveMeasurement { get; }
        bool LiveMeasurementIsValid(LiveMeasurement liveMeasurement);

        bool CanTakeSimplexMeasurement();
        Task TakeSimplexMeasurement();
        bool CanTakeDuplexMeasurement(IChannelResult txChannelResult,
            DateTimeOffset txTimestamp, IChannelResult rxChannelResult, DateTimeOffset rxTimestamp);
        Task TakeDuplexMeasurement(IChannelResult txChannelResult,
            DateTimeOffset txTimestamp, IChannelResult rxChannelResult, DateTimeOffset rxTimestamp);
    }
}
