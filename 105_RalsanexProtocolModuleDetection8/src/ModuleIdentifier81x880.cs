/*
 * Identifies a module of this family, either from the EEPROM identification sections or, in demo
 * mode, from a model name given to the constructor, and builds the list of software options the
 * module offers. ModuleIdentifier83x880 is not a name here; ModuleIdentifier81x880 gives its base
 * the family id and the accepted model names for EEPROM matching, maps model names to display
 * names, and fills demo manifests with fixed values. ModuleOptionsInformation81x880, the
 * identifier's generic options type, picks an option set by model name for both real and demo
 * modules. GetModelType turns a manifest's model name back into the enum. All of these switch on
 * the same three model name constants, so a new model must be added to each switch and to
 * SupportedModelNames.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.EepromSections;
using Ralsanex.Protocol.Detection;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ModuleDetection81x880.Properties;


namespace Ralsanex.Protocol.ModuleDetection81x880
{
    public static class ModuleManifestExtensions
    {
        /// <summary>
        /// Matches the manifest's model name against the three constants with an ordinal,
        /// case-sensitive string switch, so "ftb-810" in lowercase reaches the default branch and
        /// is handed to Guard.Throw as an ApplicationException.
        /// </summary>
        public static ModelType81x880 GetModelType(this ModuleManifest value)
        {
            string modelName = value.ModelName;
            // Only a definite-assignment starting value; each recognised case overwrites it.
            ModelType81x880 model = ModelType81x880.Ftb880;
            switch (modelName)
            {
                case ModuleIdentifier81x880.Ftb810ModelName:
                    model = ModelType81x880.Ftb810;
                    break;
                case ModuleIdentifier81x880.Ftb810GModelName:
                    model = ModelType81x880.Ftb810G;
                    break;
                case ModuleIdentifier81x880.Ftb880ModelName:
                    model = ModelType81x880.Ftb880;
                    break;
                default:
                    Guard.Throw(new ApplicationException("Invalid model name found in module manifest."));
                    break;
            }

            return model;
        }
    }

    public sealed class ModuleIdentifier81x880 : ProtocolModuleIdentifier<ModuleOptionsInformation81x880>
    {
        /// <summary>
        /// Static, so every instance shares these parameters. The instrument class and assembly are
        /// given as strings, not type references, so this assembly needs no compile-time reference
        /// to the instrument assembly.
        /// </summary>
        private static readonly ModuleManifestParameters m_moduleManifestParameters =
            new ModuleManifestParameters()
            {
                InstrumentClassName = "Ralsanex.Product81x880.Instrument.InstrumentDotNet81x880",
                InstrumentAssemblyName = "Ralsanex.Product81x880.Instrument",
                ModuleIcon = Resources.Module81x880
            };

        /// <summary>
        /// Leaves m_demoModeModelName null, which suits identification from EEPROM sections; demo
        /// identification through this constructor would set ModelName to null and match no case
        /// when choosing a name.
        /// </summary>
        public ModuleIdentifier81x880() : base(ModuleIdentificationSource.EepromSectionsCollection, m_moduleManifestParameters) { }
        /// <summary>
        /// Chains to the default constructor so the identification source and manifest parameters
        /// stay the same in demo mode; the name should be one of the three model constants, or the
        /// option filling later throws NotSupportedException.
        /// </summary>
        public ModuleIdentifier81x880(string demoModeModelName) : this()
        {
            m_demoModeModelName = demoModeModelName;
        }

        /// <summary>
        /// Fills a manifest for a simulated module with fixed values instead of EEPROM data. A demo
        /// name outside the three constants leaves manifest.Name as it was. The options step runs
        /// last because the manifest is passed to it, and the demo option filler below chooses its
        /// set from the manifest's ModelName, so ModelName must already be set.
        /// </summary>
        protected override void OnIdentifyDemo(ProtocolModuleManifest manifest)
        {
            manifest.ModelName = m_demoModeModelName;
            switch (m_demoModeModelName)
            {
                case Ftb810GModelName:
                    manifest.Name = Ftb810GModuleName;
                    break;
                case Ftb810ModelName:
                    manifest.Name = Ftb810ModuleName;
                    break;
                case Ftb880ModelName:
                    manifest.Name = Ftb880ModuleName;
                    break;
            }

            manifest.ModelNumber = 0;
            manifest.Casing = ModuleCasing.Kernos4;
            manifest.ConnectorPosition = 1;
            manifest.SlotCount = 1;

            // Retrieve options for demo
            manifest.OptionsInformation = base.BuildOptionInfoForDemoMode(FileNameDemoMode, manifest);
        }

        /// <summary>
        /// Maps a model name to its display name for the base; an unknown name returns string.Empty
        /// instead of throwing. For example, Ftb880ModelName gives Ftb880ModuleName.
        /// </summary>
        protected override string GetModuleNameFromModelName(string moduleModelName)
        {
            string name = string.Empty;
            switch (moduleModelName)
            {
                case Ftb810ModelName:
                    name = Ftb810ModuleName;
                    break;
                case Ftb810GModelName:
                    name = Ftb810GModuleName;
                    break;
                case Ftb880ModelName:
                    name = Ftb880ModuleName;
                    break;
            }
            return name;
        }

        /// <summary>
        /// Gives the base the family id and the accepted model names used to match an EEPROM
        /// identification section. Each call hands out the same SupportedModelNames list instance.
        /// </summary>
        protected override IdEepromSectionModuleIdentificationInfo GetIdEepromSectionModuleIdentificationInfo()
        {
            return new IdEepromSectionModuleIdentificationInfo()
            {
                ModuleFamilyId = ModuleFamilyId,
                SupportedModuleModelNames = SupportedModelNames
            };
        }

        public const int ModuleFamilyId = 20752;
        /// <summary>
        /// Public so that GetModelType and ModuleOptionsInformation81x880 switch on exactly the
        /// same strings as the identifier.
        /// </summary>
        public const string Ftb810ModelName = "FTB-810";
        public const string Ftb810GModelName = "FTB-810G";
        public const string Ftb880ModelName = "FTB-880";

        // NetBlazer module names
        private const string Ftb810ModuleName = "FTB-810 NetBlazer";
        private const string Ftb810GModuleName = "FTB-810G NetBlazer";
        private const string Ftb880ModuleName = "FTB-880 NetBlazer";

        // Demo Mode file name
        private const string FileNameDemoMode = "DemoModeSwOptionSonetSdhAnalyzerG3";

        /// <summary>
        /// Assigned only by the demo constructor and readonly, so an instance's demo model cannot
        /// change after construction.
        /// </summary>
        private readonly string m_demoModeModelName;

        /// <summary>
        /// Passed to the base as SupportedModuleModelNames; keep it in step with the switch cases
        /// in this file.
        /// </summary>
        private readonly List<string> SupportedModelNames = new List<string>()
        {
            Ftb810ModelName,
            Ftb810GModelName,
            Ftb880ModelName
        };
    }

    /// <summary>
    /// Serializable option set. The two constructors at the end restore it through either the
    /// platform's ISerializationInfo or the standard SerializationInfo, both passing straight to
    /// the base.
    /// </summary>
    [Serializable]
    public sealed class ModuleOptionsInformation81x880 : ProtocolOptionsInformation
    {
        public ModuleOptionsInformation81x880() : base() { }
        /// <summary>
        /// For real hardware, the option set is chosen from the model name read from the
        /// identification EEPROM section; an unknown name throws NotSupportedException.
        /// </summary>
        protected override void OnFillAvailableOptionListUsingEepromSections(List<ProtocolOptionDescription> availableOptionList, IdentificationEepromSection identificationEepromSection)
        {
            FillAvailableOptionForModelName(identificationEepromSection.ModelName, availableOptionList);
        }

        /// <summary>
        /// Appends fifteen option descriptions. Each takes an integer constructor argument, and no
        /// integer repeats across this list, the 86x list and the demo extras.
        /// </summary>
        private void Add81xSoftwareOptions(List<ProtocolOptionDescription> availableOptionList)
        {
            // SW
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKDS1_FDL(0));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKDS3_FEAC(1));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKSDH(5));		// SDH Eletrical
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKSONET(6));		// Sonet Electrical
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKG747(9));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSK622M(10));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKDSn(20));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKPDH(21));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSK155M(22));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSK2488M(23));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKDUALRX(24));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKTCM(32));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSK9953M(35));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSK52M(77));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKNI_CSU(78));
        }

        /// <summary>
        /// Appends twelve option descriptions from the 86x types namespace; only the
        /// Ftb880ModelName case uses them.
        /// </summary>
        private void Add86xSoftwareOptions(List<ProtocolOptionDescription> availableOptionList)
        {
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSK10GLAN(28));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSK10GWAN(29));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSK100Optical(38));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSK1GigOptical(39));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSK1GigElectrical(40));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSKIPV6(61));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSKEthThru(64));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSKEtherSam(66));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSKCableTest(68));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSKTrafficGen(69));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSKTrafficGenMultipleStream(70));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection86xTypes.OptSKRscThirdParty(79));
        }

        /// <summary>
        /// Demo mode first adds the model's own set, then appends nineteen extra options whatever
        /// the model is. For example, an FTB-810 demo gets 15 + 19 = 34 entries and an FTB-880 demo
        /// gets 12 + 15 + 19 = 46. The arguments are read as an IProtocolModuleManifest through an
        /// as cast.
        /// </summary>
        protected override void OnFillAvailableOptionListForDemoMode(List<ProtocolOptionDescription> availableOptionList, object initializationArguments)
        {
            var protocolModuleManifest = initializationArguments as IProtocolModuleManifest;
            FillAvailableOptionForModelName(protocolModuleManifest.ModelName, availableOptionList);

            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKHO_VCAT(25));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKGFP_F(26));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKEEoS(27));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKLO_VCAT(30));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKLCAS(31));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKSMARTMODE(33));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKGEoS(34));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKOTU1(36));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKOTU2(37));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKODUMUX(49));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKINTR_THRU(51));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSK40G(53));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKOTU3(54));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKOTU21e2e(55));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKOTN_INTR_THRU(62));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKEoOTN(63));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKOTU2_GFP_F(65));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKOTU21f2f(67));
            availableOptionList.Add(new Ralsanex.Protocol.ModuleDetection81x880Types.OptSKODU0(71));
        }


        /// <summary>
        /// Shared by real and demo filling. Ftb810ModelName and Ftb810GModelName fall through to
        /// the same fifteen options. Ftb880ModelName gets the 86x options first and then the 81x
        /// ones, 27 entries in that order. Any other name, including null, throws
        /// NotSupportedException with the name in the message.
        /// </summary>
        private void FillAvailableOptionForModelName(string modelName, List<ProtocolOptionDescription> availableOptionList)
        {
            switch (modelName)
            {
                case ModuleIdentifier81x880.Ftb810ModelName:
                case ModuleIdentifier81x880.Ftb810GModelName:
                    {
                        Add81xSoftwareOptions(availableOptionList);
                    }
                    break;
                case ModuleIdentifier81x880.Ftb880ModelName:
                    {
                        Add86xSoftwareOptions(availableOptionList);
                        Add81xSoftwareOptions(availableOptionList);
                    }
                    break;
                default:
                    throw new NotSupportedException(string.Format("The specified module {0} is not supported!", modelName));
            }
        }
        public ModuleOptionsInformation81x880(Ralsanex.Kernos.ISerializationInfo info, StreamingContext context) : base(info, context) { }
        public ModuleOptionsInformation81x880(SerializationInfo info, StreamingContext context) : base(info, context) { }

    }
}
