/*
 * Groups three optional arrays of UI resources (equipment, instrument and application) and
 * supports copying them and comparing them by value. The copy constructor, which Clone uses,
 * copies each array but not its elements, so the original and the clone hold the same resource
 * objects in separate arrays. Equals treats two null arrays as equal and otherwise compares arrays
 * element by element, in order. GetHashCode combines every element's hash with XOR.
 */
using System;
using System.Linq;

namespace Ralsanex.Platform.Definitions.Detection
{
    public class IdentifiedResources : ICloneable
    {
        #region Constructors
        /// <summary>
        /// All three arrays start null.
        /// </summary>
        public IdentifiedResources()
        {
        }


        /// <summary>
        /// Stores the given arrays as they are, so later changes the caller makes to them show
        /// through this instance.
        /// </summary>
        public IdentifiedResources(UIEquipmentResources[] equipmentResources, UIInstrumentResources[] instrumentResources, UIApplicationResources[] applicationResources)
        {
            this.EquipmentResources = equipmentResources;
            this.InstrumentResources = instrumentResources;
            this.ApplicationResources = applicationResources;
        }


        /// <summary>
        /// Array.Clone makes a shallow copy: replacing an element in the copy leaves the source
        /// array alone, but both arrays refer to the same resource objects.
        /// </summary>
        public IdentifiedResources(IdentifiedResources resources)
        {
            this.EquipmentResources = resources.EquipmentResources == null
                    ? null
                    : (UIEquipmentResources[])resources.EquipmentResources.Clone();

            this.InstrumentResources = resources.InstrumentResources == null
                    ? null
                    : (UIInstrumentResources[])resources.InstrumentResources.Clone();

            this.ApplicationResources = resources.ApplicationResources == null
                    ? null
                    : (UIApplicationResources[])resources.ApplicationResources.Clone();
        }
        #endregion


        public UIEquipmentResources[] EquipmentResources
        {
            get;
            set;
        }

        public UIInstrumentResources[] InstrumentResources
        {
            get;
            set;
        }

        public UIApplicationResources[] ApplicationResources
        {
            get;
            set;
        }

        #region ICloneable Members

        public object Clone()
        {
            return new IdentifiedResources(this);
        }

        #endregion

        #region Object Overrides

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            // In the checks below, a == null ^ b == null parses as (a == null) ^ (b == null),
            // which is true only when exactly one side is null.
            IdentifiedResources resources = (IdentifiedResources)obj;

            // Check for nulls
            if (this.EquipmentResources == null ^ resources.EquipmentResources == null)
            {
                return false;
            }

            // Check for nulls
            if (this.InstrumentResources == null ^ resources.InstrumentResources == null)
            {
                return false;
            }

            // Check for nulls
            if (this.ApplicationResources == null ^ resources.ApplicationResources == null)
            {
                return false;
            }

            // Equipment Resources
            if (this.EquipmentResources != null && !this.EquipmentResources.SequenceEqual(resources.EquipmentResources))
            {
                return false;
            }

            // Instrument Resources
            if (this.InstrumentResources != null && !this.InstrumentResources.SequenceEqual(resources.InstrumentResources))
            {
                return false;
            }

            // Application Resources
            if (this.ApplicationResources != null && !this.ApplicationResources.SequenceEqual(resources.ApplicationResources))
            {
                return false;
            }

            // Reaching here means each pair of arrays was either null on both sides or had the
            // same length and equal elements at every position, compared with each element type's
            // Equals.
            return true;
        }


        public override int GetHashCode()
        {
            // XOR over all elements ignores their order and which array they sit in, and a null
            // element adds 0. Two elements with the same hash cancel each other out. Arrays that
            // SequenceEqual accepts as equal still give equal hashes.
            int hash = 0;

            if (this.EquipmentResources != null)
            {
                foreach (UIEquipmentResources equipmentResources in this.EquipmentResources)
                {
                    hash ^= equipmentResources == null ? 0 : equipmentResources.GetHashCode();
                }
            }

            if (this.InstrumentResources != null)
            {
                foreach (var instrumentResources in this.InstrumentResources)
                {
                    hash ^= instrumentResources == null ? 0 : instrumentResources.GetHashCode();
                }
            }

            if (this.ApplicationResources != null)
            {
                foreach (var applicationResources in this.ApplicationResources)
                {
                    hash ^= applicationResources == null ? 0 : applicationResources.GetHashCode();
                }
            }
            return hash;
        }
        #endregion       
    }
}
