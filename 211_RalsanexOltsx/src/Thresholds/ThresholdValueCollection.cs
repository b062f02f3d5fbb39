using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using System.IO;
using System.Runtime.Serialization;

namespace Ralsanex.Oltsx.Thresholds
{
    /// <summary>
    /// Represents a dynamic data collection of <see cref="ThresholdValue"/> objects.
    /// </summary>
    [Serializable]
    public class ThresholdValueCollection: System.Collections.ObjectModel.Collection<ThresholdValue>,
        System.ICloneable, ISerializableInfo, IDeserializationCallback, IEquatable<ThresholdValueCollection>
    {
        #region members

        /// <summary>
        /// The collection header has a single version. The version byte is followed by an Int16
        /// count and then by each element in the ThresholdValue binary form.
        /// </summary>
        private const byte FieldsStreamVersion = 1;

        /// <summary>
        /// Holds the deserialized array until OnDeserialization moves it into the collection; it is
        /// not serialized itself.
        /// </summary>
        [NonSerialized()]
        private ThresholdValue[] loadedItems;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdValueCollection"/>.
        /// </summary>
        public ThresholdValueCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThresholdValueCollection"/> class
        /// with elements copied from the specified list.
        /// </summary>
        /// <param name="list">List to copy values from.</param>
        public ThresholdValueCollection(IList<ThresholdValue> list)
            : base(list)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <b>ThresholdValueCollection</b> class from the serialized data.
        /// </summary>
        /// <param name="info">Serialized information.</param>
        /// <param name="context">Serialization context.</param>
        [CLSCompliant(false)]
        protected ThresholdValueCollection(ISerializationInfo info, StreamingContext context)
        {
            // Items are only stored here. The collection stays empty until OnDeserialization runs.
            loadedItems = (ThresholdValue[])info.GetValue("items", typeof(ThresholdValue[]));
        }

        #endregion
        
        #region interface IDeserializationCallback

        /// <summary>
        /// Fills the collection by values prior to the 
        /// deserialization operation introduced from
        /// the .NET 2.0 Framework.
        /// </summary>
        /// <param name="sender">Deserialization object sender.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            // The array is cleared after being copied, so a second callback adds nothing and
            // cannot duplicate the items.
            if (loadedItems != null)
            {
                foreach (ThresholdValue value in loadedItems)
                {
                    // Add goes through the Collection<T> insertion path, so overrides of
                    // InsertItem see each restored item.
                    this.Add(value);
                }
                loadedItems = null;
            }
        }

        #endregion

        #region interface ISerializableInfo

        /// <summary>
        /// Gets serialization data of the object.
        /// </summary>
        /// <param name="info">Serialized information.</param>
        /// <param name="context">Serialization context.</param>
        [System.CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // filter out the disabled values
            List<ThresholdValue> enabledValues = new List<ThresholdValue>();
            foreach (ThresholdValue value in Items)
            {
                if (value.IsEnabled)
                {
                    enabledValues.Add(value);
                }
            }

            // Convert the list to an array to serialize it as XmlArray
            // Disabled values are left out of the output only; the live collection is not
            // changed. While IgnoreEnabledStatus is set, nothing is left out.
            ThresholdValue[] values = enabledValues.ToArray();
            info.AddValue("items", values);
        }

        #endregion

        #region binary stream

        /// <summary>
        /// Writes a threshold values collection to the binary stream.
        /// </summary>
        /// <param name="coll">Collection to write; may be <b>null</b>.</param>
        /// <param name="bw">Binary writer.</param>
        internal static void WriteTo(ThresholdValueCollection coll, BinaryWriter bw)
        {
            if (coll != null)
            {
                // A count above 32767 does not fit the Int16 cast. Null elements are written as a
                // single 0 byte each and are read back as null.
                bw.Write(FieldsStreamVersion);
                bw.Write((short)coll.Count);
                foreach (ThresholdValue value in coll)
                {
                    ThresholdValue.WriteTo(value, bw);
                }
            }
            else
            {
                // A null collection is written as a lone 0 byte; CreateFrom returns null for it
                // because it builds a collection only for a version above 0.
                bw.Write((byte)0);
            }
        }

        /// <summary>
        /// Reads a threshold values collection from the binary stream.
        /// </summary>
        /// <param name="br">Binary reader.</param>
        /// <returns>The read collection, or <b>null</b> if none was written.</returns>
        internal static ThresholdValueCollection CreateFrom(BinaryReader br)
        {
            ThresholdValueCollection coll = null;
            using (FsReader reader = new FsReader(br, (byte)1, FieldsStreamVersion))
            {
                if (reader.Version > 0)
                {
                    coll = new ThresholdValueCollection();
                    // A negative count read here makes the loop add nothing, which leaves an empty
                    // collection.
                    int count = br.ReadInt16();
                    for (int i = 0; i < count; i++)
                    {
                        // A null returned for an element written as null is added as is, so null
                        // entries survive the round trip.
                        coll.Add(ThresholdValue.CreateFrom(br));
                    }
                    reader.Align();
                }
            }

            return coll;
        }

