namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Offers the API required by a class that can determine from resources make a unit presentation-compatibility decision.
    /// </summary>
    public interface IUnitPresentationSupportProvider : ISupportedUnitPresentation
    {
        /// <summary>
        /// Determines if the resources at the client-unit-creation point are compatible with the current unit presentation support provider
        /// </summary>
        /// <param name="resources">The resources used to make the compatibility decision.</param>
        /// <returns>Returns true is the resources are compatible. False otherwise.</returns>
        bool DetermineIfSupported(IClientResources resources);
    }
}
