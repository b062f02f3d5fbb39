using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface representing a model provider for IFactoryDefaultSettingsDataModelCtrl.
    /// </summary>
    public interface IFactoryDefaultSettingsModelProvider : IModelProvider
    {
        #region Properties

        /// <summary>
        /// Provides the modelID of the shell initialization settings
        /// </summary>
        IModelID DbShellInitializationSettingsID { get; }

        /// <summary>
        /// Provide the operation of the shell initialization settings
        /// </summary>
        IDbShellInitializationSettingsProcessor DbShellInitializationSettingsOperation { get; }

        #endregion
    }
}
