using System;
using Ralsanex.Kernos;
using System.Runtime.Serialization;
using Ralsanex.Otdr;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Represents a syntehtic OTDR trace. The synethic OTDR trace is used by the OLM engine to store
	/// the real backscattering inforamtion for the OTDR instrument because we need to have an absolute
	/// backscattering level scale that can be simulated and because synthesization can be made simpler
	/// by using P(t) instead of sigma P(t).
	/// <para>
	/// This class is not used by the wizard, because the wizard uses a PhysicalOtdrTrace instead.
	/// </para>
	/// </summary>
	[DataContract (Name = "OlmSyntheticTrace")]
	public class SyntheticTrace : ICloneable, ISerializableInfo
	{
		/// <summary>
		/// Trace wavelength in meters, compared with a 1e-13 m tolerance by
		/// SyntheticTraceCollection.FindByWavelength.
		/// </summary>
		private double wavelength;
		/// <summary>
		/// X is distance in meters and Y is power P(t) in watts; the pairs share an index, but
		/// nothing here checks that lengths match.
		/// </summary>
		private double [] xValues;
		/// <summary>
		/// Bounds are stored separately and never recomputed from the arrays, so changing XValues
		/// or YValues does not update them.
		/// </summary>
		private double xMin;
		private double xMax;
		private double [] yValues;
		private double yMin;
		private double yMax;


		/// <summary>
		/// Initializes a new instance of SyntheticTrace.
		/// </summary>
		public SyntheticTrace ()
		{
		}


		#region Serialization Constructor

		/// <summary>
		/// Deserializes an instance of Ralsanex.Olm.SyntheticTrace.
		/// </summary>
		[CLSCompliant (false)]
		protected SyntheticTrace (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException ("info");
			// Note: Exceptions are searilized as strings. For this to work, it is important that there
			// is no such thing as "nothing" or value "DBNull", so we use duplicate code here instead
			// of implementing a helper method.
			try
			{
				// One try block covers all fields, so a missing entry stops the reads at that key
				// and later fields keep their defaults, 0 for doubles and null for arrays.
				wavelength = info.GetDouble ("wavelength");
				xValues = (double []) info.GetValue ("xValues", typeof (double []));
				xMin = info.GetDouble ("xMin");
				xMax = info.GetDouble ("xMax");
				yValues = (double []) info.GetValue ("yValues", typeof (double []));
				yMin = info.GetDouble ("yMin");
				yMax = info.GetDouble ("yMax");
			}
			catch (SerializationException)
			{
			}
		}
		#endregion

		/// <summary>
		/// Populates the given info with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">Object where to store serialized other.</param>
		/// <param name="context">The destination of the serialization.</param>
		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException ("info");
			info.AddValue ("wavelength", wavelength);
			info.AddValue ("xValues", xValues);
			info.AddValue ("xMin", xMin);
			info.AddValue ("xMax", xMax);
			info.AddValue ("yValues", yValues);
			info.AddValue ("yMin", yMin);
			info.AddValue ("yMax", yMax);
		}


		/// <summary>
		/// Clones this object into a copy that is not connected to this object.
		/// </summary>
		/// <returns></returns>
		public virtual object Clone ()
		{
			// MemberwiseClone shares the arrays until CloneReferenceMembers gives the copy its
			// own.
			SyntheticTrace clone = (SyntheticTrace) MemberwiseClone ();
			clone.CloneReferenceMembers ();
			return clone;
		}


		/// <summary>
		/// Clones all reference members of the receiver.
		/// </summary>
		protected virtual void CloneReferenceMembers ()
		{
			// Array.Clone is a full copy for double[], since the elements are value types.
			if (xValues != null)
				xValues = (double []) xValues.Clone ();
			if (yValues != null)
				yValues = (double []) yValues.Clone ();
		}


		/// <summary>
		/// Gets or sets the wavelength that this trace is for.
		/// </summary>
		[Unit (Unit.m)]
		[DataMember (IsRequired = false)]
		public double Wavelength
		{
			get { return wavelength; }
			set { wavelength = value; }
		}


		/// <summary>
		/// Gets or sets the x-axis for the synthetic trace.
		/// </summary>
		[Unit (Unit.m)]
		[DataMember (IsRequired = false)]
		public double [] XValues
		{
			// The array is returned and stored by reference, so callers that change it also change
			// this trace.
			get { return xValues; }
			set { xValues = value; }
		}


		/// <summary>
		/// Gets or sets the minimum x value.
		/// </summary>
		[Unit (Unit.m)]
		[DataMember (IsRequired = false)]
		public double XMin
		{
			get { return xMin; }
			set { xMin = value; }
		}


		/// <summary>
		/// Gets or sets the maximum x value.
		/// </summary>
		[Unit (Unit.m)]
		[DataMember (IsRequired = false)]
		public double XMax
		{
			get { return xMax; }
			set { xMax = value; }
		}


		/// <summary>
		/// Gets or sets the y-axis for the synthetic trace. The unit is P(t) for the relevant wavelength.
		/// </summary>
		[Unit (Unit.W)]	// P(t)
		[DataMember (IsRequired = false)]
		public double [] YValues
		{
			get { return yValues; }
			set { yValues = value; }
		}


		/// <summary>
		/// Gets or sets the minimum y value. The unit is P(t) for the relevant wavelength.
		/// </summary>
		[Unit (Unit.W)]	// P(t)
		[DataMember (IsRequired = false)]
		public double YMin
		{
			get { return yMin; }
			set { yMin = value; }
		}


		/// <summary>
		/// Gets or sets the maximum y value. The unit is P(t) for the relevant wavelength.
		/// </summary>
		[Unit (Unit.W)]	// P(t)
		[DataMember (IsRequired = false)]
		public double YMax
		{
			get { return yMax; }
			set { yMax = value; }
		}
	}
}
