using System;

#region UnavailableNamespaces

using System.Collections.Generic;

#endregion
using Ralsanex.Protocol.Instrument.Database.Basic;
using Ralsanex.Protocol.Instrument.Framework.Database.Basic;
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// This comparer only compares the actual number values and not Tx Rx assignment (assumes same mapping)
    /// </summary>
    public class TFDsnPdhPositionComparer : IEqualityComparer<TFDsnPdhPositionContainer>
    {
        /// <summary>
        /// Throws if the two mappings differ, because equal numbers under different mappings do not
        /// name the same channel. Tx and Rx assignment is not compared.
        /// </summary>
        bool IEqualityComparer<TFDsnPdhPositionContainer>.Equals(TFDsnPdhPositionContainer position1, TFDsnPdhPositionContainer position2)
        {
            // Make sure the mapping is the same between the two positions. Exception if not.

            if (position1.Mapping.Value != position2.Mapping.Value)
            {
                // Guard.Throw is used, so the mismatch is raised and is never reported as plain
                // inequality.
                Guard.Throw(new InvalidOperationException("Cannot compare these positions. They are different mapping"));
            }
            
            // We know we are checking the same mapping. Now need to check the underlying value

            // Check the DS2 first
            if (position1.Ds2NumberInDs3.Value != position2.Ds2NumberInDs3.Value)
                return false;

            // Check the E1 Ds1
            if (position1.E1Ds1NumberInDs2.Value != position2.E1Ds1NumberInDs2.Value)
                return false;

            // Check the E3 TimeSlot
            if (position1.E3TimeSlotInE4.Value != position2.E3TimeSlotInE4.Value)
                return false;

            // Check the E2 TimeSlot
            if (position1.E2TimeSlotInE3.Value != position2.E2TimeSlotInE3.Value)
                return false;

            // Check the E1 TimeSlot
            if (position1.E1TimeSlotInE2.Value != position2.E1TimeSlotInE2.Value)
                return false;

            // All five position numbers match.
            return true;
        }

        /// <summary>
        /// Hashes the same five fields that Equals compares and leaves out Mapping, so equal
        /// positions always get equal hashes.
        /// </summary>
        public int GetHashCode(TFDsnPdhPositionContainer obj)
        {
            // Unchecked lets multiply-add wrap on overflow; without it a checked build could
            // throw.
            unchecked
            {
                // Seed 17 and factor 31: two fields each give 17*31+a, then (17*31+a)*31+b, so
                // field order changes the hash.
                int hash = 17;
                hash = hash * 31 + obj.Ds2NumberInDs3.Value.GetHashCode();
                hash = hash * 31 + obj.E1Ds1NumberInDs2.Value.GetHashCode();
                hash = hash * 31 + obj.E3TimeSlotInE4.Value.GetHashCode();
                hash = hash * 31 + obj.E2TimeSlotInE3.Value.GetHashCode();
                hash = hash * 31 + obj.E1TimeSlotInE2.Value.GetHashCode();
                return hash;
            }
        }
    }
}
