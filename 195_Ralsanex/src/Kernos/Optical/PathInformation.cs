using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Describes the link path a measurement belongs to. String fields are never null: setters and
	/// OnDeserialized turn null into empty.
	/// </summary>
	[Serializable]
	[ComVisible (true)]
	[Guid ("F9770084-70F5-4B29-B639-82C798E2E089")]
	[DataContract]
	public class PathInformation : ICloneable, ISerializableInfo, ISerializable
	{
		private string id = string.Empty;
		private string name = string.Empty;
		private string comment = string.Empty;
		private LinkOrientation orientation;
		private string systemDescription = string.Empty;

		public PathInformation ()
		{}

		[CLSCompliant (false)]
		protected PathInformation (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}

			// Reads stop at the first missing key, and the fields from there on keep their
			// defaults, so older streams that lack later keys still load.
			try
			{
				this.id = info.GetString ("id");
				this.name = info.GetString ("name");
				this.comment = info.GetString ("comment");
				this.orientation = (LinkOrientation) info.GetInt32 ("orientation");
				this.systemDescription = info.GetString ("systemDescription");
			}
			catch (SerializationException)
			{ }
		}

		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}
			info.AddValue ("id", this.id);
			info.AddValue ("name", this.name);
			info.AddValue ("comment", this.comment);
			info.AddValue ("orientation", (int) this.orientation);
			info.AddValue ("systemDescription", this.systemDescription);
		}

		[OnDeserialized]
		[EditorBrowsable (EditorBrowsableState.Never)]
		internal void OnDeserialized (StreamingContext context)
		{
			// Covers serializers that bypass the constructor and the field initializers and leave
			// strings null.
			if (this.id == null)
			{
				this.id = string.Empty;
			}
			if (this.name == null)
			{
				this.name = string.Empty;
			}
			if (this.comment == null)
			{
				this.comment = string.Empty;
			}
			if (this.systemDescription == null)
			{
				this.systemDescription = string.Empty;
			}
		}

		[return: MarshalAs (UnmanagedType.IDispatch)]
		public virtual object Clone ()
		{
			// Every field is a string or an enum, so the shallow copy already stands alone;
			// CloneReferenceMembers is there for subclasses.
			PathInformation pathInformation = (PathInformation) this.MemberwiseClone ();
			pathInformation.CloneReferenceMembers ();
			return pathInformation;
		}

		protected virtual void CloneReferenceMembers ()
		{
		}

		[DataMemberAttribute (IsRequired = false)]
		public string Id
		{
			get { return this.id; }
			set
			{
				// Null and empty are both stored as empty, so the getter never returns null.
				if (string.IsNullOrEmpty (value))
				{
					this.id = string.Empty;
				}
				else
				{
					this.id = value;
				}
			}
		}

		[DataMemberAttribute (IsRequired = false)]
		public string Name
		{
			get { return this.name; }
			set
			{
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
		
		[DataMemberAttribute (IsRequired = false)]
		public string Comment
		{
			get { return this.comment; }
			set
			{
				if (string.IsNullOrEmpty (value))
				{
					this.comment = string.Empty;
				}
				else
				{
					this.comment = value;
				}
			}
		}

		[DataMemberAttribute (IsRequired = false)]
		public LinkOrientation Orientation
		{
			get { return this.orientation; }
			set { this.orientation = value; }
		}

		[DataMemberAttribute (IsRequired = false)]
		public string SystemDescription
		{
			get { return this.systemDescription; }
			set
			{
				if (string.IsNullOrEmpty (value))
				{
					this.systemDescription = string.Empty;
				}
				else
				{
					this.systemDescription = value;
				}
			}
		}

		#region serialization, deprecated

		private PathInformation (SerializationInfo info, StreamingContext context)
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
