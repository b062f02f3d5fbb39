using System.IO;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the model containing the details about the drive.
    /// </summary>
    public interface IDbDriveDetailsModel
    {
        /// <summary>
        /// Get the name of the drive.
        /// </summary>
        IDbData<string> DriveName { get; }

        /// <summary>
        /// Get the type of the drive.
        /// </summary>
        IDbData<DriveType> DriveType { get; }

        /// <summary>
        /// Get the root directory of the drive.
        /// </summary>
        IDbData<string> RootDirectoryFullName { get; }

        /// <summary>
        /// Get the available free space on the drive.
        /// </summary>
        IDbData<long> AvailableFreeSpace { get; }
    }
}
