/*
 * Event data carrying one flag telling whether every step of a PMD measurement completed. It is
 * serialized under the "allStepsCompleted" key, and the framework entry points wrap
 * SerializationInfo and forward to the ISerializationInfo overloads.
 */
using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument
{
	[Serializable]
	public class PmdMeasureCompletedEventArgs : EventArgs, System.Runtime.Serialization.ISerializable, ISerializableInfo
	{
		private bool allStepsCompleted;

		#region Constructors/Destructor

		protected PmdMeasureCompletedEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}

		public PmdMeasureCompletedEventArgs(bool allStepsCompleted)
		{
			this.allStepsCompleted = allStepsCompleted;
		}

		[CLSCompliant(false)]
		protected PmdMeasureCompletedEventArgs(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// No exception is caught, so a failure reading the key propagates out of
			// deserialization.
			this.allStepsCompleted = info.GetBoolean("allStepsCompleted");
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("allStepsCompleted", this.allStepsCompleted);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Read-only: the value is set once by the constructor or by deserialization.
		/// </summary>
		public bool AllStepsCompleted		{ get { return this.allStepsCompleted;	} }

		#endregion
	}
}
