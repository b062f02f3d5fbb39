using System;
using System.IO;
using System.Collections.Generic;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
  /// <summary>
  /// Eeprom section that stores power consumption
  /// present on a module.
  /// </summary>
  public class ModulePowerConsumptionEepromSection : BaseEepromSection
  {
    /// <summary>
    /// Default eeprom ID.
    /// </summary>
    public const int DefaultSectionId = 0x3100;

    /// <summary>
    /// Store power consumption of each rail.
    /// </summary>
    private List<PowerConsumption> powerConsumptionList = new List<PowerConsumption>();

    /// <summary>
    /// Contructor.
    /// </summary>
    protected ModulePowerConsumptionEepromSection(EepromSectionHeader headerEepromSection) : 
      base(headerEepromSection)
    {
      // Only 1.0 is declared; a new layout needs an entry here as well as a branch in the read and
      // write methods.
      SupportedVersions = new Version[]
      {
        new Version(1, 0),
      };
    }

    /// <summary>
    /// Power consumption list in millivolt and milliamp.
    /// </summary>
    public List<PowerConsumption> PowerConsumptionList
    {
      get { return powerConsumptionList; }
    }
   
    /// <summary>
    /// Gets the factory of ModulePowerConsumptionEepromSection.
    /// </summary>
    public static EepromSectionFactory GetFactory()
    {
      return factory;
    }

    /// <summary>
    /// Gets the factory of ModulePowerConsumptionEepromSection.
    /// </summary>
    [Obsolete("Incompatible StyleCop, use GetFactory.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.StyleCop.CSharp.NamingRules",
      "SA1300:ElementMustBeginWithUpperCaseLetter",
      Justification = "First design unnormalized with StyleCop.")]
    public static EepromSectionFactory getFactory()
    {
      return factory;
    }

    /// <summary>
    /// Any 1.x header is accepted, so a newer minor version is read with the 1.0 layout and any
    /// extra trailing bytes are left unread.
    /// </summary>
    protected override void InternalReadCoreSectionFromStream(Stream inputStream)
    {
      if (HeaderSection.CurrentVersion.Major != 1)
      {
        throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
      }

      EepromDataReader reader = new EepromDataReader(inputStream);
      bool versionFound = false;

      // Each layout version gets its own cumulative check so later versions can add fields after
      // the 1.0 ones without reordering them.
      if (HeaderSection.CurrentVersion >= new Version(1, 0))
      {
        powerConsumptionList = reader.ReadObjectList<PowerConsumption>(ReadPowerConsumptionObject);
        versionFound = true;
      }

      // With the major check above this cannot fire for 1.x; it stays as the catch-all once more
      // version branches exist.
      if (!versionFound)
      {
        throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
      }
    }

    protected override void InternalWriteCoreSectionToStream(Stream outputStream)
    {
      EepromDataWriter writer = new EepromDataWriter(outputStream);

      // The written layout follows UpgradeVersion, not CurrentVersion, so a section can be read in
      // one version and saved in another.
      if (HeaderSection.UpgradeVersion >= new Version(1, 0))
      {
        writer.WriteObjectList(powerConsumptionList, WritePowerConsumptionObject);
      }
    }

    /// <summary>
    /// Field order must mirror WritePowerConsumptionObject: signed 16-bit millivolts, then unsigned
    /// 16-bit milliamps, 4 bytes per entry.
    /// </summary>
    private PowerConsumption ReadPowerConsumptionObject(EepromDataReader reader)
    {
      return new PowerConsumption()
      {
        milliVolt = reader.ReadInt16(),
        milliAmp = reader.ReadUInt16()
      };
    }

    private void WritePowerConsumptionObject(object obj, EepromDataWriter writer)
    {
      // The list only ever holds PowerConsumption items, so the cast is expected to succeed.
      PowerConsumption consumption = obj as PowerConsumption;
      writer.WriteInt16(consumption.milliVolt);
      writer.WriteUInt16(consumption.milliAmp);
    }
    
    /// <summary>
    /// Store one power consumption entry
    /// </summary>
    public class PowerConsumption
    {
      /// <summary>
      /// Value in millivolt.
      /// </summary>
      private short milliVoltValue;
      
      /// <summary>
      /// Value in milliamp.
      /// </summary>
      private ushort milliAmpValue;

      /// <summary>
      /// Value in millivolt.
      /// </summary>
      public short MilliVolt
      {
        get { return milliVoltValue; }
        set { milliVoltValue = value; }
      }

      /// <summary>
      /// Value in millivolt.
      /// </summary>
      [Obsolete("Incompatible StyleCop, use MilliVolt.")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.StyleCop.CSharp.NamingRules",
        "SA1300:ElementMustBeginWithUpperCaseLetter",
        Justification = "First design unnormalized with StyleCop.")]
      public short milliVolt
      {
        get { return MilliVolt; }
        set { MilliVolt = value; }
      }

      /// <summary>
      /// Value in milliamp.
      /// </summary>
      public ushort MilliAmp
      {
        get { return milliAmpValue; }
        set { milliAmpValue = value; }
      }

      /// <summary>
      /// Value in milliamp.
      /// </summary>
      [Obsolete("Incompatible StyleCop, use MilliAmp.")]
      [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.StyleCop.CSharp.NamingRules",
        "SA1300:ElementMustBeginWithUpperCaseLetter",
        Justification = "First design unnormalized with StyleCop.")]
      public ushort milliAmp
      {
        get { return MilliAmp; }
        set { MilliAmp = value; }
      }
    }

    /// <summary>
    /// Factory for our own object section.
    /// </summary>
    private class Factory : EepromSectionFactory
    {
      /// <summary>
      /// Constructor.
      /// </summary>
      public Factory() : base(DefaultSectionId, new Version(1, 0))
      {
      }

      /// <summary>
      /// The constructor is protected, so the factory is the only way to obtain instances from
      /// outside the class.
      /// </summary>
      protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
      {
        return new ModulePowerConsumptionEepromSection(headerEepromSection);
      }
    }

    /// <summary>
    /// Holds our factory to the ModulePowerConsumptionEepromSection.
    /// </summary>
    private static EepromSectionFactory factory = new Factory();
  }
}
