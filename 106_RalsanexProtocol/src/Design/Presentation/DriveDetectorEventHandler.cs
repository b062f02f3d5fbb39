/*
 * Event handler signature for drive detector events, taking the sender and DriveDetectorEventArgs.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);
}
