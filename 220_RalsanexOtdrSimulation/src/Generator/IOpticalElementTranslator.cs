using System.Collections.Generic;
using Ralsanex.Otdr.Complete;

namespace Ralsanex.Otdr.Simulation.Generator
{
    /// <summary>
    /// Splits a link definition, detects and removes direction markers, and resolves each part to a
    /// catalogue element.
    /// </summary>
    internal interface IOpticalElementTranslator
    {
        /// <summary>
        /// Separates a link definition into different element links.
        /// </summary>
        /// <param name="linkDefinition">Link definition to separate.</param>
        /// <returns>A collection of link definition to translate.</returns>
        string[] Separate(string linkDefinition);

        /// <summary>
        /// Detects the presence of a marker in the link definition.
        /// </summary>
        /// <param name="linkDefinition">Link definition to search a marker into.</param>
        /// <returns>A value indicating whether a marker is presend or not.</returns>
        bool DetectMarker(string linkDefinition);

        /// <summary>
        /// Translates a link definition into an optical element.
        /// </summary>
        /// <param name="linkDefinition">Link defintion to translate.</param>
        /// <param name="possibleOpticalLink">Collection of possible links to pick in case significant factors are presents.</param>
        /// <returns>A optical element.</returns>
        OpticalElement Translate(string linkDefinition, IList<OpticalElement> possibleOpticalLink);

        /// <summary>
        /// Remove the marker in the link definition.
        /// </summary>
        /// <param name="linkDefinition">Link definition to remove the marker from.</param>
        /// <returns>A link definition with no markers present.</returns>
        string RemoveMarker(string linkDefinition);
    }
}
