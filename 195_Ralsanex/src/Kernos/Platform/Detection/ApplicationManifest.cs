using System;
using System.Globalization;
using System.Drawing;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Platform.Detection {
    /// <summary>
    /// The ApplicationManifest class is used to define the 
    /// characteristics of an application.
    /// This properties are used to automatically populate the 
    /// application panel & diagnostics features.
    /// </summary>
    [Serializable]
    public class ApplicationManifest : ICloneable, ISerializableInfo, ISerializable {

        #region Constructors

        /// <summary>
        /// Constructs a ApplicationManifest object with a deserialized object.
        /// </summary>
        /// <param name="info">The serialized object data.</param>
        /// <param name="context">The source of the serialized stream.</param>
        /// <exception cref="SerializationException">Invalid serialization.</exception>
        [CLSCompliant(false)]
        protected ApplicationManifest(ISerializationInfo info, StreamingContext context) {

            // All fields after a failing read keep their initializer defaults, because one catch
            // covers every read that follows.
            try {
                arguments = info.GetString("arguments");
                name = info.GetString("name");
                fileName = info.GetString("fileName");
                singleInstance = info.GetBoolean("singleInstance");

                // The icon has its own catch, so a missing icon entry does not stop the two URLs
                // from loading.
                try {
                    byte[] buffer = (byte[])info.GetValue("icon", typeof(byte[]));
                    // Serialization writes null when there is no icon, so a null buffer leaves
                    // icon null.
                    if (buffer != null) {
                        using (MemoryStream stream = new MemoryStream(buffer, true)) {
                            icon = new Icon(stream);
                        }
                    }
                } catch (SerializationException) {
                    // ignored..
                }

                // These reads use GetString directly and skip the property setters, so a stored
                // null stays null instead of becoming an empty string.
                quickReferenceGuideUrl = info.GetString("quickReferenceGuideUrl");
                userGuideUrl = info.GetString("userGuideUrl");

            } catch (SerializationException) {
                // ignored..
            }
        }

        /// <summary>
        /// Constructs an ApplicationManifest object.
        /// </summary>
        public ApplicationManifest() {
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Populates the object with serialization data.
        /// </summary>
        /// <param name="info">The serialized object data.</param>
        /// <param name="context">The source of the serialized stream.</param>
        /// <exception cref="SerializationException">Invalid serialization.</exception>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context) {

            info.AddValue("arguments", arguments);
            info.AddValue("name", name);
            info.AddValue("fileName", fileName);
            info.AddValue("singleInstance", singleInstance);

            // The icon is written as raw icon file bytes, or null, because the Icon object itself
            // is not written.
            byte[] iconBuffer = null;

            if (icon != null) {
                using (MemoryStream stream = new MemoryStream()) {
                    icon.Save(stream);
                    iconBuffer = stream.ToArray();
                }
            }

            // Images are never written because the list is NonSerialized, so a round trip loses
            // them.
            info.AddValue("icon", iconBuffer);
            info.AddValue("quickReferenceGuideUrl", quickReferenceGuideUrl);
            info.AddValue("userGuideUrl", userGuideUrl);

        }

        #endregion
        #region Methods

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public virtual object Clone() {
            // MemberwiseClone shares the icon and images with the original until
            // CloneReferenceMembers replaces them with copies.
            ApplicationManifest result = (ApplicationManifest)this.MemberwiseClone();

            result.CloneReferenceMembers();

            return result;
        }

        /// <summary>
        /// Clones all reference members.
        /// </summary>
        protected virtual void CloneReferenceMembers() {
            if (icon != null) {
                icon = (Icon)icon.Clone();
            }

            // The shared list is kept as the source before the field is replaced, so the
            // original's list is never changed.
            List<Image> source = images;

            // After deserialization, images is null because NonSerialized fields skip their
            // initializers. Cloning a deserialized manifest then throws at source.Count.
            images = new List<Image>(source.Count);

            foreach (Image item in source) {
                images.Add((Image)item.Clone());
            }
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <param name="obj">A System.Object.</param>
        /// <returns>true if obj and this instance are the same type and represent the 
        /// same value; otherwise, false.</returns>
        public override bool Equals(object obj) {
            ApplicationManifest other = obj as ApplicationManifest;
            // Name, icon, images and URLs are not compared. Two manifests differing only in those
            // are equal.
            return !object.ReferenceEquals(other, null) && other.arguments == this.arguments && other.fileName == this.fileName && other.singleInstance == this.singleInstance;
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode() {
            // Hashing fileName alone agrees with Equals, since equal manifests share a fileName.
            // It throws if fileName is null.
            return this.fileName.GetHashCode();
        }

        /// <summary>
        /// A System.String that represents application path information.
        /// </summary>
        public override string ToString() {
            return string.Format(CultureInfo.CurrentCulture, "{0}: {1} {2}", name, fileName, arguments);
        }

        #endregion
        #region Properties

        private string arguments = string.Empty;
        /// <summary>
        /// Gets or sets the arguments.
        /// </summary>
        /// <exception cref="ArgumentNullException">The value is null.</exception>
        public string Arguments {
            get { return arguments; }
            set {
                // Null is rejected so Equals, GetHashCode and ToString can rely on a non-null
                // value. Deserialization writes the field directly and bypasses this check.
                if (value == null) {
                    throw new ArgumentNullException();
                }
                arguments = value;
            }
        }

        private string name = string.Empty;
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <exception cref="ArgumentNullException">The value is null.</exception>
        public string Name {
            get { return name; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                name = value;
            }
        }

        private string fileName = string.Empty;
        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        /// <exception cref="ArgumentNullException">The value is null.</exception>
        public string FileName {
            get { return fileName; }
            set {
                if (value == null) {
                    throw new ArgumentNullException();
                }
                fileName = value;
            }
        }

        private bool singleInstance;
        /// <summary>
        /// Gets or sets whether the application supports single-instance support
        /// or not.
        /// </summary>
        public bool SingleInstance {
            get { return singleInstance; }
            set { singleInstance = value; }
        }

        private Icon icon;
        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        [XmlIgnore]
        public Icon Icon {
            get { return icon; }
            set { icon = value; }
        }

        [NonSerialized]
        private List<Image> images = new List<Image>();
        /// <summary>
        /// Gets the collection of application images.
        /// </summary>
        [XmlIgnore]
        public ICollection<Image> Images {
            get { return images; }
        }

        private string quickReferenceGuideUrl = string.Empty;
        /// <summary>
        /// Gets or sets the quick reference guide URL address.
        /// </summary>
        public string QuickReferenceGuideUrl {
            get { return quickReferenceGuideUrl; }
            set {
                // Null assignments are stored as an empty string.
                if (string.IsNullOrEmpty(value)) {
                    quickReferenceGuideUrl = string.Empty;
                    return;
                }
                quickReferenceGuideUrl = value;
            }
        }

        private string userGuideUrl = string.Empty;
        /// <summary>
        /// Gets or sets the user guide URL address.
        /// </summary>
        public string UserGuideUrl {
            get { return userGuideUrl; }
            set {
                if (string.IsNullOrEmpty(value)) {
                    userGuideUrl = string.Empty;
                    return;
                }
                userGuideUrl = value;
            }
        }

        #endregion
        #region SerializationCompatibilitySupport

        /// <summary>
        /// Constructs a ApplicationManifest object with a deserialized object.
        /// </summary>
        /// <param name="info">The serialized object data.</param>
        /// <param name="context">The source of the serialized stream.</param>
        /// <exception cref="SerializationException">Invalid serialization.</exception>
        protected ApplicationManifest(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context) { }

        /// <summary>
        /// Populates the object with serialization data.
        /// </summary>
        /// <param name="info">The serialized object data.</param>
        /// <param name="context">The source of the serialized stream.</param>
        /// <exception cref="ArgumentNullException">info is null.</exception>
        /// <exception cref="SerializationException">Invalid serialization.</exception>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            // Both serialization paths go through the ISerializationInfo overload, so it is the
            // single place where the field names are defined.
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        #endregion

    }
}
