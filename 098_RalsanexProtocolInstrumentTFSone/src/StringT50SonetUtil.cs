/*
 * Builds length-limited T50 trace strings for SONET/SDH. It converts a TraceFormat into a maximum
 * length and passes that, with the text and a padding character, to the StringT50Util base. A
 * format with no matching length, or a length with no matching format, raises
 * StringT50SonetException, an ArgumentException whose message names the value.
 */
using System;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
  public class StringT50SonetException : ArgumentException
  {
    public StringT50SonetException(String Message)
      : base(Message)
    { }
  }

  public class StringT50SonetUtil : StringT50Util
  {
    /// <summary>
    /// Limits for the 16-byte and 64-byte formats; these are the only two lengths accepted by the
    /// conversions in either direction.
    /// </summary>
    private const UInt32 SDH_TRACEFORMAT_BYTES_16_LENGTH = 15;
    private const UInt32 SDH_TRACEFORMAT_BYTES_64_LENGTH = 62;

    public StringT50SonetUtil()
      : base()
    { }

    /// <summary>
    /// TraceFormatToMaxLength is evaluated as an argument, so an unsupported format throws before
    /// the base constructor runs. _16Bytes yields a limit of 15.
    /// </summary>
    public StringT50SonetUtil(TraceFormat aTraceFormat, String aString, Char paddingChar)
      : base(aString, TraceFormatToMaxLength(aTraceFormat), paddingChar)
    { }

    private static UInt32 TraceFormatToMaxLength(TraceFormat aTraceFormat)
    {
      switch (aTraceFormat)
      {
        case TraceFormat._16Bytes:
          return SDH_TRACEFORMAT_BYTES_16_LENGTH;

        case TraceFormat._64Bytes:
          return SDH_TRACEFORMAT_BYTES_64_LENGTH;

        default:
          throw new StringT50SonetException(String.Format("No corresponding MaxLength for Trace Format:[{0}]", aTraceFormat));
      }
    }

    /// <summary>
    /// Inverse of TraceFormatToMaxLength: 15 gives _16Bytes, 62 gives _64Bytes, and any other
    /// length throws.
    /// </summary>
    private static TraceFormat MaxLengthToTraceFormat(UInt32 aMaxLength)
    {
      switch (aMaxLength)
      {
        case SDH_TRACEFORMAT_BYTES_16_LENGTH:
          return TraceFormat._16Bytes;

        case SDH_TRACEFORMAT_BYTES_64_LENGTH:
          return TraceFormat._64Bytes;

        default:
          throw new StringT50SonetException(String.Format("No corresponding TraceFormat for MaxLength:[{0}]", aMaxLength));
      }
    }

  }
}
