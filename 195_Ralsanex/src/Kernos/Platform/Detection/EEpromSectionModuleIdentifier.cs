/*
 * Copies identification, mechanical and power-consumption values from a module's EEPROM sections
 * into an existing ModuleManifest. Each section is looked up by id and applied only when it is
 * present and of the expected type. A missing section leaves the matching manifest fields
 * unchanged.
 */
using System;
using Ralsanex.EepromSections;


namespace Ralsanex.Kernos.Platform.Detection
{
    internal class EEpromSectionModuleIdentifier
    {
        /// <summary>
        /// Both arguments are required, and a null in either throws ArgumentNullException before
        /// any field is changed.
        /// </summary>
        public static void FillModuleManifest(ModuleManifest moduleManifest, EepromSectionCollection eepromSectionCollection)
        {
            if (moduleManifest == null)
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
                    moduleManifest.ModelName = identificationSection.ModelName;
                }
                if (identificationSection.ModelShortName != null)
                {
                    moduleManifest.Name = identificationSection.ModelShortName;
                }
                if (identificationSection.SerialNumber != null)
                {
                    moduleManifest.SerialNumber = identificationSection.SerialNumber;
                }

                // Integer
                moduleManifest.Id = identificationSection.FamilyID;
                // Unlike the strings, the family id and this number are copied without any check
                // whenever the identification section exists.
                moduleManifest.NonStandardProductNumber = identificationSection.NsNumber;

                // Enums
                moduleManifest.DevelopmentPhase = (DevelopmentPhase)Enum.ToObject(typeof(DevelopmentPhase), identificationSection.DevelopmentPhase);
                // Enum.ToObject accepts any raw value, so a code with no DevelopmentPhase member
                // is replaced here by Alpha.
                if (!Enum.IsDefined(typeof(DevelopmentPhase), moduleManifest.DevelopmentPhase))
                {
                    moduleManifest.DevelopmentPhase = DevelopmentPhase.Alpha;
                }
            }

            // Fill manifest with ModuleMechanicalEepromSection values
            ModuleMechanicalEepromSection mechanicalSection = eepromSectionCollection.GetSectionById((int)EepromSections.SectionId.ModuleMechanical) as ModuleMechanicalEepromSection;
            if (mechanicalSection != null)
            {
                // Int16
                moduleManifest.ConnectorPosition = mechanicalSection.ConnectorPosition;
                moduleManifest.SlotCount = mechanicalSection.SlotCount;

                // Enums
                moduleManifest.Casing = (ModuleCasing)Enum.ToObject(typeof(ModuleCasing), mechanicalSection.ModuleCasing);
                // An undefined casing code likewise becomes ModuleCasing.Unknown.
                if (!Enum.IsDefined(typeof(ModuleCasing), moduleManifest.Casing))
                {
                    moduleManifest.Casing = ModuleCasing.Unknown;
                }
            }


            // Fill manifest with ModulePowerConsumptionEepromSection values
            ModulePowerConsumptionEepromSection powerConsumptionSection = eepromSectionCollection.GetSectionById((int)EepromSections.SectionId.ModulePowerConsumption) as ModulePowerConsumptionEepromSection;
            if (powerConsumptionSection != null)
            {
                // Only entries at exactly 3300 mV and 5000 mV are used and other voltages are
                // ignored. If one voltage appears twice, the later entry wins.
                for (int i = 0; i < powerConsumptionSection.PowerConsumptionList.Count; i++)
                {
                    if (powerConsumptionSection.PowerConsumptionList[i].MilliVolt == 3300)
                    {
                        moduleManifest.RequiredInitialPowerLine3_3V = GetPower(powerConsumptionSection.PowerConsumptionList[i]);
                    }
                    else if (powerConsumptionSection.PowerConsumptionList[i].MilliVolt == 5000)
                    {
                        moduleManifest.RequiredInitialPowerLine5V = GetPower(powerConsumptionSection.PowerConsumptionList[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Converts milli units to watts: for 3300 mV and 500 mA, 3.3 V times 0.5 A gives 1.65 W.
        /// </summary>
        private static double GetPower(ModulePowerConsumptionEepromSection.PowerConsumption powerConsumption)
        {
            double volt = powerConsumption.MilliVolt / 1000D;
            double amp = powerConsumption.MilliAmp / 1000D;
            return volt * amp;
        }
    }
}
