/*
 * Defines a threshold entry with a fail level, an enabled flag and descriptive strings, plus a
 * collection of them; both clone, the item by MemberwiseClone alone since it holds only values and
 * strings.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Ralsanex.Olts.Cidm
{
	[Serializable, DataContract(Name = "ThresholdValue")]	
    public class ThresholdValue : ICloneable
    {	
		public object Clone()
		{
			return MemberwiseClone() as ThresholdValue;
		}

        [DataMember(IsRequired = false)]
        public double Fail { get; set; }
        [DataMember(IsRequired = false)]
        public virtual bool IsEnabled { get; set; }
        [DataMember(IsRequired = false)]
        public string Kind { get; set; }
        [DataMember(IsRequired = false)]
        public string FiberTypes { get; set; }
        [DataMember(IsRequired = false)]
        public string Wavelength { get; set; }
    }

    [Serializable, CollectionDataContract(Name = "ThresholdValueCollection")]
    public class ThresholdValueCollection : Collection<ThresholdValue>, ICloneable
    {
		public virtual object Clone()
		{
			ThresholdValueCollection clone = new ThresholdValueCollection();

			// Items are handled as object: each non-null ICloneable is cloned and cast back to
			// ThresholdValue, and anything else, including null, is added unchanged.
			foreach(object child in this.Items)
			{
				if(child != null && child is ICloneable)
				{
					clone.Add((ThresholdValue)((ICloneable)child).Clone());
				}
				else
				{
					clone.Add((ThresholdValue)child);
				}
			}

			return clone;
		}
    }
}
