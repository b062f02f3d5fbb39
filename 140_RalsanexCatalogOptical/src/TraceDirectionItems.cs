using Ralsanex.Kernos.Optical;
using Ralsanex.Catalog.Optical.Properties;

namespace Ralsanex.Catalog.Optical
{
    /// <summary>
    /// Pairs a LocationsDirection with its localized display text for list controls.
    /// </summary>
    public class TraceDirectionItems
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="TraceDirectionItems"/> class.
		/// </summary>
        public TraceDirectionItems(LocationsDirection locationsDirection)
        {
            LocationsDirection = locationsDirection;
        }

        /// <summary>
        /// Converts a string locationsDirection to LocationsDirection object
        /// </summary>
        public static LocationsDirection StringToLocationsDirection(string locationsDirection)
        {
            // Any text other than the B-to-A resource, including null or empty, falls back to
            // AToB.
            if (locationsDirection == Resources.BADirection)  // B to A
            {
                return LocationsDirection.BToA;
            }

            return LocationsDirection.AToB;
        }

        /// <summary>
        /// Gets a comprehensible input string display name.
        /// </summary>
        public string DisplayName
        {
            get { return ToString(); }
        }

        /// <summary>
        /// Gets the locations direction
        /// </summary>
        public LocationsDirection LocationsDirection { get; private set; }

        /// <summary>
        /// Converts instance to comprehensible <see cref="string"/>.
        /// </summary>
        public override string ToString()
        {
            // Every value except BToA shows as the A-to-B text, matching the fallback in
            // StringToLocationsDirection.
            switch (LocationsDirection)
            {
                case LocationsDirection.BToA:
                    return Resources.BADirection;
            }

            return Resources.ABDirection;
        }
    }
}
