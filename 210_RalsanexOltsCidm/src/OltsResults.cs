/*
 * Defines cloneable data-contract types for one measurement set: Results, which converts to and
 * from Ralsanex.Oltsx.Results, Source with its SourceModulation list, and the matching
 * collections. Each item type clones by MemberwiseClone plus a CloneReferenceMembers hook, and
 * each collection clones by building a new instance and cloning every non-null item in order while
 * keeping null entries. Only Source holds a reference member that needs its own clone, its
 * Modulations collection.
 */
using Ralsanex.Oltsx;
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Ralsanex.Olts.Cidm
{
    [Serializable, DataContract(Name = "Results")]
    public class Results : IConvertibleResult<Ralsanex.Oltsx.Results>, ICloneable
    {
        /// <summary>
        /// Declared as Double, which is the same type as double.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Double Wavelength { get; set; }
        [DataMember(IsRequired = false)]
        public double Length { get; set; }
        [DataMember(IsRequired = false)]
        public double Loss { get; set; }
        [DataMember(IsRequired = false)]
        public double Orl { get; set; }
        /// <summary>
        /// The accuracy values are held as enum names in text; LoadFromOltsx writes them with
        /// ToString and ToOltsx parses them back with TryParseEnum.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string LossAccuracy { get; set; }
        [DataMember(IsRequired = false)]
        public string OrlAccuracy { get; set; }
        [DataMember(IsRequired = false)]
        public double OrlSensitivity { get; set; }

        public virtual object Clone()
		{
			var cloned = (Results)MemberwiseClone();
			cloned.CloneReferenceMembers();
			return cloned;
		}

        /// <summary>
        /// Overwrites all seven properties from the given Oltsx result; a null argument throws
        /// NullReferenceException at the first property read, before anything is changed.
        /// </summary>
        public void LoadFromOltsx(Ralsanex.Oltsx.Results oltsxResult)
        {
            this.Length = oltsxResult.Length;
            this.Loss = oltsxResult.Loss;
            this.LossAccuracy = oltsxResult.LossAccuracy.ToString();
            this.Orl = oltsxResult.Orl;
            this.OrlAccuracy = oltsxResult.OrlAccuracy.ToString();
            this.OrlSensitivity = oltsxResult.OrlSensitivity;
            this.Wavelength = oltsxResult.Wavelength;
        }

        /// <summary>
        /// Builds a new Oltsx result from the current values; the accuracy strings go through
        /// JsonToOltsConverter.TryParseEnum, so their conversion back to ValueAccuracy depends on
        /// that helper.
        /// </summary>
        public Ralsanex.Oltsx.Results ToOltsx()
        {
			return new Ralsanex.Oltsx.Results
			{
				Length = this.Length,
				Loss = this.Loss,
				LossAccuracy = Ralsanex.Olts.Cidm.Olts.JsonToOltsConverter.TryParseEnum<ValueAccuracy>(this.LossAccuracy),
				Orl = this.Orl,
				OrlAccuracy = Ralsanex.Olts.Cidm.Olts.JsonToOltsConverter.TryParseEnum<ValueAccuracy>(this.OrlAccuracy),
				OrlSensitivity = this.OrlSensitivity,                
				Wavelength = this.Wavelength,
			};
        }

        protected virtual void CloneReferenceMembers()
		{
		}
    }

    [Serializable, DataContract(Name = "ResultsCollection")]
    public class ResultsCollection : OltsResultsCollection<Results, Ralsanex.Oltsx.Results>, ICloneable
    {
        public ResultsCollection()
        {

        }

        /// <summary>
        /// Hands the Oltsx collection to the OltsResultsCollection base constructor.
        /// </summary>
        public ResultsCollection(Ralsanex.Oltsx.ResultsCollection tc1Results)
            : base(tc1Results)
        {

        }

		/// <summary>
		/// Builds the copy with the parameterless constructor and Add, not from an Oltsx
		/// collection, so the items are cloned Results objects rather than fresh conversions.
		/// </summary>
		public virtual object Clone()
		{
			var clone = new ResultsCollection();

			foreach(var child in this.Items)
			{
				if(child != null)
				{
					clone.Add((Results)child.Clone());
				}
				else
				{
					clone.Add(child);
				}
			}

			return clone;
		}
    }
    
    [Serializable, DataContract(Name = "Source")]
    public class Source : ICloneable
    {
        [DataMember(IsRequired = false)]
        public double Wavelength { get; set; }
        [DataMember(IsRequired = false)]
        public SourceModulationCollection Modulations { get; set; }
        [DataMember(IsRequired = false)]
        public string Type { get; set; }
        [DataMember(IsRequired = false)]
        public double ExactWavelength { get; set; }
        [DataMember(IsRequired = false)]
        public double InternalReflectance { get; set; }
        [DataMember(IsRequired = false)]
        public double ExternalReflectance { get; set; }
        [DataMember(IsRequired = false)]
        public double ReflectanceCorrectionFactor { get; set; }

        public virtual object Clone()
		{
			var cloned = (Source)MemberwiseClone();            
			cloned.CloneReferenceMembers();
			return cloned;
		}

		/// <summary>
		/// Replaces the shared Modulations reference with its clone so edits to the copy's
		/// modulations leave the source untouched; a null list stays null.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			if(Modulations != null)
			{
			    Modulations = (SourceModulationCollection)Modulations.Clone();
			}
		}
    }

    [Serializable, CollectionDataContract(Name = "SourceCollection")]
    public class SourceCollection : Collection<Source>, ICloneable
    {
		public virtual object Clone()
		{
			var clone = new SourceCollection();

			// Null sources are added back as null, keeping count and positions equal.
			foreach(var child in this.Items)
			{
				if(child != null)
				{
					clone.Add((Source)child.Clone());
				}
				else
				{
					clone.Add(child);
				}
			}

			return clone;
		}
    }

    [Serializable, DataContract(Name = "SourceModulation")]
    public class SourceModulation : ICloneable
    {
        [DataMember(IsRequired = false)]
        public string Type { get; set; }
        [DataMember(IsRequired = false)]
        public double Frequency { get; set; }
        [DataMember(IsRequired = false)]
        public int MinDac { get; set; }
        [DataMember(IsRequired = false)]
        public int MaxDac { get; set; }
        [DataMember(IsRequired = false)]
        public double StartTime { get; set; }
        [DataMember(IsRequired = false)]
        public double Duration { get; set; }

        public virtual object Clone()
		{
			var cloned = (SourceModulation)MemberwiseClone();
			cloned.CloneReferenceMembers();
			return cloned;
		}

		/// <summary>
		/// All members are numbers or strings, so the memberwise copy is already independent and
		/// this hook is empty.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}
    }

    [Serializable, CollectionDataContract(Name = "SourceModulationCollection")]
    public class SourceModulationCollection : Collection<SourceModulation>, ICloneable
    {
		public virtual object Clone()
		{
			var clone = new SourceModulationCollection();

			foreach(var child in this.Items)
			{
				if(child != null)
				{
					clone.Add((SourceModulation)child.Clone());
				}
				else
				{
					clone.Add(child);
				}
			}

			return clone;
		}
    }	    
}
