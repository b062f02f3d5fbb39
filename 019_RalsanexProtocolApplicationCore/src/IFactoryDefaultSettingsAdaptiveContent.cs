using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// This interface represents the content displaying/updating the settings used when restoring a unit to the default client configuration.
    /// </summary>
    public interface IFactoryDefaultSettingsAdaptiveContent : IAdaptiveContent
    {
        /// <summary>
        /// Boolean indicating if the confirmation prior a factory default restore can be asserted by the user.
        /// </summary>
        bool ConfirmationRequiredBeforeRestore { get; }
    }
}
