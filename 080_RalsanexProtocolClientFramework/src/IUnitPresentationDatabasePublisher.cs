using System;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Describes the API of the interface implemented by the unit presentation publishing operations.
    /// </summary>
    internal interface IUnitPresentationDatabasePublisher
    {
        /// <summary>
        /// Adds a unit presentation to the browser.
        /// </summary>
        /// <param name="key">the key associated with the unit presentation instance</param>
        /// <param name="unitPresentation">the unit presentation instance</param>
        /// <remarks>
        /// If an existing unit presentation is already uses the specified key,
        /// then an exception of type <see cref="InvalidOperationException"/> will be thrown.
        /// </remarks>
        void Add(Ralsanex.Protocol.Client.Framework.Types.OrganizationID key, IUnitPresentation unitPresentation);

        /// <summary>
        /// Removes a unit presentation from the browser.
        /// </summary>
        /// <param name="key">the key associated with the unit presentation instance</param>
        /// <remarks>
        /// If an existing unit presentation is not found in the browser associated with the specified key,
        /// then an exception of type <see cref="KeyNotFoundException"/> will be thrown.
        /// </remarks>
        void Remove(Ralsanex.Protocol.Client.Framework.Types.OrganizationID key);

        /// <summary>
        /// Clears the browser of all its existing unit presentation instances.
        /// </summary>
        void Clear();
    }
}
