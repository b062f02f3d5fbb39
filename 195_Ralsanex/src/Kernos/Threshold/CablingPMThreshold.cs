using System;
using System.Security.Permissions;
using System.Collections.Generic;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;
using Ralsanex.Umm.Standard;

namespace Ralsanex.Kernos.Threshold
{
	/// <summary>
	/// Describe error thresholds for various optical measures (default implementation).
	/// </summary>
	[Serializable]
	public class CablingPMThreshold : PMThreshold, ICablingThresholdElement
	{
		/// <summary>
		/// This threshold is enabled when the Attenuation is applicable.
		/// </summary>
		private ThresholdValue attenuation = new ThresholdValue();

		/// <summary>
		/// This threshold is enabled when the ConnectorLoss is applicable.
		/// </summary>
		private ThresholdValue connectorLoss = new ThresholdValue();

		/// <summary>
		/// This threshold is enabled when the SpliceLoss is applicable.
		/// </summary>
		private ThresholdValue spliceLoss = new ThresholdValue();

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.CablingPMThreshold class.
		/// </summary>
		public CablingPMThreshold() : base()
		{
			// Runs after the base constructor; it dereferences attenuation, connectorLoss and
			// spliceLoss, so all three must be non-null here.
			SetupUnifiedMeasureModelAPI();
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.CablingPMThreshold class with serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		protected CablingPMThreshold(ISerializationInfo info, 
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
				this.connectorLoss = (ThresholdValue)info.GetValue("connectorLoss", typeof(ThresholdValue));
				this.spliceLoss = (ThresholdValue)info.GetValue("spliceLoss", typeof(ThresholdValue));
			}
			catch(System.Runtime.Serialization.SerializationException)
			{
			}

			// Sets Id on all three values; fields not read above keep their default instances.
			SetupUnifiedMeasureModelAPI();
		}

		/// <summary>
		/// Gets and sets an object that holds all the data needed to serialize or deserialize the Ralsanex.Kernos.Threshold.CablingPMThreshold.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info,
										   System.Runtime.Serialization.StreamingContext context)
		{
			if(info == null)
				throw new ArgumentNullException("info");

			// Base data is written first; the derived keys are added to the same info.
			base.GetObjectData(info, context);

			info.AddValue("attenuation", this.attenuation);
			info.AddValue("connectorLoss", this.connectorLoss);
			info.AddValue("spliceLoss", this.spliceLoss);
		}

		/// <summary>
		/// Clone reference members of this object (default implementation performs a deep clone).
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			// The base runs first, so the base copy is finished before the derived values are
			// cloned and the list is rebuilt.
			base.CloneReferenceMembers();

			ICloneable clonableAttenuation = this.attenuation;
			if(clonableAttenuation != null)
				this.attenuation = (ThresholdValue)clonableAttenuation.Clone();

			ICloneable clonableConnectorLoss = this.connectorLoss;
			if(clonableConnectorLoss != null)
				this.connectorLoss = (ThresholdValue)clonableConnectorLoss.Clone();

			ICloneable clonableSpliceLoss = this.spliceLoss;
			if(clonableSpliceLoss != null)
				this.spliceLoss = (ThresholdValue)clonableSpliceLoss.Clone();

			// Re-registers the cloned values; otherwise SetThresholdValues would still hold the
			// original object's instances.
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
		/// Gets or sets the connector loss threshold parameter.
		/// </summary>
		public ThresholdValue ConnectorLoss
		{
			get { return this.connectorLoss; }
			set { this.connectorLoss = value; SetupUnifiedMeasureModelAPI(); }
		}

		/// <summary>
		/// Gets or sets the splice loss threshold parameter.
		/// </summary>
		public ThresholdValue SpliceLoss
		{
			get { return this.spliceLoss; }
			set { this.spliceLoss = value; SetupUnifiedMeasureModelAPI(); }
		}

		/// <summary>
		/// Ids are fixed names; the list order sent to SetThresholdValues is Attenuation,
		/// ConnectorLoss, SpliceLoss.
		/// </summary>
		private void SetupUnifiedMeasureModelAPI()
		{
			attenuation.Id = "Attenuation";
			connectorLoss.Id = "ConnectorLoss";
			spliceLoss.Id = "SpliceLoss";

			List<IThresholdValue> elements = new List<IThresholdValue>(3);
			elements.Add(attenuation);
			elements.Add(connectorLoss);
			elements.Add(spliceLoss);

			SetThresholdValues(elements);
		}

		IThresholdValue ICablingThresholdElement.Attenuation {
			get { return attenuation; }
		}

		IThresholdValue ICablingThresholdElement.ConnectorLoss {
			get { return connectorLoss; }
		}

		IThresholdValue ICablingThresholdElement.SpliceLoss {
			get { return spliceLoss; }
		}

		/// <summary>
		/// Initializes a new instance of the Ralsanex.Kernos.Threshold.CablingPMThreshold class with serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		protected CablingPMThreshold(System.Runtime.Serialization.SerializationInfo info, 
									 System.Runtime.Serialization.StreamingContext context)
										: this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Gets and sets an object that holds all the data needed to serialize or deserialize the Ralsanex.Kernos.Threshold.CablingPMThreshold.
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
