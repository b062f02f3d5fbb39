/*
 * Carries one flag telling whether an acquisition was aborted, and serializes it through the
 * ISerializationInfo interface; the framework-facing constructor and GetObjectData wrap
 * SerializationInfo in SerializationInfoWrapper and delegate, so the "aborted" key is handled in
 * one place.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Olm.Instrument
{

	[Serializable]
	public class AcquisitionCompletedEventArgs: EventArgs, ISerializableInfo, ISerializable
	{
		private bool		aborted;

		public AcquisitionCompletedEventArgs (bool aborted)
		{
			this.aborted = aborted;
		}

		[CLSCompliant (false)]
		protected AcquisitionCompletedEventArgs (ISerializationInfo info, StreamingContext context)
		{
			// This key must match the one GetObjectData writes.
			aborted = info.GetBoolean ("aborted");
		}

		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			info.AddValue ("aborted", aborted);
		}


		// 
		// Properties
		// 
		public bool Aborted
		{
			get { return aborted; }
		}


		// 
		// Framework serialization
		protected AcquisitionCompletedEventArgs (SerializationInfo info, StreamingContext context): 
			this (new SerializationInfoWrapper (info), context) {}

		/// <summary>
		/// Demands serialization-formatter permission from callers before the flag is written out.
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute (SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData (SerializationInfo info, StreamingContext context) 
		{
			GetObjectData (new SerializationInfoWrapper (info), context);
		}
	}
}
