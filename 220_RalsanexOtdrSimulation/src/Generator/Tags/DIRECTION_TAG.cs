/*
 * Wraps the two link direction strings from OpticalElement in a closed set of two shared
 * instances, AB and BA, with DEFAULT aliasing AB. Strings convert implicitly to the matching
 * shared instance and back to their text, and the ! operator flips one direction to the other, so
 * !AB yields BA.
 */
using System;
using Ralsanex.Otdr;

namespace Ralsanex.Otdr.Simulation.Generator.Tags {
    internal sealed class DIRECTION_TAG {
        internal static readonly DIRECTION_TAG AB = new DIRECTION_TAG(OpticalElement.DirectionAB);
        internal static readonly DIRECTION_TAG BA = new DIRECTION_TAG(OpticalElement.DirectionBA);
        internal static readonly DIRECTION_TAG DEFAULT = AB;

        private readonly string value;

        /// <summary>
        /// Private, so AB and BA are the only instances and tags can be compared by reference.
        /// </summary>
        private DIRECTION_TAG( string value ) {
            this.value = value;
        }

        /// <summary>
        /// Any string other than the two direction values throws ArgumentException instead of
        /// producing a new tag.
        /// </summary>
        public static implicit operator DIRECTION_TAG( string value ) {
            if( value.Equals( OpticalElement.DirectionAB ) ) {
                return AB;
            } else if( value.Equals( OpticalElement.DirectionBA ) ) {
                return BA;
            } else {
                throw new ArgumentException( string.Format( "OPTICAL LINK GENERATOR: Cannot convert {0} to a direction.", value ), "value" );
            }
        }

        public static implicit operator string( DIRECTION_TAG tag ) {
            return tag.value;
        }

        public static DIRECTION_TAG operator !( DIRECTION_TAG directionTagValue ) {
            if( directionTagValue.value.Equals( OpticalElement.DirectionAB ) ) {
                return BA;
            } else if( directionTagValue.value.Equals( OpticalElement.DirectionBA ) ) {
                return AB;
            } else {
                throw new Exception( "OPTICAL LINK GENERATOR: Cannot negate the value of this direction." );
            }
        }
    }
}
