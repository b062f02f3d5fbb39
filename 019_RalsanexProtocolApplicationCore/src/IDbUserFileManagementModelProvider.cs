using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the model providing informations to access to UserFileManagementModel.
    /// </summary>
    public interface IDbUserFileManagementModelProvider : IModelProvider
    {
        /// <summary>
        /// Get the model id of the associated DriveDetectionModel.
        /// </summary>
        IModelID DriveDetectionModelID
        {
            // Getter only; this id ties the user file management model to its drive detection
            // model, which the provider cannot reassign.
            get;
        }
    }
}
