/*
 * Defines an exception for module failures whose message is either supplied by the caller or built
 * from resource text using an error code, a comment, a filename and a line number. The standard
 * serialization constructor and GetObjectData both wrap SerializationInfo in a
 * SerializationInfoWrapper and forward to the ISerializationInfo overloads, which read and write
 * the five fields by name. The defaultMessage flag chooses, inside Message, between the base
 * message and the resource text.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter
{
  [Serializable()]
  public class ModuleFailureException : Exception, ISerializableInfo
  {
    protected ModuleFailureException(SerializationInfo info, StreamingContext context)
      : this(new SerializationInfoWrapper(info), context)
    {
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Base exception data is written first, then this class's five fields through the wrapper
      // overload.
      base.GetObjectData(info, context);
      GetObjectData(new SerializationInfoWrapper(info), context);
    }

    /// <summary>
    /// When true, Message is built from resources instead of the base message. It is set by the
    /// parameterless and internal constructors, by a null message argument, and by deserialization.
    /// </summary>
    bool defaultMessage;
    int errorCode;
    string comment = string.Empty;
    string filename = string.Empty;
    int line;
    
    public ModuleFailureException() 
    {
      defaultMessage = true;
    }

    public ModuleFailureException(string message)
      : base(message)
    {
    }

    public ModuleFailureException(string message, Exception innerException)
      : base(message, innerException)
    {
      // A null message switches Message to the resource text.
      if (message == null)
        defaultMessage = true;
    }

    internal ModuleFailureException(int errorCode, string comment, string filename, int line)
    {
      defaultMessage = true;
      this.errorCode = errorCode;
      this.comment = comment;
      this.filename = filename;
      this.line = line;
    }

    [CLSCompliant(false)]
    protected ModuleFailureException(ISerializationInfo info, StreamingContext context)
      : base(((SerializationInfoWrapper)info).SerializationInfo, context)
    {
      defaultMessage = info.GetBoolean("defaultMessage");
      errorCode = info.GetInt32("errorCode");
      comment = info.GetString("comment");
      filename = info.GetString("filename");
      line = info.GetInt32("line");
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      info.AddValue("defaultMessage", defaultMessage);
      info.AddValue("errorCode", errorCode);
      info.AddValue("comment", comment);
      info.AddValue("filename", filename);
      info.AddValue("line", line);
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
        {
          // Example: the parameterless constructor leaves all four values zero or empty, so the
          // plain message is used. Error code 5 with everything else empty takes the formatted
          // text, with errorCode, comment, filename and line passed as arguments 0 to 3.
          if ((errorCode == 0) && (string.IsNullOrEmpty(comment)) && (string.IsNullOrEmpty(filename)) && (line == 0))
            return Properties.Resources.ModuleFailureExceptionMessage;
          else
            return string.Format(Properties.Resources.ModuleFailureExceptionMessageWithInfo, errorCode, comment, filename, line);
        }
        return base.Message;
      }
    }

    public int ErrorCode
    {
      get { return errorCode; }
    }

    public string Comment
    {
      get { return comment; }
    }

    public string Filename
    {
      get { return filename; }
    }

    public int Line
    {
      get { return line; }
    }
  }
}
