using System;

namespace Ralsanex.Otdr.Simulation.Generator.Translators
{
    /// <summary>
    /// This service is in charge of separating the different
    /// parts of the link definition.
    /// </summary>
    public class Separator
    {
        #region FIELDS
        /// <summary>
        /// Separator symbol.
        /// </summary>
        private string[] separator;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Construct a OpticalLinkSeparator
        /// </summary>
        /// <param name="separator">Separator symbol.</param>
        public Separator(string separator)
        {
            // The symbol is wrapped in an array, but only its first character is used when
            // splitting.
            this.separator = new string[] { separator };
        }

        /// <summary>
        /// Construct a OpticalLinkSeparator
        /// </summary>
        public Separator() : this(OpticalElement.ConnectElementSymbol)
        {
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Separate the link definition into its different parts
        /// </summary>
        /// <param name="linkDefinition">Link definition to be separated.</param>
        /// <exception cref="ArgumentNullException">When the linkDefinition string is null.</exception>
        /// <returns>A collection of link definition.</returns>
        public virtual string[] Separate(string linkDefinition)
        {
            if (linkDefinition != null)
            {
                // Splits on the first character of the separator only. Consecutive separators, or
                // one at either end, produce empty parts, and the translator rejects empty parts.
                return linkDefinition.Split(new char[] { separator[0][0] });
            }
            else
            {
                throw new ArgumentNullException("linkDefinition", "OPTICAL LINK GENERATOR: The link definition cannot be null.");
            }
        }
        #endregion
    }
}
