using System.IO;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the details about a drive.
    /// </summary>
    public interface IDriveDetails
    {
        /// <summary>
        /// Represents the associated drive information.
        /// </summary>
        DriveInfo Information { get; }

        /// <summary>
        /// Gets the text of the drive information.
        /// </summary>
        string Text { get; }
    }
}
