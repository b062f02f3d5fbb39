/*
 * Copies the model name, short name, serial number and manufacturer from the EEPROM section with
 * the module identification id into a PlatformManifest, leaving other manifest fields unchanged.
 */
using System;
using Ralsanex.EepromSections;


namespace Ralsanex.Kernos.Platform.Detection
{
    internal class EEpromSectionPlatformIdentifier
    {
        /// <summary>
        /// A null argument throws ArgumentNullException. If that section is absent or of another
        /// type, nothing is copied.
        /// </summary>
        public static void FillPlatformManifest(PlatformManifest platformManifest, EepromSectionCollection eepromSectionCollection)
        {
            if (platformManifest == null)
            {
                throw new ArgumentNullException();
            }
            if (eepromSectionCollection == null)
            {
                throw new ArgumentNullException();
            }

            // Fill manifest with IdentificationEepromSection values :  several information are overwritten by those found
            // in EEPROM.
            IdentificationEepromSection identificationSection = eepromSectionCollection.GetSectionById((int)EepromSections.SectionId.ModuleIdentification) as IdentificationEepromSection;
            if (identificationSection != null)
            {
                // Strings
                if (identificationSection.ModelName != null)
                {
                    platformManifest.ModelName = identificationSection.ModelName;
                }
                if (identificationSection.ModelShortName != null)
                {
                    platformManifest.Name = identificationSection.ModelShortName;
                }
                if (identificationSection.SerialNumber != null)
                {
                    platformManifest.SerialNumber = identificationSection.SerialNumber;
                }

                // Enums
                platformManifest.Manufacturer = (Manufacturer)Enum.ToObject(typeof(Manufacturer), identificationSection.Manufacturer);
                // An undefined manufacturer code falls back to Dorlerex.
                if (!Enum.IsDefined(typeof(Manufacturer), platformManifest.Manufacturer))
                {
                    platformManifest.Manufacturer = Manufacturer.Dorlerex;
                }
            }
        }
    }
}
