using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Platform.Detection {

    /// <summary>
    /// Represents a collection of application manifest.
    /// </summary>
    [Serializable]
    public class ApplicationManifestCollection : Collection<ApplicationManifest>, ICloneable, ISerializableInfo, IDeserializationCallback, ISerializable {

        #region Constructors

        /// <summary>
        /// Constructs a ApplicationManifestCollection instance.
        /// </summary>
        public ApplicationManifestCollection() {
        }

        /// <summary>
        /// Constructs a ApplicationManifestCollection instance with
        /// serialized data.
        /// </summary>
        /// <param name="info">The serialized object data.</param>
        /// <param name="context">The source of the serialized stream.</param>
        /// <exception cref="SerializationException">Invalid serialization.</exception>
        [CLSCompliant(false)]
        protected ApplicationManifestCollection(ISerializationInfo info, StreamingContext context) {
            // Items are only buffered here. The base collection is filled in OnDeserialization,
            // after the array's elements are fully built.
            loadedItems = (ApplicationManifest[])info.GetValue("items", typeof(ApplicationManifest[]));
        }

        #endregion

        #region Deserialization

        void IDeserializationCallback.OnDeserialization(object sender) {

            // This throws if the items entry was absent, because loadedItems is then null.
            foreach (ApplicationManifest item in loadedItems) {
                Add(item);
            }

            // The buffer is cleared so it is not kept alive and is not added again.
            loadedItems = null;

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

            // A copied array is stored rather than the live list, and the constructor expects that
            // array type.
            ApplicationManifest[] buffer = new ApplicationManifest[Count];
            CopyTo(buffer, 0);
            info.AddValue("items", buffer);

        }

        #endregion
        #region Methods

        /// <summary>
        /// Clones this collection and its members.
        /// </summary>
        /// <remarks>The method does not clone any objects that cannot be cast to
        /// a Clonable interface.</remarks>
        public virtual object Clone() {
            ApplicationManifestCollection newInstance = new ApplicationManifestCollection();

            foreach (ApplicationManifest item in this.Items) {

                // ApplicationManifest implements ICloneable, so every item is deep-copied and the
                // else branch runs only for a null entry.
                ICloneable cloneable = item as ICloneable;

                if (cloneable != null) {
                    newInstance.Add((ApplicationManifest)cloneable.Clone());
                } else {
                    newInstance.Add(item);
                }
            }

            return newInstance;
        }

        #endregion
        #region Variables

        private ApplicationManifest[] loadedItems;

        #endregion
        #region SerializationCompatibilitySupport

        /// <summary>
        /// Constructs a ApplicationManifestCollection object with a
        /// deserialized object.
        /// </summary>
        /// <param name="info">The serialized object data.</param>
        /// <param name="context">The source of the serialized stream.</param>
        /// <exception cref="SerializationException">Invalid serialization.</exception>
        protected ApplicationManifestCollection(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context) { }

        /// <summary>
        /// Populates the object with serialization data.
        /// </summary>
        /// <param name="info">The serialized object data.</param>
        /// <param name="context">The source of the serialized stream.</param>
        /// <exception cref="SerializationException">Invalid serialization.</exception>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion

    }
}
