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
	public class PnpPMThreshold : PMThreshold, IPnpThresholdElement
	{
		/// <summary>
		/// This threshold is enabled when the Attenuation is applicable.
		/// </summary>
		private ThresholdValue attenuation = new ThresholdValue();

		/// <summary>
		/// This threshold is enabled when the ModuleLoss is applicable.
		/// </summary>
		private ThresholdValue moduleLoss = new ThresholdValue();

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.PnpPMThreshold class.
		/// </summary>
		public PnpPMThreshold() : base()
		{
			// Runs after the base constructor; attenuation and moduleLoss are dereferenced, so
			// both must be non-null here.
			SetupUnifiedMeasureModelAPI();
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.PnpPMThreshold class with serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		protected PnpPMThreshold(ISerializationInfo info, 
								 System.Runtime.Serialization.StreamingContext context)
									: base(info, context)
		{
			if(info == null)
				throw new ArgumentNullException("info");

			// Data saved without these keys raises SerializationException, which is swallowed;
			// fields read before the failure keep their values and the rest keep their defaults.
			try
			{
				this.attenuation = (ThresholdValue)info.GetValue("attenuation", typeof(ThresholdValue));
				this.moduleLoss = (ThresholdValue)info.GetValue("moduleLoss", typeof(ThresholdValue));
			}
			catch(System.Runtime.Serialization.SerializationException)
			{
			}

			// Sets Id on both values; fields not read above keep their default instances.
			SetupUnifiedMeasureModelAPI();
		}

		/// <summary>
		/// Gets and sets an object that holds all the data needed to serialize or deserialize the Ralsanex.Kernos.Threshold.PnpPMThreshold.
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

			info.AddValue("attenuation", this.attenuation);
			info.AddValue("moduleLoss", this.moduleLoss);
		}

		/// <summary>
		/// Clone reference members of this object (default implementation performs a deep clone).
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers();

			ICloneable clonableAttenuation = this.attenuation;
			if(clonableAttenuation != null)
				this.attenuation = (ThresholdValue)clonableAttenuation.Clone();

			ICloneable clonableModuleLoss = this.moduleLoss;
			if(clonableModuleLoss != null)
				this.moduleLoss = (ThresholdValue)clonableModuleLoss.Clone();

			// Re-registers the cloned values so SetThresholdValues does not keep the original
			// object's instances.
			SetupUnifiedMeasureModelAPI();
		}

		/// <summary>
		/// Gets or sets the attenuation threshold parameter.
		/// </summary>
		public ThresholdValue Attenuation
		{
			get { return this.attenuation; }
			// The setter calls SetThresholdValues, so a new value is registered at once.
			set { this.attenuation = value; SetupUnifiedMeasureModelAPI(); }
		}

		/// <summary>
		/// Gets or sets the module loss threshold parameter.
		/// </summary>
		public ThresholdValue ModuleLoss
		{
			get { return this.moduleLoss; }
			set { this.moduleLoss = value; SetupUnifiedMeasureModelAPI(); }
		}

		/// <summary>
		/// Unlike the other threshold classes, ModuleLoss is listed before Attenuation; the order
		/// passed to SetThresholdValues is kept as written.
		/// </summary>
		private void SetupUnifiedMeasureModelAPI()
		{
			moduleLoss.Id = "ModuleLoss";
			attenuation.Id = "Attenuation";

			List<IThresholdValue> elements = new List<IThresholdValue>(2);
			elements.Add(moduleLoss);
			elements.Add(attenuation);

			SetThresholdValues(elements);
		}

		IThresholdValue IPnpThresholdElement.Attenuation {
			get { return attenuation; }
		}

		IThresholdValue IPnpThresholdElement.ModuleLoss {
			get { return moduleLoss; }
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.PnpPMThreshold class with serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		protected PnpPMThreshold(System.Runtime.Serialization.SerializationInfo info, 
								 System.Runtime.Serialization.StreamingContext context)
									: this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Gets and sets an object that holds all the data needed to serialize or deserialize the Ralsanex.Kernos.Threshold.PnpPMThreshold.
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
