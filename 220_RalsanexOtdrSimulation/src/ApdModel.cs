using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ralsanex.Kernos;


namespace Ralsanex.Otdr.Simulation
{

	/// <summary>
	/// Electronic model used for Apd
	/// </summary>
	[Serializable()]
	public class ApdModel : ElectronicModel
	{
		/// <summary>
		/// NaN marks a model whose wavelength was never set; any comparison against NaN is false,
		/// so GetApdParameters never stops its scan on such an entry.
		/// </summary>
		private double wavelength = double.NaN;
		private double vbr = 80.0D;
		private double equivalentSeriesResistance = 7600.0;
		private double gainCurveConstant = 1.78;

		#region construtors
		public ApdModel()
		{
		}

		/// <summary>
		/// Serialization constructor
		/// </summary>
		[CLSCompliant(false)]
		protected ApdModel(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
			base(info, context)
		{
			if (info == null) 
			{
				throw new ArgumentNullException("info");
			}			

			// These keys must match the names written in GetObjectData; renaming either side makes
			// restoring older saved data fail.
			this.wavelength = info.GetDouble("wavelength");
			this.vbr = info.GetDouble("vbr");
			this.equivalentSeriesResistance = info.GetDouble("equivalentSeriesResistance");
			this.gainCurveConstant = info.GetDouble("gainCurveConstant");
		}
		#endregion construtors


		#region Serialization

		/// <summary>
		/// Helper method to support serialization of this object.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			if (info == null) 
			{
				throw new ArgumentNullException("info");
			}

			// The base writes saturation, transfer function and gain first, so the derived values
			// sit in the same info alongside them.
			base.GetObjectData (info, context);

			info.AddValue("wavelength", this.wavelength);
			info.AddValue("vbr", this.vbr);
			info.AddValue("equivalentSeriesResistance", this.equivalentSeriesResistance);
			info.AddValue("gainCurveConstant", this.gainCurveConstant);
		}

		#endregion


		#region ICloneable Members & relative

		/// <summary>
		/// Helper method to support the Clone method.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			// ApdModel holds only doubles, which MemberwiseClone already copies, so only the base
			// reference members need deep copying.
			base.CloneReferenceMembers();
		}
		#endregion


		#region public properties

		[Unit(Unit.m)]
		public double Wavelength 
		{
			get { return this.wavelength; }
			set { this.wavelength = value; }
		}

		[Unit(Unit.V)]
		public double Vbr 
		{
			get { return this.vbr; }
			set { this.vbr = value; }
		}

		public double EquivalentSeriesResistance
		{
			get {return this.equivalentSeriesResistance;}
			set { this.equivalentSeriesResistance = value;}
		}
		public double GainCurveConstant
		{
			get {return this.gainCurveConstant;}
			set { this.gainCurveConstant = value;}
		}
		#endregion public properties

	}  // ApdModel


	#region ApdModelCollection

	/// <summary>
	/// Strongly typed Collection of ApdModel.
	/// </summary>
	[Serializable()]
	public class ApdModelCollection : Collection<ApdModel>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
	{

		#region Constructors/Destructor

		public ApdModelCollection()
		{
		}

		public ApdModelCollection(IList<ApdModel> list) : base(list)
		{
		}


		/// <summary>
		/// Serialization constructor
		/// </summary>
		[CLSCompliant(false)]
		protected ApdModelCollection(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			if (info == null) 
			{
				throw new ArgumentNullException("info");
			}			

			// Items are parked here instead of added directly, because the collection cannot be
			// filled safely until the whole object graph is deserialized; OnDeserialized moves
			// them in.
			this.loadedItems = (ApdModel[])info.GetValue("items", typeof(ApdModel[]));
		} // constructor

		#endregion


		#region Serialization

		/// <summary>
		/// Called when object has been deserialized.
		/// </summary>
		/// <param name="sender">The source of deserialization event.</param>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void OnDeserialization(Object sender)
		{
			this.OnDeserialized(new System.Runtime.Serialization.StreamingContext());		
		}

		/// <summary>
		/// Called when object has been deserialized.
		/// </summary>
		/// <param name="context">Streaming context.</param>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Runtime.Serialization.OnDeserialized]
		internal void OnDeserialized(System.Runtime.Serialization.StreamingContext context) 
		{
			// Both OnDeserialization and the OnDeserialized attribute route here; clearing
			// loadedItems afterwards stops a second call from adding every item twice.
			if (this.loadedItems != null)
			{
				foreach (ApdModel apdModel in this.loadedItems) 
				{
					base.Add (apdModel);
				}
				this.loadedItems = null;
			}
		}		
		    
		/// <summary>
		/// Helper method to support serialization of this object.
		/// This implementation overrides the standard serialization so that it puts all of the 
		/// collection contents into a single item.  This yields around a 26 pecent decrease in 
		/// space and provides a measurable speed improvement on large collections.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			if (info == null) 
			{
				throw new ArgumentNullException("info");
			}
			// The whole collection is stored under one "items" key as an array, which the
			// serialization constructor reads back in one piece.
			ApdModel[] modelItems = new ApdModel[this.Count];
			this.CopyTo (modelItems, 0);
			info.AddValue("items", modelItems);
		} // GetObjectData

		#endregion


		#region ICloneable Members

		/// <summary>
		/// Returns a clone of the object.
		/// </summary>
		public virtual object Clone() 
		{
			ApdModelCollection clone = new ApdModelCollection();

			// Null entries are kept as null so the clone has the same count and positions as the
			// source.
			foreach (ApdModel apdModel in this.Items) 
			{
				if (apdModel != null)
				{
					clone.Add ((ApdModel)apdModel.Clone());
				}
				else
				{
					clone.Add (apdModel);
				}
			}
			return clone;
		} // Clone

		#endregion

		private ApdModel[] loadedItems = null;

	} // class ApdModelCollection


	#endregion ApdModelCollection
}
