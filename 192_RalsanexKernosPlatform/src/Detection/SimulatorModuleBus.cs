using System.Collections.Generic;

namespace Ralsanex.Kernos.Platform.Detection
{
    /// <summary>
    /// Last bus of the default configuration, for simulated modules. No simulated module is
    /// configured in this build, so the bus reports none and owns no address.
    /// </summary>
    internal class SimulatorModuleBus : IModuleBus
    {
        public void DetectAllModules(List<DetectedModule> detectedModuleList)
        {
        }

        public object ParseAddress(string address)
        {
            return null;
        }

        public DetectedModule DetectModuleFromAddress(string address)
        {
            return null;
        }

        public void SetConnected(bool value)
        {
        }

        public int GetModuleListVersion()
        {
            return 0;
        }

        public ModuleStatus? GetModuleStatus(object moduleAddress)
        {
            return null;
        }

        public UnitManifestCollection GetUnitCatalog()
        {
            return null;
        }

        public bool ReadModuleEeprom(object address, out object eepromData)
        {
            eepromData = null;
            return false;
        }

        public bool WriteModuleEeprom(object address, object eepromData)
        {
            return false;
        }
    }
}
