using System;
using System.Runtime.Serialization;
using Ralsanex.Platform.Definitions.Serialization;
namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Contains information about options/option bits that can be availalble
    /// or licensed on a piece of equipment.
    /// </summary>
    [Serializable]
    public sealed class Option : ICloneable, ISerializableInfo
    {
        #region Public constructors
        /// <summary>
        /// Creates a new instance of the <see cref="Option"/> class.
        /// </summary>
        /// <param name="identifier"> Internal identifier used to reference the option.</param>
        /// <param name="name"> Human readable name of the option.</param>
        /// <param name="description"> Human readable description of the option.</param>
        /// <param name="index"> Option index.</param>
        /// <param name="visible"> Option visibility.</param>
        public Option(string identifier, MultilingualString name, MultilingualString description, int index, bool visible)
        {
            // The name and description objects are stored as given, not cloned, so the caller and
            // this option share them.
            this.Identifier = identifier;
            this.Name = name;
            this.Description = description;
            this.Index = index;
            this.Visible = visible;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Option"/> class.
        /// </summary>
        /// <param name="identifier"> Internal identifier used to reference the option.</param>
        /// <param name="name"> Human readable name of the option.</param>
        /// <param name="description"> Human readable description of the option.</param>
        /// <param name="index"> Option index.</param>
        public Option(string identifier, MultilingualString name, MultilingualString description, int index)
        {
            this.Identifier = identifier;
            this.Name = name;
            this.Description = description;
            this.Index = index;
            // This overload makes the option visible.
            this.Visible = true;
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Creates a new <see cref="Option"/> with values from <paramref name="info"/>.
        /// </summary>
        /// <param name="info"> Contains the data to initialize from.</param>
        /// <param name="context"> Serialization context information.</param>
        [CLSCompliant(false)]
        public Option(ISerializationInfo info, StreamingContext context)
        {
            // Description is read first. If any read throws SerializationException, the properties
            // after it keep their defaults, for example Visible stays false.
            try
            {
                this.Description = (MultilingualString)info.GetValue(Option.DescriptionField, typeof(MultilingualString));
                this.Name = (MultilingualString)info.GetValue(Option.NameField, typeof(MultilingualString));
                this.Identifier = info.GetString(Option.IdentifierField);
                this.Index = info.GetInt32(Option.IndexField);
                this.Visible = info.GetBoolean(Option.VisibleField);
            }
            catch (SerializationException)
            {
            }
        }
        
        /// <summary>
        /// Creates a new instance of the <see cref="Option"/> class.
        /// </summary>
        /// <param name="opt"> Object to copy.</param>
        private Option(Option opt)
        {
            // Description and name are cloned, so a clone never shares them with its source.
            this.Description = (opt.Description == null) ? null : (MultilingualString)opt.Description.Clone();
            this.Identifier = opt.Identifier;
            this.Index = opt.Index;
            this.Name = (opt.Name == null) ? null : (MultilingualString)opt.Name.Clone();
            this.Visible = opt.Visible;
        }

        /// <summary>
        /// Serializes the data fields of this class.
        /// </summary>
        /// <param name="info"> Holds the serialized object data.</param>
        /// <param name="context"> Serialization context information.</param>
        [CLSCompliant(false)]
        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(Option.DescriptionField, this.Description);
            info.AddValue(Option.NameField, this.Name);
            info.AddValue(Option.IdentifierField, this.Identifier);
            info.AddValue(Option.IndexField, this.Index);
            info.AddValue(Option.VisibleField, this.Visible);
        }
        #endregion

        #region Public members
        /// <summary>
        /// Determines if <paramref name="obj"/> and the current object are equal.
        /// </summary>
        /// <param name="obj"> Object to be compared.</param>
        /// <returns> True if the fields of the objects are equal, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            Option t = (Option)obj;
            // The null-mismatch checks come first, so the later Equals calls never receive null.
            if ((Description != null && t.Description == null) ||
                 Description == null && t.Description != null)
            {
                return false;
            }

            if ((Name != null && t.Name == null) ||
                Name == null && t.Name != null)
            {
                return false;
            }

            if (Description != null &&
                !Description.Equals(t.Description))
            {
                return false;
            }

            // Identifier must be non-null on this instance.
            if (!Identifier.Equals(t.Identifier))
            {
                return false;
            }

            if (Name != null &&
                !Name.Equals(t.Name))
            {
                return false;
            }

            if (!Index.Equals(t.Index))
            {
                return false;
            }

            if (!Visible.Equals(t.Visible))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a hashcode for object.
        /// </summary>
        /// <returns> Hashcode of the object.</returns>
        public override int GetHashCode()
        {
            // XOR of all fields; a null description or name contributes 0. Identifier must be
            // non-null.
            return 0 ^ (Description == null ? 0 : Description.GetHashCode()) ^ 
                Identifier.GetHashCode() ^ (Name == null ? 0 : Name.GetHashCode()) ^ Index.GetHashCode() ^ Visible.GetHashCode();
        }

        /// <summary>
        /// Aggregate clone of this object.
        /// </summary>
        /// <returns> An <see cref="object"/> that implements <see cref="ICloneable"/>.</returns>
        public object Clone()
        {
            return new Option(this);
        }
        #endregion Public members

        #region Public properties
        /// <summary>
        /// Human readable description of the option.
        /// </summary>
        public MultilingualString Description { get; private set; }

        /// <summary>
        /// Human readable name of the option.
        /// </summary>
        public MultilingualString Name { get; private set; }

        /// <summary>
        /// Internal reference to the option.
        /// </summary>
        public string Identifier { get; private set; }

        /// <summary>
        /// Option index.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Option visibility.
        /// </summary>
        public bool Visible { get; private set; }
        #endregion

        #region Private members
        private const string DescriptionField = "Description";
        private const string NameField = "Name";
        private const string IdentifierField = "Identifier";
        /// <summary>
        /// The stored key is "OptionIndex", not "Index". Data saved earlier depends on this exact
        /// string.
        /// </summary>
        private const string IndexField = "OptionIndex";
        private const string VisibleField = "Visible";
        #endregion
    }
}
