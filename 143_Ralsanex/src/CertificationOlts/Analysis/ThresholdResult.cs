#region Using Directives

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Info = Ralsanex.Kernos.SerializationInfoWrapper;
using IInfo = Ralsanex.Kernos.ISerializationInfo;
using MthTextReader = Ralsanex.Kernos.ITextReader;
using MthTextWriter = Ralsanex.Kernos.ITextWriter;

#endregion

namespace Ralsanex.CertificationOlts.Analysis
{
	/// <summary>
	/// Represents the result of a threshold verification of tolerance measures or standard measures.
	/// </summary>
	[Serializable()]
	public class ThresholdResult : ICloneable, ISerializable, Kernos.ISerializableInfo
	{
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="ThresholdResult"/> class.
		/// </summary>
		public ThresholdResult()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ThresholdResult"/> object from an <see cref="IInfo"/>.
		/// </summary>
		/// <param name="info">The <see cref="IInfo"/> to create the ThresholdResult from.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the serialized object.</param>
		[CLSCompliant(false)]
		protected ThresholdResult(IInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// If "measureState" is missing, lossBudget is not read either and stays NaN.
			try
			{
				// MeasureState is stored as its int value, so saved results depend on the
				// numbering of Kernos.MeasureState.
				measureState = (Kernos.MeasureState)info.GetInt32("measureState");
				lossBudget = info.GetDouble("lossBudget");
			}
			catch (SerializationException)
			{
				// otherwise, let's assume we loaded a non-compatible data structure
				// so we just load defaults
			}
		}

		/// <summary>
		/// Performs the serialization of this instance using the specified <see cref="IInfo"/>.
		/// </summary>
		/// <param name="info">The <see cref="IInfo"/> that describes the serialized object.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that specifies the serialization context.</param>
		/// <exception cref="ArgumentException">The <c>info</c> parameter is a null reference.</exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(IInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Only measureState and lossBudget are saved, so after save and restore
			// AbsoluteThreshold is NaN and CableLengthState is its default.
			info.AddValue("measureState", (int)measureState);
			info.AddValue("lossBudget", lossBudget);
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Returns a copy of this <see cref="ThresholdResult"/>.
		/// </summary>
		public virtual object Clone()
		{
			// All fields are value types, so MemberwiseClone alone gives an independent copy.
			ThresholdResult clone = (ThresholdResult)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Called from Clone to copy reference members of the original instance.
		/// </summary>
		protected virtual void CloneReferenceMembers() {}
		#endregion

		#region Properties
		private Kernos.MeasureState measureState;
		/// <summary>
		/// Gets or sets a value indicating whether the threshold passed.
		/// </summary>
		public Kernos.MeasureState MeasureState
		{
			get
			{
				return measureState;
			}
			set
			{
				measureState = value;
			}
		}

		/// <summary>
		/// NaN marks a loss budget that has not been found; it compares unequal to every number,
		/// including itself.
		/// </summary>
		private double lossBudget = double.NaN;
		/// <summary>
		/// Gets or sets the loss budget found.
		/// </summary>
		public double LossBudget
		{
			get
			{
				return lossBudget;
			}
			set
			{
				lossBudget = value;
			}
		}

		/// <summary>
		/// NaN until a threshold is found, and it stays NaN after a restore.
		/// </summary>
		private double absoluteThreshold = double.NaN;
		/// <summary>
		/// Gets or sets the absolute threshold found.
		/// </summary>
		public double AbsoluteThreshold
		{
			get
			{
				return absoluteThreshold;
			}
			set
			{
				absoluteThreshold = value;
			}
		}

		/// <summary>
		/// Held in memory only; a copy from Clone keeps it, a restored result does not.
		/// </summary>
		private Kernos.MeasureState cableLengthState;
		/// <summary>
		/// Gets or sets current section cable length verification threshold result.
		/// </summary>
		public Kernos.MeasureState CableLengthState
		{
			get
			{
				return cableLengthState;
			}
			set
			{
				cableLengthState = value;
			}
		}

		#endregion

		#region .NET Serialization
		/// <summary>
		/// Initializes a new <see cref="ThresholdResult" /> object from a <see cref="SerializationInfo" />.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" /> to create the ThresholdResult from.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that contains contextual information about the serialized object.</param>
		protected ThresholdResult(SerializationInfo info, StreamingContext context)
			: this(new Info(info), context)
		{}

		/// <summary>
		/// Performs the serialization of this instance using the specified <see cref="SerializationInfo" />.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo" /> that describes the serialized object.</param>
		/// <param name="context">The <see cref="StreamingContext" /> that specifies the serialization context.</param>
		/// <exception cref="ArgumentException">The <c>info</c> parameter is a null reference.</exception>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Routes the formatter through the IInfo overload so both paths write the same keys.
			this.GetObjectData(new Info(info), context);
		}
		#endregion
	}
}
