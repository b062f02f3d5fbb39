/*
 * Carries a command string and the answer it received. Both are fixed at construction and exposed
 * read-only. The type serializes through the same wrapper pattern as the rest of the module.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter
{
  [Serializable()]
  public class SendCommandEventArgs : EventArgs, ISerializable, ISerializableInfo
  {
    string command;
    string answer;

    protected SendCommandEventArgs(SerializationInfo info, StreamingContext context)
      : this(new SerializationInfoWrapper(info), context)
    {
    }

    /// <summary>
    /// This type implements ISerializable directly, so this is the entry point for standard
    /// serialization; it forwards to the wrapper overload.
    /// </summary>
    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      GetObjectData(new SerializationInfoWrapper(info), context);
    }

    /// <summary>
    /// Neither argument is checked, so Command and Answer may be null.
    /// </summary>
    public SendCommandEventArgs(string command, string answer)
    {
      this.command = command;
      this.answer = answer;
    }

    [CLSCompliant(false)]
    protected SendCommandEventArgs(ISerializationInfo info, StreamingContext context)
    {
      command = info.GetString("command");
      answer = info.GetString("answer");
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      info.AddValue("command", command);
      info.AddValue("answer", answer);
    }

    public string Command
    {
      get { return command; }
    }

    public string Answer
    {
      get { return answer; }
    }
  }
}
