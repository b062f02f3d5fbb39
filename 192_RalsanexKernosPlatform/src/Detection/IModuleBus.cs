/*
 * Abstracts a bus that finds modules. It fills a list the caller supplies and parses address
 * strings into opaque address objects, which the detection, status and EEPROM calls accept. It
 * also reports the connection state and a version of the module list.
 */
namespace Ralsanex.Kernos.Platform.Detection
{
    using System.Collections.Generic;

    interface IModuleBus
    {
        void DetectAllModules(List<DetectedModule> detectedModuleList);
        object ParseAddress(string address);
        DetectedModule DetectModuleFromAddress(string Address);
        void SetConnected(bool value);
        int GetModuleListVersion();
        ModuleStatus? GetModuleStatus(object moduleAddress);
        UnitManifestCollection GetUnitCatalog();
        bool ReadModuleEeprom(object Address, out object EepromData);
        bool WriteModuleEeprom(object Address, object EepromData);
    }
}
