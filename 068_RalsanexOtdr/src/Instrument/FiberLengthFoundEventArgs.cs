/*
 * Event data that reports a fiber length in metres and whether the injection level was low. Both
 * values are fixed at construction and are serialized under the keys "fiberLength" and
 * "lowInjectionLevel". The framework serialization entry points wrap SerializationInfo and forward
 * to the ISerializationInfo overloads.
 */
using System;
using Ralsanex;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument
{
	[Serializable]
	public class FiberLengthFoundEventArgs : EventArgs, System.Runtime.Serialization.ISerializable, ISerializableInfo
	{
		private double fiberLength;
		private bool lowInjectionLevel;

		#region Constructors/Destructor

		protected FiberLengthFoundEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}

		/// <summary>
		/// The length is stored as given; no range or NaN check is made.
		/// </summary>
		public FiberLengthFoundEventArgs([Unit(Unit.m)] double fiberLength, bool lowInjectionLevel)
		{
			this.fiberLength		= fiberLength;
			this.lowInjectionLevel	= lowInjectionLevel;
		}

		[CLSCompliant(false)]
		protected FiberLengthFoundEventArgs(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// No exception is caught, so a failure reading either key propagates out of
			// deserialization.
			this.fiberLength		= info.GetDouble("fiberLength");
			this.lowInjectionLevel	= info.GetBoolean("lowInjectionLevel");
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("fiberLength",		this.fiberLength);
			info.AddValue("lowInjectionLevel",	this.lowInjectionLevel);
		}

		#endregion

		#region Public Methods

		[Unit(Unit.m)]
		public double FiberLength		{ get { return this.fiberLength; } }
		/// <summary>
		/// Read-only, like FiberLength.
		/// </summary>
		public bool LowInjectionLevel	{ get { return this.lowInjectionLevel; } }

		#endregion
	}
}
