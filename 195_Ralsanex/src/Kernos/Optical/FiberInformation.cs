using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;
using Ralsanex.Umm;

// ReSharper disable RedundantStringFormatCall
// ReSharper disable RedundantUsingDirective
// ReSharper disable ExceptionNotThrown
// ReSharper disable NotResolvedInText

namespace Ralsanex.Kernos.Optical
{
    /// <summary>The FiberInformation class defines additional information of a fiber
    ///          in a measurement.
    /// </summary>
    [Serializable()]
    [ComVisible(true)]
    [Guid("1485FFAF-4756-4308-9071-B1D6C3AF90FA")]
    [DataContract]
    public class FiberInformation
        : ICloneable, ISerializable, ISerializableInfo
        , IFiberInformation
    {
        /// <summary>
        /// Stored as a plain int with the other fields and written to the file as its integer
        /// value, so renumbering FiberCode members changes how existing files are read back.
        /// </summary>
        private FiberCode code;
        /// <summary>
        /// Kept as an int instead of the enum, and LengthMode casts it both ways, so any integer
        /// read from a file is kept as it is.
        /// </summary>
        private int lengthMeasurementMode;
        /// <summary>
        /// The owning Measure is never written to the file, so after deserialization this is null
        /// until something assigns the Measure property again.
        /// </summary>
        [NonSerialized()]
        private Measure measure;
        private LocationsDirection locationsDirection;

        /// <summary>
        /// Strings start empty instead of null and every setter turns null into empty, so readers
        /// can rely on a non-null value.
        /// </summary>
        private string color = String.Empty;
        private string id = String.Empty;
        private string locationA = String.Empty;
        private string locationB = String.Empty;
        private string ribbon = String.Empty;
        private string type = String.Empty;
        private string comment = String.Empty;
        /// <summary>
        /// NaN means no length is known, and it stays NaN when a file holds no length.
        /// </summary>
        private double length = Double.NaN;

        public FiberInformation()
        {
        }

        // The special constructor is used to deserialize values.
        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.Serialization.SerializationInfo.GetValue(System.String,System.Type)")]
        [CLSCompliant(false)]
        protected FiberInformation(ISerializationInfo info, StreamingContext context)
        {
            // Throws on null to fail early, before any field is read.
            if (info == null)
                throw new ArgumentNullException("info");

            // All reads share one try block, so the first missing key stops the rest: later fields
            // keep their initializer or default values, while earlier ones keep what was read.
            try
            {
                //read all properties.
                color = info.GetString("color");
                // Casting the stored int does not check that it names a defined FiberCode value.
                code = (FiberCode)info.GetInt32("code");
                id = info.GetString("id");
                locationA = info.GetString("locationA");
                locationB = info.GetString("locationB");
                ribbon = info.GetString("ribbon");
                type = info.GetString("type");
                comment = info.GetString("comment");
                length = info.GetDouble("length");
                lengthMeasurementMode = info.GetInt32("lengthMeasurementMode");
                // Read last, so a file without this key still loads every other fiber field.
                locationsDirection = (LocationsDirection) (info.GetInt32("locationsDirection"));
            }
            //if a value was not found, ignore that error because we are runder the assumption that the
            //written file is newer than the file we read (the file was written with a more recent program).
            //We keep the default value of that information.
            catch (SerializationException)
            { }
        }

        #region ISerializable implementation

        /// <summary>The GetObjectData function gets the object data of this class that is
        ///          used for serialization.
        /// </summary>
        /// <param name="info">The SerializationInfo object info.</param>
        /// <param name="context">The StreamingContext context.</param>
        /// <exception cref="T:System.ArgumentNullException">info is null.</exception>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission.</exception>
        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info,
                                          StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // The key names here must match the ones read in the deserializing constructor
            // exactly, or those values are lost on load.
            info.AddValue("color", color);
            // Enums are written as int so the file does not depend on the enum type's name.
            info.AddValue("code", (int) code);
            info.AddValue("id", id);
            info.AddValue("locationA", locationA);
            info.AddValue("locationB", locationB);
            info.AddValue("ribbon", ribbon);
            info.AddValue("type", type);
            info.AddValue("comment", comment);
            info.AddValue("length", length);
            info.AddValue("lengthMeasurementMode", lengthMeasurementMode);
            info.AddValue("locationsDirection", (int) locationsDirection);
        }

        /// <summary>The OnDeserializing function is called before this class is deserialized.
        ///          Add the members here that you don't want to have in your file but that are
        ///          needed by you. In case they are not serialized they will keep their default
        ///          value.
        /// </summary>
        /// <param name="context">The StreamingContext context.</param>
        [OnDeserializing()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserializing(StreamingContext context)
        {
            // Field initializers do not run during deserialization, so without this line length
            // would be 0 instead of NaN when the stored value is missing.
            length = Double.NaN;
        }

        /// <summary>The OnDeserialized function is called after this class is deserialized. You
        ///          can use this function to repair all references that are null (for example
        ///          strings)
        /// </summary>
        /// <param name="context">The StreamingContext context.</param>
        [OnDeserialized()]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context)
        {
            // Stored strings can be null, and this puts back the non-null rule that the setters
            // keep.
            if (color == null)
            {
                color = String.Empty;
            }
            if (id == null)
            {
                id = String.Empty;
            }
            if (locationA == null)
            {
                locationA = String.Empty;
            }
            if (locationB == null)
            {
                locationB = String.Empty;
            }
            if (ribbon == null)
            {
                ribbon = String.Empty;
            }
            if (type == null)
            {
                type = String.Empty;
            }
            if (comment == null)
            {
                comment = String.Empty;
            }
        }

