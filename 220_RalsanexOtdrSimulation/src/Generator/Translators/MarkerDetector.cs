using System;

namespace Ralsanex.Otdr.Simulation.Generator.Translators
{
    /// <summary>
    /// This service is in charge of detecting markers.
    /// </summary>
    public class MarkerDetector
    {
        #region FIELDS
        /// <summary>
        /// Marker symbol.
        /// </summary>
        private string marker;
        #endregion

        #region CONSTRCUTORS
        /// <summary>
        /// Constructs a MarkerDetector.
        /// </summary>
        /// <param name="marker">Marker symbol.</param>
        /// <exception cref="ArgumentNullException">When the marker is null.</exception>
        /// <exception cref="ArgumentException">When the marker is an empty string.</exception>
        public MarkerDetector(string marker)
        {
            // Validation runs before the field is set, so an instance never holds a null or empty
            // marker.
            ParameterSanitizing(marker);
            this.marker = marker;
        }

        /// <summary>
        /// Constructs a MarkerDetecotr instance with the reverse marker.
        /// </summary>
        internal MarkerDetector() : this(OpticalElement.ReverseElementSymbol)
        {
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Detects the marker.
        /// </summary>
        /// <param name="linkDefinition">Link definition string.</param>
        /// <returns>A value indicating whether the string starts with a marker.</returns>
        /// <exception cref="ArgumentNullException">When the linkDefintion is null.</exception>
        /// <exception cref="ArgumentException">When the linkDefintion is an empty string.</exception>
        public virtual bool DetectMarker(string linkDefinition)
        {
            // Only the start of the string is checked, so a marker anywhere else in the definition
            // is not detected. A null definition throws from StartsWith.
            return linkDefinition.StartsWith(marker);
        }

        /// <summary>
        /// Removes the marker.
        /// </summary>
        /// <param name="linkDefinition">String to remove the marker.</param>
        /// <returns>The resulting string with the marker removed.</returns>
        /// <exception cref="ArgumentNullException">When the linkDefintion is null.</exception>
        /// <exception cref="ArgumentException">When the linkDefintion is an empty string.</exception>
        internal virtual string RemoveMarker(string linkDefinition)
        {
            // Only one character is removed, so this assumes the marker is a single character. A
            // longer marker would leave its remaining characters at the front of the definition.
            if (DetectMarker(linkDefinition))
            {
                // A definition made of the marker alone becomes an empty string, which the
                // translator later rejects.
                linkDefinition = linkDefinition.Substring(1);
            }
            return linkDefinition;
        }

        /// <summary>
        /// Checks the integrity of the parameters for the Construct method.
        /// </summary>
        /// <param name="marker">Marker to validate.</param>
        /// <exception cref="ArgumentNullException">When marker is null.</exception>
        /// <exception cref="ArgumentException">When marker is an empty string.</exception>
        private void ParameterSanitizing(string marker)
        {
            if (marker == null)
            {
                throw new ArgumentNullException("marker", "OPTICAL LINK GENERATOR: The marker cannot be null.");
            }
            if (marker == string.Empty)
            {
                throw new ArgumentException("OPTICAL LINK GENERATOR: The marker cannot be empty.", "marker");
            }
        }
        #endregion
    }
}
