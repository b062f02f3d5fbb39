using System;

using Ralsanex.Kernos;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Otdr.Instrument {
	/// <summary>
	/// Event arguments for the result of auto settings.
	/// </summary>
	[Serializable]
	public class AutoSettingsEventArgs : EventArgs, ISerializableInfo, ISerializable {
		/// <summary>
		/// These fields are fixed at construction, and each one is serialized under a key with the
		/// same name.
		/// </summary>
		bool aborted;
		double range;
		double pulse;
		TimeSpan time;

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        /// <param name="aborted">Abort flag</param>
        /// <param name="range">New range value</param>
        /// <param name="pulse">New Pulse value</param>
        /// <param name="time">Time until ready</param>
		public AutoSettingsEventArgs(bool aborted, double range, double pulse, TimeSpan time) {
			this.aborted = aborted;
			this.range = range;
			this.pulse = pulse;
			this.time = time;
		}
        /// <summary>
        /// Auto settings aborted flag
        /// </summary>
		public bool Aborted{
			get {
				return aborted;
			}
		}
        /// <summary>
        /// Auto settings range value
        /// </summary>
		[Unit(Unit.m)]
		public double Range {
			get {
				return range;
			}
		}
        /// <summary>
        /// Auto settings pulse value
        /// </summary>
		[Unit(Unit.s)]
		public double Pulse {
			get {
				return pulse;
			}
		}
        /// <summary>
        /// Time until engine is ready
        /// </summary>
		public TimeSpan Time {
			get {
				return time;
			}
		}

		#region Serialization
		
		/// <summary>
		/// Initializes a new instance of this type using a serialization info source.
		/// </summary>
		/// <param name="info">The serialization info from which to initialize.</param>
		/// <param name="context">The serialization context.</param>
        [CLSCompliant(false)]
		protected AutoSettingsEventArgs(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// The keys must match GetObjectData exactly, and a missing key makes deserialization
			// fail.
			aborted = info.GetBoolean("aborted");
			range = info.GetDouble("range");
			pulse = info.GetDouble("pulse");
			// TimeSpan has no typed getter here, so it is read with GetValue and cast.
			time = (TimeSpan)info.GetValue("time", typeof(TimeSpan));

		}

		/// <summary>
		/// Initializes a new instance of this type using the standard serialization info.
		/// </summary>
		/// <param name="info">The serialization info from which to initialize.</param>
		/// <param name="context">The serialization context.</param>
		protected AutoSettingsEventArgs(SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : this(new SerializationInfoWrapper(info), context) {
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
			info.AddValue("aborted", aborted);
			info.AddValue("range", range);
			info.AddValue("pulse", pulse);
			// TimeSpan is stored as an object value so that GetValue can restore it.
			info.AddValue("time", time);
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
