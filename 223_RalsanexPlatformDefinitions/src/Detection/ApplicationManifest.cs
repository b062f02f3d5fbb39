/*
 * Holds the description of an application (identifier, arguments, localized name, executable path,
 * single-instance flag, opaque data bytes and web URL) and gives it value semantics. An instance
 * can be built empty and filled through the setters, copied through the copy constructor that
 * Clone uses, or rebuilt from an ISerializationInfo holding the keys that GetObjectData writes.
 * Equals and GetHashCode both draw on all seven properties. The key constants are shared by the
 * writer and the reader, so a key changed on one side must also change on the other.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Ralsanex.Platform.Definitions.Serialization;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Defines the manifest for applications.
    /// </summary>
    [Serializable]
    public sealed class ApplicationManifest : ICloneable, ISerializableInfo
    {
        /// <summary>
        /// Keys under which GetObjectData writes each property and the serialization constructor
        /// reads it back; the stored key is the string value, not the constant's name.
        /// </summary>
        const string ApplicationIdentifierField = "ApplicationIdentifier";
        const string ArgumentsField = "Arguments";
        const string NameField = "Name";
        const string ExecutableFullPathField = "ExecutableFullPathField";
        const string RunSingleInstanceByProductField = "RunSingleInstanceByProduct";
        const string ApplicationDataField = "ApplicationData";
        const string WebAppUrlField = "WebAppUrl";


        /// <summary>
        /// Leaves ApplicationIdentifier as Guid.Empty, the flag false and every reference property
        /// null until the setters fill them.
        /// </summary>
        public ApplicationManifest()
        {
        }

        public ApplicationManifest(ApplicationManifest applicationManifest)
        {
            // Rebuilds the Guid from its 16 bytes, which gives an equal value; the strings are
            // assigned directly because strings are immutable.
            this.ApplicationIdentifier = new Guid(applicationManifest.ApplicationIdentifier.ToByteArray());
            this.Arguments = applicationManifest.Arguments;
            this.ExecutableFullPath = applicationManifest.ExecutableFullPath;
            // Name is cloned and ApplicationData is copied, so the copy can be changed without
            // touching the source, and a null source stays null; because the array holds bytes,
            // its Clone gives a fully independent copy.
            this.Name = applicationManifest.Name == null
                    ? null
                    : (MultilingualString)applicationManifest.Name.Clone();
            this.RunSingleInstanceByProduct = applicationManifest.RunSingleInstanceByProduct;
            this.ApplicationData = applicationManifest.ApplicationData == null
                    ? null
                    : (byte[])applicationManifest.ApplicationData.Clone();
            this.WebAppUrl = applicationManifest.WebAppUrl;
        }

        /// <summary>
        /// Public deserialization constructor that matches GetObjectData. The identifier arrives in
        /// the string form written by Guid.ToString and is parsed back by the Guid string
        /// constructor.
        /// </summary>
        [CLSCompliant(false)]
        public ApplicationManifest(ISerializationInfo info, StreamingContext context)
        {
            // Reads run in the order they were written. If one throws SerializationException, the
            // exception is swallowed: properties already read keep their values and the rest stay
            // at their defaults. For example, a missing Name key leaves ExecutableFullPath, the
            // flag, ApplicationData and WebAppUrl unset.
            try
            {
                this.ApplicationIdentifier = new Guid(info.GetString(ApplicationIdentifierField));
                this.Arguments = info.GetString(ArgumentsField);
                this.Name = (MultilingualString)info.GetValue(NameField, typeof(MultilingualString));
                this.ExecutableFullPath = info.GetString(ExecutableFullPathField);
                this.RunSingleInstanceByProduct = info.GetBoolean(RunSingleInstanceByProductField);
                this.ApplicationData = (byte[])info.GetValue(ApplicationDataField, typeof(byte[]));
                this.WebAppUrl = info.GetString(WebAppUrlField);
            }
            catch (SerializationException)
            {
            }
        }


        /// <summary>
        /// Indicates whether two objects are of the same value.
        /// </summary>
        /// <param name="obj">The object to compare to this object.</param>
        /// <returns>True if the objects are equal; False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Requires the exact runtime type, so a manifest never equals an object of another
            // type; null is rejected first.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            ApplicationManifest applicationManifest = (ApplicationManifest)obj;

            // Check for nulls
            if (this.Name == null && applicationManifest.Name != null ||
                this.Name != null && applicationManifest.Name == null)
            {
                return false;
            }

            if (!ApplicationIdentifier.Equals(applicationManifest.ApplicationIdentifier))
            {
                return false;
            }

            // String == compares by value, so two null Arguments are equal, but null never equals
            // an empty string; the same holds for ExecutableFullPath and WebAppUrl.
            if (Arguments != applicationManifest.Arguments)
            {
                return false;
            }

            // The earlier null-pattern check means that when this Name is non-null the other is
            // too, so two null Names count as equal here.
            if (this.Name != null && !this.Name.Equals(applicationManifest.Name))
            {
                return false;
            }

            if (ExecutableFullPath != applicationManifest.ExecutableFullPath)
            {
                return false;
            }

            if (RunSingleInstanceByProduct != applicationManifest.RunSingleInstanceByProduct)
            {
                return false;
            }

            // A null ApplicationData equals only another null ApplicationData.
            if ((ApplicationData == null) != (applicationManifest.ApplicationData == null) ||
                ApplicationData != null && !this.ApplicationData.SequenceEqual(applicationManifest.ApplicationData))
            {
                return false;
            }

            if (WebAppUrl != applicationManifest.WebAppUrl)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Starts at 0 and XORs in each property's hash, using 0 for a null reference.
            int hash = 0;

            hash ^= ApplicationIdentifier.GetHashCode();
            hash ^= Arguments == null ? 0 : Arguments.GetHashCode();
            hash ^= Name == null ? 0 : Name.GetHashCode();
            hash ^= ExecutableFullPath == null ? 0 : ExecutableFullPath.GetHashCode();
            hash ^= RunSingleInstanceByProduct.GetHashCode();
            
            // A byte's hash is its value, so the array adds the XOR of its bytes. For example {3,
            // 5} gives 3 ^ 5 = 6, the same as {5, 3}, and a repeated pair of bytes cancels out.
            // Arrays that SequenceEqual accepts as equal still hash the same.
            if (ApplicationData != null)
            {
                foreach (var data in this.ApplicationData)
                {
                    hash ^= data.GetHashCode();
                }
            }
            if (WebAppUrl != null)
            {
                hash ^= WebAppUrl.GetHashCode();
            }

            return hash;
        }

        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // The Guid is stored as a string so the deserialization constructor can parse it back;
            // Name and ApplicationData are passed as objects, null included.
            info.AddValue(ApplicationIdentifierField, this.ApplicationIdentifier.ToString());
            info.AddValue(ArgumentsField, this.Arguments);
            info.AddValue(NameField, this.Name);
            info.AddValue(ExecutableFullPathField, this.ExecutableFullPath);
            info.AddValue(RunSingleInstanceByProductField, this.RunSingleInstanceByProduct);
            info.AddValue(ApplicationDataField, this.ApplicationData);
            info.AddValue(WebAppUrlField, this.WebAppUrl);
        }

        /// <summary>
        /// Copy the contents of an application into a new <see cref="ApplicationManifest"/>.
        /// </summary>
        /// <returns>The new <see cref="ApplicationManifest"/></returns>
        public object Clone()
        {
            // Goes through the copy constructor, so the clone gets its own Name clone and its own
            // byte array.
            return new ApplicationManifest(this);
        }


        public Guid ApplicationIdentifier
        {
            get;
            set;
        }

        public string Arguments
        {
            get;
            set;
        }

        public MultilingualString Name
        {
            get;
            set;
        }

        public string ExecutableFullPath
        {
            get;
            set;
        }

        public bool RunSingleInstanceByProduct
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets custom application data that comes with this application.
        /// </summary>
        public byte[] ApplicationData
        {
            get;
            set;
        }

        public string WebAppUrl
        {
            get;
            set;
        }
    }
}
