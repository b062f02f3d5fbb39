/*
 * A named threshold standard that groups three threshold collections (cabling, network and Pnp PM)
 * with an identification and a read-only flag. It supports serialization through the
 * ISerializationInfo overloads, cloning that copies all three collections, XML save and load to a
 * file, and ordering by identification. Through IThresholdGroup it presents the thresholds of all
 * three collections as one read-only list. Each element in that list is stamped with this
 * standard's identification as its group id.
 */
namespace Ralsanex.Kernos.Threshold {
  using System;
  using System.Collections.ObjectModel;
  using System.IO;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;

  using Ralsanex.Umm;

  [Serializable]
  public class ThresholdStandard : ISerializableInfo, ICloneable, IThresholdGroup, IOpticalElement, IComparable, ISerializable {
    private string identification;
    private bool readOnly;

    /// <summary>
    /// The three collections start empty, so a new standard never has null collections.
    /// </summary>
    private CablingPMThresholdCollection cablingPMthresholds = new CablingPMThresholdCollection();
    private NetworkPMThresholdCollection networkPMthresholds = new NetworkPMThresholdCollection();
    private PnpPMThresholdCollection pnpPMthresholds = new PnpPMThresholdCollection();

    public ThresholdStandard() {
    }

    [CLSCompliant(false)]
    protected ThresholdStandard(ISerializationInfo info, StreamingContext context) {
      if(info == null) {
        throw new ArgumentNullException("info");
      }

      // Entries are read in this order, and the first SerializationException ends the reading.
      // Entries read before the missing one keep their values. Later fields keep their defaults:
      // the empty collections, a null identification and false.
      try {
        cablingPMthresholds = (CablingPMThresholdCollection)info.GetValue("cablingPMthresholds", typeof(CablingPMThresholdCollection));
        networkPMthresholds = (NetworkPMThresholdCollection)info.GetValue("networkPMthresholds", typeof(NetworkPMThresholdCollection));
        pnpPMthresholds = (PnpPMThresholdCollection)info.GetValue("pnpPMthresholds", typeof(PnpPMThresholdCollection));
        identification = info.GetString("identification");
        readOnly = info.GetBoolean("readOnly");
      }
      catch(SerializationException) {
      }
    }

    [CLSCompliant(false)]
    public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {
      if(info == null) {
        throw new ArgumentNullException("info");
      }

      // Writes the three collections and both scalar fields under the names the constructor reads.
      info.AddValue("cablingPMthresholds", cablingPMthresholds);
      info.AddValue("networkPMthresholds", networkPMthresholds);
      info.AddValue("pnpPMthresholds", pnpPMthresholds);
      info.AddValue("identification", identification);
      info.AddValue("readOnly", readOnly);
    }

    public virtual object Clone() {
      // Copies the fields shallowly, then replaces the three collections on the clone with clones
      // of their own.
      ThresholdStandard clone = (ThresholdStandard)MemberwiseClone();

      clone.CloneReferenceMembers();

      return clone;
    }

    protected virtual void CloneReferenceMembers() {
      // Runs on the clone, so the original keeps its collections. Each collection's Clone decides
      // how deeply its items are copied.
      ICloneable objClone = cablingPMthresholds;
      if(objClone != null)
        cablingPMthresholds = (CablingPMThresholdCollection)objClone.Clone();

      objClone = networkPMthresholds;
      if(objClone != null)
        networkPMthresholds = (NetworkPMThresholdCollection)objClone.Clone();

      objClone = pnpPMthresholds;
      if(objClone != null)
        pnpPMthresholds = (PnpPMThresholdCollection)objClone.Clone();
    }

    /// <summary>
    /// Orders by identification using String.CompareTo. A null argument makes this instance compare
    /// greater, so nulls sort first. An argument that is not a ThresholdStandard throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) {
      if(obj == null) {
        return 1;
      }

      ThresholdStandard compareWith = (ThresholdStandard)obj;
      return identification.CompareTo(compareWith.Identification);
    }

