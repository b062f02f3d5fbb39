using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr {
  [Serializable, CollectionDataContract(Name = "OtdrPonTailingCorrectionCollection")]
  public class PonTailingCorrectionCollection: Collection<PonTailingCorrection>, ICloneable, ISerializableInfo, IDeserializationCallback {
    [NonSerialized]
    private PonTailingCorrection[] loadedItems;

    /// <summary>
    /// Constructs an empty instance.
    /// </summary>
    public PonTailingCorrectionCollection() {}

    /// <summary>
    /// Constructs an instance containing the elements of the specified list.
    /// </summary>
    public PonTailingCorrectionCollection(IList<PonTailingCorrection> list): base(list) {}

    [CLSCompliant(false)]
    protected PonTailingCorrectionCollection(ISerializationInfo info, StreamingContext context) {
      if(info == null)
        throw new ArgumentNullException("info");

      loadedItems = (PonTailingCorrection[]) info.GetValue("items", typeof(PonTailingCorrection[]));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual void OnDeserialization(object sender) {
      OnDeserialized(default(StreamingContext));
    }

    [EditorBrowsable(EditorBrowsableState.Never), OnDeserialized]
    internal void OnDeserialized(StreamingContext context) {
      if(loadedItems != null) {
        foreach(PonTailingCorrection el in loadedItems)
          Add(el);

        loadedItems = null;
      }
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
      if(info == null)
        throw new ArgumentNullException("info");

      var ar = new PonTailingCorrection[Count];
      CopyTo(ar, 0);
      info.AddValue("items", ar);
    }

    /// <summary>
    ///   Creates a new <see cref="PonTailingCorrectionCollection"/> that is a clone of the current instance.
    /// </summary>
    /// <returns>A new <see cref="PonTailingCorrectionCollection"/> that is a clone of the current instance.</returns>
    /// <include file="Ralsanex.Otdr.intellidoc.xml" path="/IntelliDoc/Otdr/Clone/*"/>
    public virtual object Clone() {
      var coll = new PonTailingCorrectionCollection();

      foreach(PonTailingCorrection element in Items) {
        if(element != null)
          coll.Add((PonTailingCorrection) element.Clone());
        else
          coll.Add(element);
      }

      return coll;
    }
  }
}
