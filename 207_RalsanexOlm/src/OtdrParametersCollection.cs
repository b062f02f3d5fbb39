using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using System.Runtime.Serialization;
using Ralsanex.Otdr;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Represents collection of OtdrParameters. This collection is typically associated with an OlmDocument, describing
	/// the parameters for each FTB-6000 interface that is supported.
	/// </summary>
	[Serializable]
	[CollectionDataContract (Name = "OlmOtdrParametersCollection")]
	public class OtdrParametersCollection : Collection<OtdrParameters>, ICloneable, ISerializableInfo, IDeserializationCallback
	{
		/// <summary>
		/// Holds deserialized items until OnDeserialized adds them, since the list cannot be filled
		/// inside the serialization constructor.
		/// </summary>
		[NonSerialized]
		private OtdrParameters [] loadedItems;


		/// <summary>
		/// Initializes a new instance of OtdrParametersCollection.
		/// </summary>
		public OtdrParametersCollection ()
		{
		}


		/// <summary>
		/// Initializes a new instance of OtdrParametersCollection.
		/// </summary>
		/// <param name="list">
		/// Objects to populate the collecton with.
		/// </param>
		public OtdrParametersCollection (IList<OtdrParameters> list): base (list)
		{
		}


		#region Serialization constructor

		/// <summary>
		/// Deserializes an instance of Ralsanex.Olm.OtdrParametersCollection.
		/// </summary>
		[CLSCompliant (false)]
		protected OtdrParametersCollection (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException ("info");
			// Note: Exceptions are searilized as strings. For this to work, it is important that there
			// is no such thing as "nothing" or value "DBNull", so we use duplicate code here instead
			// of implementing a helper method.
			loadedItems = (OtdrParameters []) info.GetValue ("items", typeof (OtdrParameters []));
		}
		#endregion

		/// <summary>
		/// Called by the serialization formatter when object has ben deserialized.
		/// </summary>
		/// <param name="sender">Reference to the deserialized object.</param>
		[EditorBrowsable (EditorBrowsableState.Never)]
		public virtual void OnDeserialization (object sender)
		{
			// Both the formatter callback and the WCF hook run the same fill logic; the
			// StreamingContext argument is not used there.
			OnDeserialized (new StreamingContext ());
		}


		/// <summary>
		/// Called by WCF when a collection has been deserialized.
		/// </summary>
		/// <param name="context"></param>
		[EditorBrowsable (EditorBrowsableState.Never)]
		[OnDeserialized]
		internal void OnDeserialized (StreamingContext context)
		{
			// loadedItems is null after the first run, so a second callback cannot add the items
			// twice.
			if (loadedItems != null)
			{
				foreach (OtdrParameters item in loadedItems)
				{
					Add (item);
				}
				loadedItems = null;
			}
		}


		/// <summary>
		/// Populates the given info with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">Object where to store serialized data.</param>
		/// <param name="context">The destination of the serialization.</param>
		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException ("info");
			// Items are written as a plain array under "items", which the serialization
			// constructor reads back.
			OtdrParameters [] container = new OtdrParameters [Count];
			CopyTo (container, 0);
			info.AddValue ("items", container);
		}


		/// <summary>
		/// Clones this object into a copy that is not connected to this object.
		/// </summary>
		/// <returns></returns>
		public virtual object Clone ()
		{
			OtdrParametersCollection clone = new OtdrParametersCollection ();
			foreach (OtdrParameters item in Items)
			{
				// Null entries are kept in place, so the clone has the same Count and indexes as
				// the source.
				if (item != null)
					clone.Add ((OtdrParameters) item.Clone ());
				else
					clone.Add (item);
			}
			return clone;
		}


		/// <summary>
		/// Finds object with given wavelength, if any.
		/// </summary>
		/// <param name="wavelength">Wavelength in meters.</param>
		/// <returns>OtdrParameters with the given wavelength, or null if not found.</returns>
		public OtdrParameters FindByWavelength ([Unit (Unit.m)] double wavelength)
		{
			// Default uses a tolerance of 0.1 pm
			foreach (OtdrParameters parameters in Items)
			{
				// Tolerance is 1e-13 m (0.1 pm); 1.55e-6 and 1.5500000000001e-6 match. The first
				// match in list order wins, and a null item throws.
				if (Math.Abs (parameters.Wavelength - wavelength) < 1e-13)
					return parameters;
			}
			return null;
		}


		/// <summary>
		/// Finds out object with similar wavelength. If no OtdrParameters in collection then null is returned.
		/// First choice is parameter with same wavelength. Second choice is parameter with same group (SM/MM).
		/// If none of either kind exists null is returned.
		/// </summary>
		/// <param name="wavelength">Wavelength in meters.</param>
		/// <returns>OtdrParameters with similar wavelenth or null if not found.</returns>
		public OtdrParameters FindNearestWavelength ([Unit (Unit.m)] double wavelength)
		{
			// Stays null when no entry lies on the same side of 1.305e-6 m, so an empty collection
			// returns null.
			OtdrParameters similar = null;
			foreach (OtdrParameters parameters in Items)
			{
				// First choice is exact wavelength
				if (Math.Abs (parameters.Wavelength - wavelength) < 1e-13)
					return parameters;
				// Second is matching wavelength group
				if (wavelength > 1.305e-6)
				{
					// The 1.305e-6 m split sorts a request into the upper or lower group; e.g.
					// 1.625e-6 prefers 1.55e-6 over 1.31e-6 because both are above the split.
					if (parameters.Wavelength > 1.305e-6)
					{
						if (similar == null)
							similar = parameters;
						else if (Math.Abs (wavelength - parameters.Wavelength) < Math.Abs (wavelength - similar.Wavelength))
							similar = parameters;
					}
				}
				else
				{
					// A request or entry exactly at 1.305e-6 m only matches itself through the
					// exact test, because this branch needs strictly less.
					if (parameters.Wavelength < 1.305e-6)
					{
						if (similar == null)
							similar = parameters;
						else if (Math.Abs (wavelength - parameters.Wavelength) < Math.Abs (wavelength - similar.Wavelength))
							similar = parameters;
					}
				}
			}
			return similar;
		}


		/// <summary>
		/// Creates an OtdrParameters for the given wavelength by finding a wavelength that has exact
		/// or similar value in the collection. This function assumes that all parameters in the collection are
		/// measured by one waelength, so that the RBS level and IOR can be re-calculated for the new
		/// wavelength.
		/// </summary>
		/// <param name="wavelength">Wavelength in meters.</param>
		/// <returns>A new OtdrParameters with the given wavelenth.</returns>
		public OtdrParameters CreateForWavelength ([Unit (Unit.m)] double wavelength)
		{
			// Start with looking for exact wavelength
			OtdrParameters source = FindByWavelength (wavelength);
			// An exact match is returned as a clone so the caller cannot change the stored entry.
			if (source != null)
				return (OtdrParameters) source.Clone ();

			// Get a sample
			if (Count > 0)
				source = (OtdrParameters) this [0].Clone ();
			else
				source = new OtdrParameters () {Wavelength = 1.55e-6};

			// Insert default characteristics if there are no characterization whatsoever
			if (source.PhysicalFiberCharacteristics.Count == 0)
				source.PhysicalFiberCharacteristics.Add (
					Otdr.Helper.Wavelength.IsSingleMode (source.Wavelength)
					? new PhysicalFiberCharacteristics (source.Wavelength, FiberCode.G652)
					: new PhysicalFiberCharacteristics (source.Wavelength, FiberCode.MultiMode62_5));

			// Replicate characteristics to target wavelength.
			double gIor = 1.0;
			// Neutral factors: with no usable reference value, Ior is multiplied by 1 and Rbs
			// shifted by 0, leaving target defaults.
			double gRbs = 0.0;

			// Only the first characteristics entry drives the scaling; the rest are ignored.
			PhysicalFiberCharacteristics refChars = source.PhysicalFiberCharacteristics [0];
			// Built at the source wavelength, so it gives the nominal values for this fiber code
			// there to compare with the measured ones.
			PhysicalFiberCharacteristics target = new PhysicalFiberCharacteristics (source.Wavelength, refChars.FiberCode);
			// NaN, infinite or zero Ior would spread into the ratio, so such values keep gIor at
			// 1.
			if (!Double.IsNaN (refChars.Ior) && !Double.IsInfinity (refChars.Ior) && refChars.Ior != 0.0)
			{
				double sourceIor = refChars.Ior;
				// Ratio of measured to nominal Ior; e.g. measured 1.4690 against nominal 1.4682
				// gives gIor ≈ 1.00054.
				gIor = sourceIor / target.Ior;
			}
			if (!Double.IsNaN (refChars.Rbs) && !Double.IsInfinity (refChars.Rbs) && refChars.Rbs != 0.0)
			{
				double sourceRbs = refChars.Rbs;
				// Rbs deviation is carried as an offset. It is measured minus nominal, so with
				// nominal -81.0 and measured -80.0 gRbs is 1.0.
				gRbs = sourceRbs - target.Rbs;
			}
			// The result has only one characteristics entry, for the requested wavelength,
			// whatever the sample had.
			OtdrParameters clone = new OtdrParameters () {Wavelength = wavelength};
			clone.PhysicalFiberCharacteristics.Add (new PhysicalFiberCharacteristics (wavelength, refChars.FiberCode));
			// Nominal Ior at the new wavelength is scaled by the same measured/nominal ratio found
			// at the source wavelength.
			clone.PhysicalFiberCharacteristics [0].Ior *= gIor;
			clone.PhysicalFiberCharacteristics [0].Rbs += gRbs;
			return clone;
		}
	}
}
