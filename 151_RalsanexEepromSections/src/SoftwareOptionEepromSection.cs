using System;
using System.IO;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
  /// <summary>
  /// Store software option bits.
  /// </summary>
  public class SoftwareOptionEepromSection : BaseEepromSection
  {
    /// <summary>
    /// Default eeprom ID.
    /// </summary>
    public const int DefaultSectionId = 0x3003;

    /// <summary>
    /// Contain all bits. Contains only enough bits
    /// to fit all size.
    /// </summary>
    private byte[] rawOptionBytes = new byte[0];

    /// <summary>
    /// Contructor.
    /// </summary>
    protected SoftwareOptionEepromSection(EepromSectionHeader headerEepromSection) : 
      base(headerEepromSection)
    {
      // Only 1.0 is declared; extend this together with the version branches below.
      SupportedVersions = new Version[]
      {
        new Version(1, 0),
      };
    }

    /// <summary>
    /// Raw option bits.
    /// </summary>
    public byte[] RawOptionBytes
    {
      get 
      { 
        return rawOptionBytes; 
      }
      set 
      {
        // Null is rejected so the indexer and OptionCount never need to check for it.
        if (value == null)
        {
          throw new ArgumentNullException();
        }
        rawOptionBytes = value; 
      }
    }

    /// <summary>
    /// Available options stored in <see cref="RawOptionBytes"/>
    /// </summary>
    public int OptionCount
    {
      get
      {
        // Counts every bit in the stored bytes, so it is always a multiple of 8; 3 bytes give 24.
        return RawOptionBytes.Length * 8;
      }
    }

    /// <summary>
    /// Indexer of bit.
    /// </summary>
    public bool this[int index]
    {
      get 
      {
        if (index < 0)
        {
          throw new ArgumentOutOfRangeException("Index cannot be negative");
        }

        // Calculte index through byte array and bit fields.
        int byteIndex = index / 8;
        if (byteIndex >= rawOptionBytes.Length)
        {
          // It is possible that some options are not defined in elder firmwares
          // It is not an error.
          return false;
        }

        int bitIndex = index % 8;
        int bit = 1 << bitIndex;

        return (rawOptionBytes[byteIndex] & bit) != 0;
      }
      set 
      {
        if (index < 0)
        {
          throw new ArgumentOutOfRangeException("Index cannot be negative");
        }

        // Calculte index through byte array and bit fields
        int byteIndex = index / 8;
        // Setting a bit past the end grows the array only as far as the byte holding it; clearing
        // a bit there grows it too.
        if (byteIndex >= rawOptionBytes.Length)
        {
          // Resize array.
          byte[] newRawOptionByte = new byte[byteIndex + 1];
          Array.Copy(rawOptionBytes, newRawOptionByte, rawOptionBytes.Length);
          rawOptionBytes = newRawOptionByte;
        }

        int bitIndex = index % 8;
        int bit = 1 << bitIndex;

        // Fill or remove bit
        if (value == true)
        {
          rawOptionBytes[byteIndex] |= (byte)bit;
        }
        else
        {
          rawOptionBytes[byteIndex] &= (byte)~bit;
        }
      }
    }

    /// <summary>
    /// Gets the factory of SoftwareOptionEepromSection.
    /// </summary>
    public static EepromSectionFactory GetFactory()
    {
      return factory;
    }

    /// <summary>
    /// Gets the factory of SoftwareOptionEepromSection.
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
        // The bytes written back are exactly the bytes read, so a shorter image from older
        // firmware stays short.
        rawOptionBytes = reader.ReadByteArray8();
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
        writer.WriteByteArray8(rawOptionBytes);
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
        return new SoftwareOptionEepromSection(headerEepromSection);
      }
    }

    /// <summary>
    /// Holds our factory to the SoftwareOptionEepromSection.
    /// </summary>
    private static EepromSectionFactory factory = new Factory();
  }
}
