namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API required by the resources manager to request the default directors 
    /// and virtual directors to be created from the individual client unit support providers.
    /// </summary>
    internal interface IShellFactory
    {
        /// <summary>
        /// Creates the default director.
        /// </summary>
        /// <returns>the default director</returns>
        IDefaultDirector CreateDefaultDirector();

        /// <summary>
        /// Fills the director database with default and virtual director.
        /// </summary>
        /// <param name="databasePublisher">a director database publisher</param>
        void FillDirectorDatabase(IDirectorDatabasePublisher databasePublisher);
    }
}
