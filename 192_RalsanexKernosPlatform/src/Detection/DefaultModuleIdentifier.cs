/*
 * Builds a ModuleManifest for a module found at a Dorlerex Address, recording the address and,
 * when the data is a ModuleEntry, its EEPROM id, serial number and a generic unrecognized-module
 * icon.
 */
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform.Properties;

namespace Ralsanex.Kernos.Platform.Detection
{
    internal class DefaultModuleIdentifier : ModuleIdentifier
    {
        public DefaultModuleIdentifier()
            : base()
        {

        }

        public override ModuleManifest Identify(object moduleAddress, object moduleData)
        {
            // Returns null for any address that is not a Dorlerex bus Address, so other
            // identifiers can claim it.
            var dorlerexAddress = moduleAddress as Address;
            if (dorlerexAddress != null)
            {
                var moduleManifest = new ModuleManifest();
                moduleManifest.Address = moduleAddress;

                // Data of any other type leaves Id, SerialNumber and Icon at their defaults, but
                // the manifest is still returned with just the address.
                var dorlerexModule = moduleData as ModuleEntry;
                if (dorlerexModule != null)
                {
                    if (dorlerexModule.IdentificationEeprom != null)
                    {
                        moduleManifest.Id = dorlerexModule.IdentificationEeprom.Id;
                        moduleManifest.SerialNumber = dorlerexModule.IdentificationEeprom.SerialNumber;
                    }
                    // Set even when the EEPROM is absent, so an entry without identification still
                    // gets the unrecognized-module icon.
                    moduleManifest.Icon = Resources.UnrecognizedModuleIcon;
                }

                return moduleManifest;
            }
            else
                return null;
        }
    }
}
