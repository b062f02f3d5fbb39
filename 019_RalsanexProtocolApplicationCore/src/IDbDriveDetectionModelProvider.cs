using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the model providing informations to access to DriveDetectionModel.
    /// </summary>
    public interface IDbDriveDetectionModelProvider : IModelProvider
    {
        /// <summary>
        /// Get the model id of DriveDetectionModel.
        /// </summary>
        IModelID DriveDetectionModelID { get; }

        /// <summary>
        /// Get the model id of UserFileManagementModel.
        /// </summary>
        IModelID UserFileManagementModelID
        {
            // Only a getter is exposed, so consumers can look up the user file management model by
            // this id but cannot replace it through this provider.
            get;
        }
    }
}
