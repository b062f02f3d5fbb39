using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.EepromSections;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Detection;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ModuleDetection86xTypes;

namespace Ralsanex.Protocol.ModuleDetection86x
{
    /// <summary>
    /// Identifies the FTB-86x Ethernet modules (FTB-860, FTB-860G, FTB-860GL) from their identification EEPROM
    /// section; in demo mode one FTB-860G, whose options come from the demo store beside this assembly. Their
    /// instrument is 065's Instrument850 on the 8500G2axs, which InstrumentManager850 creates.
    /// </summary>
    public sealed class ModuleIdentifier86x : ProtocolModuleIdentifier<ModuleOptionsInformation86x>
    {
        public const string Ftb860ModelName = "FTB-860";
        public const string Ftb860GModelName = "FTB-860G";
        public const string Ftb860GLModelName = "FTB-860GL";

        private const string Ftb860ModuleName = "FTB-860 NetBlazer";
        private const string Ftb860GModuleName = "FTB-860G NetBlazer";
        private const string Ftb860GLModuleName = "FTB-860GL NetBlazer";

        private const string FileNameDemoMode = "DemoModeSwOptionEthernet86x";

        private static readonly ModuleManifestParameters m_moduleManifestParameters =
            new ModuleManifestParameters()
            {
                InstrumentClassName = "Ralsanex.Protocol.Design.Instrument.Instrument850",
                InstrumentAssemblyName = "Ralsanex.Protocol.Instrument"
            };

        public ModuleIdentifier86x() : base(ModuleIdentificationSource.EepromSectionsCollection, m_moduleManifestParameters) { }

        protected override void OnIdentifyDemo(ProtocolModuleManifest manifest)
        {
            manifest.ModelName = Ftb860GModelName;
            manifest.Name = Ftb860GModuleName;
            manifest.ModelNumber = 0;
            manifest.Casing = ModuleCasing.Kernos4;
            manifest.ConnectorPosition = 1;
            manifest.SlotCount = 1;
            manifest.OptionsInformation = BuildOptionInfoForDemoMode(FileNameDemoMode, manifest);
        }

        protected override string GetModuleNameFromModelName(string moduleModelName)
        {
            switch (moduleModelName)
            {
                case Ftb860ModelName: return Ftb860ModuleName;
                case Ftb860GModelName: return Ftb860GModuleName;
                case Ftb860GLModelName: return Ftb860GLModuleName;
            }
            return string.Empty;
        }

        protected override IdEepromSectionModuleIdentificationInfo GetIdEepromSectionModuleIdentificationInfo()
        {
            return new IdEepromSectionModuleIdentificationInfo()
            {
                ModuleFamilyId = ModuleIdentifier81x880Family,
                SupportedModuleModelNames = new List<string> { Ftb860ModelName, Ftb860GModelName, Ftb860GLModelName }
            };
        }

        /// <summary>
        /// The FTB-86x modules share the FTB-8xx module family (the FTB-880 carries both).
        /// </summary>
        private const int ModuleIdentifier81x880Family = Ralsanex.Protocol.ModuleDetection81x880.ModuleIdentifier81x880.ModuleFamilyId;
    }

    /// <summary>
    /// The software options of the FTB-86x modules (the Ethernet options the FTB-880 also lists, with the same
    /// indexes).
    /// </summary>
    [Serializable]
    public sealed class ModuleOptionsInformation86x : ProtocolOptionsInformation
    {
        public ModuleOptionsInformation86x() : base() { }

        public ModuleOptionsInformation86x(SerializationInfo info, StreamingContext context) : base(info, context) { }

        protected override void OnFillAvailableOptionListUsingEepromSections(List<ProtocolOptionDescription> availableOptionList, IdentificationEepromSection identificationEepromSection)
        {
            Add86xSoftwareOptions(availableOptionList);
        }

        protected override void OnFillAvailableOptionListForDemoMode(List<ProtocolOptionDescription> availableOptionList, object initializationArguments)
        {
            Add86xSoftwareOptions(availableOptionList);
        }

        private static void Add86xSoftwareOptions(List<ProtocolOptionDescription> availableOptionList)
        {
            availableOptionList.Add(new OptSK10GLAN(28));
            availableOptionList.Add(new OptSK10GWAN(29));
            availableOptionList.Add(new OptSK100Optical(38));
            availableOptionList.Add(new OptSK1GigOptical(39));
            availableOptionList.Add(new OptSK1GigElectrical(40));
            availableOptionList.Add(new OptSKIPV6(61));
            availableOptionList.Add(new OptSKEthThru(64));
            availableOptionList.Add(new OptSKEtherSam(66));
            availableOptionList.Add(new OptSKCableTest(68));
            availableOptionList.Add(new OptSKTrafficGen(69));
            availableOptionList.Add(new OptSKTrafficGenMultipleStream(70));
            availableOptionList.Add(new OptSKRscThirdParty(79));
        }
    }
}
