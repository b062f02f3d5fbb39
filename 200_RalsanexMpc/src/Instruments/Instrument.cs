using Ralsanex.Common.Ble;
using Ralsanex.Mpc.Instruments.Database;
using Ralsanex.Mpc.Instruments.Extensions;
using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Mpc.Instruments.Optical;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Ralsanex.Mpc.Instruments
{
    /// <summary>
    /// Represents an MPC-based instrument
    /// </summary>
    public abstract class Instrument : IInstrument, IDisposable
    {
        /// <summary>
        /// Used to find or create the device row by serial and to persist reference powers per
        /// device.
        /// </summary>
        private readonly IDbService _dbSvc;
        private readonly IModelService _modelSvc;
        /// <summary>
        /// Starts as a single 0 entry until the device reports its wavelengths; measure indices are
        /// resolved against this list.
        /// </summary>
        private readonly IList<int> _supportedWavelengths;
        /// <summary>
        /// Cached reference powers for the current device, at most one per wavelength, reloaded
        /// from the database on each device info update.
        /// </summary>
        private readonly IList<IRefPower> _refPowers;
        private readonly InstrumentInfo _info;
        /// <summary>
        /// Guards state, measure, mode, unit, test configuration, wavelength list and current
        /// index; events are raised outside it.
        /// </summary>
        private readonly object _syncRoot = new object();

        private Client _client;
        private Poller _poller;
        private string _displayID;
        private InstrumentState _state;
        private IMeasure _measure;
        private KernosPMMeasureMode _measureMode;
        private KernosUnit _powerUnit = KernosUnit.dBm;
        private ITestCfg _testCfg;
        /// <summary>
        /// -1 means no measure received yet, so the threshold getters fall back to NaN or their
        /// defaults.
        /// </summary>
        private int _currentWavelengthIndex = -1;
        /// <summary>
        /// Set when a test configuration is assigned so the next measure reports a wavelength
        /// change and listeners re-read thresholds.
        /// </summary>
        private bool _applyTestCfg;
        private int _rssi;

        /// <summary>
        /// Stays -1 until device info is applied; TakeReference ignores measures carrying this
        /// value.
        /// </summary>
        protected int _deviceID = -1;

        private EventHandler _stateChangedHandler;
        private EventHandler<MeasureDataEventArgs> _measureDataChangedHandler;
        private EventHandler _thresholdChangedHandler;
        private EventHandler _supportedWavelengthsChangedHandler;
        private EventHandler _rssiChangedHandler;
        private EventHandler _shutdownMinutesChangedHandler;
        private EventHandler _powerOffsetChangedHandler;

        /// <summary>
        /// A shutdown time of 0 means the device never shuts down automatically.
        /// </summary>
        private const int InfiniteShutdownMinutes = 0;
        /// <summary>
        /// NaN marks that no reference was taken at this wavelength.
        /// </summary>
        private const double DefaultRefPower = double.NaN;

        protected Instrument(InstrumentType type, IDbService dbSvc, IModelService modelSvc)
        {
            Type = type;
            _dbSvc = dbSvc;
            _modelSvc = modelSvc;
            // A default measure lets Measure return a value before the first poll.
            _measure = _modelSvc.CreateDefaultMeasure();
            _supportedWavelengths = new List<int>() { 0 };
            _info = new InstrumentInfo();
            _refPowers = new List<IRefPower>();
        }

        /// <summary>
        /// Stops instrument communication
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Stops the poller and releases the client
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            lock (_syncRoot)
            {
                // Idle means nothing was started or it was already disposed, so a second Dispose
                // does nothing.
                if (_state == InstrumentState.Idle)
                {
                    return;
                }

                // The poller is stopped before the client is released because it reads through
                // that client.
                if (_poller != null)
                {
                    _poller.Stop();
                    _poller.Dispose();
                    _poller = null;
                }

                if (_client != null)
                {
                    _client.Dispose();
                    _client = null;
                }
            }

            // Set outside the lock so StateChanged handlers do not run while it is held.
            State = InstrumentState.Idle;
        }

        /// <summary>
        /// Instrument MAC address
        /// </summary>
        public abstract string ID { get; }

        /// <summary>
        /// Instrument name as presented to users
        /// </summary>
        public string DisplayID
        {
            get
            {
                // Computed lazily because ID is abstract and may not be available while the base
                // constructor runs.
                if (string.IsNullOrWhiteSpace(_displayID))
                {
                    _displayID = GetDisplayID(ID);
                }

                return _displayID;
            }
        }

        /// <summary>
        /// Database device ID for current instrument
        /// </summary>
        public int DeviceID => _deviceID;

        /// <summary>
        /// Instrument name
        /// </summary>
        public string Name => InstrumentInfo.Mpc100GenericLongName;

        /// <summary>
        /// Hardware revision info
        /// </summary>
        public IInstrumentInfo Info => _info;

        /// <summary>
        /// True if the instrument has RSSI info, false if not
        /// </summary>
        public bool HasRssi => Type.HasRssi();

        /// <summary>
        /// Received Signal Strength Indicator (RSSI), only avaiable for BLE
        /// </summary>
        public int Rssi
        {
            get => _rssi;
            internal set
            {
                if (value != _rssi)
                {
                    _rssi = value;
                    _rssiChangedHandler.Raise(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Instrument state
        /// </summary>
        public virtual InstrumentState State
        {
            get { lock (_syncRoot) { return _state; } }
            set
            {
                // The change is decided under the lock, but the event is raised after leaving it,
                // so handlers can read State without deadlocking.
                bool raiseEvent = false;
                lock (_syncRoot)
                {
                    if (value != _state)
                    {
                        _state = value;
                        raiseEvent = true;
                    }
                }

                if (raiseEvent)
                {
                    _stateChangedHandler.Raise(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Latest instrument measure
        /// </summary>
        public IMeasure Measure
        {
            get { lock (_syncRoot) { return _measure; } }
        }

        /// <summary>
        /// Gets or sets the current measure mode
        /// </summary>
        public KernosPMMeasureMode MeasureMode
        {
            get { lock (_syncRoot) { return _measureMode; } }
            set { lock (_syncRoot) { _measureMode = value; } }
        }

        /// <summary>
        /// Gets or sets the current power unit
        /// </summary>
        public KernosUnit PowerUnit
        {
            get { lock (_syncRoot) { return _powerUnit; } }
            // Any unit other than dBm is stored as Watt, so only these two values can be held.
            set { lock (_syncRoot) { _powerUnit = value == KernosUnit.dBm ? KernosUnit.dBm : KernosUnit.W; } }
        }

        /// <summary>
        /// Gets or sets the current test configuration
        /// </summary>
        public ITestCfg TestConfiguration
        {
            get { lock (_syncRoot) { return _testCfg; } }
            // Thresholds may differ for the new configuration, so listeners are told and the next
            // measure is flagged as a wavelength change.
            set { lock (_syncRoot) { _testCfg = value; _applyTestCfg = true; } _thresholdChangedHandler.Raise(this, EventArgs.Empty); }
        }

        /// <summary>
        /// Supported wavelengths
        /// </summary>
        public IList<int> SupportedWavelengths
        {
            get { lock (_syncRoot) { return _supportedWavelengths; } }
        }

        /// <summary>
        /// Device power offset in dBm
        /// </summary>
        public double PowerOffsetdBm { get; private set; }

        /// <summary>
        /// Auto shutdown in minutes
        /// </summary>
        public int ShutdownMinutes { get; private set; }

        /// <summary>
        /// Instrument type
        /// </summary>
        public InstrumentType Type { get; }

        /// <summary>
        /// Get device revision info
        /// </summary>
        public async Task<RevisionInfo> GetRevisionInfo() => await GetRevisionInfo(_client);
        /// <summary>
        /// Each public wrapper passes the current _client so a null check and the call use one
        /// snapshot of it; a null client means communication was not started or was disposed.
        /// </summary>
        private static async Task<RevisionInfo> GetRevisionInfo(Client client)
        {
            if (client == null) { throw new DisconnectedDeviceException(); }
            return await client.GetRevisionInfoAsync();
        }

        /// <summary>
        /// Set the auto shutdown in minutes
        /// </summary>
        public async Task SetShutdownMinutes(int shutdownMinutes) => await SetShutdownMinutes(_client, shutdownMinutes);
        private async Task SetShutdownMinutes(Client client, int shutdownMinutes)
        {
            if (client == null) { throw new DisconnectedDeviceException(); }

            // the shutdown timer needs to be temporarily reset when updating to a lower time OR infinite time
            if (CouldShutDownImmediately(shutdownMinutes))
            {
                await ResetShutdownTimer(client);
            }

            // The device takes seconds; e.g. 10 minutes is sent as 600.
            await client.SetShutdownTimeInSecondsAsync(shutdownMinutes * 60);
            ShutdownMinutes = shutdownMinutes;
            _shutdownMinutesChangedHandler.Raise(this, EventArgs.Empty);
        }
        /// <summary>
        /// True only for a finite new time that is shorter than the current one or replaces
        /// infinite; e.g. 30 to 5 minutes is true, 5 to 30 or anything to 0 is false.
        /// </summary>
        private bool CouldShutDownImmediately(int shutdownMinutes) => shutdownMinutes != InfiniteShutdownMinutes && (shutdownMinutes < ShutdownMinutes || ShutdownMinutes == InfiniteShutdownMinutes);
        /// <summary>
        /// Writing 0 seconds sets the device to infinite shutdown before the new shorter time is
        /// written.
        /// </summary>
        private async Task ResetShutdownTimer(Client client) => await client.SetShutdownTimeInSecondsAsync(0);

        /// <summary>
        /// Sets measurement wavelength (in nm)
        /// </summary>
        public async Task SetWavelength(int wavelength) => await SetWavelength(_client, wavelength);
        private async Task SetWavelength(Client client, int wavelength)
        {
            if (client == null) { throw new DisconnectedDeviceException(); }
            // Wavelengths the device did not report are ignored without error; the device receives
            // an index, not nanometres.
            var index = _supportedWavelengths.IndexOf(wavelength);
            if (index != -1)
            {
                await client.SetWavelengthIndexAsync(index);
            }
        }

        /// <summary>
        /// Sets power offset in dBm
        /// </summary>
        public async Task SetPowerOffsetdBm(double offset) => await SetPowerOffsetdBm(_client, offset);
        private async Task SetPowerOffsetdBm(Client client, double offset)
        {
            if (client == null) { throw new DisconnectedDeviceException(); }
            await client.SetPowerOffsetdBmAsync(offset);
            PowerOffsetdBm = offset;
            _powerOffsetChangedHandler.Raise(this, EventArgs.Empty);
        }

        /// <summary>
        /// Take a new reference from the previous measure and switch
        /// the KernosPM mode to KernosPMMeasureMode.InsertionLoss
        /// </summary>
        public void TakeReference()
        {
            lock (_syncRoot)
            {
                // A measure with DeviceID -1 came from no known device, so no reference is stored
                // and the mode stays unchanged.
                if (_measure.DeviceID != -1)
                {
                    // Keeps at most one reference per wavelength by overwriting an existing entry.
                    var refPower = _refPowers.FirstOrDefault(p => p.Wvl == _measure.Wvl);
                    if (refPower != null)
                    {
                        refPower.Value = _measure.Power;
                    }
                    else
                    {
                        refPower = _modelSvc.CreateRefPower(_measure.DeviceID, _measure.Wvl, _measure.Power);
                        _refPowers.Add(refPower);
                    }
                    // Passed by ref so the database service can update the entry, for example with
                    // its assigned ID.
                    _dbSvc.AddOrUpdateRefPower(ref refPower);
                    // Written to the field directly because the lock is already held.
                    _measureMode = KernosPMMeasureMode.InsertionLoss;
                }
            }
        }

        /// <summary>
        /// Return all stored measures on the instrument
        /// </summary>
        public async Task<IEnumerable<IMeasure>> GetStoredMeasures()
        {
            var measures = new List<IMeasure>();
            // Measures are fetched one at a time by index, from 0 to count - 1, in sequence.
            var count = await GetStoredMeasureCount(_client);

            for (var i = 0; i < count; i++)
            {
                measures.Add(await GetStoredMeasureAtIndex(_client, i));
            }

            return measures;
        }

        /// <summary>
        /// Returns the Stored Measures count of the instrument
        /// </summary>
        public async Task<int> GetStoredMeasureCount() => await GetStoredMeasureCount(_client);
        private static async Task<int> GetStoredMeasureCount(Client client)
        {
            if (client == null) { throw new DisconnectedDeviceException(); }
            return await client.GetStoredMeasuresQtyAsync();
        }

        /// <summary>
        /// Return Stored Measure at given position
        /// </summary>
        private async Task<IMeasure> GetStoredMeasureAtIndex(Client client, int index)
        {
            if (client == null) { throw new DisconnectedDeviceException(); }
            var measure = await client.GetStoredMeasureAsync(index);
            measure.DeviceID = _deviceID;
            measure.DetectorKind = _info.DetectorKind;
            // Thresholds are those of the current wavelength and configuration, not of the time
            // the measure was stored; NaN is kept when none apply.
            measure.MinFail = GetCurrentMinPowerThresholddBm(true);
            measure.MaxFail = GetCurrentMaxPowerThresholddBm(true);
            return measure;
        }

        /// <summary>
        /// Delete all stored measures
        /// </summary>
        public async Task DeleteStoredMeasures() => await DeleteStoredMeasures(_client);
        private static async Task DeleteStoredMeasures(Client client)
        {
            if (client == null) { throw new DisconnectedDeviceException(); }
            await client.DeleteStoredMeasuresAsync();
        }

        /// <summary>
        /// Invoked when the instrument state changes
        /// </summary>
        public event EventHandler StateChanged
        {
            add { _stateChangedHandler += value; }
            remove { _stateChangedHandler -= value; }
        }

        /// <summary>
        /// Invoked when the instrument measure data changes
        /// </summary>
        public event EventHandler<MeasureDataEventArgs> MeasureDataChanged
        {
            add { _measureDataChangedHandler += value; }
            remove { _measureDataChangedHandler -= value; }
        }

        /// <summary>
        /// Invoked when the pass/fail threshold values are changed
        /// </summary>
        public event EventHandler ThresholdChanged
        {
            add { _thresholdChangedHandler += value; }
            remove { _thresholdChangedHandler -= value; }
        }

        /// <summary>
        /// Invoked when the instrument supported wavelenghts change
        /// </summary>
        public event EventHandler SupportedWavelengthsChanged
        {
            add { _supportedWavelengthsChangedHandler += value; }
            remove { _supportedWavelengthsChangedHandler -= value; }
        }

        /// <summary>
        /// Invoked when the instrument RSSI value changes
        /// </summary>
        public event EventHandler RssiChanged
        {
            add { _rssiChangedHandler += value; }
            remove { _rssiChangedHandler -= value; }
        }

        /// <summary>
        /// Invoked when the instrument shutdown time changes
        /// </summary>
        public event EventHandler ShutdownMinutesChanged
        {
            add { _shutdownMinutesChangedHandler += value; }
            remove { _shutdownMinutesChangedHandler -= value; }
        }

        /// <summary>
        /// Invoked when the instrument power offset changes
        /// </summary>
        public event EventHandler PowerOffsetChanged
        {
            add { _powerOffsetChangedHandler += value; }
            remove { _powerOffsetChangedHandler -= value; }
        }

        /// <summary>
        /// String representation of the Instrument
        /// </summary>
        public override string ToString() => Name;

        /// <summary>
        /// Start instrument communication
        /// </summary>
        public abstract Task StartComm();
        protected abstract string GetDisplayID(string id);

        /// <summary>
        /// Starts the communication service, the client and the poller
        /// </summary>
        protected async Task StartInstrument(ICommunicationService commSvc)
        {
            await commSvc.Start();
            _client = new Client(commSvc);
            _poller = new Poller(this, _client);
            _poller.Start();
        }

        /// <summary>
        /// Updates the device info
        /// </summary>
        /// <param name="revInfo"></param>
        internal void UpdateDeviceInfo(RevisionInfo revInfo)
        {
            _info.ApplyRevisionInfo(revInfo);
            // The display ID serves as the device serial, so a device is created in the database
            // only once.
            var device = _dbSvc.SelectDeviceBySerial(DisplayID);
            if (device == null)
            {
                device = _modelSvc.CreateDevice(DisplayID, Info.DetectorKind);
                _dbSvc.AddOrUpdateDevice(ref device);
            }
            // Must be set before reference powers are loaded, since they are selected by this ID.
            _deviceID = device.ID;

            lock (_syncRoot)
            {
                // update reference power list
                _refPowers.Clear();
                foreach (var refPower in _dbSvc.SelectRefPowersByDevice(_deviceID))
                {
                    _refPowers.Add(refPower);
                }

                // Each device info update resets the configuration to the default and forces the next
                // measure to flag a wavelength change.
                _testCfg = _modelSvc.CreateDefaultTestCfg();
                _applyTestCfg = true;
            }
        }

        /// <summary>
        /// Updates the device shutdown minutes
        /// </summary>
        /// <param name="shutdownMinutes"></param>
        internal void UpdateShutdownMinutes(int shutdownMinutes)
        {
            ShutdownMinutes = shutdownMinutes;
            _shutdownMinutesChangedHandler.Raise(this, EventArgs.Empty);
        }

        /// <summary>
        /// Updates the device supported wavelengths
        /// </summary>
        internal void UpdateSupportedWavelengths(IList<int> nominalWavelengths)
        {
            lock (_syncRoot)
            {
                // Cleared and refilled in place because SupportedWavelengths returns this same
                // list object to callers.
                _supportedWavelengths.Clear();
                foreach (var wvl in nominalWavelengths)
                {
                    _supportedWavelengths.Add(wvl);
                }
            }
            _supportedWavelengthsChangedHandler.Raise(this, EventArgs.Empty);
        }

        /// <summary>
        /// Updates the device measure data
        /// </summary>
        internal void UpdateMeasureData(double powerValuedBm, int wvlIndex, out bool wvlChanged)
        {
            wvlChanged = false;

            // creates a partially filled power measure that will be completed with configuration values
            var newMeasure = _modelSvc.CreatePowerMeasure(DateTime.UtcNow, _deviceID, _info.DetectorKind, _supportedWavelengths[wvlIndex], powerValuedBm, double.NaN, double.NaN);

            lock (_syncRoot)
            {
                // flags a wavelength change when the index differs or a new test configuration is pending
                if (wvlIndex != _currentWavelengthIndex || _applyTestCfg)
                {
                    _currentWavelengthIndex = wvlIndex;
                    _applyTestCfg = false;
                    wvlChanged = true;
                }

                // loads corresponding wavelength configuration values
                var cfgWvl = _testCfg.Wavelengths.FirstOrDefault(w => w.Wvl == newMeasure.Wvl);

                if (_measureMode == KernosPMMeasureMode.InsertionLoss)
                {
                    // if in insertion loss mode, fetches current reference power
                    var refPowerItem = _refPowers.FirstOrDefault(p => p.Wvl == newMeasure.Wvl);
                    // Without a reference at this wavelength, RefPower is NaN.
                    newMeasure.RefPower = refPowerItem != null ? refPowerItem.Value : DefaultRefPower;
                    newMeasure.MeasureMode = KernosPMMeasureMode.InsertionLoss;

                    // gets thresholds independent of configuration (always loss)
                    if (cfgWvl != null)
                    {
                        newMeasure.MinFail = cfgWvl.MinLossWhenEnabled;
                        newMeasure.MaxFail = cfgWvl.MaxLossWhenEnabled;
                    }
                }
                else
                {
                    // gets thresholds
                    if (cfgWvl != null)
                    {
                        newMeasure.MinFail = cfgWvl.MinPowerWhenEnabled;
                        newMeasure.MaxFail = cfgWvl.MaxPowerWhenEnabled;
                    }
                }

                // Replaced by reference so readers never see a partially filled measure.
                _measure = newMeasure;
            }

            _measureDataChangedHandler.Raise(this, new MeasureDataEventArgs { WavelengthChanged = wvlChanged });
        }

        internal double GetCurrentMinPowerThresholddBm(bool allowNaN)
        {
            var minThreshold = double.NaN;

            // load corresponding wavelength configuration threshold values
            lock (_syncRoot)
            {
                if (_currentWavelengthIndex >= 0)
                {
                    var nominalWvl = _supportedWavelengths[_currentWavelengthIndex];
                    var cfgWvl = _testCfg.Wavelengths.FirstOrDefault(w => w.Wvl == nominalWvl);
                    if (cfgWvl != null)
                    {
                        minThreshold = cfgWvl.MinPowerWhenEnabled;
                    }
                }
            }

            // When NaN is not allowed, the defaults span -60 dBm to 30 dBm.
            return !allowNaN && double.IsNaN(minThreshold) ? -60d : minThreshold;
        }

        internal double GetCurrentMaxPowerThresholddBm(bool allowNaN)
        {
            var maxThreshold = double.NaN;

            // load corresponding wavelength configuration threshold values
            lock (_syncRoot)
            {
                if (_currentWavelengthIndex >= 0)
                {
                    var nominalWvl = _supportedWavelengths[_currentWavelengthIndex];
                    var cfgWvl = _testCfg.Wavelengths.FirstOrDefault(w => w.Wvl == nominalWvl);
                    if (cfgWvl != null)
                    {
                        maxThreshold = cfgWvl.MaxPowerWhenEnabled;
                    }
                }
            }

            return !allowNaN && double.IsNaN(maxThreshold) ? 30d : maxThreshold;
        }
    }
}
