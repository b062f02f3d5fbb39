/*
 * Holds a product's name, optional icon, module manifest and application list, and carries them
 * through two serialization paths. The standard SerializationInfo constructor and GetObjectData
 * wrap their argument in a SerializationInfoWrapper and delegate to the ISerializationInfo
 * overloads, so the keys icon, applications, moduleManifest and name are read and written in one
 * place. The icon travels as a byte array produced by Icon.Save and rebuilt from a stream. Clone
 * makes a memberwise copy and then replaces each reference member on the copy with its own clone.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Platform.Detection
{
	[Serializable]
	public class ProductManifest : ICloneable, ISerializable, ISerializableInfo
	{
		private Icon icon;
		private ApplicationManifestCollection applications = new ApplicationManifestCollection();
		private ModuleManifest moduleManifest;
		private string name = string.Empty;

		public ProductManifest()
		{
		}

		[CLSCompliant(false)]
		protected ProductManifest(ISerializationInfo info, StreamingContext context)
		{
			try
			{
				// A missing icon entry raises SerializationException, which is swallowed, so data
				// without an icon still loads with icon left null.
				byte[] iconData = (byte[])info.GetValue("icon", typeof(byte[]));

				if (iconData != null)
				{
					using(MemoryStream iconStream = new MemoryStream(iconData, true))
					{
						this.icon = new Icon(iconStream);
					}
				}
			}
			catch (SerializationException)
			{
			}

			this.applications = (ApplicationManifestCollection)info.GetValue("applications", typeof(ApplicationManifestCollection));
			this.moduleManifest = (ModuleManifest)info.GetValue("moduleManifest", typeof(ModuleManifest));
			this.name = info.GetString("name");
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			// Null is stored when there is no icon, which the deserializing constructor checks
			// before building an Icon.
			byte[] iconData = null;

			if (this.icon != null)
			{
				using(MemoryStream iconStream = new MemoryStream())
				{
					this.icon.Save(iconStream);
					iconData = iconStream.ToArray();
				}
			}

			info.AddValue("icon", iconData);
			info.AddValue("applications", this.applications);
			info.AddValue("moduleManifest", this.moduleManifest);
			info.AddValue("name", this.name);
		}

		public virtual object Clone()
		{
			// The memberwise copy still shares the icon, applications and moduleManifest
			// references until CloneReferenceMembers replaces them.
			ProductManifest clone = (ProductManifest)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		protected virtual void CloneReferenceMembers()
		{
			// Runs on the new copy, so reassigning these fields leaves the original's references
			// untouched; name is a string and needs no clone.
			ICloneable cloneMember = this.icon;

			if (cloneMember != null)
			{
				this.icon = (Icon)cloneMember.Clone();
			}

			cloneMember = this.applications;

			if (cloneMember != null)
			{
				this.applications = (ApplicationManifestCollection)cloneMember.Clone();
			}

			cloneMember = this.moduleManifest;

			if (cloneMember != null)
			{
				this.moduleManifest = (ModuleManifest)cloneMember.Clone();
			}
		}

		public override string ToString()
		{
			if (this.moduleManifest != null)
			{
				return string.Format(CultureInfo.CurrentCulture, "Name : {0}, {1}", this.name, this.moduleManifest.ToString());
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, "Name : {0}", this.name);
			}
		}

		/// <summary>
		/// Entry point for the standard formatter; wraps the info so the ISerializationInfo
		/// constructor does the actual reading.
		/// </summary>
		protected ProductManifest(SerializationInfo info, StreamingContext context)
			:
			this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Excluded from XML serialization; only the GetObjectData path carries the icon, as bytes.
		/// </summary>
		[XmlIgnore]
		public Icon Icon
		{
			get
			{
				return this.icon;
			}

			set
			{
				this.icon = value;
			}
		}

		/// <summary>
		/// Read-only reference; callers change the application list in place rather than replacing
		/// it.
		/// </summary>
		public ApplicationManifestCollection Applications
		{
			get
			{
				return this.applications;
			}
		}

		public ModuleManifest ModuleManifest
		{
			get
			{
				return this.moduleManifest;
			}

			set
			{
				this.moduleManifest = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}

			set
			{
				// Null is rejected; the field starts as an empty string and an empty name is
				// accepted.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				this.name = value;
			}
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
