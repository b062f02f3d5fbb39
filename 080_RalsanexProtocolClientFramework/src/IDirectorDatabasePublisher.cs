namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API required to handle the director database by the directors manager.
    /// </summary>
    internal interface IDirectorDatabasePublisher
    {
        /// <summary>
        /// Adds a director instance in the database
        /// </summary>
        /// <param name="key">unique identifier of the director to be stored in the database. This Key is used to retrieve directors from the database.</param>
        /// <param name="testDirector">director instance to be stored in the database</param>
        void Add(Types.OrganizationID key, IDirector testDirector);

        /// <summary>
        /// Removes a director instance 
        /// </summary>
        /// <param name="key">unique identifier of the director in the database</param>
        void Remove(Types.OrganizationID key);

        /// <summary>
        /// Clears the director database
        /// </summary>
        void Clear();
    }
}
