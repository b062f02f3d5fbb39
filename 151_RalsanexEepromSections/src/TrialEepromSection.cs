using System;
using System.Collections.Generic;
using System.IO;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
  /// <summary>
  /// TrialEepromSection. This section stores all trial message
  /// that may be displayed to the instrument.
  /// </summary>
  /// <remarks>
  /// Trial message key cannot be changed nor be removed.
  /// They only can be replaced by an empty string.
  /// </remarks>
  public class TrialEepromSection : BaseEepromSection
  {
    /// <summary>
    /// Default eeprom ID.
    /// </summary>
    public const int DefaultSectionId = 0x3006;
    
    /// <summary>
    /// Trial key contents.
    /// </summary>
    private ushort[] trialEntries;

    /// <summary>
    /// Contructor.
    /// </summary>
    protected TrialEepromSection(EepromSectionHeader headerEepromSection) : 
      base(headerEepromSection)
    {
      SupportedVersions = new Version[]
      {
        new Version(1, 0),
      };
      trialEntries = new ushort[0];
    }

    /// <summary>
    /// Trial key entries how are an index to trial message ID.
    /// </summary>
    public ushort[] TrialEntries
    {
      get 
      { 
        return trialEntries; 
      }
      
      set 
      {
        // The array is copied, so later changes to the caller's array do not reach the section;
        // the getter, however, returns the internal array.
        if (value != null)
        {
          trialEntries = new ushort[value.Length];
          value.CopyTo(trialEntries, 0);
        }
        else
        {
          throw new ArgumentNullException();
        }
      }
    }

    /// <summary>
    /// Gets the factory of TrialEepromSection.
    /// </summary>
    public static EepromSectionFactory GetFactory()
    {
      return factory;
    }

    /// <summary>
    /// Read current section.
    /// </summary>
    protected override void InternalReadCoreSectionFromStream(Stream inputStream)
    {
      // Internal version change
      if (HeaderSection.CurrentVersion.Major != 1)
      {
        throw new UnsupportedVersionException(HeaderSection.CurrentVersion);
      }

      EepromDataReader reader = new EepromDataReader(inputStream);
      // A 16-bit count prefix is read first, then one UInt16 per entry; a count of 0 gives an
      // empty array.
      trialEntries = new ushort[reader.ReadUInt16()];

      for (int iTrial = 0; iTrial < trialEntries.Length; iTrial++)
      {
        trialEntries[iTrial] = reader.ReadUInt16();
      }
    }

    /// <summary>
    /// Save current eeprom section version.
    /// </summary>
    /// <remarks>
    /// This function will save the current version of
    /// the eeprom that was loaded.
    /// </remarks>
    protected override void InternalWriteCoreSectionToStream(Stream outputStream)
    {
      EepromDataWriter writer = new EepromDataWriter(outputStream);

      // The count is cast to 16 bits, so more than 65535 entries would write a wrong count that no
      // longer matches the entries after it.
      writer.WriteUInt16((ushort)trialEntries.Length);

      for (int iTrial = 0; iTrial < trialEntries.Length; iTrial++)
      {
        writer.WriteUInt16(trialEntries[iTrial]);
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
        return new TrialEepromSection(headerEepromSection);
      }
    }

    /// <summary>
    /// Holds our factory to the TrialEepromSection.
    /// </summary>
    private static EepromSectionFactory factory = new Factory();
  }
}
