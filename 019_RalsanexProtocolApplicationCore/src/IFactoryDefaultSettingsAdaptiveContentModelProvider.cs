using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface representing a model provider for IFactoryDefaultSettingsAdaptiveContent.
    /// </summary>
    public interface IFactoryDefaultSettingsAdaptiveContentModelProvider : IModelProvider
    {
        #region Properties

        /// <summary>
        /// Provides the modelID of the shell initialization settings
        /// </summary>
        IModelID DbShellInitializationSettingsID { get; }

        #endregion
    }
}
