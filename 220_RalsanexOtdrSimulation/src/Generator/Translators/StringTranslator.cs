using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Exceptions;

namespace Ralsanex.Otdr.Simulation.Generator.Translators
{
    /// <summary>
    /// This class is in charge of translating a string into a optical element.
    /// </summary>
    internal class StringTranslator
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Construct a StringTranslator instance.
        /// </summary>
        public StringTranslator()
        {
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Translates a string into an optical element.
        /// </summary>
        /// <param name="linkDefinition">String definition to be translated.</param>
        /// <param name="possibleOpticalElements">Collection of different possible optical elements when significant factors are present.</param>
        /// <exception cref="ArgumentNullException">When linkDefinition is null.</exception>
        /// <exception cref="ArgumentException">When linkDefinition is an empty string.</exception>
        /// <exception cref="ArgumentNullException">When possibleOpticalLinks is null.</exception>
        /// <returns>A optical element.</returns>
        public virtual OpticalElement Translate(string linkDefinition, IList<OpticalElement> possibleOpticalElements)
        {
            // Parameters sanitizing.
            ParametersSanitizing(possibleOpticalElements, linkDefinition);
            // The first name match wins, compared ordinal and case-insensitive. A clone is
            // returned so callers can change it without touching the catalogue entry.
            foreach (OpticalElement existingElement in possibleOpticalElements)
            {
                if (string.Equals(existingElement.Name, linkDefinition, StringComparison.OrdinalIgnoreCase))
                {
                    return (OpticalElement)existingElement.Clone();
                }
            }
            // Link whose structure is unknown.
            throw new ArgumentException(string.Format("OPTICAL LINK GENERATOR: The link definition {0} could not be found.", linkDefinition), "linkDefinition");
        }
        #endregion

        #region HELPERS
        /// <summary>
        /// Checks the sanity of the parameters and checks for exceptions.
        /// </summary>
        /// <param name="possibleOpticalElements">Collection of possible optical link to press into service.</param>
        /// <param name="linkDefinition">String redifinition to be translated.</param>
        private void ParametersSanitizing(IList<OpticalElement> possibleOpticalElements, string linkDefinition)
        {
            // Null and empty definitions are rejected before the catalogue is searched. An empty
            // part can come from a doubled separator.
            if (linkDefinition == null)
            {
                throw new ArgumentNullException("linkDefinition", "OPTICAL LINK GENERATOR: The link definition cannot be null.");
            }

            if (linkDefinition == string.Empty)
            {
                throw new ArgumentException("OPTICAL LINK GENERATOR: The link definition cannot be an empty string.", "linkDefinition");
            }

            if (possibleOpticalElements == null)
            {
                // The parameter name reported here differs from the actual parameter name.
                throw new ArgumentNullException("possibleOpticalLinks", "OPTICAL LINK GENERATOR: The possible links collection to be translated cannot be null.");
            }
        }
        #endregion
    }
}