        #endregion

        #region methods

        /// <summary>
        /// Creates a copy of the threshold values collection.
        /// </summary>
        /// <returns>Copy of the collection.</returns>
        public virtual object Clone()
        {
            ThresholdValueCollection other = new ThresholdValueCollection();
            // Each element is cloned, so changing a value in the copy does not touch the original.
            // Null slots keep their positions.
            foreach (ThresholdValue value in Items)
            {
                if (value != null)
                {
                    other.Add((ThresholdValue)value.Clone());
                }
                // keep null values as they are
                else
                {
                    other.Add(value);
                }
            }

            return other;
        }

        /// <summary>
        /// Gets a boolean value indicating whether there are threshold values
        /// applicable to a particular fiber and wavelength.
        /// </summary>
        /// <param name="fiberTypes">
        /// A combination of the <see cref="FiberTypes"/> values.
        /// </param>
        /// <param name="wavelengths">
        /// An array of <see cref="Wavelength"/> objects.
        /// </param>
        /// <param name="matchWavelengthIsAny">
        /// The value indicating whether the specified within array wavelengths
        /// must be matched against undefined wavelength (<see cref="Wavelength.IsAny()"/>) values.
        /// </param>
        /// <returns>Boolean value.</returns>
        public bool IsAnyApplicable(
            FiberTypes fiberTypes,
            Wavelength[] wavelengths,
            bool matchWavelengthIsAny)
        {
            // A null wavelength array means nothing is applicable, regardless of the collection's
            // content.
            if (wavelengths != null)
            {
                foreach (ThresholdValue value in this.Items)
                {
                    if (value.IsApplicable(fiberTypes, wavelengths, matchWavelengthIsAny))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Selects the first threshold value from the collection
        /// matching the specified fiber and wavelength criteria.
        /// </summary>
        /// <param name="kind">Fiber parameter type.</param>
        /// <param name="fiberTypes">
        /// Combination of the <see cref="FiberTypes"/> values.
        /// </param>
        /// <returns>
        /// Object of the <see cref="ThresholdValue"/> type if a corresponding
        /// threshold value is present in the collection; otherwise, <b>null</b>.
        /// </returns>
        public ThresholdValue SelectFirst(ValueKind kind, FiberTypes fiberTypes)
        {
            // The first match in list order wins. Undefined and disabled values are skipped, and
            // the wavelength is not checked at all.
            foreach (ThresholdValue value in Items)
            {
                if (
                    value.Kind == kind &&
                    value.IsDefined &&
                    value.IsEnabled &&
                    value.FiberTypes.IsOneSet(fiberTypes)
                    )
                {
                    return value;
                }
            }

            return null;
        }

        /// <summary>
        /// Selects the first threshold value from the collection
        /// matching the specified fiber and wavelength criteria.
        /// </summary>
        /// <param name="kind">Fiber parameter type.</param>
        /// <param name="wavelength">
        /// <see cref="Wavelength"/> at which fiber is measured.
        /// </param>
        /// <param name="fiberTypes">
        /// Combination of the <see cref="FiberTypes"/> values.
        /// </param>
        /// <returns>
        /// Object of the <see cref="ThresholdValue"/> type if a corresponding
        /// threshold value is present in the collection; otherwise, <b>null</b>.
        /// </returns>
        public ThresholdValue SelectFirst(ValueKind kind, FiberTypes fiberTypes, Wavelength wavelength)
        {
            foreach (ThresholdValue value in Items)
            {
                // An entry with an IsAny wavelength matches every wavelength. Because the first
                // match wins, a specific entry listed after a matching IsAny entry of the same
                // kind and fiber types is never returned.
                if (
                    value.Kind == kind &&
                    value.IsDefined &&
                    value.IsEnabled &&
                    value.FiberTypes.IsOneSet(fiberTypes) &&
                    (value.Wavelength == wavelength || value.Wavelength.IsAny())
                   )
                {
                    return value;
                }
            }

            // there is no matching value in the collection
            return null;
        }

        /// <summary>
        /// Selects all threshold values with a specific kind and wavelength.
        /// </summary>
        /// <param name="kind">Fiber parameter type.</param>
        /// <param name="wavelength">
        /// <see cref="Wavelength"/> at which fiber is measured.
        /// </param>
        /// <returns>
        /// Collection of values.
        /// </returns>
        public ThresholdValue[] SelectByKindAndWavelength(ValueKind kind, Wavelength wavelength)
        {
            List<ThresholdValue> values = new List<ThresholdValue>();
            for (int i = 0; i < Count; i++)
            {
                ThresholdValue val = this[i];
                // Only an exact wavelength match counts here: IsAny entries are not included.
                // Disabled and undefined values are returned as well.
                if (val.Kind == kind && val.Wavelength == wavelength)
                {
                    values.Add(val);
                }
            }

            return values.ToArray();
        }

        /// <summary>
        /// Removes threshold values which correspond to the specified kind
        /// and that are applicable to the specified fiber types.
        /// </summary>
        /// <param name="kind">Fiber parameter type.</param>
        /// <param name="fiberTypes">
        /// Combination of the <see cref="FiberTypes"/> values.
        /// </param>
        public void Remove(ValueKind kind, FiberTypes fiberTypes)
        {
            // Matches are collected first because removing from Items while enumerating it would
            // invalidate the enumerator.
            List<ThresholdValue> toRem = new List<ThresholdValue>();
            foreach (ThresholdValue value in Items)
            {
                if (value.Kind == kind && value.FiberTypes.IsOneSet(fiberTypes))
                {
                    toRem.Add(value);
                }
            }
            foreach (ThresholdValue value in toRem)
            {
                // Items.Remove bypasses the Collection<T> RemoveItem override. It also removes the
                // first element that is equal by value, which may be a different instance with the
                // same fields.
                Items.Remove(value);
            }
        }

        /// <summary>
        /// Removes threshold values which correspond to the specified kind, wavelength and fiber types.
        /// </summary>
        /// <param name="kind">Fiber parameter type.</param>
        /// <param name="wavelength">
        /// <see cref="Wavelength"/> at which fiber is measured.
        /// </param>
        /// <param name="fiberTypes">
        /// Combination of the <see cref="FiberTypes"/> values.
        /// </param>
        public void Remove(ValueKind kind, FiberTypes fiberTypes, Wavelength wavelength)
        {
            // FiberTypes.None matches every fiber type here. Entries with an IsAny wavelength are
            // removed for any requested wavelength.
            List<ThresholdValue> toRem = new List<ThresholdValue>();
            foreach (ThresholdValue value in Items)
            {
                if (
                    value.Kind == kind &&
                    (fiberTypes == FiberTypes.None || value.FiberTypes.IsOneSet(fiberTypes)) &&
                    (value.Wavelength == wavelength || value.Wavelength.IsAny())
                   )
                {
                    toRem.Add(value);
                }
            }

            foreach (ThresholdValue value in toRem)
            {
                Items.Remove(value);
            }
        }

        /// <summary>
        /// Removes threshold values which are set to the disabled state.
        /// </summary>
        public void RemoveDisabledValues()
        {
            List<ThresholdValue> toRem = new List<ThresholdValue>();
            foreach (ThresholdValue value in Items)
            {
                // While IgnoreEnabledStatus is set, IsEnabled is always true, so nothing is
                // collected.
                if (!value.IsEnabled)
                {
                    toRem.Add(value);
                }
            }

            while (toRem.Count > 0)
            {
                // Removal is by value equality, and the enabled flag is not part of it. An enabled
                // entry equal to a disabled one that comes earlier in the list can therefore be
                // removed in its place.
                Items.Remove(toRem[0]);
                toRem.RemoveAt(0);
            }
        }

        /// <summary>
        /// Gets hash code of the <b>ThresholdValueCollection</b> object.
        /// </summary>
        /// <returns>Hash code value.</returns>
        public override int GetHashCode()
        {
            int hash = this.Count;
            foreach (ThresholdValue value in Items)
            {
                if (value != null)
                {
                    hash = unchecked(hash + value.GetHashCode());
                }
            }

            return hash;
        }

        /// <summary>
        /// Determines whether an <b>ThresholdValueCollection</b> object is equal to another object of the same type.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns><b>true</b> if the two collections are equal; otherwise, <b>false</b>.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as ThresholdValueCollection);
        }
        /// <summary>
        /// Determines whether an <b>ThresholdValueCollection</b> object is equal to
        /// another <b>ThresholdValueCollection</b> object.
        /// </summary>
        /// <param name="other">Another <b>ThresholdValueCollection</b> object to compare to.</param>
        /// <returns><b>true</b> if the two collections are equal; otherwise, <b>false</b>.</returns>
        public bool Equals(ThresholdValueCollection other)
        {
            // Order is ignored, and each item has to find its own equal item in the other
            // collection, so duplicates must match in number.
            if (other == null || this.Count != other.Count)
            {
                return false;
            }

            bool[] matched = new bool[other.Count];
            foreach (ThresholdValue value in Items)
            {
                bool found = false;
                for (int i = 0; i < other.Count; i++)
                {
                    if (!matched[i] && value.Equals(other[i]))
                    {
                        matched[i] = true;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
