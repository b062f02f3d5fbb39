using System;
using System.Linq;
using Ralsanex.OpticalSwitch.Instrument;
using Ralsanex.OpticalSwitch;
using Ralsanex.Otdr;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Platform.Detection;
using ModuleIdentifier = Ralsanex.OpticalSwitch.ModuleIdentifier;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Represents an external optical switch
    /// </summary>
    public class OpticalSwitchInstrumentService : IOpticalSwitchInstrumentService, IDisposable
    {
        #region fields
        private InstrumentSwitch instrument;
        private bool disposed = false;
        #endregion
        #region events
        /// <summary>
        /// Triggered when an incompatible switch is connected
        /// </summary>
        public event EventHandler IncompatibleSwitch;

        /// <summary>
        /// Triggered when the connection to a switch is lost
        /// </summary>
        public event EventHandler SwitchNotDetected;
        #endregion
        #region properties
        /// <summary>
        /// Gets all information about the switch
        /// </summary>
        public Ralsanex.Otdr.OpticalSwitch OpticalSwitchInformation
        {
            get
            {
                if (instrument == null)
                {
                    return null;
                }
                // Null when not connected. PortNumber reads Position, so building this object
                // talks to the switch and may raise SwitchNotDetected.
                return new Ralsanex.Otdr.OpticalSwitch()
                {
                    Manufacturer = Manufacturer,
                    Product = Product,
                    ProductName = ProductName,
                    SerialNumber = SerialNumber,
                    FirmwareVersion = FirmwareVersion,
                    Loss = Loss,
                    InternalFiberLength = InternalFiberLength,
                    PortNumber = Position
                };
            }
        }

        /// <summary>
        /// Gets manufacturer name
        /// </summary>
        public string Manufacturer
        {
            get
            {
                if (instrument == null)
                {
                    return string.Empty;
                }
                // The manifest is assumed to be the optical switch manifest; an empty string
                // stands for not connected.
                return ((Ralsanex.OpticalSwitch.ModuleManifest)instrument.ModuleManifest).Manufacturer;
            }
        }

        /// <summary>
        /// Gets switch model
        /// </summary>
        public string Product
        {
            get
            {
                if (instrument == null)
                {
                    return string.Empty;
                }
                return ((Ralsanex.OpticalSwitch.ModuleManifest)instrument.ModuleManifest).Product;
            }
        }

        /// <summary>
        /// Gets switch model name
        /// </summary>
        public string ProductName
        {
            get
            {
                if (instrument == null)
                {
                    return string.Empty;
                }
                // Model name and serial number are read through the detection manifest that the
                // switch manifest is cast to.
                return ((Ralsanex.Kernos.Platform.Detection.ModuleManifest)(Ralsanex.OpticalSwitch.ModuleManifest)instrument.ModuleManifest).ModelName;
            }
        }

        /// <summary>
        /// Gets unit serial number
        /// </summary>
        public string SerialNumber
        {
            get
            {
                if (instrument == null)
                {
                    return string.Empty;
                }
                return ((Ralsanex.Kernos.Platform.Detection.ModuleManifest)(Ralsanex.OpticalSwitch.ModuleManifest)instrument.ModuleManifest).SerialNumber;
            }
        }

        /// <summary>
        /// Gets firmware version installed in the unit
        /// </summary>
        public string FirmwareVersion
        {
            get
            {
                if (instrument == null)
                {
                    return string.Empty;
                }
                return ((Ralsanex.OpticalSwitch.ModuleManifest)instrument.ModuleManifest).FirmwareVersion;
            }
        }

        /// <summary>
        /// Gets switch loss
        /// </summary>
        [Unit(Unit.dBm)]
        public double Loss
        {
            get
            {
                // A fixed value, returned whether or not a switch is connected.
                return 3.3;
            }
        }

        /// <summary>
        /// Gets internal fiber length
        /// </summary>
        [Unit(Unit.m)]
        public double InternalFiberLength
        {
            get
            {
                // A fixed value, returned whether or not a switch is connected.
                return 3.5;
            }
        }

        /// <summary>
        /// Gets number of channels supported by connected switch
        /// </summary>
        public int NumberOfOutputPositions
        {
            get
            {
                if (instrument == null)
                {
                    // Zero while no switch is held.
                    return 0;
                }
                return ((Ralsanex.OpticalSwitch.ModuleManifest)instrument.ModuleManifest).NumberOfOutputPositions;
            }
        }

        /// <summary>
        /// Gets/Sets current position of compatible detected switch
        /// </summary>
        public int Position
        {
            get
            {
                try
                {
                    // -1 means either no switch is held or the switch could not be reached;
                    // callers cannot tell which from the value alone.
                    return instrument != null ? instrument.Position : -1;
                }
                catch (Ralsanex.OpticalSwitch.UsbIoException)
                {
                    // The instrument is kept after a communication failure, so the next read or
                    // write tries the same switch again. Exceptions other than these three are not
                    // caught.
                    OnSwitchNotDetected();
                }
                catch (Ralsanex.OpticalSwitch.CommunicationException)
                {
                    OnSwitchNotDetected();
                }
                catch (Ralsanex.OpticalSwitch.HostNotFoundException)
                {
                    OnSwitchNotDetected();
                }
                return -1;
            }

            set
            {
                // Setting a position with no switch held does nothing and raises no event.
                if (instrument != null)
                {
                    try
                    {
                        instrument.Position = value;
                    }
                    catch (Ralsanex.OpticalSwitch.UsbIoException)
                    {
                        OnSwitchNotDetected();
                    }
                    catch (Ralsanex.OpticalSwitch.CommunicationException)
                    {
                        OnSwitchNotDetected();
                    }
                    catch (Ralsanex.OpticalSwitch.HostNotFoundException)
                    {
                        OnSwitchNotDetected();
                    }
                }
            }
        }

        /// <summary>
        /// Gets if a simulated switch is used when connecting
        /// </summary>
        public bool Simulated { get; set; }
        #endregion
        #region public methods
        /// <summary>
        /// Connects to switch module
        /// </summary>
        public void Connect()
        {
            // Any switch already held is disposed before a new one is opened, so repeated Connect
            // calls never leave an earlier handle open.
            Disconnect();

            bool compatibleOpenFailed = false;
            if (Simulated)
            {
                // The simulator is built with one input and 12 outputs, the same output count
                // required of real hardware below, so the rest of the class behaves the same
                // either way.
                instrument = new InstrumentSwitch(new SimulatorAddress(new SimulatorConfiguration() { NumberOfInputPorts = 1, NumberOfInputPositions = 1, NumberOfOutputPorts = 12, NumberOfOutputPositions = 12 }), null);
            }
            else
            {
                // Seek switch modules
                ModuleManifestCollection switches;
                try
                {
                    switches = ModuleIdentifier.GetSwitchModules();
                    // A null or empty result and a thrown search are both reported as a missing
                    // switch, not as an incompatible one.
                    if (switches == null || switches.Count == 0)
                    {
                        OnSwitchNotDetected();
                        return;
                    }
                }
                catch
                {
                    OnSwitchNotDetected();
                    return;
                }
                
                // Loop over channel counting optical switches
                foreach (Ralsanex.OpticalSwitch.ModuleManifest switchModuleManifest in switches)
                {
                    // Instantiate compatible switch (12 ports)
                    if (switchModuleManifest.NumberOfOutputPositions == 12)
                    {
                        // The first 12-position module that opens is used; a module that fails to
                        // open is skipped and the next one is tried.
                        try
                        {
                            instrument = new InstrumentSwitch(switchModuleManifest.Address, null);
                            return;
                        }
                        catch
                        {
                            compatibleOpenFailed = true;
                        }
                    }
                }
            }
            // Reached only when switches were found but none had 12 outputs or none of those could
            // be opened; the first case is reported as incompatible, the second as not detected. A
            // failed or empty search has already raised SwitchNotDetected and returned.
            if (instrument == null)
            {
                if (compatibleOpenFailed)
                {
                    OnSwitchNotDetected();
                }
                else
                {
                    OnIncompatibleSwitch();
                }
            }
        }

        /// <summary>
        /// Disconnects from switch module
        /// </summary>
        public void Disconnect()
        {
            if (instrument != null)
            {
                instrument.Dispose();
                // Clearing the field makes every property report the not-connected values and lets
                // Disconnect be called again safely.
                instrument = null;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Warn that an incompatible switch is connected
        /// </summary>
        private void OnIncompatibleSwitch()
        {
            // Handlers run synchronously on the thread that hit the condition, which may be the
            // one reading Position.
            if (IncompatibleSwitch != null)
            {
                IncompatibleSwitch(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Warn that the connection with a switch is lost
        /// </summary>
        private void OnSwitchNotDetected()
        {
            if (SwitchNotDetected != null)
            {
                SwitchNotDetected(this, EventArgs.Empty);
            }
        }
        #endregion

        #region interface IDisposable
        protected virtual void Dispose(bool disposing)
        {
            // Disconnect runs at most once, and only when called through Dispose().
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.Disconnect();
                }
            }
            this.disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
