namespace Ralsanex.Otdr.Instrument {
	using System.Runtime.Serialization;

	using Ralsanex.Kernos;

	/// <summary>Provides data for the result of a first connector check by an instrument.</summary>
	[System.Serializable]
	public class FirstConnectorCheckEventArgs : System.EventArgs, ISerializable, ISerializableInfo {
		private bool passed;

		protected FirstConnectorCheckEventArgs(SerializationInfo info, StreamingContext context)
				: this(new SerializationInfoWrapper(info), context)
		{
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}


		/// <summary>Constructs a new instance of the <see cref="FirstConnectorCheckEventArgs"/> class.</summary>
		/// <param name="passed">State of the connector check.</param>
		public FirstConnectorCheckEventArgs(bool passed) {
			this.passed = passed;
		}

		/// <summary>Initializes a new instance of the <see cref="FirstConnectorCheckEventArgs"/> class.</summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The serialization context.</param>
		[System.CLSCompliant(false)]
		protected FirstConnectorCheckEventArgs(ISerializationInfo info, StreamingContext context) {
			// The key is required, so missing data throws; there is no fallback here.
			passed = info.GetBoolean("passed");
		}

		/// <summary>Serializes the object information.</summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The serialization context.</param>
		[System.CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			info.AddValue("passed", passed);
		}

		/// <summary>Gets whether the connector check was successful.</summary>
		public bool Passed {
			get { return passed; }
		}

		/// <summary>Gets whether the connector check failed.</summary>
		public bool Failed {
			// Always the opposite of Passed; there is no third state.
			get { return !passed; }
		}
	}
}
