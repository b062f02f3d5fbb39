using System;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the service for detecting the removable drive.
    /// </summary>
    public interface IDriveDetector
    {
        /// <summary>
        /// Gets the list of removable drive.
        /// </summary>
        IList<DriveInfo> RemovableDrive { get; }

        /// <summary>
        /// Occurs when a removable drive is added
        /// </summary>
        event EventHandler<DrivesChangedEventArgs> RemovableDriveAdded;

        /// <summary>
        /// Occurs when a removable drive is removed
        /// </summary>
        event EventHandler<DrivesChangedEventArgs> RemovableDriveRemoved;
    }
}
