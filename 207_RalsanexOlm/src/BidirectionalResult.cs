using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Represents the bidirectional result.
	/// </summary>
	[Serializable]
	[DataContract(Name = "OlmBidirectionalResult")]
	public class BidirectionalResult : ICloneable, ISerializableInfo
	{
		/// <summary>
		/// The BidirectionalResult class internal culture dependent object.
		/// </summary>
		[Serializable]
		[XmlType(TypeName = "OlmBidirectionalResultCultureDependentData")]
		[DataContract(Name = "OlmBidirectionalResultCultureDependentData")]
		public class CultureDependentData : ICloneable
		{
			/// <summary>
			/// Formatted loss and ORL text with their states; filled from the owning result's
			/// values and accuracies.
			/// </summary>
			string loss = string.Empty;
			string orl = string.Empty;
			string averageSpliceLoss = string.Empty;
			string frontEndLoss = string.Empty;
			MeasureState lossState;
			MeasureState orlState;
			MeasureState averageSpliceLossState;
			MeasureState frontEndLossState;


			/// <summary>
			/// Initializes a new instance of the <see cref="CultureDependentData"/> class.
			/// </summary>
			public CultureDependentData()
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="CultureDependentData"/> class.
			/// </summary>
			/// <param name="obj">The <see cref="BidirectionalResult"/> object with which to initialize the
			/// culture dependent data.</param>
			public CultureDependentData(BidirectionalResult obj)
			{
				// The accuracy travels with each value so the text can show it, for example as a
				// bound rather than an exact figure.
				this.loss = new Loss(obj.loss, obj.lossAccuracy).ToString();
				this.orl = new Orl(obj.orl, obj.orlAccuracy).ToString();
				this.averageSpliceLoss = new Loss(obj.averageSpliceLoss, obj.averageSpliceLossAccuracy).ToString();
				// FrontEndLoss is built from the cumulated loss, not from a field of that name.
				this.frontEndLoss = new Loss(obj.cumulatedLoss, obj.cumulatedLossAccuracy).ToString();
			}

			/// <summary>
			/// Creates a copy of the object.
			/// </summary>
			/// <returns>A copy of the object.</returns>
			public virtual object Clone()
			{
				// Every field is a string or an enum, so the memberwise copy already gives an
				// independent clone.
				CultureDependentData clone = (CultureDependentData)this.MemberwiseClone();
				clone.CloneReferenceMembers();
				return clone;
			}

			/// <summary>
			/// Clones all reference (object) members.
			/// </summary>
			protected virtual void CloneReferenceMembers()
			{
			}

			/// <summary>
			/// Gets/sets the loss.
			/// </summary>
			[DataMember(IsRequired = false)]
			public string Loss
			{
				get { return (this.loss == null ? string.Empty : this.loss); }
				// Null and empty are both stored as empty, so the getter never returns null.
				set { if (string.IsNullOrEmpty(value)) this.loss = string.Empty; else this.loss = value; }
			}

			/// <summary>
			/// Gets/sets the orl.
			/// </summary>
			[DataMember(IsRequired = false)]
			public string Orl
			{
				get { return (this.orl == null ? string.Empty : this.orl); }
				set { if (string.IsNullOrEmpty(value)) this.orl = string.Empty; else this.orl = value; }
			}

			/// <summary>
			/// Gets/sets the splice loss.
			/// </summary>
			[DataMember(IsRequired = false)]
			public string AverageSpliceLoss
			{
				get { return (this.averageSpliceLoss == null ? string.Empty : this.averageSpliceLoss); }
				set { if (string.IsNullOrEmpty(value)) this.averageSpliceLoss = string.Empty; else this.averageSpliceLoss = value; }
			}

			/// <summary>
			/// Gets/sets the front end loss.
			/// </summary>
			[DataMember(IsRequired = false)]
			public string FrontEndLoss
			{
				get { return (this.frontEndLoss == null ? string.Empty : this.frontEndLoss); }
				set { if (string.IsNullOrEmpty(value)) this.frontEndLoss = string.Empty; else this.frontEndLoss = value; }
			}

			/// <summary>
			/// Gets/sets the MeasureState of the loss.
			/// </summary>
			[DataMember(IsRequired = false)]
			public MeasureState LossState
			{
				get { return this.lossState; }
				set { this.lossState = value; }
			}

			/// <summary>
			/// Gets/sets the MeasureState of the orl.
			/// </summary>
			[DataMember(IsRequired = false)]
			public MeasureState OrlState
			{
				get { return this.orlState; }
				set { this.orlState = value; }
			}

			/// <summary>
			/// Gets/sets the MeasureState of the average splice loss.
			/// </summary>
			[DataMember(IsRequired = false)]
			public MeasureState AverageSpliceLossState
			{
				get { return this.averageSpliceLossState; }
				set { this.averageSpliceLossState = value; }
			}

			/// <summary>
			/// Gets/sets the MeasureState of the front end loss.
			/// </summary>
			[DataMember(IsRequired = false)]
			public MeasureState FrontEndLossState
			{
				get { return this.frontEndLossState; }
				set { this.frontEndLossState = value; }
			}
		}



		/// <summary>
		/// Measured values default to NaN, meaning not measured; wavelength defaults to zero.
		/// </summary>
		double wavelength;
		double loss = double.NaN;
		ValueAccuracy lossAccuracy;
		double orl = double.NaN;
		ValueAccuracy orlAccuracy;
		/// <summary>
		/// Fields from here on may be absent from older streams.
		/// </summary>
		[OptionalField]
		double cumulatedLoss = double.NaN;
		[OptionalField]
		double cumulatedLossDistance = double.NaN;
		[OptionalField]
		ValueAccuracy cumulatedLossAccuracy;
		[OptionalField]
		double averageSpliceLoss = double.NaN;
		[OptionalField]
		ValueAccuracy averageSpliceLossAccuracy;
		[OptionalField]
		CultureDependentData cultureDependent;


		/// <summary>
		/// Initializes a new instance of the BidirectionalResult class.
		/// </summary>
		public BidirectionalResult()
		{
		}

		/// <summary>
		/// Creates a new <see cref="BidirectionalResult"/> from serialized data.
		/// </summary>
		/// <param name="info">The object supplying the serialized data.</param>
		/// <param name="context"></param>
		[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust"), DebuggerNonUserCode]
		[CLSCompliant(false)]
		protected BidirectionalResult(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Entries are read in write order; a missing one ends reading and leaves the rest at
			// their OnDeserializing or default values.
			try
			{
				this.wavelength = info.GetDouble("wavelength");
				this.loss = info.GetDouble("loss");
				// Accuracies are stored as int and cast back to the enum.
				this.lossAccuracy = (ValueAccuracy)info.GetInt32("lossAccuracy");
				this.orl = info.GetDouble("orl");
				this.orlAccuracy = (ValueAccuracy)info.GetInt32("orlAccuracy");
				this.cumulatedLoss = info.GetDouble("cumulatedLoss");
				this.cumulatedLossDistance = info.GetDouble("cumulatedLossDistance");
				// It is read with GetInt32, but GetObjectData writes the enum itself without a
				// cast.
				this.cumulatedLossAccuracy = (ValueAccuracy)info.GetInt32("cumulatedLossAccuracy");
				this.averageSpliceLoss = info.GetDouble("averageSpliceLoss");
				this.averageSpliceLossAccuracy = (ValueAccuracy)info.GetInt32("averageSpliceLossAccuracy");
			}
			catch (SerializationException)
			{
			}
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target
		/// object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// The keys must match the deserialization constructor exactly; culture-dependent data
			// is not written here.
			info.AddValue("wavelength", this.wavelength);
			info.AddValue("loss", this.loss);
			info.AddValue("lossAccuracy", (int)this.lossAccuracy);
			info.AddValue("orl", this.orl);
			info.AddValue("orlAccuracy", (int)this.orlAccuracy);
			info.AddValue("cumulatedLoss", this.cumulatedLoss);
			info.AddValue("cumulatedLossDistance", this.cumulatedLossDistance);
			info.AddValue("cumulatedLossAccuracy", this.cumulatedLossAccuracy);
			info.AddValue("averageSpliceLoss", this.averageSpliceLoss);
			info.AddValue("averageSpliceLossAccuracy", (int)this.averageSpliceLossAccuracy);
		}


		#region Serialization code

		[OnDeserializing, EditorBrowsableAttribute(EditorBrowsableState.Never)]
		internal void OnDeserializing(StreamingContext context)
		{
			// Formatter deserialization skips field initializers, so NaN is restored here; values
			// missing from the stream stay unmeasured rather than becoming zero.
			this.loss = double.NaN;
			this.orl = double.NaN;
			this.cumulatedLoss = double.NaN;
			this.cumulatedLossDistance = double.NaN;
			this.averageSpliceLoss = double.NaN;
		}

		#endregion


		#region ICloneable Members

		/// <summary>
		/// Creates a copy of the object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public virtual object Clone()
		{
			// Only cultureDependent is a reference field; the numbers are copied by the memberwise
			// clone.
			BidirectionalResult clone = (BidirectionalResult)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		void CloneCultureDependent()
		{
			if (this.cultureDependent != null)
				this.cultureDependent = (CultureDependentData)this.cultureDependent.Clone();
		}

		/// <summary>
		/// Clones all reference (object) members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// The culture-dependent text is copied so edits on the clone stay separate from the
			// original.
			CloneCultureDependent();
		}

		#endregion


		#region Public properties

		/// <summary>
		/// Gets/sets the wavelength of the measure that resulted in the result.
		/// </summary>
		/// <value>A <see cref="double"/> value specifying the wavelength.</value>
		[Unit(Unit.m)]
		[DataMember(IsRequired = false)]
		public double Wavelength
		{
			get { return this.wavelength; }
			set { this.wavelength = value; }
		}

		/// <summary>
		/// Gets/sets the loss value of the element.
		/// </summary>
		[Unit(Unit.dB)]
		[DataMember(IsRequired = false)]
		public double Loss
		{
			get { return this.loss; }
			set { this.loss = value; }
		}

		/// <summary>
		/// Gets/sets the <see cref="ValueAccuracy"/> of the loss value of the element.
		/// </summary>
		[DataMember(IsRequired = false)]
		public ValueAccuracy LossAccuracy
		{
			get { return this.lossAccuracy; }
			set { this.lossAccuracy = value; }
		}

		/// <summary>
		/// Gets/sets the orl loss value of the element.
		/// </summary>
		[Unit(Unit.dB)]
		[DataMember(IsRequired = false)]
		public double Orl
		{
			get { return this.orl; }
			set { this.orl = value; }
		}

		/// <summary>
		/// Gets/sets the <see cref="ValueAccuracy"/> of the orl value of the element.
		/// </summary>
		[DataMember(IsRequired = false)]
		public ValueAccuracy OrlAccuracy
		{
			get { return this.orlAccuracy; }
			set { this.orlAccuracy = value; }
		}

		/// <summary>
		/// Gets/sets the cumulated loss value from the front of the event or link and to the end of the
		/// event or link.
		/// </summary>
		[DataMember(IsRequired = false)]
		public double CumulatedLoss
		{
			// NaN means no cumulated loss is available, including for streams written before this
			// field existed.
			get { return this.cumulatedLoss; }
			set { this.cumulatedLoss = value; }
		}

		/// <summary>
		/// Gets the distance (in metres) included in <see cref="CumulatedLoss"/>.
		/// </summary>
		/// <remarks>Includes distance from the start of a document to the event or link.</remarks>
		[DataMember(IsRequired = false)]
		public double CumulatedLossDistance
		{
			get { return this.cumulatedLossDistance; }
			set { this.cumulatedLossDistance = value; }
		}

		/// <summary>
		/// Gets/sets the <see cref="ValueAccuracy"/> of the cumulated loss value.
		/// </summary>
		[DataMember(IsRequired = false)]
		public ValueAccuracy CumulatedLossAccuracy
		{
			get { return this.cumulatedLossAccuracy; }
			set { this.cumulatedLossAccuracy = value; }
		}

		/// <summary>
		/// Gets/sets the average splice loss value of the element.
		/// </summary>
		[Unit(Unit.dB)]
		[DataMember(IsRequired = false)]
		public double AverageSpliceLoss
		{
			get { return this.averageSpliceLoss; }
			set { this.averageSpliceLoss = value; }
		}

		/// <summary>
		/// Gets/sets the <see cref="ValueAccuracy"/> of the average splice loss value of the element.
		/// </summary>
		[DataMember(IsRequired = false)]
		public ValueAccuracy AverageSpliceLossAccuracy
		{
			get { return this.averageSpliceLossAccuracy; }
			set { this.averageSpliceLossAccuracy = value; }
		}

		/// <summary>
		/// Gets/sets the BidirectionalResult class culture dependent properties.
		/// </summary>
		/// <value>A <see cref="CultureDependentData"/> object.</value>
		[DataMember(IsRequired = false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CultureDependentData CultureDependent
		{
			get { return this.cultureDependent; }
			set { this.cultureDependent = value; }
		}

		#endregion
	}
}
