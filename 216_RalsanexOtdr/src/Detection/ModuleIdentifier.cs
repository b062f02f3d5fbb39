using System;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Otdr.Detection
{
    /// <summary>
    /// Identifies an OTDR module from its identification EEPROM (given itself or through the bus's
    /// <see cref="ModuleEntry"/>): the header that <see cref="ModuleManifest.GetBytes()"/> writes,
    /// read back into an OTDR manifest whose instrument is Instrument7000. Its lasers are described
    /// by the module's calibration, which the instrument reads once the module is initialized.
    /// </summary>
    public class ModuleIdentifier : Ralsanex.Kernos.Platform.Detection.ModuleIdentifier
    {
        /// <summary>The identifier of the OTDR modules' identification EEPROM.</summary>
        private const int OtdrModuleId = 0x4c00;

        /// <summary>
        /// The manifest of the OTDR module at an address, as the platform detects it with this
        /// identifier; null when no OTDR module answers there (a simulator address, for one).
        /// </summary>
        public static ModuleManifest GetOtdrModuleManifest(object address)
        {
            using (var detection = new Ralsanex.Kernos.Platform.Detection.Detection(new Type[] { typeof(ModuleIdentifier) }))
                return detection.GetModuleManifest(address == null ? null : address.ToString()) as ModuleManifest;
        }

        public override Ralsanex.Kernos.Platform.Detection.ModuleManifest Identify(object moduleAddress, object moduleData)
        {
            IdentificationEeprom eeprom = moduleData as IdentificationEeprom;
            if (eeprom == null && moduleData is ModuleEntry)
                eeprom = ((ModuleEntry)moduleData).IdentificationEeprom;
            if (eeprom == null || eeprom.Id != OtdrModuleId)
                return null;

            ModuleManifest manifest = new ModuleManifest();
            manifest.Address = moduleAddress;
            manifest.Id = eeprom.Id;
            manifest.SerialNumber = eeprom.SerialNumber;
            manifest.InstrumentAssemblyName = "Ralsanex.Otdr.Instrument";
            manifest.InstrumentClassName = "Ralsanex.Otdr.Instrument.Instrument7000";

            // After the identifier, version and serial number: module type, casing, model number
            // (big-endian), hardware version, slots and connector, initial power, development
            // phase, laser count and the option flags.
            byte[] data = eeprom.AdditionalInformation;
            if (data != null && data.Length >= 11)
            {
                manifest.ModelNumber = (data[2] << 8) | data[3];
                manifest.HardwareVersion = data[4];
                manifest.DevelopmentPhase = (Ralsanex.Kernos.DevelopmentPhase)data[7];
                byte options = data[10];
                manifest.VflPresent = (options & 0x1) != 0;
                manifest.PowerMeterPresent = (options & 0x2) != 0;
                manifest.OlmReady = (options & 0x4) != 0;
            }
            return manifest;
        }
    }
}
