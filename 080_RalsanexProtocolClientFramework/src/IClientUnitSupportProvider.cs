namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers the API required by a class that can determine from resources make a client-unit-compatibility decision.
    /// </summary>
    internal interface IClientUnitSupportProvider : ISupportedClientUnit
    {
        /// <summary>
        /// Determines if the resources at the client-unit-creation point are compatible with the current client unit support provider
        /// </summary>
        /// <param name="resources">The resources used to make the compatibility decision.</param>
        /// <returns>Returns true is the resources are compatible. False otherwise.</returns>
        bool DetermineIfSupported(IClientResources resources);
    }
}
