using System;
using System.Text;

using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;
using Microsoft.Win32;

namespace Ralsanex.Kernos.Platform.Detection {
    /// <summary>
    /// Contains the information needed to identify a platform.
    /// </summary>
    [Serializable]
    public class PlatformManifest : System.ICloneable, ISerializableInfo
    {
        #region Private, Internal, Protected Members

        private int id;
        /// <summary>
        /// String fields start empty rather than null, matching the property setters which reject
        /// null.
        /// </summary>
        private string modelName = string.Empty;
        private string name = string.Empty;
        private string serialNumber = string.Empty;
        /// <summary>
        /// Stored and serialized as an int, so enum values must keep their numeric meaning across
        /// versions.
        /// </summary>
        private Manufacturer manufacturer;
        private bool optionExpirySupport;

        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformManifest"/> class.
        /// </summary>
        public PlatformManifest()
        {
        }
        

        #endregion

        #region Serialization Members

        /// <summary>
        /// Initializes a new instance of the <see cref="PlatformManifest"/> class.
        /// This serialization constructor is called during the deserialization process to
        /// convert the binary data stream back into an instanciation of this class.  It is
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
        protected PlatformManifest(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // These keys must be present in the stored data; a missing one throws
            // SerializationException and aborts deserialization.
            this.id = info.GetInt32("id");
            this.modelName = info.GetString("modelName");
            this.name = info.GetString("name");
            this.serialNumber = info.GetString("serialNumber");
            // The manufacturer is cast back from an int, so an unknown number yields an enum value
            // with no named member rather than an error.
            this.manufacturer = (Manufacturer)info.GetInt32("manufacturer");
            // The expiry flag is read separately so that data saved without it still loads,
            // leaving the flag false.
            try
            {
                this.optionExpirySupport = info.GetBoolean("optionExpirySupport");
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // Exception here should not be a problem, because this a new information, so old XML don't have it...
            }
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
            // Key names here must match the serialization constructor exactly.
            info.AddValue("id", this.id);
            info.AddValue("modelName", this.modelName);
            info.AddValue("name", this.name);
            info.AddValue("serialNumber", this.serialNumber);
            info.AddValue("manufacturer", (int)this.manufacturer);
            // Always written, so newly saved data carries the flag even though older data may lack
            // it.
            info.AddValue("optionExpirySupport", this.optionExpirySupport);
        }

        #endregion

        #region Clonable interface

        /// <summary>
        /// Creates a deep copy of the object.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone copies value fields and string references; strings are immutable so
            // sharing them is harmless.
            PlatformManifest clone = (PlatformManifest)this.MemberwiseClone();

            // Derived classes hook in here to duplicate their own mutable reference members after
            // the shallow copy.
            clone.CloneReferenceMembers();

            return clone;

        }

        /// <summary>
        /// Descendant should override to implement deep cloning of the object.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</returns>
        public override string ToString()
        {
           // Uses the current culture, so the text is meant for display only.
           return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}: {1} {2}",
                this.name, this.modelName, this.serialNumber);
        }

        #endregion



        #region Properties

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Gets or sets the name of the model.
        /// </summary>
        /// <value>The name of the model.</value>
        public string ModelName
        {
            get { return this.modelName; }
            set
            {
                // Null is rejected so that the field keeps its never-null rule set by the
                // initializer.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.modelName = value;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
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

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNumber
        {
            get { return this.serialNumber; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.serialNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the manufacturer.
        /// </summary>
        /// <value>The manufacturer.</value>
        public Manufacturer Manufacturer
        {
            get { return this.manufacturer; }
            set { this.manufacturer = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [option expiry support].
        /// </summary>
        /// <value><c>true</c> if [option expiry support]; otherwise, <c>false</c>.</value>
        public bool OptionExpirySupport
        {
            get { return this.optionExpirySupport; }
            set { this.optionExpirySupport = value; }
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Gets the name of the MDI.
        /// </summary>
        /// <returns></returns>
        internal static string GetMdiName()
        {
            string mdiName = string.Empty;
            // Reads the machine-wide key; a missing key or missing value both yield an empty
            // string rather than null.
            using (RegistryKey keyRalsanex = Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex"))
            {
                if (keyRalsanex != null)
                {
                    object valueMdiName = keyRalsanex.GetValue("MDI Name");
                    if (valueMdiName != null)
                    {
                        // Any registry value type is accepted and turned into text through
                        // ToString.
                        mdiName = valueMdiName.ToString();
                    }
                }
            }
            return mdiName;
        }


        #endregion
    }
}
