using System;
using System.Globalization;
using System.Xml.Serialization;

#region Serialization using

using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

#endregion

namespace Ralsanex.Kernos.Platform.Detection
{
	/// <summary>
	/// Contains the information needed to identify a unit.
	/// </summary>
	[Serializable]
	public class UnitManifest : System.ICloneable, ISerializableInfo
	{
		#region Private, Internal, Protected Members

        /// <summary>
        /// Strings start empty and their setters reject null, so they are never null outside
        /// deserialization.
        /// </summary>
        int id;
        string modelName = string.Empty;
        string name = string.Empty;
        string serialNumber = string.Empty;
        object address;
        ModuleCasing casing;
        int modelNumber;
        byte hardwareVersion;
        int slotCount;
        DevelopmentPhase developmentPhase;

		#endregion

        #region Constructor

		/// <summary>
		/// Initializes a new UnitManifest instance.
		/// </summary>
		public UnitManifest()
		{
		}

		#endregion

        #region Serialization Methods
        /// <summary>
        /// Initializes a new instance of the <see cref="UnitManifest"/> class.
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
        protected UnitManifest(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Every key is required; data missing any of them throws SerializationException.
            this.id = info.GetInt32("id");
            this.modelName = info.GetString("modelName");
            this.name = info.GetString("name");
            this.serialNumber = info.GetString("serialNumber");
            // The address is stored as object, so its concrete type must be serializable by the
            // same serializer.
            this.address = info.GetValue("address", typeof(object));
            // Enums are stored as ints, so their numeric values must stay stable for saved data to
            // load correctly.
            this.casing = (ModuleCasing)info.GetInt32("casing");
            this.modelNumber = info.GetInt32("modelNumber");
            this.hardwareVersion = info.GetByte("hardwareVersion");
            this.slotCount = info.GetInt32("slotCount");
            this.developmentPhase = (DevelopmentPhase)info.GetInt32("developmentPhase");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Key names and the int form of the enums must match the serialization constructor.
            info.AddValue("id", this.id);
            info.AddValue("modelName", this.modelName);
            info.AddValue("name", this.name);
            info.AddValue("serialNumber", this.serialNumber);
            info.AddValue("address", this.address);
            info.AddValue("casing", (int)this.casing);
            info.AddValue("modelNumber", this.modelNumber);
            info.AddValue("hardwareVersion", this.hardwareVersion);
            info.AddValue("slotCount", this.slotCount);
            info.AddValue("developmentPhase", (int)this.developmentPhase);
        }
        #endregion

        #region Implementation of ICloneable

        /// <summary>
        /// Creates a deep copy of the unit manifest.
        /// </summary>
        /// <returns>A copy of the unit manifest.</returns>
        public virtual object Clone()
        {
            // Value fields are copied by MemberwiseClone; only the address needs extra handling.
            UnitManifest clone = (UnitManifest)this.MemberwiseClone();

            clone.CloneReferenceMembers();

            return clone;

        }

        /// <summary>
        /// Descendant should override to implement deep cloning of the object.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            // A non-cloneable address is left shared between the original and the copy.
            ICloneable address = this.address as ICloneable;
            if (address != null)
            {
                this.address = address.Clone();
            }
        }

        #endregion

        #region Object Overrides

        /// <summary>
        /// Provides a string representation of the UnitManifest instance.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Uses the properties, so a derived class overriding none of them still shows the same
            // fields.
            return string.Format(CultureInfo.CurrentCulture, "{0} Name:{1} {2} S/N:{3}",
               Address, ModelName, Name, SerialNumber);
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
        /// Gets or sets the model name.
        /// </summary>
        /// <value>The model name.</value>
        public string ModelName
        {
            get { return this.modelName; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.modelName = value;
            }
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
        /// Gets or sets the module address.
        /// </summary>
        /// <value>The module address.</value>
        public object Address
        {
            get { return this.address; }
            set { this.address = value; }
        }

        /// <summary>
        /// Gets or sets the module casing.
        /// </summary>
        /// <value>The module casing.</value>
        public ModuleCasing Casing
        {
            get { return this.casing; }
            set { this.casing = value; }
        }

        /// <summary>
        /// Gets or sets the model number.
        /// </summary>
        /// <value>The model number.</value>
        public int ModelNumber
        {
            get { return this.modelNumber; }
            set { this.modelNumber = value; }
        }

        /// <summary>
        /// Gets or sets the hardware version.
        /// </summary>
        /// <value>The hardware version.</value>
        public byte HardwareVersion
        {
            get { return this.hardwareVersion; }
            set { this.hardwareVersion = value; }
        }

        /// <summary>
        /// Gets or sets the number of detachable slots for this unit. For module, this is always 1.
        /// </summary>
        public int SlotCount
        {
            get { return this.slotCount; }
            set { this.slotCount = value; }
        }

        /// <summary>
        /// Gets or sets the development phase.
        /// The module can have this property from its Eeprom section
        /// </summary>
        public DevelopmentPhase DevelopmentPhase
        {
            get { return this.developmentPhase; }
            set { this.developmentPhase = value; }
        }

        #endregion
	}
}
