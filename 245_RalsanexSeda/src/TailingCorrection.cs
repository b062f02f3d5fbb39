using System;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
	/// <summary>
	/// Defines the serializable object that contains tailing correction coefficients.
	/// </summary>
	[Serializable]
	[DataContract(Name="OtdrTailingCorrection")]
	public class TailingCorrection : ICloneable
	{
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public TailingCorrection()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the dB/ps/s slope correction term.
		/// </summary>
		[DataMember(IsRequired=false)]
		public double SlopeCorrection
		{
			// No range is enforced. A default instance holds 0 for every term.
			get { return slopeCorrection; }
			set { slopeCorrection = value; }
		}
		private double slopeCorrection;

		/// <summary>
		/// Gets or sets the dB ordinate correction term.
		/// </summary>
		[DataMember(IsRequired=false)]
		public double OrdinateCorrection
		{
			get { return ordinateCorrection; }
			set { ordinateCorrection = value; }
		}
		private double ordinateCorrection;

		/// <summary>
		/// Gets or sets the meter offset correction term.
		/// </summary>
		[DataMember(IsRequired=false)]
		public double OffsetCorrection
		{
			get { return offsetCorrection; }
			set { offsetCorrection = value; }
		}
		private double offsetCorrection;

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			// All three terms are doubles, so MemberwiseClone copies them fully. The hook is for
			// reference members added by subclasses.
			TailingCorrection copy = (TailingCorrection) MemberwiseClone();
			copy.CloneReferenceMembers();
			return copy;
		}

		/// <summary>
		/// Method provided to subclasses for deep copying of reference members. The MemberwiseClone
		/// method is called prior to this call so that value members are already copied. This
		/// method provides a generic implementation to achieve deep-copying of reference members;
		/// however, subclasses may wish to provide their own implementation to cut down on
		/// copying overhead by limiting referenced objects that are deep-copied to those that are
		/// mutable and specifically required to be copied.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion
	}
}
