using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Pass/fail limits for PMD, each enabled by its own flag. Every key is required when reading.
	/// </summary>
	[Serializable]
	[ComVisible (true)]
	[Guid ("E1E48E11-F909-4FD1-97DC-1FDAAA312CCE")]
	public class PmdThresholds : ICloneable, ISerializableInfo, ISerializable
	{
		private string name = string.Empty;
		private bool pmdEnabled;
		private double pmd;
		private bool pmdCoefficientEnabled;
		private double pmdCoefficient;

		public PmdThresholds ()
		{}

		[CLSCompliant (false)]
		protected PmdThresholds (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}

			// Unlike the other types here, a missing key throws instead of falling back to a
			// default.
			this.name = info.GetString ("name");
			this.pmdEnabled = info.GetBoolean ("pmdEnabled");
			this.pmd = info.GetDouble ("pmd");
			this.pmdCoefficientEnabled = info.GetBoolean ("pmdCoefficientEnabled");
			this.pmdCoefficient = info.GetDouble ("pmdCoefficient");
		}

		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}
			info.AddValue ("name", this.name);
			info.AddValue ("pmdEnabled", this.pmdEnabled);
			info.AddValue ("pmd", this.pmd);
			info.AddValue ("pmdCoefficientEnabled", this.pmdCoefficientEnabled);
			info.AddValue ("pmdCoefficient", this.pmdCoefficient);
		}

		[return: MarshalAs (UnmanagedType.IDispatch)]
		public virtual object Clone ()
		{
			// All fields are strings or value types, so the shallow copy already stands apart from
			// the source.
			PmdThresholds thresholds = (PmdThresholds) this.MemberwiseClone ();
			thresholds.CloneReferenceMembers ();
			return thresholds;
		}

		protected virtual void CloneReferenceMembers ()
		{
			// all inner members are immutable
		}

		public string Name
		{
			get { return this.name; }
			set 
			{
				// Null and empty both store as empty, so Name is never null.
				if (string.IsNullOrEmpty (value))
				{
					this.name = string.Empty;
				}
				else
				{
					this.name = value;
				}
			}
		}

		public bool PmdEnabled
		{
			get { return this.pmdEnabled; }
			set { this.pmdEnabled = value; }
		}

		[Unit (Unit.s)]
		public double Pmd
		{
			get { return this.pmd; }
			set { this.pmd = value; }
		}

		public bool PmdCoefficientEnabled
		{
			get { return this.pmdCoefficientEnabled; }
			set { this.pmdCoefficientEnabled = value; }
		}

		public double PmdCoefficient
		{
			get { return this.pmdCoefficient; }
			set { this.pmdCoefficient = value; }
		}

		#region serialization, deprecated

		protected PmdThresholds (SerializationInfo info, StreamingContext context)
			: this (new SerializationInfoWrapper (info), context)
		{}

		[SecurityPermission (SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData (new SerializationInfoWrapper (info), context);
		}
		#endregion
	}
}
