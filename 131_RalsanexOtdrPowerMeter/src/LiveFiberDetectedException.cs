using System;
using System.Runtime.Serialization;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter
{
  /// <summary>
  /// Serializable error for a request made while a live fiber is connected; the message is the
  /// resource text unless a message was given.
  /// </summary>
  [Serializable()]
  public class LiveFiberDetectedException : Exception, ISerializableInfo
  {
    /// <summary>
    /// Runtime deserialization entry; forwards to the wrapper-based constructor.
    /// </summary>
    protected LiveFiberDetectedException(SerializationInfo info, StreamingContext context)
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

    public LiveFiberDetectedException()
    {
      defaultMessage = true;
    }

    public LiveFiberDetectedException(string message)
      : base(message)
    {
    }

    public LiveFiberDetectedException(string message, Exception innerException)
      : base(message, innerException)
    {
      // A null message falls back to the resource text rather than the base default.
      if (message == null)
        defaultMessage = true;
    }

    [CLSCompliant(false)]
    protected LiveFiberDetectedException(ISerializationInfo info, StreamingContext context)
      : base(((SerializationInfoWrapper)info).SerializationInfo, context)
    {
      // The key must match the name written in GetObjectData.
      defaultMessage = info.GetBoolean("defaultMessage");
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      info.AddValue("defaultMessage", defaultMessage);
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
        if (defaultMessage)
          return Properties.Resources.LiverFiberDetectedExceptionMessage;
        return base.Message;
      }
    }
  }
}
