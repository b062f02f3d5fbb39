using System;
using System.Security.Permissions;
using System.Collections.Generic;

using Ralsanex.Umm;
using Ralsanex.Umm.Standard;

namespace Ralsanex.Kernos.Threshold
{
	/// <summary>
	/// Describe error thresholds for various optical measures (default implementation).
	/// </summary>
	[Serializable]
	public class NetworkPMThreshold : PMThreshold, INetworkThresholdElement
	{
		/// <summary>
		/// This threshold is enabled when the InsertionLoss is applicable.
		/// </summary>
		private ThresholdValue insertionLoss = new ThresholdValue();

		/// <summary>
		/// This threshold is enabled when the MaxLength is applicable.
		/// </summary>
		private ThresholdValue maxLength = new ThresholdValue();

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.NetworkPMThreshold class.
		/// </summary>
		public NetworkPMThreshold() : base()
		{
			// Runs after the base constructor; insertionLoss and maxLength are dereferenced, so
			// both must be non-null here.
			SetupUnifiedMeasureModelAPI();
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.NetworkPMThreshold class with serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		protected NetworkPMThreshold(ISerializationInfo info, 
									 System.Runtime.Serialization.StreamingContext context)
											: base(info, context)
		{
			if(info == null)
				throw new ArgumentNullException("info");

			// Data saved without these keys raises SerializationException, which is swallowed;
			// fields read before the failure keep their values and the rest keep their defaults.
			try
			{
				this.insertionLoss = (ThresholdValue)info.GetValue("insertionLoss", typeof(ThresholdValue));
				this.maxLength = (ThresholdValue)info.GetValue("maxLength", typeof(ThresholdValue));
			}
			catch(System.Runtime.Serialization.SerializationException)
			{
			}

			// Sets Id on both values; fields not read above keep their default instances.
			SetupUnifiedMeasureModelAPI();
		}

		/// <summary>
		/// Gets and sets an object that holds all the data needed to serialize or deserialize the Ralsanex.Kernos.Threshold.NetworkPMThreshold.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info,
										   System.Runtime.Serialization.StreamingContext context)
		{
			if(info == null)
				throw new ArgumentNullException("info");

			// Base data first, then the derived keys in the same info.
			base.GetObjectData(info, context);

			info.AddValue("insertionLoss", this.insertionLoss);
			info.AddValue("maxLength", this.maxLength);
		}

		/// <summary>
		/// Clone reference members of this object (default implementation performs a deep clone).
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers();

			ICloneable clonableInsertionLoss = this.insertionLoss;
			if(clonableInsertionLoss != null)
				this.insertionLoss = (ThresholdValue)clonableInsertionLoss.Clone();

			ICloneable clonableMaxLength = this.maxLength;
			if(clonableMaxLength != null)
				this.maxLength = (ThresholdValue)clonableMaxLength.Clone();

			// Re-registers the cloned values so SetThresholdValues does not keep the original
			// object's instances.
			SetupUnifiedMeasureModelAPI();
		}

		/// <summary>
		/// Gets or sets the insertion loss threshold parameter.
		/// </summary>
		public ThresholdValue InsertionLoss
		{
			get { return this.insertionLoss; }
			// The setter re-registers the values through SetThresholdValues.
			set { this.insertionLoss = value; SetupUnifiedMeasureModelAPI(); }
		}

		/// <summary>
		/// Gets or sets the maximum length threshold parameter.
		/// </summary>
		public ThresholdValue MaxLength
		{
			get { return this.maxLength; }
			set { this.maxLength = value; SetupUnifiedMeasureModelAPI(); }
		}

		/// <summary>
		/// The list order sent to SetThresholdValues is InsertionLoss, MaxLength.
		/// </summary>
		private void SetupUnifiedMeasureModelAPI()
		{
			insertionLoss.Id = "InsertionLoss";
			maxLength.Id = "MaxLength";

			List<IThresholdValue> elements = new List<IThresholdValue>(2);
			elements.Add(insertionLoss);
			elements.Add(maxLength);

			SetThresholdValues(elements);
		}

		IThresholdValue INetworkThresholdElement.InsertionLoss {
			get { return insertionLoss; }
		}

		IThresholdValue INetworkThresholdElement.MaxLength {
			get { return maxLength; }
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.NetworkPMThreshold class with serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		protected NetworkPMThreshold(System.Runtime.Serialization.SerializationInfo info, 
									 System.Runtime.Serialization.StreamingContext context)
										: this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Gets and sets an object that holds all the data needed to serialize or deserialize the Ralsanex.Kernos.Threshold.NetworkPMThreshold.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, 
										   System.Runtime.Serialization.StreamingContext context)
		{
			// Routes the framework call through the wrapper so both serialization paths write the
			// same keys.
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
