using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;

// ReSharper disable RedundantStringFormatCall
// ReSharper disable RedundantUsingDirective
// ReSharper disable ExceptionNotThrown
// ReSharper disable NotResolvedInText

namespace Ralsanex.Kernos.Optical
{
	/// <summary>The LocationInformation class holds the location name of a measured cable's end.
	/// It is a nested class that can be aggregated in the Measurement class.
	///
	/// See Also: Measurement class.
	/// </summary>
	[Serializable()]
	[ComVisible(true)]
	[Guid("55E374D9-9797-4DFB-920D-B312F18CEC49")]
	[DataContract]
	public class LocationInformation
		: ICloneable, ISerializable, ISerializableInfo
	{
		// holds the network type.
		private NetworkElementType networkElementType;
		// holds the connection in the network. 
		private ConnectionPoint connectionPoint;

		// holds a free text field for the user.
		private string description = String.Empty;
		// holds a comment for the location.
		private string comment = String.Empty;

		#region Constructors

		/// <summary>The LocationInformation constructor.</summary>
		public LocationInformation()
		{
		}

		// The special constructor is used to deserialize values.
		[CLSCompliant(false)]
		protected
			LocationInformation(ISerializationInfo info, StreamingContext context)
		{
			// Throws on null before anything is read.
			if (info == null)
				throw new ArgumentNullException("info");

			// The first missing key ends the reads. The fields after it keep their default values,
			// or null for the strings, which OnDeserialized then sets to empty.
			try
			{
				// The stored int is cast without checking that it is a defined NetworkElementType
				// value.
				networkElementType = (NetworkElementType)info.GetInt32("networkElementType");
				connectionPoint = (ConnectionPoint)info.GetInt32("connectionPoint");
				description = info.GetString("description");
				comment = info.GetString("comment");
			}
			//if a value was not found, ignore that error because we are runder the assumption that the
			//written file is newer than the file we read (the file was written with a more recent program).
			//We keep the default value of that information.
			catch (SerializationException)
			{ }
		}

		// The special constructor is used to deserialize values.
		private LocationInformation(SerializationInfo info,
									StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{
		}
		#endregion Constructors

		#region ISerializable implementation
		/// <summary>The GetObjectData method fills a SerializationInfo with this object's serializable
		///          information.
		/// </summary>
		/// <param name="info">The object holding the serialized data associated with this
		///          exception.</param>
		/// <param name="context">The contextual information about the source or destination.
		///          Same as StreamingContext in .NET Framework.</param>
		/// <exception
		///   cref="T:System.ArgumentNullException">The info parameter is null.</exception>
		/// <exception
		///   cref="T:System.Security.SecurityException">The caller does not have the required
		///          permission.</exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info,
										  StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Enums are stored as int so that the deserializing constructor can read them back
			// with GetInt32.
			info.AddValue("networkElementType", (int)networkElementType);
			info.AddValue("connectionPoint", (int)connectionPoint);
			info.AddValue("description", description);
			info.AddValue("comment", comment);
		}

		/// <summary>The GetObjectData method fills a SerializationInfo with this object's serializable
		///          information.
		/// </summary>
		/// <param name="info">The object holding the serialized data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info,
										  StreamingContext context)
		{
			// Routes the framework's info through the wrapper so only one method has to keep the
			// list of keys.
			GetObjectData(new SerializationInfoWrapper(info), context);
		}

		/// <summary>The OnDeserialized method is called after this class is deserialized. You
		///          can use this method to repair all references that are null (for example
		///          strings)
		/// </summary>
		/// <param name="context">The contextual information about the source or
		///          destination. Same as StreamingContext in .NET Framework.</param>
		[OnDeserialized()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context)
		{
			// Field initializers are skipped during deserialization, so null strings are replaced
			// here to keep the non-null rule.
			if (description == null)
			{
				description = String.Empty;
			}
			if (comment == null)
			{
				comment = String.Empty;
			}
		}
		#endregion ISerializable implementation

		#region ICloneable Members

		/// <summary>The Clone method gets a deep copy of this instance of the object
		///          LocationInformation.
		/// </summary>
		/// <returns>Returns a deep copy of this class.</returns>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual object Clone()
		{
			// A memberwise copy is enough: the enums are values and the strings cannot be changed.
			LocationInformation result = (LocationInformation)(MemberwiseClone());
			result.CloneReferenceMembers();
			return result;
		}

		/// <summary>The CloneReferenceMembers method clones all references to this class.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}
		#endregion ICloneable members

		/// <summary>Gets or sets the network format of the location (CATV, Telecom, ...).</summary>
        [DataMember(IsRequired = false)]
        public NetworkElementType NetworkElementType
		{
			get
			{
				return networkElementType;
			}
			set
			{
				networkElementType = value;
			}
		}

        /// <summary>Gets or sets if this operator location is the HeadEnd, EndOfLine or
        ///          unkown.</summary>
        [DataMember(IsRequired = false)]
        public ConnectionPoint ConnectionPoint
		{
			get
			{
				return connectionPoint;
			}
			set
			{
				connectionPoint = value;
			}
		}

		/// <summary>Gets or sets the user defined name of the location (for example "Paris",
		///          "123"...).</summary>
		[DataMember(IsRequired = false)]
		public string Description
		{
			get { return description; }
			set { if (String.IsNullOrEmpty(value)) { description = String.Empty; } else { description = value; } }
		}

		/// <summary>Gets or sets a comment for the operator location.</summary>
		[DataMember(IsRequired = false)]
		public string Comment
		{
			get { return comment; }
			set { if (String.IsNullOrEmpty(value)) { comment = String.Empty; } else { comment = value; } }
		}
	}
}
