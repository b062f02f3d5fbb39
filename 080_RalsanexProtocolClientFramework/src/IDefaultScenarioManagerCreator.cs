namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to create the default scenario manager.
    /// </summary>
    internal interface IDefaultScenarioManagerCreator
    {
        /// <summary>
        /// Creates the default scenario manager
        /// </summary>
        /// <returns>default scenario manager instance</returns>
        IDefaultScenarioManager Create();
    }
}
