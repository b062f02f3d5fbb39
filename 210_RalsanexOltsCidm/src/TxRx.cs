/*
 * Describes one TxRx acquisition setup: timing and cycle counts, a list of sources, detector and
 * monitor acquisition data, and detector-pair results, plus a collection of such setups. Clone
 * makes a memberwise copy, then CloneReferenceMembers replaces each of the four non-null reference
 * properties with its clone, so the copy shares none of them with the original.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
	[Serializable, DataContract(Name = "TxRx")]	
    public class TxRx : ICloneable
    {

        [DataMember(IsRequired = false)]
        public double CycleDuration { get; set; }
        [DataMember(IsRequired = false)]
        public int NumberOfCycles { get; set; }
        [DataMember(IsRequired = false)]
        public int NumberOfDiscardedCycles { get; set; }
        [DataMember(IsRequired = false)]
        public double AutoScaleDuration { get; set; }
        [DataMember(IsRequired = false)]
        public double AcquisitionOffset { get; set; }
        [DataMember(IsRequired = false)]
        public double AutoScaleUpTime { get; set; }
        [DataMember(IsRequired = false)]
        public double AutoScaleDownTime { get; set; }
        [DataMember(IsRequired = false)]
        public SourceCollection Sources { get; set; }
        [DataMember(IsRequired = false)]
        public AcquisitionData Detector { get; set; }
        [DataMember(IsRequired = false)]
        public AcquisitionData Monitor { get; set; }
        [DataMember(IsRequired = false)]
        public DetectorPairResultsCollection Results { get; set; }

        public virtual object Clone()
		{
			TxRx cloned = (TxRx)MemberwiseClone();
			cloned.CloneReferenceMembers();
			return cloned;
		}

		/// <summary>
		/// Works on the copy; the numeric timing properties were already copied by MemberwiseClone,
		/// and null references are left null.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			if(Sources != null)
			{
				Sources = (SourceCollection)Sources.Clone();
			}

			if(Detector != null)
			{
				Detector = (AcquisitionData)Detector.Clone();
			}

			if(Monitor != null)
			{
				Monitor = (AcquisitionData)Monitor.Clone();
			}

			if(this.Results != null)
			{
				this.Results = (DetectorPairResultsCollection)this.Results.Clone();
			}
		}
	}

    [Serializable, CollectionDataContract(Name = "TxRxCollection")]
    public class TxRxCollection : Collection<TxRx>, ICloneable
    {
		public virtual object Clone()
		{
			TxRxCollection clone = new TxRxCollection();

			// Each non-null item that implements ICloneable is cloned and cast back to TxRx; nulls
			// are added as null so the clone keeps the source's count and order.
			foreach(object child in this.Items)
			{
				if(child != null && child is ICloneable)
				{
					clone.Add((TxRx)((ICloneable)child).Clone());
				}
				else
				{
					clone.Add((TxRx)child);
				}
			}

			return clone;
		}
    }
}
