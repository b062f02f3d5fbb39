/*
 * Holds one correction's pole (in Hz), gain and receiver stage, and supports copying plus two
 * serialization paths: the custom info-based one below and data contracts.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr {
  [Serializable, DataContract(Name = "OtdrPonTailingCorrection")]
  public class PonTailingCorrection: ICloneable, ISerializableInfo {
    private double gain;
    private RxStage rxStage;
    /// <summary>
    /// Pole starts at 1.0 rather than zero. OnDeserializing restores that value because data
    /// contract deserialization runs neither constructors nor field initializers.
    /// </summary>
    private double pole = 1.0;

    public PonTailingCorrection() {}

    [CLSCompliant(false)]
    protected PonTailingCorrection(ISerializationInfo info, StreamingContext context) {
      if(info == null)
        throw new ArgumentNullException("info");

      // Values are read in order pole, gain, rxStage, and a SerializationException is swallowed.
      // If "gain" is missing, for example, pole keeps its stored value while gain and rxStage stay
      // at their defaults.
      try {
        pole = info.GetDouble("pole");
        gain = info.GetDouble("gain");
        rxStage = (RxStage) info.GetInt32("rxStage");
      }
      catch(SerializationException) {
      }
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
      if(info == null)
        throw new ArgumentNullException("info");

      info.AddValue("pole", pole);
      info.AddValue("gain", gain);
      info.AddValue("rxStage", (int) rxStage);
    }

    [EditorBrowsable(EditorBrowsableState.Never), OnDeserializing]
    internal void OnDeserializing(StreamingContext context) {
      pole = 1.0;
    }

    public virtual object Clone() {
      // MemberwiseClone copies every field. The CloneReferenceMembers hook lets subclasses
      // deep-copy their reference fields.
      PonTailingCorrection obj = (PonTailingCorrection) MemberwiseClone();
      obj.CloneReferenceMembers();
      return obj;
    }

    protected virtual void CloneReferenceMembers() {}

    [Unit(Unit.Hz), DataMember(IsRequired = false)]
    public double Pole {
      get { return pole; }
      set { pole = value; }
    }

    [DataMember(IsRequired = false)]
    public double Gain {
      get { return gain; }
      set { gain = value; }
    }

    [DataMember(IsRequired = false)]
    public RxStage RxStage {
      get { return rxStage; }
      set { rxStage = value; }
    }
  }
}
