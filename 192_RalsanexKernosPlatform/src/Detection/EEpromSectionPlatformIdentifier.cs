/*
 * Copies identification fields from a parsed EEPROM section collection onto a platform manifest,
 * in the same way as the module-side filler.
 */
using System;

namespace Ralsanex.Kernos.Platform.Detection
{
    internal class EEpromSectionPlatformIdentifier
    {
        /// <summary>
        /// Throws ArgumentNullException when either argument is null. Only the identification
        /// section is read; if it is absent or has another type, the manifest is left unchanged.
        /// </summary>
        public static void FillPlatformManifest(PlatformManifest platformManifest, Ralsanex.EepromSections.EepromSectionCollection eepromSectionCollection)
        {
            if (platformManifest == null)
            {
                throw new ArgumentNullException();
            }

            if(eepromSectionCollection == null)
            {
                throw new ArgumentNullException();
            }
            
            Ralsanex.EepromSections.IdentificationEepromSection identificationEepromSection =
                eepromSectionCollection.GetSectionById(12289) as Ralsanex.EepromSections.IdentificationEepromSection;
            if (identificationEepromSection != null)
            {
                // A null string leaves the existing manifest value in place.
                if (identificationEepromSection.ModelName != null)
                {
                    platformManifest.ModelName = identificationEepromSection.ModelName;
                }
                if (identificationEepromSection.ModelShortName != null)
                {
                    platformManifest.Name = identificationEepromSection.ModelShortName;
                }
                if (identificationEepromSection.SerialNumber != null)
                {
                    platformManifest.SerialNumber = identificationEepromSection.SerialNumber;
                }
                // Manufacturer codes that are not defined in the enum fall back to Dorlerex.
                platformManifest.Manufacturer = (Manufacturer)Enum.ToObject(typeof(Manufacturer), identificationEepromSection.Manufacturer);
                if (!Enum.IsDefined(typeof(Manufacturer), platformManifest.Manufacturer))
                {
                    platformManifest.Manufacturer = Manufacturer.Dorlerex;
                }
            }
        }
    }
}
