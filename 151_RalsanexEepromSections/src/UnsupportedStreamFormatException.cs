using System;
using System.Runtime.Serialization;

#pragma warning disable 1591

namespace Ralsanex.EepromSections
{
  /// <summary>
  /// Exception that will be raised when 
  /// loading a eeprom stream format that
  /// is not supported by the current library.
  /// </summary>
  [Serializable]
  public class UnsupportedStreamFormatException : Exception
  {
    /// <summary>
    /// See Exception.
    /// </summary>
    public UnsupportedStreamFormatException() : base()
    {
    }

    /// <summary>
    /// See Exception.
    /// </summary>
    public UnsupportedStreamFormatException(string message) : base(message)
    {
    }

    /// <summary>
    /// See Exception.
    /// </summary>
    public UnsupportedStreamFormatException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// See Exception.
    /// </summary>
    protected UnsupportedStreamFormatException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    /// <summary>
    /// See ISerializable.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // No extra fields are added, so the base serialization is enough.
      base.GetObjectData(info, context);
    }
  }
}
