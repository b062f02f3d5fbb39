namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to create client units.
    /// </summary>
    /// <typeparam name="T">Class type to create. This type must inherit from <see cref="IClientUnit"/></typeparam>
    internal interface IClientUnitCreator<T> where T : IClientUnit    
    {
        /// <summary>
        /// Creates the client unit.
        /// </summary>
        /// <param name="supportedInformation">The support client unit required to create the client unit</param>
        /// <returns>The created client unit.</returns>
        T Create(ISupportedClientUnit supportedInformation);
    }
}
