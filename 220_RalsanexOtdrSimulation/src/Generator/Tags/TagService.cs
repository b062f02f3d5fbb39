using System;
using System.Globalization;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Complete;

namespace Ralsanex.Otdr.Simulation.Generator.Tags
{
    /// <summary>
    /// Tags service used to add various properties about optical elements to ensure proper matching during a search.
    /// </summary>
    public class TagService : IOpticalTagService
    {
        #region FIELDS
        /// <summary>
        /// Collection of optical tags.
        /// </summary>
        private Dictionary<string, string> tags;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Tag names are case-insensitive. The type tag is always seeded, so a new service has a
        /// Count of 1.
        /// </summary>
        public TagService()
        {
            tags = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            tags[OpticalElement.TypeTag] = "Default";
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets the number of tags present in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return tags.Count;
            }
        }

        /// <summary>
        /// Gets the tag value associated with a specified tag name.
        /// </summary>
        /// <param name="tagName">Tag name to search for.</param>
        /// <returns>The tag value associated with a specified tag name.</returns>
        /// <exception cref="KeyNotFoundException">The tag name does not exist in the collection.</exception>
        public string this[string tagName]
        {
            get
            {
                return tags[tagName];
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Changes, modifies or removes a tag from the collection.
        /// </summary>
        /// <param name="tagName">Tag name to modify.</param>
        /// <param name="tagValue">Tag value to modify.</param>
        /// <exception cref="ArgumentNullException">When the tag name is null.</exception>
        /// <exception cref="ArgumentException">When the tag name is empty.</exception>
        public void ChangeTags(string tagName, string tagValue)
        {
            if (tagName == null)
            {
                throw new ArgumentNullException("tagName");
            }
            // Only the empty case can reach this point, because null was rejected just above.
            if (string.IsNullOrEmpty(tagName))
            {
                throw new ArgumentException("tagName cannot be empty.", "tagName");
            }
            // A null or empty value means removal. The direction, port, output port and type tags
            // are protected from removal, and a plain Exception is thrown for them.
            if (string.IsNullOrEmpty(tagValue))
            {
                if (string.Equals(tagName, OpticalElement.DirectionTag, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(tagName, OpticalElement.PortTag, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(tagName, OpticalElement.OutputPortTag, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(tagName, OpticalElement.TypeTag, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception(string.Format("The tag {0} cannot be removed.", tagName));
                }
                // Removing a tag that is absent does nothing.
                tags.Remove(tagName);
            }
            else
            {
                tags[tagName] = tagValue;
            }
        }

        /// <summary>
        /// Initializes the tag service with default values.
        /// </summary>
        public void Initialize()
        {
            // Sets the direction to A to B and both ports to the default. Any values already set
            // for these tags are overwritten.
            ChangeTags(OpticalElement.DirectionTag, OpticalElement.DirectionAB);
            ChangeTags(OpticalElement.PortTag, PORT_TAG.DEFAULT);
            ChangeTags(OpticalElement.OutputPortTag, PORT_TAG.DEFAULT);
        }

        /// <summary>
        /// Determines whether the tagName is present or not.
        /// </summary>
        /// <param name="tagName">Tag name to check for.</param>
        /// <returns>A value indicated whether the tag is present or not.</returns>
        public bool IsPresent(string tagName)
        {
            return tags.ContainsKey(tagName);
        }

        /// <summary>
        /// Verifies whether the value associated with the tag name matches or not the searched values.
        /// </summary>
        /// <param name="tagName">Tag name to verify the match from.</param>
        /// <param name="values">Values that is being search for.</param>
        /// <returns>A value indicating whether the tag name match or not.</returns>
        public bool IsTagValueMatch(string tagName, string[] values)
        {
            string queryTagValue;
            bool validValues;
            int acutalValueMax;
            int threshold;

            if (values != null)
            {
                if (tags.TryGetValue(tagName, out queryTagValue))
                {
                    validValues = false;
                    acutalValueMax = 0;
                    // Only the HRD count and switch count tags are compared numerically. Every
                    // other tag needs an exact, case-insensitive text match.
                    if (string.Equals(tagName, OpticalElement.HrdCountTag, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(tagName, OpticalElement.SwitchCountTag, StringComparison.OrdinalIgnoreCase))
                    {
                        int queryTagValueAsInt;
                        if (TryParseInt(queryTagValue, out queryTagValueAsInt))
                        {
                            validValues = true;
                            acutalValueMax = queryTagValueAsInt;
                        }
                    }
                    threshold = 0;
                    foreach (string value in values)
                    {
                        int elementValueAsInt;
                        if (validValues && TryParseInt(value, out elementValueAsInt))
                        {
                            // The threshold is the largest numeric value requested. Values that do
                            // not parse are skipped here, but they can still match as text.
                            threshold = Math.Max(elementValueAsInt, threshold);
                        }
                        if (string.Equals(value, queryTagValue, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                    // A count tag passes when the service holds at least the largest requested
                    // value. For example, a stored "4" matches the values {"2","3"} because 3 <=
                    // 4. If no value parses, the threshold stays 0 and any parsed count of 0 or
                    // more matches.
                    if (validValues && threshold <= acutalValueMax)
                    {
                        return true;
                    }
                }
            }
            // A null values array or an absent tag never matches.
            return false;
        }

        /// <summary>
        /// Gets the tag value associated with a specified tag name.
        /// </summary>
        /// <param name="tagName">Tag name to search for.</param>
        /// <param name="tagValue">When this method returns, contains the value associated with the specified keyn if they key is found; otherwise, the default value for the type of the value parameter.</param>
        /// <returns>A value indication whether the Tag value is present.</returns>
        public bool TryGetTagValue(string tagName, out string tagValue)
        {
            return tags.TryGetValue(tagName, out tagValue);
        }
        #endregion

        #region HELPERS
        /// <summary>
        /// Safe parse of an int value.
        /// </summary>
        /// <param name="value">Value to parse.</param>
        /// <param name="result">Resulting value when the parsed is successful. Otherwise, its default value.</param>
        /// <returns>A value indicating whether the parsing is a success or not.</returns>
        private static bool TryParseInt(string value, out int result)
        {
            // Parsing uses the invariant culture so the result does not depend on the machine
            // locale.
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
        }
        #endregion
    }
}
