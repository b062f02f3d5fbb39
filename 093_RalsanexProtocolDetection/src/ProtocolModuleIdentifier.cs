/*
 * Decides whether a hardware module at a given address belongs to one protocol module family, and
 * if so builds a ProtocolModuleManifest carrying a freshly created options object of type T. The
 * source passed to the constructor selects one of two decoding paths. The legacy identification
 * EEPROM path matches on family id and a model number decoded from raw bytes. The EEPROM-sections
 * path parses a section collection and matches on family id and model name. Subclasses supply the
 * family id and the supported models through the Get...Info override that matches the chosen
 * source, and they supply names and demo details through the abstract hooks. A null result means
 * the module is not one this identifier handles.
 */
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Detection
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Text;
  using Ralsanex.Kernos;
  using Ralsanex.Kernos.Platform.Detection;
  using Ralsanex.Kernos.Platform;
  using Ralsanex.Kernos.IO.RalleLix;

  using Ralsanex.EepromSections;
  using Convert = System.Convert;

  public abstract class ProtocolModuleIdentifier<T> : ModuleIdentifier, IProtocolModuleIdentifier
      where T : ProtocolOptionsInformation, new()
  {
    #region Subclasses

    /// <summary>
    /// Values copied into every manifest this identifier builds, real or demo.
    /// </summary>
    protected class ModuleManifestParameters
    {
      #region Properties

      public string InstrumentClassName { get; set; }

      public string InstrumentAssemblyName { get; set; }

      public Icon ModuleIcon { get; set; }

      #endregion
    }

    /// <summary>
    /// Legacy-path data: each key is a model number decoded from the EEPROM, and its value is the
    /// text appended after the casing prefix to form the model name.
    /// </summary>
    protected class OldIdEepromModuleIdentificationInfo
    {
      #region Properties

      public int ModuleFamilyId { get; set; }

      public IDictionary<int, string> SupportedModuleModelNumbers { get; set; }

      #endregion
    }

    /// <summary>
    /// Sections-path data: names are compared with the section's model name using string.Equals, so
    /// the match is exact and case-sensitive.
    /// </summary>
    protected class IdEepromSectionModuleIdentificationInfo
    {
      #region Properties

      public int ModuleFamilyId { get; set; }

      public IList<string> SupportedModuleModelNames { get; set; }

      #endregion
    }

    #endregion

    #region Private Members

    private readonly ModuleIdentificationSource m_moduleIdentificationSource;
    private readonly ModuleManifestParameters m_moduleManifestParameters;

    #endregion

    #region Constructors

    protected ProtocolModuleIdentifier(ModuleIdentificationSource moduleIdentificationSource, ModuleManifestParameters moduleManifestParameters)
    {
      // Both arguments are required; null throws ArgumentNullException.
      ThrowIfParamNull(moduleIdentificationSource, "identificationSource");
      ThrowIfParamNull(moduleManifestParameters, "moduleManifestParameters");

      m_moduleIdentificationSource = moduleIdentificationSource;
      m_moduleManifestParameters = moduleManifestParameters;
    }

    #endregion

    #region Methods

    #region ModuleIdentifier Implementation

    /// <summary>
    /// Returns null without reading anything when moduleData is not a ModuleEntry. The null check
    /// on moduleAddress runs only after the trace line, which formats a null address as empty text.
    /// The method is sealed, so subclasses customize behaviour only through the hooks.
    /// </summary>
    public sealed override ModuleManifest Identify(object moduleAddress, object moduleData)
    {
      System.Diagnostics.Trace.WriteLine(string.Format("[{0}] Attempting to identify the module at address: {1}", GetType().FullName, moduleAddress));

      var moduleEntry = moduleData as ModuleEntry;
      ModuleManifest manifest = null;

      ThrowIfParamNull(moduleAddress, "moduleAddress");

      if (moduleEntry != null)
      {
        switch (m_moduleIdentificationSource)
        {
          case ModuleIdentificationSource.OldIdentificationEeprom:
            manifest = IdentifyFromOldIdentificationEeprom(moduleAddress, moduleEntry.IdentificationEeprom);
            break;
          case ModuleIdentificationSource.EepromSectionsCollection:
            manifest = IdentifyFromEepromSections(moduleAddress, moduleEntry.IdentificationEepromVariable);
            break;
          default:
            // Reached only for an enum value outside the two defined members, for example one
            // produced by a cast.
            throw new ArgumentException(@"Unknown ModuleIdentificationSource specified!", @"m_moduleIdentificationSource");
        }
      }

      return manifest;
    }

    /// <summary>
    /// Builds a manifest without hardware. Only the family id comes from the subclass info, so the
    /// matching Get...Info override is required here too. The address is null, the text fields are
    /// empty and the phase is Production; OnIdentifyDemo fills in everything else.
    /// </summary>
    public IProtocolModuleManifest IdentifyDemo()
    {
      int moduleFamilyId = 0;

      switch (m_moduleIdentificationSource)
      {
        case ModuleIdentificationSource.OldIdentificationEeprom:
          var oldIdentificationInfo = GetOldIdEepromModuleIdentificationInfo();
          moduleFamilyId = oldIdentificationInfo.ModuleFamilyId;
          break;
        case ModuleIdentificationSource.EepromSectionsCollection:
          var idSectionIdentificationInfo = GetIdEepromSectionModuleIdentificationInfo();
          moduleFamilyId = idSectionIdentificationInfo.ModuleFamilyId;
          break;
        default:
          throw new ArgumentException(@"Unknown ModuleIdentificationSource specified!", @"m_moduleIdentificationSource");
      }

      var manifest = new ProtocolModuleManifest()
      {
        InstrumentAssemblyName = m_moduleManifestParameters.InstrumentAssemblyName,
        InstrumentClassName = m_moduleManifestParameters.InstrumentClassName,
        Icon = m_moduleManifestParameters.ModuleIcon,
        Address = null,
        Id = moduleFamilyId,
        Description = string.Empty,
        HelpUrl = string.Empty,
        SerialNumber = string.Empty,
        DevelopmentPhase = DevelopmentPhase.Production,
        NonStandardProductNumber = default(int)
      };

      OnIdentifyDemo(manifest);

      return manifest;
    }

    #endregion

    /// <summary>
    /// Receives the partially filled demo manifest. IdentifyDemo sets no Name or ModelName, so any
    /// such values must come from this hook.
    /// </summary>
    protected abstract void OnIdentifyDemo(ProtocolModuleManifest manifest);

    /// <summary>
    /// Produces the display Name. It is called only after the model name has been matched against
    /// the supported list.
    /// </summary>
    protected abstract string GetModuleNameFromModelName(string moduleModelName);

    protected virtual string GetModuleHelpFileName(string moduleModelName)
    {
      // Example: model name "X-1" gives "Info X-1.chm". GetHelpUrl joins this to a help directory.
      return string.Format("Info {0}.chm", moduleModelName);
    }

    /// <summary>
    /// This method must be overriden when specifying 'ModuleIdentificationSource.OldIdentificationEeprom'
    /// as an identification source to this class!
    /// </summary>
    protected virtual OldIdEepromModuleIdentificationInfo GetOldIdEepromModuleIdentificationInfo()
    {
      throw new ApplicationException(@"This method must be overriden when specifying 'ModuleIdentificationSource.OldIdentificationEeprom' as an identification source to this class!");
    }

    /// <summary>
    /// This method must be overriden when specifying 'ModuleIdentificationSource.EepromSectionsCollection'
    /// as an identification source to this class!
    /// </summary>
    protected virtual IdEepromSectionModuleIdentificationInfo GetIdEepromSectionModuleIdentificationInfo()
    {
      throw new ApplicationException(@"This method must be overriden when specifying 'ModuleIdentificationSource.EepromSectionsCollection' as an identification source to this class!");
    }

    /// <summary>
    /// Resolves the demo file next to the executing assembly. CodeBase is a URI, so the two Replace
    /// calls strip a leading "file:\" or "file:" prefix that GetDirectoryName leaves in the
    /// directory text.
    /// </summary>
    protected OptionsInformation BuildOptionInfoForDemoMode(string fileNameDemoMode, IProtocolModuleManifest moduleManifest)
    {
      string codeBase = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
      codeBase = codeBase.Replace(@"file:\", string.Empty).Replace("file:", string.Empty);
      string path = System.IO.Path.Combine(codeBase, fileNameDemoMode);

      // The new() constraint lets a fresh T be created here. It is initialized from a storage
      // object for the file path and from the given manifest.
      T optInfo = new T();
      optInfo.Initialize(new ProtocolOptionsInformationStorage(path), moduleManifest);

      return optInfo;
    }

    #region Private Methods

    /// <summary>
    /// Section path: parse the bytes, check the family id, then check the model name, then build
    /// the options object from the identification and software-option sections.
    /// </summary>
    private ModuleManifest IdentifyFromEepromSections(object moduleAddress, byte[] eepromVariableBytes)
    {
      ThrowIfParamNull(moduleAddress, "moduleAddress");
      ThrowIfParamNull(eepromVariableBytes, "eepromVariableBytes");

      ProtocolModuleManifest manifest = null;

      using (MemoryStream ms = new MemoryStream(eepromVariableBytes))
      {
        IdentificationEepromSection idEepromSection = null;
        SoftwareOptionEepromSection softOptEepromSection = null;
        ModuleMechanicalEepromSection mechanicalEepr = null;

        EepromSectionCollection eepromsCollection;

        // Any parse or lookup failure is swallowed. The identification section then stays null and
        // the method returns null instead of throwing.
        try
        {
          eepromsCollection = EepromSectionCollection.CreateFromStream(ms);
          // Sections are fetched by id and cast with as, so a section of another type yields null.
          idEepromSection = eepromsCollection.GetSectionById(0x3001) as IdentificationEepromSection;
          softOptEepromSection = eepromsCollection.GetSectionById(0x3003) as SoftwareOptionEepromSection;
        }
        catch
        {
          // The identification EEPROM data can't be loaded as an EepromSectionCollection,
          // so the sections above stay null.
        }

        // Called even when parsing failed. The base version throws ApplicationException, so a
        // subclass using this source must override it.
        var idEepromSectionModuleIdentificationInfo = GetIdEepromSectionModuleIdentificationInfo();

        if (idEepromSection != null)
        {
          // A family id mismatch leaves the manifest null, and the method returns null.
          if (idEepromSection.FamilyID == idEepromSectionModuleIdentificationInfo.ModuleFamilyId)
          {
            manifest = new ProtocolModuleManifest
            {
              InstrumentAssemblyName = m_moduleManifestParameters.InstrumentAssemblyName,
              InstrumentClassName = m_moduleManifestParameters.InstrumentClassName,
              Icon = m_moduleManifestParameters.ModuleIcon,
              Address = moduleAddress,
              Id = idEepromSection.FamilyID
            };

            FillManifestFromIdentificationEepromSection(manifest, idEepromSection);

            // The model name must equal one of the supported names exactly; otherwise the manifest
            // is discarded below.
            if (idEepromSectionModuleIdentificationInfo.SupportedModuleModelNames.Any(delegate(string modelName) { return modelName.Equals(manifest.ModelName); }))
            {
              manifest.Name = GetModuleNameFromModelName(manifest.ModelName);
              manifest.HelpUrl = GetHelpUrl(manifest.ModelName);

              // Keeps the serial number only up to its first NUL character.
              manifest.SerialNumber = CleanUpSerialNumber(idEepromSection.SerialNumber);

              manifest.NonStandardProductNumber = idEepromSection.NsNumber;
              // Direct cast, so the section's phase numbers must line up with the DevelopmentPhase
              // enum values.
              manifest.DevelopmentPhase = (DevelopmentPhase)idEepromSection.DevelopmentPhase;

              System.Diagnostics.Trace.WriteLine(string.Format("[{0}] Found a {1} module at address {2}", GetType().FullName, manifest.ModelName, moduleAddress));
            }
            else
            {
              manifest = null;
            }
          }

          if (manifest != null)
          {
            if (mechanicalEepr != null)
            {
              FillManifestFromMechanicalEepromSection(manifest, mechanicalEepr);
            }

            // For a matched module, a missing software-option section throws ArgumentNullException
            // rather than yielding null.
            ThrowIfParamNull(softOptEepromSection, "softwareOptionEepromSection");
            {
              // A new options object is created for every identified module, so manifests do not
              // share option state.
              T optionsInformation = new T();
              optionsInformation.Initialize(moduleAddress, idEepromSection, softOptEepromSection);

              manifest.OptionsInformation = optionsInformation;
            }
          }
        }
      }
      return manifest;
    }

    /// <summary>
    /// The sections path identifies by name only, so the model number is set to 0 and the
    /// description to empty.
    /// </summary>
    private void FillManifestFromIdentificationEepromSection(ProtocolModuleManifest manifest, IdentificationEepromSection eepromSection)
    {
      manifest.ModelName = eepromSection.ModelName;
      manifest.ModelNumber = default(int);
      manifest.Description = string.Empty;
    }

    /// <summary>
    /// Maps the casing byte to ModuleCasing. Three casing codes collapse to Ftb, and any unlisted
    /// byte gives Unknown. Case labels must be distinct constants, so the ModuleCasingDefs and
    /// ModuleCasingOptions values cast to byte cannot coincide.
    /// </summary>
    private void FillManifestFromMechanicalEepromSection(ProtocolModuleManifest manifest, ModuleMechanicalEepromSection mechanicalEepromSection)
    {
      switch (mechanicalEepromSection.ModuleCasing)
      {
        case (byte)ModuleCasingDefs.Iq:
          manifest.Casing = ModuleCasing.Iq;
          break;
        case (byte)ModuleCasingDefs.Iqs:
          manifest.Casing = ModuleCasing.Iqs;
          break;
        case (byte)ModuleCasingDefs.Ftb:
        case (byte)ModuleCasingDefs.FtbBurdened:
        case (byte)ModuleCasingDefs.Axs:
          manifest.Casing = ModuleCasing.Ftb;
          break;
        case (byte)ModuleCasingDefs.None:
          manifest.Casing = ModuleCasing.None;
          break;
        case (byte)ModuleCasingOptions.Nitrogen:
          manifest.Casing = ModuleCasing.None;
          break;
        case (byte)ModuleCasingOptions.Oxygen:
          manifest.Casing = ModuleCasing.AXS;
          break;
        default:
          manifest.Casing = ModuleCasing.Unknown;
          break;
      }

      manifest.ConnectorPosition = mechanicalEepromSection.ConnectorPosition;
      manifest.SlotCount = mechanicalEepromSection.SlotCount;
    }

    /// <summary>
    /// Legacy path: compare the family id, decode casing and model number from the extra bytes,
    /// then look up the model number among the supported keys.
    /// </summary>
    private ModuleManifest IdentifyFromOldIdentificationEeprom(object moduleAddress, IdentificationEeprom identificationEeprom)
    {
      ThrowIfParamNull(moduleAddress, "moduleAddress");
      ThrowIfParamNull(identificationEeprom, "identificationEeprom");

      ProtocolModuleManifest manifest = null;

      var oldIdEepromModuleIdentificationInfo = GetOldIdEepromModuleIdentificationInfo();

      if (identificationEeprom.Id == oldIdEepromModuleIdentificationInfo.ModuleFamilyId)
      {
        manifest = new ProtocolModuleManifest()
        {
          InstrumentAssemblyName = m_moduleManifestParameters.InstrumentAssemblyName,
          InstrumentClassName = m_moduleManifestParameters.InstrumentClassName,
          Icon = m_moduleManifestParameters.ModuleIcon,
          Address = moduleAddress,
          Id = identificationEeprom.Id
        };

        // Casing and model number must be decoded before the check below, which uses both.
        FillManifestFromOldIdentificationEeprom(manifest, identificationEeprom);

        // Example: bytes 0x01 and 0x02 give model number 258. If 258 maps to "X" and the casing is
        // Ftb, the model name becomes "FTB-X".
        if (oldIdEepromModuleIdentificationInfo.SupportedModuleModelNumbers.Keys.Any(delegate(int modelNumber) { return modelNumber.Equals(manifest.ModelNumber); }))
        {
          manifest.ModelName = GetModelNameFromModelNumberAndCasing(oldIdEepromModuleIdentificationInfo.SupportedModuleModelNumbers[manifest.ModelNumber], manifest.Casing);
          manifest.Name = GetModuleNameFromModelName(manifest.ModelName);
          manifest.HelpUrl = GetHelpUrl(manifest.ModelName);

          System.Diagnostics.Trace.WriteLine(string.Format("[{0}] Found a {1} module at address {2}", GetType().FullName, manifest.ModelName, moduleAddress));
        }
        else
        {
          manifest = null;
        }

        if (manifest != null)
        {
          // The cast selects the ProtocolOptionsInformation overload of Initialize that takes the
          // address and the legacy EEPROM.
          T optInfo = new T();
          ((ProtocolOptionsInformation)optInfo).Initialize(moduleAddress, identificationEeprom);
          manifest.OptionsInformation = optInfo;
        }
      }

      return manifest;
    }

    /// <summary>
    /// AdditionalInformation layout: byte 0 skipped, byte 1 casing, bytes 2-3 model number high
    /// byte first, then hardware version, slot/connector byte, initial-power byte and phase. Fewer
    /// than 8 bytes makes BinaryReader throw EndOfStreamException. The serial number comes from a
    /// separate field.
    /// </summary>
    private void FillManifestFromOldIdentificationEeprom(ProtocolModuleManifest manifest, IdentificationEeprom moduleEeprom)
    {
      StringBuilder sb = new StringBuilder();

      using (MemoryStream ms = new MemoryStream(moduleEeprom.AdditionalInformation))
      {
        BinaryReader reader = new BinaryReader(ms, Encoding.ASCII);

        // Read only to advance past the first byte.
        byte dummy1 = reader.ReadByte();
        byte casingByte = reader.ReadByte();

        switch (casingByte)
        {
          case (byte)ModuleCasingDefs.Iq:
            manifest.Casing = ModuleCasing.Iq;
            sb.Append(@"IQ-");
            break;
          case (byte)ModuleCasingDefs.Iqs:
            manifest.Casing = ModuleCasing.Iqs;
            sb.Append(@"IQS-");
            break;
          case (byte)ModuleCasingDefs.Ftb:
          case (byte)ModuleCasingDefs.FtbBurdened:
          case (byte)ModuleCasingDefs.Axs:
            manifest.Casing = ModuleCasing.Ftb;
            sb.Append(@"FTB-");
            break;
          case (byte)ModuleCasingDefs.None:
            manifest.Casing = ModuleCasing.None;
            break;
          case (byte)ModuleCasingOptions.Nitrogen:
            manifest.Casing = ModuleCasing.None;
            break;
          case (byte)ModuleCasingOptions.Oxygen:
            manifest.Casing = ModuleCasing.AXS;
            sb.Append(@"AXS-");
            break;
          default:
            manifest.Casing = ModuleCasing.Unknown;
            break;
        }

        // C# evaluates operands left to right, so the first ReadByte is the high byte: 0x01 then
        // 0x02 gives 0x0102 = 258.
        manifest.ModelNumber = (reader.ReadByte() << 8) | reader.ReadByte();

        manifest.SerialNumber = CleanUpSerialNumber(moduleEeprom.SerialNumber);

        manifest.HardwareVersion = reader.ReadByte();

        manifest.SetNumberOfSlotAndConnectorPositionByte(reader.ReadByte());
        manifest.SetRequiredInitialPowerByte(reader.ReadByte());

        manifest.DevelopmentPhase = (DevelopmentPhase)reader.ReadByte();
      }
    }

    /// <summary>
    /// Queries the platform on every call. Only the three listed platform model names get a path
    /// from their shell registry; any other platform gets an empty help URL.
    /// </summary>
    private string GetHelpUrl(string modelName)
    {
      var detection = new Detection();
      var platformManifest = detection.GetPlatform();
      string helpUrl = string.Empty;

      switch (platformManifest.ModelName)
      {
        case @"FTB-500":
        case @"IQS-605P":
        case @"IQS-610P":
          var ftb500ProtocolShellRegistry = new Ftb500ProtocolShellRegistry(platformManifest.ModelName);
          helpUrl = Path.Combine(ftb500ProtocolShellRegistry.HelpPath, GetModuleHelpFileName(modelName));
          break;
      }
      return helpUrl;
    }

    /// <summary>
    /// Copies characters up to the first NUL, so "AB\0\0" gives "AB". Convert.ToByte throws
    /// OverflowException for a character above 255, and a null serial throws when enumerated.
    /// </summary>
    private string CleanUpSerialNumber(string serial)
    {
      string newString = string.Empty;

      foreach (char letter in serial)
      {
        if (Convert.ToByte(letter) == 0)
        {
          break;
        }

        newString += letter.ToString();
      }

      return newString;
    }

    /// <summary>
    /// Prefixes the model text according to casing; None and Unknown still get a prefix. Any other
    /// ModuleCasing value throws ReadModuleEpromException.
    /// </summary>
    private static string GetModelNameFromModelNumberAndCasing(string modelNumberAsString, ModuleCasing casing)
    {
      StringBuilder sb = new StringBuilder();

      switch (casing)
      {
        case ModuleCasing.Iq:
          sb.Append(@"IQ-");
          break;
        case ModuleCasing.Iqs:
          sb.Append(@"IQS-");
          break;
        case ModuleCasing.Ftb:
          sb.Append(@"FTB-");
          break;
        case ModuleCasing.AXS:
          sb.Append(@"AXS-");
          break;
        case ModuleCasing.None:
          sb.Append(@"NONE-");
          break;
        case ModuleCasing.Unknown:
          sb.Append(@"UNKNOWN-");
          break;
        default:
          throw new ReadModuleEpromException(@"The specified ModuleCasing is not supported by DORLEREX T&D modules!", null);
      }

      return sb.Append(modelNumberAsString).ToString();
    }

    private static void ThrowIfParamNull(object obj, string s)
    {
      if (obj == null)
      {
        throw new ArgumentNullException(s);
      }
    }

    #endregion

    #endregion

    #region Enums

    /// <summary>
    /// Fixed per instance by the constructor; it picks both the decoding path in Identify and the
    /// family-id source in IdentifyDemo.
    /// </summary>
    protected enum ModuleIdentificationSource
    {
      OldIdentificationEeprom,
      EepromSectionsCollection
    }

    #endregion
  }
}
