using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the model for detection of drives.
    /// </summary>
    public interface IDbDriveDetectionModel : IDbObject
    {
        /// <summary>
        /// Get the list of valid available drives details model.
        /// </summary>
        IDbDataValidList<IDbDriveDetailsModel> AvailableDrivesDetails { get; }
    }
}
