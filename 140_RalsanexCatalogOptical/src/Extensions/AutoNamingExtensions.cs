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
        /// Matches on the exact display text of Input or Output; any other text, null included,
        /// gives None.
        /// </summary>
        public static LocationsDirection AsDirection(this string direction)
        {
            if (direction == new TraceDirectionItems(LocationsDirection.Input).ToString())
            {
                return LocationsDirection.Input;
            }
            else if (direction == new TraceDirectionItems(LocationsDirection.Output).ToString())
            {
                return LocationsDirection.Output;
            }
            else
            {
                return LocationsDirection.None;
            }
        }
    }
}
