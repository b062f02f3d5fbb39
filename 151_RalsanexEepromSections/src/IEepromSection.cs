using System;
using System.IO;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
  /// <summary>
  /// Any eeprom section must implement this interface
  /// to respect the EepromSectionFactory process.
  /// </summary>
  public interface IEepromSection
  {
    /// <summary>
    /// Id of this section.
    /// </summary>
    ushort SectionId { get; }

    /// <summary>
    /// Current major version.
    /// </summary>
    byte VersionMajor { get; }
    
    /// <summary>
    /// Current minor version
    /// </summary>
    byte VersionMinor { get; }

    /// <summary>
    /// Each section have different way to upgrade their
    /// version. By default, this function should just
    /// save the controller version variable.
    /// The section should handle it and update the internal
    /// header section.
    /// </summary>
    /// <param name="newVersion">New version to apply on section.</param>
    void SetUpgradeVersion(Version newVersion);

    /// <summary>
    /// Write its content to the output stream.
    /// </summary>
    void WriteToStream(Stream outputStream);

    /// <summary>
    /// Write its content to the output stream.
    /// </summary>
    /// <remarks>
    /// This member is deprecated.
    /// </remarks>
    [Obsolete("Incompatible StyleCop, use WriteToStream")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.StyleCop.CSharp.NamingRules",
      "SA1300:ElementMustBeginWithUpperCaseLetter",
      Justification = "First design unnormalized with StyleCop.")] 
    void writeToStream(Stream outputStream);
  }

  /// <summary>
  /// An Eeprom section factory is the way we can create new object based
  /// on a EepromSectionHeader.
  /// 
  /// When we read an unknown object, we don't know what's coming next.
  /// This class will help at detecting a EepromSectionHeader and issue
  /// given its section id if it can read its content.
  /// </summary>
  public interface IEepromSectionFactory
  {
    /// <summary>
    /// Called when reading a eeprom section. The Header section has been
    /// parsed. Read the stream of this section.
    /// </summary>
    /// <param name="headerEepromSection">An already parsed eeprom header.</param>
    /// <param name="stream">Stream buffer to fill the current section content.</param>
    /// <returns>New instance of the read section.</returns>
    IEepromSection CreateNewInstanceFromStream(EepromSectionHeader headerEepromSection, Stream stream);

    /// <summary>
    /// Verify if a factory is supported before calling CreateNewInstanceFromStream
    /// Handled a section by factory.
    /// </summary>
    /// <param name="headerEepromSection">Currently parsed header section.</param>
    /// <returns>True if the factory supports the eeprom section.</returns>
    bool IsSectionSupported(EepromSectionHeader headerEepromSection);

    /// <summary>
    /// Verify if a factory is supported before calling CreateNewInstanceFromStream
    /// Handled a section by factory.
    /// </summary>
    /// <param name="headerEepromSection">Currently parsed header section.</param>
    /// <returns>True if the factory supports the eeprom section.</returns>
    /// <remarks>
    /// This member is deprecated.
    /// </remarks>
    [Obsolete("Incompatible StyleCop, use IsSectionSupported.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.StyleCop.CSharp.NamingRules",
      "SA1300:ElementMustBeginWithUpperCaseLetter",
      Justification = "First design unnormalized with StyleCop.")]
    bool isSectionSupported(EepromSectionHeader headerEepromSection);


    /// <summary>
    /// Generate a new object of this section. Useful when saving a new object but
    /// we want to reuse our factory to create a new object. This way, any default
    /// behaviors will be implemented with a factory.
    /// </summary>
    /// <returns>New instance of IEepromSection.</returns>
    IEepromSection CreateNewInstance();
  }
}
