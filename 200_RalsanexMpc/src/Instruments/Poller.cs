/*
 * Polls a measuring instrument over a client connection on a background task and pushes the
 * results into an Instrument object. Poll runs the step chosen by the current state, and
 * ManageStates then picks the next one. A fixed setup sequence runs first: revision info, shutdown
 * time, supported wavelengths, clock and power offset. After that the loop keeps reading power and
 * wavelength, and pushes the minimum power threshold whenever the wavelength changes. A step that
 * throws is logged and retried after a delay.
 */
using Plugin.BLE.Abstractions.Contracts;
using Easy.MessageHub;
using Ralsanex.Mpc;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Ralsanex.Mpc.Instruments;

namespace Ralsanex.Mpc.Instruments
{
    internal class Poller
    {
        #region Fields

        private static readonly TimeSpan GetMeasureDataDelay = TimeSpan.FromMilliseconds(200);

        private readonly Instrument _instrument;
        private readonly Client _client;

        /// <summary>
        /// Volatile because Stop writes it on the caller's thread while the loop reads it on a pool
        /// thread.
        /// </summary>
        private volatile bool _taskShouldRun;
        private Task _task;

        /// <summary>
        /// Only the constructor and the polling loop change this. Stop does not reset it, so a
        /// later Start resumes from the last state rather than rerunning setup.
        /// </summary>
        private State _state;

        #endregion Fields

        #region Constructors

        public Poller(Instrument instrument, Client client)
        {
            _instrument = instrument;
            _client = client;
            _state = State.GetRevisionInfo;
        }

        #endregion Constructors

        #region Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Stop();
        }

        /// <summary>
        /// A second call while a task exists does nothing. The flag must be set before Task.Run so
        /// the loop's first check sees true.
        /// </summary>
        public void Start()
        {
            if(_task == null)
            {
                _taskShouldRun = true;
                _task = Task.Run(Poll);
            }
        }

        /// <summary>
        /// The loop checks the flag only between steps, so an in-flight client call finishes before
        /// the task ends. Clearing _task afterwards is what lets Start run again.
        /// </summary>
        public async void Stop()
        {
            if (_task != null)
            {
                _taskShouldRun = false;
                await _task;
                _task = null;
            }                
        }

        private async Task Poll()
        {
            // Declared outside the loop because ManageStates reads the value left by the most
            // recent GetMeasureData step.
            var wvlChanged = false;

            while(_taskShouldRun)
            {
                try
                {
                    switch (_state)
                    {
                        case State.GetRevisionInfo:
                            await GetRevisionInfo();
                            break;

                        case State.GetShutdownTime:
                            await GetShutdownTime();
                            break;

                        case State.GetSupportedWavelengths:
                            await GetSupportedWavelengths();
                            break;

                        case State.SetRealTimeClock:
                            await SetRealTimeClock();
                            break;
                            
                        case State.ClearPowerOffset:
                            await ClearPowerOffset();
                            break;

                        case State.GetMeasureData:
                            wvlChanged = await GetMeasureData();
                            break;
                                                    
                        case State.SetMinPowerFail:
                            await SetMinPowerFail();
                            break;
                    }

                    // Reached only when the step succeeds. On an exception the state stays put, so
                    // the same step runs again after the delay.
                    ManageStates(wvlChanged);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex);
                    await Task.Delay(GetMeasureDataDelay);
                }
            }
        }

        private async Task GetRevisionInfo()
        {
            var deviceInfo = await _client.GetRevisionInfoAsync();
            _instrument.UpdateDeviceInfo(deviceInfo);
        }

        private async Task GetShutdownTime()
        {
            var shutdownTime = await _client.GetShutdownTimeInSecondsAsync();
            // Converts seconds to minutes, for example 600 becomes 10.
            _instrument.UpdateShutdownMinutes(shutdownTime / 60);
        }

        private async Task GetSupportedWavelengths()
        {
            // If qty is 0 the loop is skipped and an empty list is passed on. If any single query
            // throws, the partial list is dropped and the whole step restarts from index 0.
            var qty = await _client.GetSupportedWavelengthsQtyAsync();
            var nominalWavelengths = new List<int>();
            for (var i = 0; i < qty; i++)
            {
                var wvl = await _client.GetSupportedWavelengthAsync(i);
                nominalWavelengths.Add((int)wvl);
           }
            _instrument.UpdateSupportedWavelengths(nominalWavelengths);
        }

        private async Task SetRealTimeClock()
        {
            await _client.SetRealTimeClockAsync(DateTime.UtcNow);
        }

        private async Task ClearPowerOffset()
        {
            await _instrument.SetPowerOffsetdBm(0);
            // Ready is set only here, after every earlier setup step has succeeded in order.
            _instrument.State = InstrumentState.Ready;            
        }

        private async Task<bool> GetMeasureData()
        {
            // Spaces readings at least 200 ms apart. A failed step waits the same interval before
            // it is retried.
            await Task.Delay(GetMeasureDataDelay);
            var powerdBm = await _client.GetPowerValueAsync();
            var wvlIndex = await _client.GetWavelengthIndexAsync();
            // The Instrument decides whether the wavelength index differs from its previous one
            // and reports that through wvlChanged.
            _instrument.UpdateMeasureData(powerdBm, wvlIndex, out var wvlChanged);
            return wvlChanged;
        }

        private async Task SetMinPowerFail()
        {
            // Pushing the threshold again only after a wavelength change suggests it depends on
            // the active wavelength.
            var dBm = _instrument.GetCurrentMinPowerThresholddBm(false);
            await _client.SetMinPowerFaildBmAsync(dBm);
        }

        /// <summary>
        /// For example, GetMeasureData with wvlChanged true goes to SetMinPowerFail, which then
        /// returns to GetMeasureData. With false, GetMeasureData repeats, spaced by the delay.
        /// </summary>
        private void ManageStates(bool wvlChanged)
        {
            switch (_state)
            {
                case State.GetRevisionInfo:
                    _state = State.GetShutdownTime;
                    break;

                case State.GetShutdownTime:
                    _state = State.GetSupportedWavelengths;
                    break;

                case State.GetSupportedWavelengths:
                    _state = State.SetRealTimeClock;
                    break;

                case State.SetRealTimeClock:
                    _state = State.ClearPowerOffset;
                    break;

                case State.ClearPowerOffset:
                    _state = State.GetMeasureData;
                    break;

                case State.GetMeasureData:
                    _state = wvlChanged ? State.SetMinPowerFail : State.GetMeasureData;
                    break;

                case State.SetMinPowerFail:
                    _state = State.GetMeasureData;
                    break;
            }
        }

        #endregion Methods

        #region Nested Types

        /// <summary>
        /// None has no step in Poll and no transition in ManageStates.
        /// </summary>
        private enum State
        {
            None,
            GetRevisionInfo,
            GetShutdownTime,
            GetSupportedWavelengths,
            SetRealTimeClock,
            ClearPowerOffset,
            GetMeasureData,
            SetMinPowerFail
        }

        #endregion Nested Types
    }
}
