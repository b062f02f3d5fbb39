using System;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// One PMD reading. Its MeasureValue members are never null after construction or through the
	/// setters, but Thresholds may be null.
	/// </summary>
	[Serializable]
	[ComVisible (true)]
	[Guid ("5EB74C9D-C935-4B63-BF15-DB9CA8438726")]
	public class PmdMeasure : Measure, ISerializable
	{
		private MeasureValue pmd;
		private MeasureValue pmdSecondOrder;
		private MeasureValue coefficient;
		private MeasureValue fiberLength;
		private FiberCouplingType fiberCouplingType;
		private double frequencyStart;
		private double frequencyStop;
		private PmdThresholds thresholds;
		private MeasureValue secondOrderCoefficient;
		private double settingFrequencyStart;
		private double settingFrequencyStop;
		private bool useForStatistics = true;
		private MeasureState state;

		public PmdMeasure ()
		{
			this.pmd = new MeasureValue ();
			this.pmdSecondOrder = new MeasureValue ();
			this.coefficient = new MeasureValue ();
			this.fiberLength = new MeasureValue ();
			this.secondOrderCoefficient = new MeasureValue ();
		}

		[CLSCompliant (false)]
		protected PmdMeasure (ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}
			// Everything before a missing key is kept. A missing key skips the later reads,
			// leaving those fields at their defaults; the setting frequencies take the measured ones.
			try
			{
				this.pmd = (MeasureValue) info.GetValue ("pmd", typeof (MeasureValue));
				this.pmdSecondOrder = (MeasureValue) info.GetValue ("pmdSecondOrder", typeof (MeasureValue));
				this.coefficient = (MeasureValue) info.GetValue ("coefficient", typeof (MeasureValue));
				this.fiberLength = (MeasureValue) info.GetValue ("fiberLength", typeof (MeasureValue));
				this.fiberCouplingType = (FiberCouplingType) info.GetInt32 ("fiberCouplingType");
				this.frequencyStart = info.GetDouble ("frequencyStart");
				this.frequencyStop = info.GetDouble ("frequencyStop");
				this.settingFrequencyStart = this.frequencyStart;
				this.settingFrequencyStop = this.frequencyStop;
				this.thresholds = (PmdThresholds) info.GetValue ("thresholds", typeof (PmdThresholds));
				this.secondOrderCoefficient = (MeasureValue) info.GetValue ("secondOrderCoefficient", typeof (MeasureValue));
				// Streams without the setting frequencies take the measured start and stop
				// instead, e.g. 1.9e14 and 1.95e14 Hz are copied over.
				try
				{
					this.settingFrequencyStart = info.GetDouble ("settingFrequencyStart");
					this.settingFrequencyStop = info.GetDouble ("settingFrequencyStop");
				}
				catch (SerializationException)
				{
					this.settingFrequencyStart = this.frequencyStart;
					this.settingFrequencyStop = this.frequencyStop;
				}
				this.useForStatistics = info.GetBoolean ("useForStatistics");
				this.state = (MeasureState) info.GetInt32 ("state");
			}
			catch (SerializationException)
			{
				// The constructor's initializers are skipped here, so a missing key would leave
				// secondOrderCoefficient null unless restored. Other value members can still be
				// null if an earlier read failed.
				if (this.secondOrderCoefficient == null)
				{
					this.secondOrderCoefficient = new MeasureValue ();
				}
			}
		}

		[CLSCompliant (false)]
		public override void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}
			// The base fields are written first, in the same stream as the keys below.
			base.GetObjectData (info, context);
			info.AddValue ("pmd", this.pmd);
			info.AddValue ("pmdSecondOrder", this.pmdSecondOrder);
			info.AddValue ("coefficient", this.coefficient);
			info.AddValue ("fiberLength", this.fiberLength);
			info.AddValue ("fiberCouplingType", (int) this.fiberCouplingType);
			info.AddValue ("frequencyStart", this.frequencyStart);
			info.AddValue ("frequencyStop", this.frequencyStop);
			info.AddValue ("thresholds", this.thresholds);
			info.AddValue ("secondOrderCoefficient", this.secondOrderCoefficient);
			info.AddValue ("settingFrequencyStart", this.settingFrequencyStart);
			info.AddValue ("settingFrequencyStop", this.settingFrequencyStop);
			info.AddValue ("useForStatistics", this.useForStatistics);
			info.AddValue ("state", (int) this.state);
		}

		/// <summary>
		/// Base members are cloned first, then every mutable member of this class, so the copy
		/// shares no MeasureValue or thresholds with the source.
		/// </summary>
		protected override void CloneReferenceMembers ()
		{
			base.CloneReferenceMembers ();

			ICloneable thisPmd = this.pmd;
			if (thisPmd != null)
			{
				this.pmd = (MeasureValue) thisPmd.Clone ();
			}

			thisPmd = this.pmdSecondOrder;
			if (thisPmd != null)
			{
				this.pmdSecondOrder = (MeasureValue) thisPmd.Clone ();
			}

			thisPmd = this.coefficient;
			if (thisPmd != null)
			{
				this.coefficient = (MeasureValue) thisPmd.Clone ();
			}

			thisPmd = this.fiberLength;
			if (thisPmd != null)
			{
				this.fiberLength = (MeasureValue) thisPmd.Clone ();
			}

			// Thresholds is allowed to be null and is cloned only when set.
			thisPmd = this.thresholds;
			if (thisPmd != null)
			{
				this.thresholds= (PmdThresholds) thisPmd.Clone ();
			}

			thisPmd = this.secondOrderCoefficient;
			if (thisPmd != null)
			{
				this.secondOrderCoefficient = (MeasureValue) thisPmd.Clone ();
			}
		}

		[Unit (Unit.s)]
		public MeasureValue Pmd
		{
			get { return this.pmd; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException ();
				}
				this.pmd = value;
			}
		}

		public MeasureValue PmdSecondOrder
		{
			get { return this.pmdSecondOrder; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException ();
				}
				this.pmdSecondOrder = value;
			}
		}

		public MeasureValue Coefficient
		{
			get { return this.coefficient; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException ();
				}
				this.coefficient = value;
			}
		}

		[Unit (Unit.m)]
		public MeasureValue FiberLength
		{
			get { return this.fiberLength; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException ();
				}
				this.fiberLength = value;
			}
		}

		public FiberCouplingType FiberCouplingType
		{
			get { return this.fiberCouplingType; }
			set { this.fiberCouplingType = value; }
		}

		[Unit (Unit.Hz)]
		public double FrequencyStart
		{
			get { return this.frequencyStart; }
			set { this.frequencyStart = value; }
		}

		[Unit (Unit.Hz)]
		public double FrequencyStop
		{
			get { return this.frequencyStop; }
			set { this.frequencyStop = value; }
		}

		public PmdThresholds Thresholds
		{
			get { return this.thresholds; }
			set { this.thresholds = value; }
		}

		public MeasureValue SecondOrderCoefficient
		{
			get { return this.secondOrderCoefficient; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException ();
				}
				this.secondOrderCoefficient = value;
			}
		}

		[Unit (Unit.Hz)]
		public double SettingFrequencyStart
		{
			get { return this.settingFrequencyStart; }
			set { this.settingFrequencyStart = value; }
		}

		[Unit (Unit.Hz)]
		public double SettingFrequencyStop
		{
			get { return this.settingFrequencyStop; }
			set { this.settingFrequencyStop = value; }
		}

		public bool UseForStatistics
		{
			get { return this.useForStatistics; }
			set { this.useForStatistics = value; }
		}

		/// <summary>Pass/fail state of the measure against its thresholds.</summary>
		public MeasureState State
		{
			get { return this.state; }
			set { this.state = value; }
		}

		/// <summary>
		/// Always false in this class; subclasses may override it.
		/// </summary>
		public virtual bool FiberLengthMeasured
		{
			get { return false; }
		}

		#region serialization, deprecated

		[CLSCompliant (false)]
		protected PmdMeasure (SerializationInfo info, StreamingContext context)
			: this (new SerializationInfoWrapper (info), context)
		{}

		[SecurityPermission (SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData (new SerializationInfoWrapper (info), context);
		}
		#endregion
	}
}
