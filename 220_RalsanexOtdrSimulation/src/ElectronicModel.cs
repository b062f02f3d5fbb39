using System;

using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Simulation
{
	/// <summary>
	/// A collection of characteristics described pieces of otdr hardware
	/// </summary>
	[Serializable()]
	public class ElectronicModel : ICloneable, ISerializableInfo
	{
		private SaturationModel saturation;
		private TransferFunctionModel transferFunction;
		private GainModel gain;

		public ElectronicModel()
		{}

		#region Serialization

		/// <summary>
		/// Serialization constructor
		/// </summary>
		[CLSCompliant(false)]
		protected ElectronicModel(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			if (info == null) 
			{
				throw new ArgumentNullException("info");
			}
			// Any of these members may be null, since the default constructor leaves them unset
			// and null values are written as-is.
			this.saturation = (SaturationModel)info.GetValue("saturation", typeof(SaturationModel));
			this.transferFunction = (TransferFunctionModel)info.GetValue("transferFunction", typeof(TransferFunctionModel));
			this.gain = (GainModel)info.GetValue("gain", typeof(GainModel));

		} // constructor

		/// <summary>
		/// Helper method to support serialization of this object.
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
				
			info.AddValue("saturation", this.saturation);
			info.AddValue("transferFunction", this.transferFunction);
			info.AddValue("gain", this.gain);
		} // GetObjectData


		#endregion Serialization

		#region ICloneable Members

		/// <summary>
		/// Returns a clone of the object.
		/// </summary>
		public virtual object Clone() 
		{
			// MemberwiseClone shares the reference members, so CloneReferenceMembers must run on
			// the clone to give it its own copies.
			ElectronicModel clone = (ElectronicModel)MemberwiseClone ();
			clone.CloneReferenceMembers ();
			return clone;
		} // Clone

		/// <summary>
		/// Helper method to support the Clone method.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			if ( this.saturation != null )
			{
				// This runs on the clone, so reassigning the fields here replaces only the clone's
				// references and leaves the source untouched.
				saturation = (SaturationModel)this.saturation.Clone();
			}
			
			if ( this.transferFunction != null )
			{
				transferFunction = (TransferFunctionModel)this.transferFunction.Clone();
			}
			
			if ( this.gain != null )
			{
				gain = (GainModel)this.gain.Clone();
			}
		}

		#endregion // ICloneable Members

		#region properties
		public SaturationModel Saturation 
		{
			get { return this.saturation; }
			set { this.saturation = value; }
		}
		public TransferFunctionModel TransferFunction 
		{
			get { return this.transferFunction; }
			set { this.transferFunction = value; }
		}
		public GainModel Gain 
		{
			get { return this.gain; }
			set { this.gain = value; }
		}
		#endregion properties

	}  // ElectronicModel

}
