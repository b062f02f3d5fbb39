/*
 * Holds one light source's wavelength in meters, its fiber-type flags and its connector type, with
 * keyed serialization and cloning. OltsSection fills it from EEPROM data, and
 * SourceManifestCollection stores, clones and searches it.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Oltsx.Detection
{
    /// <summary>
    /// Describes a light source of the module.
    /// </summary>
    [Serializable]
    public class SourceManifest : ICloneable, ISerializableInfo
    {
        private double wavelength;
        private FiberTypes fiberTypes;
        private ConnectorType connectorType;

        /// <summary>
        /// Instantiates a new SourceManifest.
        /// </summary>
        public SourceManifest()
        {
        }

        [CLSCompliant(false)]
        protected SourceManifest(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            // A missing key ends the block, so that field and the ones after it keep their
            // defaults. For example, no "fiberTypes" entry also leaves the connector type unread.
            try
            {
                this.wavelength = info.GetDouble("wavelength");
                this.fiberTypes = (FiberTypes)(info.GetInt32("fiberTypes"));
                this.connectorType = (ConnectorType)(info.GetInt32("connectorType"));
            }
            catch (System.Runtime.Serialization.SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if (info == null) throw new ArgumentNullException("info");

            info.AddValue("wavelength", this.wavelength);
            // Enums are written as int and cast back in the constructor, so their numeric values
            // must stay stable for saved data to load.
            info.AddValue("fiberTypes", (int)this.fiberTypes);
            info.AddValue("connectorType", (int)this.connectorType);
        }

        public virtual object Clone()
        {
            // All three fields are value types, so the memberwise copy is already independent;
            // CloneReferenceMembers is the hook for subclasses that add reference fields.
            SourceManifest clone = (SourceManifest)this.MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
        }

        /// <summary>
        /// Meters, not nanometers: 850 nm is stored as 8.5e-7.
        /// </summary>
        [Unit(Unit.m)]
        public double Wavelength
        {
            get
            {
                return this.wavelength;
            }
            set
            {
                this.wavelength = value;
            }
        }

        /// <summary>
        /// Gets or sets the fiber types.
        /// </summary>
        public FiberTypes FiberTypes
        {
            get
            {
                return this.fiberTypes;
            }
            set
            {
                this.fiberTypes = value;
            }
        }

        public ConnectorType ConnectorType
        {
            get
            {
                return this.connectorType;
            }
            set
            {
                this.connectorType = value;
            }
        }
    }
}
