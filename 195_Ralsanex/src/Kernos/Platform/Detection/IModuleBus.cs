/*
 * Declares the contracts that platform detection works through: a casing enum for module hardware,
 * a provider that returns objects by base type, a platform bus for the manifest and platform
 * EEPROM, and a module bus that detects modules, resolves addresses, reports status and catalog,
 * and reads or writes module EEPROM.
 */
using Ralsanex.Kernos.Platform;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Platform.Detection
{
    [ComVisible(true)]
    enum ModuleCasing
    {
        Unknown = 0,

        None,
        Iq,
        Iqs,
        Ftb,
        Go,
        Axs200,
        Ftb1Usb,
        Ftb1Pcie,
        FG,

        /// <summary>
        /// Max follows FG, so its value is FG plus one, which bounds the members before it.
        /// </summary>
        Max
    }

    interface IDynamicObjectListProvider
    {
        List<object> GetDynamicObjects(Type baseObjectType);
    }

    interface IPlatformBus
    {
        PlatformManifest CreatePlatformManifest();
        object GetPlatformEeprom();
        void SetPlatformEeprom(object EepromData);
    }

    interface IModuleBus
    {
        /// <summary>
        /// Detected modules are added to the list the caller passes in rather than returned.
        /// </summary>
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

    enum RalleLixAddressAliasType
    {
        USB = 0
    }
}
