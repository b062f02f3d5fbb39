/*
 * Event data that carries a single flag telling whether every step of a CD measurement completed.
 * It can be serialized: the framework constructor and GetObjectData wrap SerializationInfo in
 * SerializationInfoWrapper and forward to the ISerializationInfo overloads, so the
 * "allStepsCompleted" key is read and written in one pair of methods.
 */
using System;
using Ralsanex;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Instrument
{
	[Serializable]
	public class CDMeasureCompletedEventArgs : EventArgs, System.Runtime.Serialization.ISerializable, ISerializableInfo
	{
		private bool allStepsCompleted;

		#region Constructors/Destructor

		protected CDMeasureCompletedEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this(new SerializationInfoWrapper(info), context) {}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}

		public CDMeasureCompletedEventArgs(bool allStepsCompleted)
		{
			this.allStepsCompleted = allStepsCompleted;
		}

		[CLSCompliant(false)]
		protected CDMeasureCompletedEventArgs(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// No exception is caught here, unlike the configuration classes, so any failure from
			// GetBoolean propagates out of deserialization instead of leaving a default.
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
		/// Read-only: the value is fixed by the constructor or by deserialization.
		/// </summary>
		public bool AllStepsCompleted		{ get { return this.allStepsCompleted;	} }

		#endregion
	}
}
