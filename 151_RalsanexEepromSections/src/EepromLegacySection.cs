using System;
using System.IO;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
  /// <summary>
  /// Access full eeprom stream as a byte array.
  /// </summary>
  public class EepromLegacySection : BaseEepromSection
  {
    /// <summary>
    /// Size of eeprom in bytes.
    /// </summary>
    public const int EepromSize = 128;
    
    /// <summary>
    /// Default eeprom ID.
    /// </summary>
    public const int DefaultSectionId = 0x3007;
    
    /// <summary>
    /// Contain the eeprom.
    /// </summary>
    byte[] eeprom = new byte[EepromSize];

    /// <summary>
    /// Contructor.
    /// </summary>
    protected EepromLegacySection(EepromSectionHeader headerEepromSection)
      : base(headerEepromSection)
    {
      SupportedVersions = new Version[]
      {
        new Version(1, 0),
      };
    }

    /// <summary>
    /// Eeprom data.
    /// </summary>
    public byte[] Eeprom
    {
      get 
      { 
        return eeprom; 
      }

      set 
      {
        // The image is fixed at 128 bytes; a null value throws NullReferenceException here, not
        // ArgumentNullException.
        if (value.Length != EepromSize)
        {
          throw new ArgumentException("Size of table is different than 128 bytes.");
        }
        eeprom = value; 
      }
    }

    /// <summary>
    /// Gets the factory of EepromLegacySection.
    /// </summary>
    public static EepromSectionFactory GetFactory()
    {
      return factory;
    }

    /// <summary>
    /// Gets the factory of EepromLegacySection.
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

    protected override void InternalReadCoreSectionFromStream(Stream inputStream)
    {
      if (HeaderSection.CurrentVersion.Major != 1)
      {
        throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
      }

      EepromDataReader reader = new EepromDataReader(inputStream);
      bool versionFound = false;

      if (HeaderSection.CurrentVersion >= new Version(1, 0))
      {
        // The read array replaces the buffer without the 128-byte check the setter applies, so its
        // length follows the stored data.
        eeprom = reader.ReadByteArray8();
        versionFound = true;
      }

      if (!versionFound)
      {
        throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
      }
    }

    protected override void InternalWriteCoreSectionToStream(Stream outputStream)
    {
      EepromDataWriter writer = new EepromDataWriter(outputStream);

      if (HeaderSection.UpgradeVersion >= new Version(1, 0))
      {
        writer.WriteByteArray8(eeprom);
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

      protected override BaseEepromSection InternalCreateNewInstance(EepromSectionHeader headerEepromSection)
      {
        return new EepromLegacySection(headerEepromSection);
      }
    }

    /// <summary>
    /// Holds our factory to the EepromLegacySection.
    /// </summary>
    private static EepromSectionFactory factory = new Factory();
  }
}
