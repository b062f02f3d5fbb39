namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to create default director.
    /// </summary>
    internal interface IDefaultDirectorCreator
    {
        /// <summary>
        /// Creates the default director
        /// </summary>
        /// <returns>default director instance</returns>
        IDefaultDirector Create();
    }
}
