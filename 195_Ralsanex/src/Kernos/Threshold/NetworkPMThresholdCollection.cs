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
	public class NetworkPMThresholdCollection : Collection<NetworkPMThreshold>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback
	{
		/// <summary>
		/// Items loaded during deserialization.
		/// </summary>
		private NetworkPMThreshold[] loadedItems = null;

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.NetworkPMThresholdCollection class.
		/// </summary>
		public NetworkPMThresholdCollection() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.NetworkPMThresholdCollection class as
		/// a wrapper for the specified list.
		/// </summary>
		/// <param name="list">The list that is wrapped by the new collection.</param>
		public NetworkPMThresholdCollection(IList<NetworkPMThreshold> list) : base(list)
		{
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.NetworkPMThresholdCollection class
		/// from a serialized object.
		/// </summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">Describe the source of the serialized data.</param>
		[CLSCompliant(false)]
		protected NetworkPMThresholdCollection(ISerializationInfo info,
											   System.Runtime.Serialization.StreamingContext context)
		{
			if(info == null)
				throw new ArgumentNullException("info");

			// Items are held until OnDeserialization, because the stored thresholds may not be
			// fully built while this constructor runs.
			loadedItems = (NetworkPMThreshold[])info.GetValue("items", typeof(NetworkPMThreshold[]));
		}

		/// <summary>
		/// Runs when the entire object graph has been deserialized.
		/// </summary>
		/// <param name="sender">The object that initiated the callback. The functionality for this
		/// parameter is not currently implemented.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(object sender)
		{
			// Runs once the whole graph is loaded; clearing loadedItems stops a second call from
			// adding the items twice.
			if(loadedItems != null)
			{
				foreach(NetworkPMThreshold pmThreshold in loadedItems)
					this.Add(pmThreshold);

				loadedItems = null;
			}
		}

		/// <summary>
		/// Get and set an object that holds all the data needed to serialize
		/// or deserialize a Ralsanex.Kernos.Threshold.NetworkPMThresholdCollection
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
			NetworkPMThreshold[] storage = new NetworkPMThreshold[this.Count];

			this.CopyTo(storage, 0);

			info.AddValue("items", storage);
		}

		/// <summary>
		/// Creates a copy of this instance. (default implementation performs a deep copy).
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public virtual object Clone()
		{
			// Deep copy: each threshold is cloned, so the copy and the original share no
			// thresholds.
			NetworkPMThresholdCollection clonedList = new NetworkPMThresholdCollection();
			foreach(NetworkPMThreshold pmThreshold in this.Items)
			{
				ICloneable cloneable = pmThreshold;
				if(cloneable != null)
					clonedList.Add((NetworkPMThreshold)cloneable.Clone());
				else
					clonedList.Add(pmThreshold);
			}
			return clonedList;
		}

		/// <summary>
		/// Gets a boolean indicating if at least one connection has a length based
		/// maximum length applicable.
		/// </summary>
		public bool IsLengthBased
		{
			get
			{
				foreach(NetworkPMThreshold pmThreshold in this.Items)
				{
					// Null MaxLength values are skipped; true as soon as one is applicable.
					if(pmThreshold.MaxLength != null &&
					   pmThreshold.MaxLength.Applicable)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns distinct wavelengths (metres) for one fibre code, rounded to 9 decimals so
		/// values within a nanometre collapse; NaN wavelengths are skipped.
		/// </summary>
		public double[] GetApplicableWavelength(FiberCode fiberCode)
		{
			ArrayList list = new ArrayList();
			foreach(NetworkPMThreshold pmThreshold in this)
			{
				if(pmThreshold.FiberCode == fiberCode &&
					!double.IsNaN(pmThreshold.Wavelength) &&
					!list.Contains(Math.Round(pmThreshold.Wavelength, 9)))
					list.Add(Math.Round(pmThreshold.Wavelength, 9));
			}
			return (double[])list.ToArray(typeof(double));
		}

		public NetworkPMThreshold FindByWavelength(int nominalWavelength, FiberCode fiberCode)
		{
			// Converts nanometres to metres, so 1550 is looked up as 1.55e-6.
			return this.FindByWavelength(Convert.ToUnit(nominalWavelength, Unit.nm, Unit.m), fiberCode);
		}

		public NetworkPMThreshold FindByWavelength(double wavelength, FiberCode fiberCode)
		{
			foreach(NetworkPMThreshold pmThreshold in this)
			{
				// The 1e-13 m tolerance absorbs conversion rounding; returns the first match with
				// the same fibre code, or null.
				if(Math.Abs(pmThreshold.Wavelength - wavelength) < 1.0e-13)
				{
					if(fiberCode == pmThreshold.FiberCode)
						return pmThreshold;
				}
			}
			return null;
		}

		/// <summary>
		/// Relies on NetworkPMThreshold's default comparison; the sorted copy is re-added through
		/// Add.
		/// </summary>
		public void Sort()
		{
			List<NetworkPMThreshold> tempList = new List<NetworkPMThreshold>(this);
			tempList.Sort();

			this.Clear();
			foreach(NetworkPMThreshold threshold in tempList)
				this.Add(threshold);
		}
		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.NetworkPMThresholdCollection class
		/// from a serialized object.
		/// </summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">Describe the source of the serialized data.</param>
		protected NetworkPMThresholdCollection(System.Runtime.Serialization.SerializationInfo info,
											   System.Runtime.Serialization.StreamingContext context)
													: this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Get and set an object that holds all the data needed to serialize
		/// or deserialize a Ralsanex.Kernos.Threshold.NetworkPMThresholdCollection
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