        // The special constructor is used to deserialize values.
        private FiberInformation(SerializationInfo info,
                                 StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>The GetObjectData function fills a SerializationInfo with this object's serializable
        ///          information.
        /// </summary>
        /// <param name="info">The SerializationInfo object info.</param>
        /// <param name="context">The StreamingContext context.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info,
                                          StreamingContext context)
        {
            // Routes the framework's SerializationInfo through the wrapper, so both serialization
            // paths write the same keys.
            GetObjectData(new SerializationInfoWrapper(info), context);
        }

        #endregion ISerializable implementation

        #region ICloneable Members

        /// <summary>The Clone function gets a deep copy of this instance of the object
        ///          FiberInformation.
        /// </summary>
        /// <returns>Returns a deep copy of this class.</returns>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual object Clone()
        {
            // MemberwiseClone copies every field, including the Measure reference, so the copy
            // still points to the same owning Measure.
            FiberInformation result = (FiberInformation)(MemberwiseClone());
            // A virtual hook so subclasses can deep-copy their own reference fields. Here it does
            // nothing because strings are immutable.
            result.CloneReferenceMembers();
            return result;
        }

        /// <summary>The CloneReferenceMembers function clones all references to this class.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion ICloneable members

        protected internal Measure Measure
        {
            get { return measure; }
            set { measure = value; }
        }

        /// <summary>Gets or sets the Color of the fiber.</summary>
        public string Color
        {
            get { return color; }
            set { if (String.IsNullOrEmpty(value)) { color = String.Empty; } else { color = value; } }
        }

        /// <summary>Gets or sets the Code of the fiber.</summary>
        public FiberCode Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>Gets or sets the Id of the fiber.</summary>
        [DataMember(IsRequired = false)]
        public string Id
        {
            get { return id; }
            set { if (String.IsNullOrEmpty(value)) { id = String.Empty; } else { id = value; } }
        }

        /// <summary>Gets or sets the LocationA of the fiber.</summary>
        [DataMember(IsRequired = false, Name = "Location")]
        public string LocationA
        {
            get { return locationA; }
            set { if (String.IsNullOrEmpty(value)) { locationA = String.Empty; } else { locationA = value; } }
        }

        /// <summary>Gets or sets the LocationB of the fiber.</summary>
        [DataMember(IsRequired = false)]
        public string LocationB
        {
            get { return locationB; }
            set { if (String.IsNullOrEmpty(value)) { locationB = String.Empty; } else { locationB = value; } }
        }

        /// <summary>Gets or sets the Ribbon of the fiber.</summary>
        public string Ribbon
        {
            get { return ribbon; }
            set { if (String.IsNullOrEmpty(value)) { ribbon = String.Empty; } else { ribbon = value; } }
        }

        /// <summary>Gets or sets the Type of the fiber.</summary>
        [DataMember(IsRequired = false)]
        public string Type
        {
            get { return type; }
            set { if (String.IsNullOrEmpty(value)) { type = String.Empty; } else { type = value; } }
        }

        /// <summary>Gets or sets a comment for the fiber.</summary>
        public string Comment
        {
            get { return comment; }
            set { if (String.IsNullOrEmpty(value)) { comment = String.Empty; } else { comment = value; } }
        }

        /// <summary>Gets or sets the Length of the fiber.</summary>
        /// <see cref="LengthMode"/>
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        /// <summary>Gets or sets the LengthMeasurementMode of the fiber.</summary>
        /// <see cref="Length"/>
        public LengthMeasurementMode LengthMode
        {
            // An unknown stored integer comes back as an undefined LengthMeasurementMode value,
            // not an exception.
            get { return (LengthMeasurementMode) lengthMeasurementMode; }
            set { lengthMeasurementMode = (int) value; }
        }

        /// <summary>
        /// Double dispatch: the visitor chooses its overload from the static type FiberInformation.
        /// </summary>
        void IOpticalElement.Accept(IOpticalVisitor pVisitor)
        {
            pVisitor.Visit(this);
        }

        /// <summary>Gets or sets the LocationsDirection of the fiber.</summary>
        [DataMember(IsRequired = false)]
        public LocationsDirection LocationsDirection
        {
            get { return locationsDirection; }
            set { locationsDirection = value; }
        }

        /// <summary>Counts of the elements on the fiber that the OLTS certification (143) adds to its loss budget.</summary>
        public int NumberOfConnectors { get; set; }

        public int NumberOfSplices { get; set; }

        public int NumberOfModules { get; set; }

        public int NumberOfHarnesses { get; set; }
    }
}
