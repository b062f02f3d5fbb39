/*
 * Carries the drives that were added or removed; DriveDetector passes a list it has already built,
 * and the property cannot be reassigned.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class DrivesChangedEventArgs : EventArgs
    {
        public IEnumerable<DriveInfo> DrivesInformation { get; private set; }
        public DrivesChangedEventArgs(IEnumerable<DriveInfo> drivesInformation)
        {
            DrivesInformation = drivesInformation;
        }
    }
}
