/*
 * Wraps a collection of basic thresholds and a read-only flag exposed as
 * FiberSectionAttenuationSupportsDBPerM, and makes both serializable and cloneable. The flag
 * starts false, but GetObjectData always writes true for it, so any instance restored from saved
 * data reads true. Clone gives the copy its own collection, so changes to one object's thresholds
 * don't reach the other.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Otdr.Configurations
{
    public class Threshold : ISerializableInfo, ICloneable
    {
        /// <summary>
        /// Persisted under the key "fiberSectionAttenuation_dB_m", not under its own name.
        /// </summary>
        private bool fiberSectionAttenuationSupportDmPerM = false;
        private Ralsanex.Otdr.Threshold.BasicThresholdCollection basicThresholdCollection = new Ralsanex.Otdr.Threshold.BasicThresholdCollection();

        public Threshold()
        {
        }

        #region Serialization + Clone
        [CLSCompliant(false)]
        protected Threshold(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Deserialisation attributs
            try
            {
                // If the collection key is missing, the exception is swallowed before the flag is
                // read, so both keep their defaults: an empty collection and false.
                this.basicThresholdCollection = (Ralsanex.Otdr.Threshold.BasicThresholdCollection)info.GetValue("basicThresholdCollection", typeof(Ralsanex.Otdr.Threshold.BasicThresholdCollection));
                this.fiberSectionAttenuationSupportDmPerM = info.GetBoolean("fiberSectionAttenuation_dB_m");
            }
            catch (SerializationException)
            {
            }
        }


        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            
            info.AddValue("basicThresholdCollection", this.basicThresholdCollection);
            // Writes the constant true, not the field, so a saved-then-loaded object reports true
            // even if it started as false.
            info.AddValue("fiberSectionAttenuation_dB_m", true);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214")]
        public virtual object Clone()
        {
            Threshold result = (Threshold)this.MemberwiseClone();
            result.CloneReferenceMembers();
            return result;
        }

        protected virtual void CloneReferenceMembers()
        {
            // Called through ICloneable because Clone returns object, then cast back to the
            // collection type. This runs on the clone, so the original keeps its own collection.
            ICloneable  tempSectionCollection = this.basicThresholdCollection;
            
            if (tempSectionCollection != null)
            {
                this.basicThresholdCollection = (Ralsanex.Otdr.Threshold.BasicThresholdCollection)tempSectionCollection.Clone();
            }
        }
        #endregion

        public Ralsanex.Otdr.Threshold.BasicThresholdCollection BasicThresholds
        {
            get
            {
                return this.basicThresholdCollection;
            }
        }
        public bool FiberSectionAttenuationSupportsDBPerM
        {
            get
            {
                return this.fiberSectionAttenuationSupportDmPerM;
            }
        }
    }
}
