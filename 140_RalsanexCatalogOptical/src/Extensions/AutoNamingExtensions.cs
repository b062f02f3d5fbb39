using Ralsanex.Kernos.Optical;

namespace Ralsanex.Catalog.Optical.Extensions
{
    /// <summary>
    /// Converts trace directions to and from their display text.
    /// </summary>
    public static class AutoNamingExtensions
    {
        public static string AsString(this LocationsDirection direction)
        {
            return new TraceDirectionItems(direction).ToString();
        }

        /// <summary>
        /// Matches on the exact display text of A to B (input) or B to A (output); any other text, null included,
        /// gives None.
        /// </summary>
        public static LocationsDirection AsDirection(this string direction)
        {
            if (direction == new TraceDirectionItems(LocationsDirection.AToB).ToString())
            {
                return LocationsDirection.AToB;
            }
            else if (direction == new TraceDirectionItems(LocationsDirection.BToA).ToString())
            {
                return LocationsDirection.BToA;
            }
            else
            {
                return LocationsDirection.Unspecified;
            }
        }
    }
}
