/*
 * An IOException subtype for USB I/O failures that carries a Win32 error code. By default its
 * message is a resource format string filled with that code. Serialization uses the module's
 * wrapper pattern, persisting defaultMessage and win32ErrorCode after the base IOException data.
 */
using System;
using System.Runtime.Serialization;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter
{
  [Serializable()]
  public class UsbIOException : System.IO.IOException, ISerializableInfo
  {
    protected UsbIOException(SerializationInfo info, StreamingContext context)
      : this(new SerializationInfoWrapper(info), context)
    {
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      GetObjectData(new SerializationInfoWrapper(info), context);
    }

    bool defaultMessage;
    /// <summary>
    /// Stays 0 unless set by the internal constructor or by deserialization.
    /// </summary>
    int win32ErrorCode;

    public UsbIOException()
    {
      defaultMessage = true;
    }

    public UsbIOException(string message)
      : base(message)
    {
    }

    public UsbIOException(string message, Exception innerException)
      : base(message, innerException)
    {
      if (message == null)
        defaultMessage = true;
    }

    internal UsbIOException(int win32ErrorCode)
    {
      defaultMessage = true;
      // Example: code 31 makes Message the resource format with 31 substituted as argument 0.
      this.win32ErrorCode = win32ErrorCode;
    }

    [CLSCompliant(false)]
    protected UsbIOException(ISerializationInfo info, StreamingContext context)
      : base(((SerializationInfoWrapper)info).SerializationInfo, context)
    {
      defaultMessage = info.GetBoolean("defaultMessage");
      win32ErrorCode = info.GetInt32("win32ErrorCode");
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      info.AddValue("defaultMessage", defaultMessage);
      info.AddValue("win32ErrorCode", win32ErrorCode);
    }

    protected bool DefaultMessage
    {
      get { return defaultMessage; }
      set { defaultMessage = value; }
    }

    public override string Message
    {
      get
      {
        // After the parameterless constructor the code is 0, so 0 is formatted into the message.
        if (defaultMessage)
          return string.Format(Properties.Resources.UsbIOExceptionMessage, win32ErrorCode);
        return base.Message;
      }
    }

    public int Win32ErrorCode
    {
      get { return win32ErrorCode; }
    }
  }
}
