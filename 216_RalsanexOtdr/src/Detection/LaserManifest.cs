/*
 * LaserManifest holds the settings of one laser output as plain settable fields. It writes each
 * field as a named entry, with enums stored as ints, and reads them back in the same order.
 * LaserManifestCollection is a list of manifests that serializes as one "items" array. Its
 * deserializing constructor only stashes that array; OnDeserialized then adds the entries to the
 * list and clears the stash, so a second callback does not add them twice. Cloning the collection
 * clones each non-null manifest and keeps null entries in place.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Platform;
using Ralsanex.Otdr;
using CultureInfo = System.Globalization.CultureInfo;
using Math = System.Math;

namespace Ralsanex.Otdr.Detection
{
    [Serializable, ComVisible(true), Guid("75A20BF8-9FC5-45AE-8CB9-20F6B205667C")]
    public class LaserManifest : ICloneable, ISerializableInfo
    {
        public LaserManifest()
        {
        }

        /// <summary>
        /// Entries are read in the order they were written. A missing entry throws, and the catch
        /// stops reading at that point, so that field and all later ones keep their defaults. For
        /// example, a stream without "tunable" also leaves _channel false.
        /// </summary>
        [CLSCompliant(false)]
        protected LaserManifest(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            try
            {
                _wavelength = info.GetDouble("wavelength");
                // The int is cast straight back to the enum, with no check that it matches a
                // defined member.
                _powerLevel = (PowerLevel)info.GetInt32("powerLevel");
                _fiberCode = (FiberCode)info.GetInt32("fiberCode");
                _connectorType = (ConnectorType)info.GetInt32("connectorType");
                _outputPortNumber = info.GetInt32("outputPortNumber");
                _filtered = info.GetBoolean("filtered");
                _olmMode = (OlmMode)info.GetInt32("olmMode");
                _tunable = info.GetBoolean("tunable");
                _channel = info.GetBoolean("channel");
            }
            catch (SerializationException)
            { }

        }

        #region Serialization

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("wavelength", _wavelength);
            // Enums are written as ints so that the constructor's GetInt32 calls can read them
            // back.
            info.AddValue("powerLevel", (int)_powerLevel);
            info.AddValue("fiberCode", (int)_fiberCode);
            info.AddValue("connectorType", (int)_connectorType);
            info.AddValue("outputPortNumber", _outputPortNumber);
            info.AddValue("filtered", _filtered);
            info.AddValue("olmMode", (int)_olmMode);
            info.AddValue("tunable", _tunable);
            info.AddValue("channel", _channel);
        }

        #endregion

        #region Clone

        public virtual object Clone()
        {
            // MemberwiseClone copies every field, and all of them here are value types.
            // CloneReferenceMembers is then the hook where subclasses deep-copy anything they add.
            LaserManifest clone = (LaserManifest)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
        }

        #endregion

        #region Properties
        [Unit(Kernos.Unit.nm)]
        public double Wavelength
        {
            get
            {
                return _wavelength;
            }

            set
            {
                _wavelength = value;
            }
        }

        /// <summary>
        /// Multiplies the stored wavelength by 1E9 and rounds to the nearest integer. For example,
        /// 1.31E-6 gives about 1310.0000000000002, which rounds to 1310. Rounding keeps a product
        /// such as 1309.9999999 from becoming 1309 under a plain cast. Exact midpoints round to
        /// even.
        /// </summary>
        [Unit(Kernos.Unit.Ratio)]
        public int NominalWavelength
        {
            get
            {
                // Round correctly
                return (int)Math.Round(_wavelength * 1E9);
            }
        }

        public PowerLevel PowerLevel
        {
            get
            {
                return _powerLevel;
            }

            set
            {
                _powerLevel = value;
            }
        }

        public FiberCode FiberCode
        {
            get
            {
                return _fiberCode;
            }

            set
            {
                _fiberCode = value;
            }
        }

        public ConnectorType ConnectorType
        {
            get
            {
                return _connectorType;
            }

            set
            {
                _connectorType = value;
            }
        }

        public int OutputPortNumber
        {
            get
            {
                return _outputPortNumber;
            }

            set
            {
                _outputPortNumber = value;
            }
        }

        public bool Filtered
        {
            get
            {
                return _filtered;
            }

            set
            {
                _filtered = value;
            }
        }

        public OlmMode OlmMode
        {
            get
            {
                return _olmMode;
            }

            set
            {
                _olmMode = value;
            }
        }

        public bool Tunable
        {
            get
            {
                return _tunable;
            }

            set
            {
                _tunable = value;
            }
        }

        public bool Channel
        {
            get
            {
                return _channel;
            }

            set
            {
                _channel = value;
            }
        }

        #endregion

        #region Fields

        private double _wavelength;
        private PowerLevel _powerLevel;
        private FiberCode _fiberCode;
        private ConnectorType _connectorType;
        private int _outputPortNumber;
        private bool _filtered;
        private OlmMode _olmMode;

        /// <summary>
        /// These two are read last by the deserializing constructor, so streams that lack them
        /// still restore every other field.
        /// </summary>
        [OptionalField]
        private bool _tunable;

        [OptionalField]
        private bool _channel;
        #endregion
    }


    #region Collection Class
    [Serializable, ComVisible(true), Guid("597AFE97-3A8C-4EA0-8E30-9932352F7C27"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(ILaserManifestCollectionCom))]
    public class LaserManifestCollection : System.Collections.ObjectModel.Collection<LaserManifest>, ICloneable, ISerializableInfo, IDeserializationCallback, ILaserManifestCollectionCom
    {
        public LaserManifestCollection()
            : base()
        {
        }

        public LaserManifestCollection(System.Collections.Generic.IList<LaserManifest> list)
            : base(list)
        {
        }

        /// <summary>
        /// The items are only held here. They are added to the list later, in OnDeserialized.
        /// </summary>
        [CLSCompliant(false)]
        protected LaserManifestCollection(ISerializationInfo info, StreamingContext context)
            : base()
        {
            if (info == null)
                throw new ArgumentNullException("info");
            loadedItems = (LaserManifest[])info.GetValue("items", typeof(LaserManifest[]));
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OnDeserialization(object sender)
        {
            OnDeserialized(new StreamingContext());
        }

        [OnDeserialized()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context)
        {
            // loadedItems is null for collections not built by deserialization, and after it has
            // already been processed.
            if (loadedItems != null)
            {
                foreach (LaserManifest val in loadedItems)
                    Add(val);
                loadedItems = null;
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            // Copies into an array so that "items" matches the LaserManifest[] type the
            // constructor asks for. An empty collection writes a zero-length array.
            LaserManifest[] array = new LaserManifest[Count];
            CopyTo(array, 0);
            info.AddValue("items", array);
        }

        public virtual object Clone()
        {
            // Builds a plain LaserManifestCollection, even when called on a subclass. Each
            // non-null item is cloned through LaserManifest.Clone, and nulls are added as null so
            // the count and positions match the source.
            LaserManifestCollection clonedCollection = new LaserManifestCollection();
            foreach (LaserManifest item in Items)
            {
                if (item != null)
                    /* IMPORTANT: Some Items will be null */
                    clonedCollection.Add((LaserManifest)item.Clone());
                else
                    clonedCollection.Add(item);
            }
            return clonedCollection;
        }

        /// <summary>
        /// Explicit implementation for the COM interface; it returns the base collection's
        /// enumerator.
        /// </summary>
        System.Collections.IEnumerator ILaserManifestCollectionCom.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        #region Fields

        // field used during deserialization
        [System.NonSerialized]
        private LaserManifest[] loadedItems = null;
        #endregion
    }
    #endregion
}
