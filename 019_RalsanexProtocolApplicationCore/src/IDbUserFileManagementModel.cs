using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the model for handling various file management.
    /// </summary>
    public interface IDbUserFileManagementModel : IDbObject
    {
        /// <summary>
        /// Get the validing the detail model of the drive which has been changed.
        /// </summary>
        IDbData<IDbDriveDetailsModel> DetailsOfChangedDrive
        {
            // Read-only here; the details of the changed drive are only replaced through the
            // model's own controller side.
            get;
        }
    }
}
