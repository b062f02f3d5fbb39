using System;
using System.Drawing;
using System.Globalization;

#region Serialization using

using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

#endregion

namespace Ralsanex.Kernos.Platform.Detection
{
	/// <summary>
	/// Contains the information needed to detect a product.
	/// </summary>
	[Serializable]
	public class ProductManifest : ICloneable, ISerializableInfo
	{
		#region Private, Internal, Protected Members

        /// <summary>
        /// The name starts empty and the setter rejects null, so it is never null after
        /// construction or assignment.
        /// </summary>
        string name = string.Empty;
        System.Drawing.Icon icon;
        /// <summary>
        /// Created eagerly so Applications is non-null on new instances; deserialization replaces
        /// it with the stored value.
        /// </summary>
        ApplicationManifestCollection applications = new ApplicationManifestCollection();
        ModuleManifest moduleManifest;

		#endregion

        #region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ProductManifest"/> class.
		/// </summary>
		public ProductManifest()
		{
		}

		#endregion

        #region Serialization Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductManifest"/> class.
        /// This serialization constructor is called during the deserialization process to
        /// convert the binary data stream back into an instantiation of this class.  It is
        /// here we first have an opportunity to use the SerializationInfo class that contains
        /// our data.
        /// </summary>
        /// <param name="info">The serialization info. This class is a collection of serialized
        /// data keyed by a name tag, similar to a HashTable.</param>
        /// <param name="context">The context. This work identify the state of the caller.  For
        /// example, serialization requires one behavior internally to Kernos and another when
        /// called through remoting.  For now we're using XML serialization so remoting is not
        /// player here.</param>
        [CLSCompliant(false)]
        protected ProductManifest(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            try
            {
                // The icon is stored as raw bytes because Icon is not serialized directly; a
                // missing entry leaves the icon null.
                byte[] bytes = (byte[])info.GetValue("icon", typeof(byte[]));
                if (bytes != null)
                {
                    // The stream is disposed right after Icon is built, so the icon must hold its
                    // own copy of the image data.
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes, true))
                    {
                        this.icon = new System.Drawing.Icon(stream);
                    }
                }
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // Exception here should not be a problem,
                //  the Icon element is optional (thus probably non existant)
            }

            // Applications, module manifest and name are required; a missing key throws and aborts
            // deserialization.
            this.applications = (ApplicationManifestCollection)info.GetValue("applications", typeof(ApplicationManifestCollection));
            this.moduleManifest = (ModuleManifest)info.GetValue("moduleManifest", typeof(ModuleManifest));
            this.name = info.GetString("name");
        }

        /// <summary>
        /// We must override this method of the ISerializable interface because it is
        /// the one responsible for filling the SerializationInfo object at serialization time.  It
        /// is called indirectly through the XmlSerializer class when we use it to serialize this
        /// class into an XML stream.  We could elect to override only its behavior for
        /// serialization for through remoting.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
            // A null icon is stored as a null value, which the constructor reads back as no icon.
            byte[] iconBytes = null;
            if (this.icon != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    // Icon.Save writes the icon in its file format so the constructor can rebuild
                    // it from the same bytes.
                    this.icon.Save(stream);
                    iconBytes = stream.ToArray();
                }
            }
            info.AddValue("icon", iconBytes);
            info.AddValue("applications", this.applications);
            info.AddValue("moduleManifest", this.moduleManifest);
            info.AddValue("name", this.name);
        }

        #endregion

        #region Implementation of ICloneable

        /// <summary>
        /// Creates a deep copy of the product manifest.
        /// </summary>
        /// <returns>A copy of the product manifest.</returns>
        public virtual object Clone()
        {
            // The shallow copy shares the icon, applications and module manifest until
            // CloneReferenceMembers replaces them.
            ProductManifest clone = (ProductManifest)this.MemberwiseClone();

            clone.CloneReferenceMembers();

            return clone;

        }

        /// <summary>
        /// Descendant should override to implement deep cloning of the object.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // Each reference member is replaced by its own clone so changes to the copy never
            // reach the original; null members stay null.
            ICloneable clonableObject = this.icon;
            if (clonableObject != null)
            {
                this.icon = (Icon)clonableObject.Clone();
            }
            clonableObject = this.applications;
            if (clonableObject != null)
            {
                this.applications = (ApplicationManifestCollection)clonableObject.Clone();
            }
            clonableObject = this.moduleManifest;
            if (clonableObject != null)
            {
                this.moduleManifest = (ModuleManifest)clonableObject.Clone();
            }
       }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</returns>
        public override string ToString()
        {
            if (this.moduleManifest != null)
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "Name : {0}, {1}", this.name, this.moduleManifest.ToString());
            }
            else
            {
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "Name : {0}", this.name);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the product icon. The icon information is 16x16, probably without ever doing it
        /// on CE.
        /// </summary>
        /// <value>The product icon.</value>
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Icon Icon
        {
            get { return this.icon; }
            set { this.icon = value; }
        }

        /// <summary>
        /// Gets the applications.
        /// </summary>
        /// <value>The applications.</value>
        public ApplicationManifestCollection Applications
        {
            // Read-only so the collection instance cannot be swapped, though its content can still
            // be changed.
            get { return this.applications; }
        }

        /// <summary>
        /// Gets or sets the module manifest.
        /// </summary>
        /// <value>The module manifest.</value>
        public ModuleManifest ModuleManifest
        {
            get { return this.moduleManifest; }
            set { this.moduleManifest = value; }
        }

        /// <summary>
        /// Gets or sets the product name.
        /// </summary>
        /// <value>The product name.</value>
        public string Name
        {
            get { return this.name; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.name = value;
            }
        }

        #endregion
	}
}