    public int CompareTo(ThresholdStandard thresholdStandard) {
      if(thresholdStandard == null) {
        return 1;
      }

      return identification.CompareTo(thresholdStandard.Identification);
    }

    public CablingPMThresholdCollection CablingPMThresholds {
      get { return cablingPMthresholds; }
    }

    public NetworkPMThresholdCollection NetworkPMThresholds {
      get { return networkPMthresholds; }
    }

    public PnpPMThresholdCollection PnpPMThresholds {
      get { return pnpPMthresholds; }
    }

    public string Identification {
      get { return identification; }
      set { identification = value; }
    }

    public bool ReadOnly {
      get { return readOnly; }
      set { readOnly = value; }
    }

    public static void Save(ThresholdStandard thresholdStandard, string fileName) {
      // Creates a new XmlSerializer on every call; pass one to the other overload to reuse it.
      Save(new XmlSerializer(typeof(ThresholdStandard)), thresholdStandard, fileName);
    }

    public static void Save(XmlSerializer xmlSerializer, ThresholdStandard thresholdStandard, string fileName) {
      if(xmlSerializer == null) {
        throw new ArgumentNullException("xmlSerializer");
      }

      // FileMode.Create overwrites an existing file of the same name.
      using(FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write)) {
        xmlSerializer.Serialize(fs, thresholdStandard);
      }
    }

    public static ThresholdStandard Load(string fileName) {
      return Load(new XmlSerializer(typeof(ThresholdStandard)), fileName);
    }

    public static ThresholdStandard Load(XmlSerializer xmlSerializer, string fileName) {
      if(xmlSerializer == null) {
        throw new ArgumentNullException("xmlSerializer");
      }

      // FileMode.Open requires the file to exist already.
      using(FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
        return (ThresholdStandard)xmlSerializer.Deserialize(fs);
      }
    }

    public override string ToString() {
      // Falls back to the type name when no identification is set.
      if(String.IsNullOrEmpty(identification)) {
        return "ThresholdStandard";
      }

      return identification;
    }

    #region IThresholdGroup Members
    string IThresholdGroup.Id {
      get {
        return identification;
      }
      set {
        // Only this interface setter enforces readOnly; the public Identification setter does not
        // check it.
        if (readOnly)
          throw new Exception("Threshold Group is Readonly");
        identification = value;
      }
    }

    bool IThresholdGroup.ReadOnly {
      get {
        return readOnly;
      }
    }

    System.Collections.Generic.ICollection<IThresholdElement> IThresholdGroup.Elements {
      get {
        // Builds a fresh list on every call, in network, Pnp, then cabling order, and wraps it
        // read-only. The list itself cannot be changed, but its elements are the live threshold
        // objects.
        int nElements = networkPMthresholds.Count + pnpPMthresholds.Count + cablingPMthresholds.Count;
        System.Collections.Generic.IList<IThresholdElement> elements = new System.Collections.Generic.List<IThresholdElement>(nElements);
        // Each element is cast to PMThreshold and its GroupId is set to this identification, so
        // reading this property changes the stored thresholds.
        foreach (IThresholdElement elem in networkPMthresholds) {
          ((PMThreshold)elem).GroupId = identification;
          elements.Add(elem);
        }

        foreach (IThresholdElement elem in pnpPMthresholds) {
          ((PMThreshold)elem).GroupId = identification;
          elements.Add(elem);
        }

        foreach (IThresholdElement elem in cablingPMthresholds) {
          ((PMThreshold)elem).GroupId = identification;
          elements.Add(elem);
        }

        return new ReadOnlyCollection<IThresholdElement>(elements);
      }
    }
    #endregion

    #region IOpticalElement Members

    void IOpticalElement.Accept(IOpticalVisitor pVisitor) {
      pVisitor.Visit((IThresholdGroup)this);
    }

    #endregion

    #region ISerializable Members

    protected ThresholdStandard(SerializationInfo info, StreamingContext context)
      : this(new SerializationInfoWrapper(info), context) {
    }

    [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
      GetObjectData(new SerializationInfoWrapper(info), context);
    }
    #endregion ISerializable Members
  }
}
