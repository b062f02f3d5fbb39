/*
 * Handler signature for events that carry a DriveDetectorEventArgs with the sender.
 */
namespace Ralsanex.Platform.UpdateManager
{
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);



}
