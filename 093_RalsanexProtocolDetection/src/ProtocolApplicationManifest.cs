/*
 * Defines a serializable application manifest that adds an OptionsInformation value to
 * ApplicationManifest. Both serialization paths go through ISerializationInfo: the overloads
 * taking the framework SerializationInfo wrap it in SerializationInfoWrapper and forward. When
 * writing, OptionsInformation is stored first, then the OnGetObjectData hook runs, then the base
 * data is written. The explicit IApplicationManifest members return the base values unchanged.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Protocol.Detection
{

  [Serializable()]
  public class ProtocolApplicationManifest : ApplicationManifest, IProtocolApplicationManifest
  {
    #region Constructors

    public ProtocolApplicationManifest()
      : base()
    {
    }

    /// <summary>
    ///  This constructor is used for serialization.
    /// </summary>
    public ProtocolApplicationManifest(ISerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // Reads back the entry that GetObjectData writes under the same key; renaming one side
      // breaks deserialization.
      OptionsInformation = (OptionsInformation)info.GetValue(@"OptionsInformation", typeof(OptionsInformation));
    }

    /// <summary>
    ///  This constructor is used for serialization.
    /// </summary>
    public ProtocolApplicationManifest(System.Runtime.Serialization.SerializationInfo info,
                                       System.Runtime.Serialization.StreamingContext context)
      : this(new SerializationInfoWrapper(info), context)
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Extension point for subclasses to add their own entries. GetObjectData is sealed, so this is
    /// the only place to add data; it runs after OptionsInformation is stored and before the base
    /// data.
    /// </summary>
    protected virtual void OnGetObjectData(ISerializationInfo info, StreamingContext context)
    {
    }

    #endregion

    #region IProtocolApplicationManifest Implementation

    public OptionsInformation OptionsInformation { get; set; }

    #endregion

    #region ISerializable Implementation

    public sealed override void GetObjectData(ISerializationInfo info, StreamingContext context)
    {
      info.AddValue(@"OptionsInformation", OptionsInformation);

      OnGetObjectData(info, context);
      base.GetObjectData(info, context);
    }

    /// <summary>
    /// Wraps the framework object so both overloads end in the same writing order.
    /// </summary>
    public sealed override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetObjectData(new SerializationInfoWrapper(info), context);
    }

    #endregion

    #region IApplicationManifest Implementation

    /// <summary>
    /// Explicit interface members forward to the base properties, so reading through
    /// IApplicationManifest gives the same values as the class.
    /// </summary>
    string IApplicationManifest.Arguments
    {
      get { return base.Arguments; }
    }

    string IApplicationManifest.FileName
    {
      get { return base.FileName; }
    }

    Icon IApplicationManifest.Icon
    {
      get { return base.Icon; }
    }

    string IApplicationManifest.Name
    {
      get { return base.Name; }
    }

    bool IApplicationManifest.SingleInstance
    {
      get { return base.SingleInstance; }
    }

    #endregion
  }
}
