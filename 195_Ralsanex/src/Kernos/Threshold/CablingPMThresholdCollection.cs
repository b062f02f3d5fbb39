using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Kernos.Threshold
{
	/// <summary>
	/// Class representing a collection of error thresholds for various optical measures applicable for each wavelength.
	/// </summary>
	[Serializable()]
	public class CablingPMThresholdCollection : Collection<CablingPMThreshold>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
	{
		/// <summary>
		/// Items loaded during deserialization.
		/// </summary>
		private CablingPMThreshold[] loadedItems = null;

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.CablingPMThresholdCollection class.
		/// </summary>
		public CablingPMThresholdCollection() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.CablingPMThresholdCollection class as
		/// a wrapper for the specified list.
		/// </summary>
		/// <param name="list">The list that is wrapped by the new collection.</param>
		public CablingPMThresholdCollection(IList<CablingPMThreshold> list) : base(list)
		{
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.CablingPMThresholdCollection class
		/// from a serialized object.
		/// </summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">Describe the source of the serialized data.</param>
		[CLSCompliant(false)]
		protected CablingPMThresholdCollection(ISerializationInfo info,
											   System.Runtime.Serialization.StreamingContext context)
		{
			if(info == null)
				throw new ArgumentNullException("info");

			// Items are held until OnDeserialization, because the stored thresholds may not be
			// fully built while this constructor runs.
			loadedItems = (CablingPMThreshold[])info.GetValue("items", typeof(CablingPMThreshold[]));
		}

		/// <summary>
		/// Runs when the entire object graph has been deserialized.
		/// </summary>
		/// <param name="sender">The object that initiated the callback. The functionality for this
		/// parameter is not currently implemented.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			// Runs once the whole graph is loaded; clearing loadedItems afterwards stops a second
			// call from adding the items again.
			if(loadedItems != null)
			{
				foreach(CablingPMThreshold pmThreshold in loadedItems)
					this.Add(pmThreshold);

				loadedItems = null;
			}
		}

		/// <summary>
		/// Get and set an object that holds all the data needed to serialize
		/// or deserialize a Ralsanex.Kernos.Threshold.CablingPMThresholdCollection
		/// </summary>
		/// <param name="info">The serialization information corresponding to this object</param>
		/// <param name="context">The context for the serialization for this object</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info,
										  System.Runtime.Serialization.StreamingContext context)
		{
			if(info == null)
				throw new ArgumentNullException("info");

			// Stored as a plain array under "items", the key the deserializing constructor reads.
			CablingPMThreshold[] storage = new CablingPMThreshold[this.Count];

			this.CopyTo(storage, 0);

			info.AddValue("items", storage);
		}

		/// <summary>
		/// Creates a copy of this instance. (default implementation performs a deep copy).
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public virtual object Clone()
		{
			// Deep copy: each threshold is cloned, so changing the copy leaves the original
			// untouched.
			CablingPMThresholdCollection clonedList = new CablingPMThresholdCollection();
			foreach(CablingPMThreshold pmThreshold in this.Items)
			{
				ICloneable cloneable = pmThreshold;
				if(cloneable != null)
					clonedList.Add((CablingPMThreshold)cloneable.Clone());
				else
					clonedList.Add(pmThreshold);
			}
			return clonedList;
		}

		/// <summary>
		/// Gets a boolean indicating if at least one connection has a length based
		/// cabling attenuation applicable.
		/// </summary>
		public bool IsLengthBased
		{
			get
			{
				foreach(CablingPMThreshold pmThreshold in this.Items)
				{
					// Null Attenuation values are skipped; true as soon as any applicable one is
					// found.
					if(pmThreshold.Attenuation != null &&
					   pmThreshold.Attenuation.Applicable)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns distinct wavelengths (metres) for one fibre code, rounded to 9 decimals
		/// (nanometre) so near-equal values collapse; for example 1.31e-6 and 1.3100000002e-6 give
		/// one entry. NaN wavelengths are skipped. Order follows the collection.
		/// </summary>
		public double[] GetApplicableWavelength(FiberCode fiberCode)
		{
			ArrayList list = new ArrayList();
			foreach(CablingPMThreshold pmThreshold in this)
			{
				if(pmThreshold.FiberCode == fiberCode &&
					!double.IsNaN(pmThreshold.Wavelength) &&
					!list.Contains(Math.Round(pmThreshold.Wavelength, 9)))
					list.Add(Math.Round(pmThreshold.Wavelength, 9));
			}
			return (double[])list.ToArray(typeof(double));
		}

		public CablingPMThreshold FindByWavelength(int nominalWavelength, FiberCode fiberCode)
		{
			// Converts nanometres to metres, so 1310 is looked up as 1.31e-6.
			return this.FindByWavelength(Convert.ToUnit(nominalWavelength, Unit.nm, Unit.m), fiberCode);
		}

		public CablingPMThreshold FindByWavelength(double wavelength, FiberCode fiberCode)
		{
			foreach(CablingPMThreshold pmThreshold in this)
			{
				// The 1e-13 m tolerance absorbs rounding from the unit conversion; returns the
				// first match with the same fibre code, or null.
				if(Math.Abs(pmThreshold.Wavelength - wavelength) < 1.0e-13)
				{
					if(fiberCode == pmThreshold.FiberCode)
						return pmThreshold;
				}
			}
			return null;
		}

		/// <summary>
		/// Relies on CablingPMThreshold's default comparison; the sort runs on a copy that is then
		/// re-added through Add.
		/// </summary>
		public void Sort()
		{
			List<CablingPMThreshold> tempList = new List<CablingPMThreshold>(this);
			tempList.Sort();

			this.Clear();
			foreach(CablingPMThreshold threshold in tempList)
				this.Add(threshold);
		}
		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.CablingPMThresholdCollection class
		/// from a serialized object.
		/// </summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">Describe the source of the serialized data.</param>
		protected CablingPMThresholdCollection(System.Runtime.Serialization.SerializationInfo info,
											   System.Runtime.Serialization.StreamingContext context)
													: this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Get and set an object that holds all the data needed to serialize
		/// or deserialize a Ralsanex.Kernos.Threshold.CablingPMThresholdCollection
		/// </summary>
		/// <param name="info">The serialization information corresponding to this object</param>
		/// <param name="context">The context for the serialization for this object</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
										  System.Runtime.Serialization.StreamingContext context)
		{
			// Routes the framework call through the wrapper so both serialization paths write the
			// same keys.
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
