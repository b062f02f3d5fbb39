/*
 * Maps module settings onto the connected instrument through the session. Only the auto-shutoff
 * delay in minutes is read and written. Synchronize does not touch settings: it checks how many
 * measurements the instrument holds and, if there are any, asks the message hub to transfer them
 * all. Offset nulling does nothing here. GetAutoShutoffDelays returns the fixed list of allowed
 * delays.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Messages;
using Ralsanex.Mpc.Devices;
using Ralsanex.Mpc.Services;
using Ralsanex.Opm.Settings;
using Ralsanex.Opm.Settings.Services;

namespace Ralsanex.Mpc.Settings.Services
{
    internal class MpcSettingsService : MpcDeviceServiceBase, ISettingsService
    {
        /// <summary>
        /// The auto-shutoff delays, in minutes, that the settings screen may offer.
        /// </summary>
        private static readonly List<byte> AutoShutoffDelays = new List<byte> {0, 2, 5, 15, 30};

        private readonly IMessageHub _messageHub;

        public MpcSettingsService(IMpcSession session, IMessageHub messageHub) : base(session)
        {
            _messageHub = messageHub;
        }

        public Task<ModuleSettings> PullSettings()
        {
            // The instrument's shutdown minutes are cast to byte to fit
            // ModuleSettings.AutoShutoffDelay.
            var moduleSettings = new ModuleSettings
            {
                AutoShutoffDelay = (byte) Session.Instrument.ShutdownMinutes
            };

            return Task.FromResult(moduleSettings);
        }

        public async Task PushSettings(ModuleSettings settings)
        {
            await Session.Instrument.SetShutdownMinutes(settings.AutoShutoffDelay);
        }

        public async Task Synchronize()
        {
            await TransferAllMeasurements();
        }

        private async Task TransferAllMeasurements()
        {
            var measurementStats = await Session.MpcMeasurementService.GetMeasurementStats();
            // When the count is zero, no request is sent and Synchronize finishes at once.
            if (measurementStats.MeasurementCount > 0)
            {
                // This awaits the hub's handler for the request, so Synchronize does not finish
                // until the transfer handler has completed.
                await _messageHub.RequestAsync<TransferAllMeasurementsRequest, object>(
                    new TransferAllMeasurementsRequest
                    {
                        MeasurementsCount = measurementStats.MeasurementCount
                    });
            }
        }

        /// <summary>
        /// Does nothing and returns an already completed task.
        /// </summary>
        public Task PerformOffsetNulling()
        {
            return Task.CompletedTask;
        }

        public Task<List<byte>> GetAutoShutoffDelays()
        {
            return Task.FromResult(AutoShutoffDelays);
        }
    }

    /// <summary>
    /// Hub request that carries the number of measurements to transfer.
    /// </summary>
    public class TransferAllMeasurementsRequest : AsyncRequest<object>
    {
        public int MeasurementsCount { get; set; }
    }
}
