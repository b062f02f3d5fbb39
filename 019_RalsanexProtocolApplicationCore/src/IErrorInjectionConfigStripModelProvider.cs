using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Error Injection config strip control model provider provides the identifiers
    /// required for the presenter to get the data models.
    /// </summary>
    public interface IErrorInjectionConfigStripModelProvider : IModelProvider
    {
        #region Properties

        /// <summary>
        /// Provides the identifier of the global injection model
        /// </summary>
        IModelID GlobalInjectionID { get; }

        /// <summary>
        /// Provides the processor of the global injection model.
        /// </summary>
        IDbGlobalInjectionProcessor GlobalInjectionOperation { get; }
        #endregion
    }
}
