#region

using System;
using System.ComponentModel;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

#endregion

namespace Ralsanex.Otdr
{
  /// <summary>
  /// Describes the physical properties of a fiber under test.
  /// </summary>
  [Serializable]
  [ComVisible(true)]
  [Guid("85007084-2573-46C1-9A09-D50E78B44E79")]
  [DataContract(Name = "OtdrFiberInformation")]
  public class OtdrFiberInformation : FiberInformation
  {
    private string ipid1 = String.Empty;
    private string ipid2 = String.Empty;
    /// <summary>
    /// -1 is the value kept when no port number was stored.
    /// </summary>
    private int portNumber = -1;

    public OtdrFiberInformation()
    {
    }

    [CLSCompliant(false)]
    protected OtdrFiberInformation(ISerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      // The three values are read in one block, so a missing key leaves that value and any read
      // after it at the defaults.
      try
      {
        this.ipid1 = info.GetString("ipid1");
        this.ipid2 = info.GetString("ipid2");
        this.portNumber = info.GetInt32("portNumber");
      }
        // For backwards compatibility with previous versions or Kernos that did not support serializing this property.
      catch (SerializationException)
      {
      }
    }

    [CLSCompliant(false)]
    public override void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      if (info == null)
      {
        throw new ArgumentNullException("info");
      }

      // The base data is written first so it matches the base constructor reading it before these
      // keys.
      base.GetObjectData(info, context);

      info.AddValue("ipid1", this.ipid1);
      info.AddValue("ipid2", this.ipid2);
      info.AddValue("portNumber", this.portNumber);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [OnDeserializing]
    internal void OnDeserializing(StreamingContext context)
    {
      // Data contract deserialization skips field initializers, so the -1 default is set again
      // here for streams without PortNumber.
      this.portNumber = -1;
    }

    /// <summary>
    /// Gets the SmartAccess Controller Platform identifier of the first OTDR module in the measurement stack.
    /// </summary>
    /// <value>The SmartAccess Controller Platform identifier of the first OTDR module in the measurement stack.</value>
    [DataMember(IsRequired = false)]
    public string Ipid1
    {
      // Never returns null, even if the field was set to null by a serializer.
      get { return this.ipid1 ?? String.Empty; }
      set { this.ipid1 = value ?? String.Empty; }
    }

    /// <summary>
    /// Gets the SmartAccess Controller Platform identifier of the second OTDR module in the measurement stack.
    /// </summary>
    /// <value>The SmartAccess Controller Platform identifier of the second OTDR module in the measurement stack.</value>
    [DataMember(IsRequired = false)]
    public string Ipid2
    {
      get { return this.ipid2 ?? String.Empty; }
      set { this.ipid2 = value ?? String.Empty; }
    }

    [DataMember(IsRequired = false)]
    public int PortNumber
    {
      get { return this.portNumber; }
      set { this.portNumber = value; }
    }
  }
}
