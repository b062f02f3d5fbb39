namespace Ralsanex.Fip.Update
{
    using System;
    using Ralsanex.Fip.Device.Update;

    public class Updater
    {
        /// <summary>
        /// Compare a soft version with an hard version to determine if the soft needs to be updated and how should it be updated.
        /// </summary>
        /// <param name="softwareVersion">Most recent solely software version.</param>
        /// <param name="firmwareVersion">Version of software integrated in firmware image.</param>
        /// <returns>Result of comparison.</returns>
        public static UpdateAction CompareVersions(Version softwareVersion, Version firmwareVersion)
        {
            if (softwareVersion == null)
            {
                // Not enough information to determine the cause so assumes the default cause.
                return UpdateAction.SoftwareUpdateRequired;
            }

            // If firmwareVersion is null, neither branch is taken and the result is
            // None.
            if (softwareVersion < firmwareVersion)
            {
                // This exact firmware build always needs a firmware update, whatever the software
                // version.
                if (firmwareVersion == new Version(3, 0, 0, 1))
                {
                    return UpdateAction.FirmwareUpdateRequired;
                }
                
                // The same major version means a recommended update; a different major version
                // makes it required.
                if (softwareVersion.Major == firmwareVersion.Major)
                {
                    return UpdateAction.SoftwareUpdateRecommended;
                }

                return UpdateAction.SoftwareUpdateRequired;
            }
            
            // When the software is newer, the firmware is the side that lags.
            if (firmwareVersion != null && softwareVersion > firmwareVersion)
            {
                if (softwareVersion.Major == firmwareVersion.Major)
                {
                    return UpdateAction.FirmwareUpdateRecommended;
                }

                return UpdateAction.FirmwareUpdateRequired;
            }

            return UpdateAction.None;
        }
    }
}
