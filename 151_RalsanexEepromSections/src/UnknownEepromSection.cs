using System;
using System.IO;
using System.Runtime.Serialization;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
  /// <summary>
  /// Generic section of eeprom, 
  /// </summary>
  [Serializable]
  public class UnknownEepromSection : BaseEepromSection
  {
    /// <summary>
    /// Factory that will build a generic section of eeprom.
    /// </summary>
    private static IEepromSectionFactory factory = new Factory();

    /// <summary>
    /// Used to bind this unknown stream to it's section, if possibleS.
    /// </summary>
    private IEepromSection bindedImplementation = null;

    /// <summary>
    /// Reserved for internal use.
    /// </summary>
    protected UnknownEepromSection(EepromSectionHeader headerEepromSection) : base(headerEepromSection)
    {
    }

    /// <summary>
    /// Internal implementation.
    /// </summary>
    public IEepromSection BindedImplementation
    {
      // Null until BindToFactory has succeeded.
      get { return bindedImplementation; }
    }

    /// <summary>
    /// Gets factory helper.
    /// To get a lightweight stream that does not require
    /// knowing the contents of an eeprom.
    /// </summary>
    /// <returns>IEepromSectionFactory for UnknownEepromSection</returns>
    public static IEepromSectionFactory GetFactory()
    {
      return factory;
    }

    /// <summary>
    /// Gets factory helper.
    /// To get a lightweight stream that does not require
    /// knowing the contents of an eeprom.
    /// </summary>
    /// <remarks>
    /// Deprecated member.
    /// </remarks> 
    [Obsolete("Incompatible StyleCop, use GetFactory.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.StyleCop.CSharp.NamingRules", 
      "SA1300:ElementMustBeginWithUpperCaseLetter",
      Justification = "First design unnormalized with StyleCop.")]
    public static IEepromSectionFactory getFactory()
    {
      return factory;
    }

    /// <summary>
    /// Try to bind itself to the provided factory
    /// </summary>
    /// <param name="factory">Factory to bind to this section</param>
    /// <returns>New instance if present, or null</returns>
    public IEepromSection BindToFactory(IEepromSectionFactory factory)
    {
      // A section can be bound once; a second call throws even when the first factory matched.
      if (factory == null)
      {
        throw new ArgumentNullException();
      }

      // Check input and other invariants
      if (bindedImplementation != null)
      {
        throw new AlreadyBindedToFactoryException();
      }

      // Verify contents
      IEepromSection matchedSection = null;
      // If the factory rejects the header, nothing changes and null is returned, so another
      // factory can be tried.
      if (factory.IsSectionSupported(HeaderSection))
      {
        // The stored raw bytes are parsed again by the matched factory; the unknown section still
        // keeps its own copy.
        matchedSection = factory.CreateNewInstanceFromStream(HeaderSection, new MemoryStream(AdditionalCoreSectionData));
        bindedImplementation = matchedSection;
      }

      return matchedSection;
    }

    /// <summary>
    /// Overriden, write to stream binded implementation, if present.
    /// </summary>
    /// <param name="outputStream">Destination stream</param>
    public override void WriteToStream(Stream outputStream)
    {
      // Once bound, the typed section writes itself, so changes made through it are what gets
      // saved; otherwise the raw bytes are written back unchanged.
      if (bindedImplementation != null)
      {
        bindedImplementation.WriteToStream(outputStream);
      }
      else
      {
        base.WriteToStream(outputStream);
      }
    }

    /// <summary>
    /// Overriden, write to stream binded implementation, if present.
    /// </summary>
    /// <param name="outputStream">Destination stream</param>
    [Obsolete("Incompatible StyleCop")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
      "Microsoft.StyleCop.CSharp.NamingRules",
      "SA1300:ElementMustBeginWithUpperCaseLetter",
      Justification = "First design unnormalized with StyleCop.")]
    public override void writeToStream(Stream outputStream)
    {
      WriteToStream(outputStream);
    }

    /// <summary>
    /// Read from input stream, but that shouldn't ever be executed.
    /// </summary>
    /// <param name="inputStream">Input stream</param>
    protected override void InternalReadCoreSectionFromStream(Stream inputStream)
    {
    }

    /// <summary>
    /// Write to output stream, but that shouldn't ever be executed.
    /// </summary>
    /// <param name="outputStream">Output stream</param>
    protected override void InternalWriteCoreSectionToStream(Stream outputStream)
    {
    }

    /// <summary>
    /// Exception raised when trying to bind an already bound section
    /// </summary>
    [Serializable]
    public class AlreadyBindedToFactoryException : Exception
    {
      /// <summary>
      /// See Exception.
      /// </summary>
      public AlreadyBindedToFactoryException()
        : base()
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      public AlreadyBindedToFactoryException(string message) : base(message)
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      public AlreadyBindedToFactoryException(string message, Exception innerException) : base(message, innerException)
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      protected AlreadyBindedToFactoryException(SerializationInfo info, StreamingContext context) : base(info, context)
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      public override void GetObjectData(SerializationInfo info, StreamingContext context)
      {
        base.GetObjectData(info, context);
      }
    }

    /// <summary>
    /// Factory.
    /// </summary>
    private class Factory : IEepromSectionFactory
    {
      /// <summary>
      /// Will accept anything.
      /// </summary>
      /// <param name="headerEepromSection"></param>
      /// <returns>Always true</returns>
      public bool IsSectionSupported(EepromSectionHeader headerEepromSection)
      {
        // Always true: this factory is the fallback that keeps sections no other factory
        // recognises.
        return true;
      }

      /// <summary>
      /// Will accept anything.
      /// </summary>
      /// <param name="headerEepromSection">Unknown</param>
      /// <returns>Always true</returns>
      /// <remarks>
      /// Deprecated member.
      /// </remarks>      
      [Obsolete("Incompatible StyleCop, use IsSectionSupported.")] 
      [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.StyleCop.CSharp.NamingRules",
        "SA1300:ElementMustBeginWithUpperCaseLetter",
        Justification = "First design unnormalized with StyleCop.")]
      public bool isSectionSupported(EepromSectionHeader headerEepromSection)
      {
        return true;
      }


      /// <summary>
      /// Read stream and feed it in header.
      /// </summary>
      /// <param name="headerEepromSection">Previously read header section</param>
      /// <param name="stream">Unread, reamining stream</param>
      /// <returns>New instance of this section type</returns>
      public IEepromSection CreateNewInstanceFromStream(EepromSectionHeader headerEepromSection, Stream stream)
      {
        UnknownEepromSection newInstance = new UnknownEepromSection(headerEepromSection);

        // Don't do any interpretation of header section id
        newInstance.ReadCoreSectionFromStream(stream);

        return newInstance;
      }

      /// <summary>
      /// Not implemented
      /// </summary>
      /// <returns></returns>
      /// <exception cref="NotSupportedException">Asking for new instance of generic section</exception>
      public IEepromSection CreateNewInstance()
      {
        // Don't supprt this one.
        throw new NotSupportedException("Cannot create an empty UnknownEepromSection.");
      }
    }
  }
}
