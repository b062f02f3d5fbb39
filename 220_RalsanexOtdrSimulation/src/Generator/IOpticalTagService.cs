using System;

namespace Ralsanex.Otdr.Simulation.Generator
{
    /// <summary>
    /// A simulation tag service in charge of managing tags and their associated values.
    /// </summary>
    public interface IOpticalTagService
    {
        #region PROPERTIES
        /// <summary>
        /// Gets the number of tags present in the collection.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the tag value associated with a specified tag name.
        /// </summary>
        /// <param name="tagName">Tag name to search for.</param>
        /// <returns>The tag value associated with a specified tag name.</returns>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">The tag name does not exist in the collection.</exception>
        string this[string tagName] { get; }
        #endregion

        #region METHODS
        /// <summary>
        /// Initializes the tag service with default values.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Changes, modifies or removes a tag from the collection.
        /// </summary>
        /// <param name="tagName">Tag name to modify.</param>
        /// <param name="tagValue">Tag value to modify.</param>
        /// <exception cref="ArgumentNullException">When the tag name is null.</exception>
        /// <exception cref="ArgumentException">When the tag name is empty.</exception>
        void ChangeTags(string tagName, string tagValue);

        /// <summary>
        /// Determines whether the tagName is present or not.
        /// </summary>
        /// <param name="tagName">Tag name to check for.</param>
        /// <returns>A value indicated whether the tag is present or not.</returns>
        bool IsPresent(string tagName);

        /// <summary>
        /// Verifies whether the value associated with the tag name matches or not the searched values.
        /// </summary>
        /// <param name="tagName">Tag name to verify the match from.</param>
        /// <param name="values">Values that is being search for.</param>
        /// <returns>A value indicating whether the tag name match or not.</returns>
        bool IsTagValueMatch(string tagName, string[] values);

        /// <summary>
        /// Gets the tag value associated with a specified tag name.
        /// </summary>
        /// <param name="tagName">Tag name to search for.</param>
        /// <param name="tagValue">When this method returns, contains the value associated with the specified keyn if they key is found; otherwise, the default value for the type of the value parameter.</param>
        /// <returns>A value indication whether the Tag value is present.</returns>
        bool TryGetTagValue(string tagName, out string tagValue);
        #endregion
    }
}
