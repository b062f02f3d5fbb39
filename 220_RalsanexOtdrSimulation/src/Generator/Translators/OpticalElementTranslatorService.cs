using System.Collections.Generic;
using Ralsanex.Otdr.Complete;
using Ralsanex.Otdr.Simulation.Generator;
using Ralsanex.Otdr.Simulation.Generator.Translators;

namespace Ralsanex.Otdr.Simulation.Generator.Translators
{
    /// <summary>
    /// Front for the separator, marker detector and string translator, so callers go through one
    /// translator interface.
    /// </summary>
    internal class OpticalElementTranslatorService : IOpticalElementTranslator
    {
        #region FIELDS
        /// <summary>
        /// Separator service.
        /// </summary>
        private Separator separator;

        /// <summary>
        /// Marker detector.
        /// </summary>
        private MarkerDetector detector;

        /// <summary>
        /// Translator service.
        /// </summary>
        private StringTranslator translator;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Constructs a translator service.
        /// </summary>
        /// <param name="separator">Separator service.</param>
        /// <param name="detector">Marker detector service.</param>
        /// <param name="translator">Translator service.</param>
        public OpticalElementTranslatorService(Separator separator, MarkerDetector detector, StringTranslator translator)
        {
            this.separator = separator;
            this.detector = detector;
            this.translator = translator;
        }

        /// <summary>
        /// Constructs a default translator service.
        /// </summary>
        internal OpticalElementTranslatorService() : this (new Separator(), new MarkerDetector(), new StringTranslator())
        {
        }
        #endregion
        #region METHODS
        /// <summary>
        /// Separates a link definition into different element links.
        /// </summary>
        /// <param name="linkDefinition">Link definition to separate.</param>
        /// <returns>A collection of link definition to translate.</returns>
        public string[] Separate(string linkDefinition)
        {
            return separator.Separate(linkDefinition);
        }

        /// <summary>
        /// Detects the presence of a marker in the link definition.
        /// </summary>
        /// <param name="linkDefinition">Link definition to search a marker into.</param>
        /// <returns>A value indicating whether a marker is presend or not.</returns>
        public bool DetectMarker(string linkDefinition)
        {
            return detector.DetectMarker(linkDefinition);
        }

        /// <summary>
        /// Translates a link definition into an optical element.
        /// </summary>
        /// <param name="linkDefinition">Link defintion to translate.</param>
        /// <param name="possibleOpticalElements">Collection of possible links to pick in case significant factors are presents.</param>
        /// <returns>A optical element.</returns>
        public OpticalElement Translate(string linkDefinition, IList<OpticalElement> possibleOpticalElements)
        {
            // The marker is removed before the lookup because catalogue names are stored without
            // it. A marked part would otherwise never match by name.
            return translator.Translate(detector.RemoveMarker(linkDefinition), possibleOpticalElements);
        }

        /// <summary>
        /// Remove the marker in the link definition.
        /// </summary>
        /// <param name="linkDefinition">Link definition to remove the marker from.</param>
        /// <returns>A link definition with no markers present.</returns>
        public string RemoveMarker(string linkDefinition)
        {
            // Forwards to the detector, which removes at most one leading character.
            return detector.RemoveMarker(linkDefinition);
        }
        #endregion
    }
}
