using System;

using Ralsanex.Kernos;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Otdr.Instrument {
	/// <summary>
	/// Event arguments for an acquisition state change.
	/// </summary>
	[Serializable]
	public class AcquisitionStateChangedEventArgs : EventArgs, ISerializableInfo, ISerializable {

		/// <summary>
		/// The state is stored as an int under "acquisitionState" when serialized.
		/// </summary>
		AcquisitionState acquisitionState;

		/// <summary>
		/// Creates an instance of this type.
		/// </summary>
		/// <param name="acquisitionState">The state that has changed</param>
		public AcquisitionStateChangedEventArgs(AcquisitionState acquisitionState) {
			this.acquisitionState = acquisitionState;
		}

		/// <summary>
		/// Returns the state that has changed
		/// </summary>
		public AcquisitionState AcquisitionState {
			get {
				return acquisitionState;
			}
		}

		#region Serialization
		
		/// <summary>
		/// Initializes a new instance of this type using a serialization info source.
		/// </summary>
		/// <param name="info">The serialization info from which to initialize.</param>
		/// <param name="context">The serialization context.</param>
        [CLSCompliant(false)]
		protected AcquisitionStateChangedEventArgs(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// The int is cast back without checking, so a value that matches no AcquisitionState
			// still loads.
			acquisitionState = (AcquisitionState)info.GetInt32("acquisitionState");
		}

		/// <summary>
		/// Initializes a new instance of this type using the standard serialization info.
		/// </summary>
		/// <param name="info">The serialization info from which to initialize.</param>
		/// <param name="context">The serialization context.</param>
		protected AcquisitionStateChangedEventArgs(SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : this(new SerializationInfoWrapper(info), context) {
		}

		/// <summary>
		/// Sets the object data with the name / value pairs needed to reconstruct
		/// given parameters.
		/// </summary>
		/// <remarks>
		/// Handles ISerializable semantics.
		/// </remarks>
		/// <param name="info">Descriptor that stores the serialized data.</param>
		/// <param name="context">Memory allocation context.</param>
        [CLSCompliant(false)]
		virtual public void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// The key and the int form must match the deserializing constructor.
			info.AddValue("acquisitionState", (int)acquisitionState);
		}

		/// <summary>
		/// Sets the object data using the standard serialization info.
		/// </summary>
		/// <param name="info">Descriptor that stores the serialized data.</param>
		/// <param name="context">Memory allocation context.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		virtual public void GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// This routes through the wrapper so that both serialization paths share one format.
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion
	}
}
