using System;
using System.IO;
using System.Runtime.Serialization;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
  /// <summary>
  /// Class allowing wrapping stream that has a fixed size. 
  /// </summary>
  [Serializable]
  public class SizeChecksumEepromSection : BaseEepromSection
  {
    /// <summary>
    /// Default ID for this factory.
    /// </summary>
    public const int DefaultSectionId = 0x3000;

    /// <summary>
    /// All four fields are 16-bit, which caps the wrapped section, header included, at 65535 bytes.
    /// </summary>
    private UInt16 dataSize;
    private UInt16 totalAvailableSize;
    private UInt16 checksum;
    private UInt16 localChecksum;

    /// <summary>
    /// Contructor.
    /// </summary>
    protected SizeChecksumEepromSection(EepromSectionHeader headerEepromSection) : base(headerEepromSection)
    {
      SupportedVersions = new Version[]
      {
        new Version(1, 0),
      };
    }

    /// <summary>
    /// Size of the wrapped stream, in bytes.
    /// </summary>
    public UInt16 Size
    {
      get { return dataSize; }
      set { dataSize = value; }
    }

    /// <summary>
    /// Space reserved in eeprom.
    /// </summary>
    public UInt16 TotalAvailable
    {
      get { return totalAvailableSize; }
      set { totalAvailableSize = value; }
    }

    /// <summary>
    /// Checksum applied to this auxiliary header.
    /// </summary>
    public UInt16 LocalChecksum
    {
      get { return localChecksum; }
      set { localChecksum = value; }
    }

    /// <summary>
    /// Checksum applied on the wrapped data.
    /// </summary>
    public UInt16 Checksum
    {
      get { return checksum; }
      set { checksum = value; }
    }

    /// <summary>
    /// Gets the factory of SizeChecksumEepromSection.
    /// </summary>
    public static EepromSectionFactory GetFactory()
    {
      return factory;
    }

    /// <summary>
    /// Gets the factory of SizeChecksumEepromSection.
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
    /// Wraps an existing stream without our header.
    /// </summary>
    /// <param name="streamToWrap">Stream to wrap.</param>
    /// <param name="totalAvailableSize">Total size that will be reserved in the eeprom layout.</param>
    /// <returns>New wrapped stream.</returns>
    public static Stream Wrap(Stream streamToWrap, int totalAvailableSize)
    {
      if (streamToWrap == null)
      {
        throw new ArgumentNullException("stream");
      }
      else if (totalAvailableSize > UInt16.MaxValue)
      {
        // Checked before the cast below, which would otherwise silently truncate the reserved
        // size.
        throw new ArgumentOutOfRangeException(string.Format("Maximum totalAvailableSize is limited to {0}", UInt16.MaxValue));
      }

      // The data checksum and the copy both read from the start, whatever position the caller left
      // the stream at.
      streamToWrap.Position = 0;

      // Get our factory, create and fill a new SizeChecksumEepromSection
      SizeChecksumEepromSection creatingSection = GetFactory().CreateNewInstance() as SizeChecksumEepromSection;
      creatingSection.dataSize = 0;
      creatingSection.totalAvailableSize = (UInt16)totalAvailableSize;
      creatingSection.localChecksum = 0;
      creatingSection.checksum = 0;

      // Get the final section data size, includes our header and the stream.
      MemoryStream headerStream = new MemoryStream();
      // This first write only measures the header length; the field values written here are
      // placeholders.
      creatingSection.WriteToStream(headerStream);
      long sectionSize = streamToWrap.Length + headerStream.Length;

      // Fail if total of data size is greater than expected.
      if (sectionSize > totalAvailableSize)
      {
        throw new ArgumentOutOfRangeException(string.Format(
          "The maximum total available size is limited to <{0}> bytes. Current size would be <{1}>", 
          totalAvailableSize, 
          sectionSize));
      }

      // Size counts the header too: 20 bytes of data with a 14-byte header gives 34.
      creatingSection.dataSize = (UInt16)sectionSize;

      // Create header local checksum
      headerStream = new MemoryStream();
      // The local checksum is computed over the header while localChecksum and checksum are still
      // zero.
      creatingSection.WriteToStream(headerStream);
      // Calc16Checksum's second argument is the starting sum, not an offset, so this sums from
      // zero over the whole header.
      creatingSection.localChecksum = Calc16Checksum(headerStream.ToArray(), 0, headerStream.Length);

      // Create data checksum...
      byte[] dataBuffer = new byte[streamToWrap.Length];
      streamToWrap.Read(dataBuffer, 0, (int)streamToWrap.Length);
      creatingSection.checksum = Calc16Checksum(dataBuffer, 0, dataBuffer.Length);

      // ...and then write everything.
      MemoryStream combinedStream = new MemoryStream();
      creatingSection.WriteToStream(combinedStream);
      // The Read above moved the position to the end; rewind before copying the payload after the
      // header.
      streamToWrap.Position = 0;
      StreamHelper.CopyStream(streamToWrap, combinedStream, int.MaxValue);

      return combinedStream;
    }

    /// <summary>
    /// Unwraps a wrapped stream by removing our wrapper and verifying the checksums.
    /// </summary>
    /// <param name="stream">Stream wrapped</param>
    /// <param name="unwrappedStream">Out parameter, stream reverse to previous wrapped state.</param>
    /// <returns>Header of this section</returns>
    /// <exception cref="IncoherentStreamSizeException">Size field does not match stream size</exception>
    /// <exception cref="ChecksumException">Checksum over the data section does not match</exception>
    public static SizeChecksumEepromSection Unwrap(Stream stream, out Stream unwrappedStream)
    {
      try
      {
        // Wrapped data size is the current position plus the size of our own header
        byte[] headerBuffer = new byte[SIZE_OF_HEADER_IN_BYTES];
        // Exactly 14 bytes: the common section header plus the 8 bytes of size and checksum
        // fields.
        stream.Read(headerBuffer, 0, headerBuffer.Length);

        MemoryStream headerStream = new MemoryStream(headerBuffer);
        EepromSectionHeader header = EepromSectionHeader.CreateFromStream(headerStream);
        SizeChecksumEepromSection resultSection = GetFactory().CreateNewInstanceFromStream(header, headerStream) as SizeChecksumEepromSection;

        // Verify the size of our own data stored in the header.
        if (BitConverter.ToUInt16(headerBuffer, 2) != HEADER_SIZE)
        {
          throw new IncoherentStreamSizeException();
        }
        else if (Calc16Checksum(headerBuffer, 0, headerBuffer.Length - 4) != resultSection.LocalChecksum)
        {
          throw new ChecksumException("Local Checksum validation failed.");
        }

        // Reuse stream, one should assume its not used externally.
        headerStream = null;

        // Data buffer: wrapped stream current position plus reversed size from our total available size through our data size
        int dataStreamPosition = (int)stream.Position;
        // dataSize counts the header too, so subtracting the header bytes just read leaves the
        // payload length, wherever the block starts in the stream.
        int wrappedSize = resultSection.dataSize - headerBuffer.Length;
        int streamRemainder = (int)(stream.Length - stream.Position);
        if (wrappedSize > streamRemainder)
        {
          throw new IncoherentStreamSizeException(string.Format("Stream does not contains enough data. Expecting at least: <{0}> bytes, Actual remaining bytes: <{1}>", wrappedSize, streamRemainder));
        }

        // Get buffer of new unwrapped stream and validate data checksum
        byte[] buffer = new byte[wrappedSize];
        int readBufferSize = stream.Read(buffer, 0, wrappedSize);

        // Only the bytes actually read are summed, so a short read shows up as a checksum
        // mismatch.
        if (Calc16Checksum(buffer, 0, readBufferSize) != resultSection.Checksum)
        {
          throw new ChecksumException("Wrapped stream Checksum validation failed");
        }

        // Create the new stream, its position should be set at zero to ensure availability on read.
        unwrappedStream = new MemoryStream(wrappedSize);
        unwrappedStream.Write(buffer, 0, readBufferSize);
        // Rewound so the caller can read from the start without seeking first.
        unwrappedStream.Position = 0;

        return resultSection;
      }
      catch (ValidationException permittedException)
      {
        throw permittedException;
      }
    }

    /// <summary>
    /// Main validation exception.
    /// </summary>
    [Serializable]
    public class ValidationException : Exception
    {
      /// <summary>
      /// See Exception.
      /// </summary>
      public ValidationException() : base()
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      public ValidationException(string message) : base(message)
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      public ValidationException(string message, Exception innerException) : base(message, innerException)
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      protected ValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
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
    /// Exception surfaced when the expected checksum does not match the actual value.
    /// </summary>
    [Serializable]
    public class ChecksumException : ValidationException
    {
      /// <summary>
      /// See Exception.
      /// </summary>
      public ChecksumException() : base()
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      public ChecksumException(string message) : base(message)
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      public ChecksumException(string message, Exception innerException) : base(message, innerException)
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      protected ChecksumException(SerializationInfo info, StreamingContext context) : base(info, context)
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
    /// Exception raised when the size is not consistent in the array
    /// </summary>
    [Serializable]
    public class IncoherentStreamSizeException : ValidationException
    {
      /// <summary>
      /// See Exception.
      /// </summary>
      public IncoherentStreamSizeException() : base()
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      public IncoherentStreamSizeException(string message) : base(message)
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      public IncoherentStreamSizeException(string message, Exception innerException) : base(message, innerException)
      {
      }

      /// <summary>
      /// See Exception.
      /// </summary>
      protected IncoherentStreamSizeException(SerializationInfo info, StreamingContext context) : base(info, context)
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

    [Serializable]
    public class SizeCheckumEepromSectionIncompatibleVersionException : Exception
    {
      public SizeCheckumEepromSectionIncompatibleVersionException()
      {
      }
      public SizeCheckumEepromSectionIncompatibleVersionException(string message)
        : base(message)
      {
      }
      public SizeCheckumEepromSectionIncompatibleVersionException(string message, Exception inner)
        : base(message, inner)
      {
      }
      protected SizeCheckumEepromSectionIncompatibleVersionException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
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
    /// These constants must stay in step with InternalWriteCoreSectionToStream, which writes four
    /// UInt16 values.
    /// </summary>
    private const int HEADER_SIZE = 8; // Size of this data, stored prior to the wrapped section
    private const int SIZE_OF_HEADER_IN_BYTES = 14; // Including EepromSectionHeader
    
    protected override void InternalReadCoreSectionFromStream(Stream inputStream)
    {
      // Exact match on 1.0 only; unlike the other sections, a 1.x minor version is also rejected.
      if (HeaderSection.CurrentVersion != new Version(1, 0))
      {
        throw new SizeCheckumEepromSectionIncompatibleVersionException();
      }

      EepromDataReader dataReader = new EepromDataReader(inputStream);

      dataSize = dataReader.ReadUInt16();
      totalAvailableSize = dataReader.ReadUInt16();
      localChecksum = dataReader.ReadUInt16();
      checksum = dataReader.ReadUInt16();
    }

    protected override void InternalWriteCoreSectionToStream(Stream outputStream)
    {
      if (HeaderSection.UpgradeVersion != new Version(1, 0))
      {
        throw new SizeCheckumEepromSectionIncompatibleVersionException();
      }

      EepromDataWriter dataWriter = new EepromDataWriter(outputStream);

      dataWriter.WriteUInt16(dataSize);
      dataWriter.WriteUInt16(totalAvailableSize);
      dataWriter.WriteUInt16(localChecksum);
      dataWriter.WriteUInt16(checksum);
    }

    /// <summary>
    /// The sum is only the low 16 bits: unchecked addition wraps, so 65535 + 1 gives 0.
    /// </summary>
    private static UInt16 Calc16Checksum(byte[] buffer, UInt16 checksum, long sizeToProcess)
    {
      // The smaller of the array length and the requested count bounds the loop, so an oversized
      // count cannot overrun the buffer.
      long endBuffer = Math.Min(buffer.Length, sizeToProcess);
      for (int iBuffer = 0; iBuffer < endBuffer; iBuffer++)
      {
        checksum += (UInt16)buffer[iBuffer];
      }

      return checksum;
    }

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
        return new SizeChecksumEepromSection(headerEepromSection);
      }
    }

    private static EepromSectionFactory factory = new Factory();
  }
}
