using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the ctrl of the drive detection model.
    /// </summary>
    public interface IDbDriveDetectionModelCtrl : IDbObjectController, IDbObjectProcessor
    {
        /// <summary>
        /// Sets the current selected drive to valid passed argument value.
        /// </summary>
        /// <param name="currentSelectedDrive">The new current selected drive value.</param>
        void SetCurrentSelectedDrive(string currentSelectedDrive);
    }
}
