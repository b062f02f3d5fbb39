/*
 * Copies identification, mechanical and power data from a parsed EEPROM section collection onto a
 * module manifest. Each of the three sections is looked up by its id and used only when it has the
 * expected section type. A missing section leaves the matching manifest fields as they were.
 */
using System;

namespace Ralsanex.Kernos.Platform.Detection
{
    internal class EEpromSectionModuleIdentifier
    {
        /// <summary>
        /// Throws ArgumentNullException when either argument is null.
        /// </summary>
        public static void FillModuleManifest(ModuleManifest moduleManifest, Ralsanex.EepromSections.EepromSectionCollection eepromSectionCollection)
        {
            if (moduleManifest == null)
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
                // A null model name, short name or serial number does not overwrite the value
                // already in the manifest. Id, non-standard number and development phase are
                // written whenever the identification section exists.
                if (identificationEepromSection.ModelName != null)
                {
                    moduleManifest.ModelName = identificationEepromSection.ModelName;
                }
                if (identificationEepromSection.ModelShortName != null)
                {
                    moduleManifest.Name = identificationEepromSection.ModelShortName;
                }
                if (identificationEepromSection.SerialNumber != null)
                {
                    moduleManifest.SerialNumber = identificationEepromSection.SerialNumber;
                }

                moduleManifest.Id = identificationEepromSection.FamilyID;
                moduleManifest.NonStandardProductNumber = identificationEepromSection.NsNumber;
                // Enum.ToObject accepts any integer, so IsDefined is what catches an unknown phase
                // code, which is then replaced by Production.
                moduleManifest.DevelopmentPhase = (DevelopmentPhase)Enum.ToObject(typeof(DevelopmentPhase), identificationEepromSection.DevelopmentPhase);
                if (!Enum.IsDefined(typeof(DevelopmentPhase), moduleManifest.DevelopmentPhase))
                {
                    moduleManifest.DevelopmentPhase = DevelopmentPhase.Production;
                }
            }

            Ralsanex.EepromSections.ModuleMechanicalEepromSection moduleMechanicalEepromSection =
                eepromSectionCollection.GetSectionById(12545) as Ralsanex.EepromSections.ModuleMechanicalEepromSection;
            if (moduleMechanicalEepromSection != null)
            {
                moduleManifest.ConnectorPosition = moduleMechanicalEepromSection.ConnectorPosition;
                moduleManifest.SlotCount = moduleMechanicalEepromSection.SlotCount;
                // An undefined casing code becomes ModuleCasing.Unknown. Connector position and
                // slot count are copied without any check.
                moduleManifest.Casing = (ModuleCasing)Enum.ToObject(typeof(ModuleCasing), moduleMechanicalEepromSection.ModuleCasing);
                if (!Enum.IsDefined(typeof(ModuleCasing), moduleManifest.Casing))
                {
                    moduleManifest.Casing = ModuleCasing.Unknown;
                }
            }

            Ralsanex.EepromSections.ModulePowerConsumptionEepromSection modulePowerConsumptionEepromSection =
                eepromSectionCollection.GetSectionById(12544) as Ralsanex.EepromSections.ModulePowerConsumptionEepromSection;
            if (modulePowerConsumptionEepromSection != null)
            {
                // Only entries at exactly 3300 mV or 5000 mV are used; other voltages are ignored.
                // If several entries share one of these voltages, the last one wins.
                for (int i = 0; i < modulePowerConsumptionEepromSection.PowerConsumptionList.Count; i++)
                {
                    if (modulePowerConsumptionEepromSection.PowerConsumptionList[i].MilliVolt == 3300)
                    {
                        moduleManifest.RequiredInitialPowerLine3_3V = GetPower(modulePowerConsumptionEepromSection.PowerConsumptionList[i]);
                    }
                    else if (modulePowerConsumptionEepromSection.PowerConsumptionList[i].MilliVolt == 5000)
                    {
                        moduleManifest.RequiredInitialPowerLine5V = GetPower(modulePowerConsumptionEepromSection.PowerConsumptionList[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Converts millivolts and milliamps to watts. Example: 5000 mV and 400 mA give 5.0 × 0.4 =
        /// 2.0 W.
        /// </summary>
        private static double GetPower(Ralsanex.EepromSections.ModulePowerConsumptionEepromSection.PowerConsumption powerConsumption)
        {
            double volt = powerConsumption.MilliVolt / (double)1000;
            double amp = powerConsumption.MilliAmp / (double)1000;
            return volt * amp;
        }
    }
}
