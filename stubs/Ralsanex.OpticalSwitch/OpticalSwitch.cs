// Stand-in for the optical switch library (Ralsanex.OpticalSwitch), which is not in the tree: only the members that
// 139's OpticalSwitchInstrumentService calls. No USB switch is detected here; a simulator address holds a switch in
// memory whose position is set and read back.
using System;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.OpticalSwitch
{
    /// <summary>The manifest of a switch module: maker, product, firmware and port counts.</summary>
    [Serializable]
    public class ModuleManifest : Ralsanex.Kernos.Platform.Detection.ModuleManifest
    {
        public string Manufacturer { get; set; }
        public string Product { get; set; }
        public string FirmwareVersion { get; set; }
        public int NumberOfOutputPositions { get; set; }
    }

    /// <summary>Finds the switch modules connected to the unit.</summary>
    public static class ModuleIdentifier
    {
        /// <summary>The USB switches found: none on this machine (no switch driver).</summary>
        public static ModuleManifestCollection GetSwitchModules()
        {
            return new ModuleManifestCollection();
        }
    }

    /// <summary>The port layout of a simulated switch.</summary>
    public class SimulatorConfiguration
    {
        public int NumberOfInputPorts { get; set; }
        public int NumberOfInputPositions { get; set; }
        public int NumberOfOutputPorts { get; set; }
        public int NumberOfOutputPositions { get; set; }
    }

    /// <summary>The address of a simulated switch.</summary>
    public class SimulatorAddress
    {
        public SimulatorAddress(SimulatorConfiguration configuration)
        {
            Configuration = configuration;
        }

        public SimulatorConfiguration Configuration { get; private set; }
    }

    public class UsbIoException : Exception { }

    public class CommunicationException : Exception { }

    public class HostNotFoundException : Exception { }
}

namespace Ralsanex.OpticalSwitch.Instrument
{
    /// <summary>An opened switch: its manifest and its output position.</summary>
    public class InstrumentSwitch : IDisposable
    {
        private readonly ModuleManifest manifest;
        private int position = 1;
        private bool disposed;

        /// <summary>Opens the switch at the address; only a simulator address is reachable here.</summary>
        public InstrumentSwitch(object address, object parameters)
        {
            SimulatorAddress simulator = address as SimulatorAddress;
            if (simulator == null)
            {
                throw new HostNotFoundException();
            }
            manifest = new ModuleManifest
            {
                Manufacturer = "Simulator",
                Product = "OSW",
                ModelName = "Simulator",
                SerialNumber = "SIM",
                FirmwareVersion = "1.0",
                NumberOfOutputPositions = simulator.Configuration.NumberOfOutputPositions,
                Address = simulator
            };
        }

        public Ralsanex.Kernos.Platform.Detection.ModuleManifest ModuleManifest
        {
            get { return manifest; }
        }

        /// <summary>The selected output, from 1 to the number of output positions.</summary>
        public int Position
        {
            get
            {
                CheckOpen();
                return position;
            }
            set
            {
                CheckOpen();
                if (value < 1 || value > manifest.NumberOfOutputPositions)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                position = value;
            }
        }

        public void Dispose()
        {
            disposed = true;
        }

        private void CheckOpen()
        {
            if (disposed)
            {
                throw new CommunicationException();
            }
        }
    }
}
