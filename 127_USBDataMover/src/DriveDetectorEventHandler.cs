namespace USBDataMover
{
    /// <summary>
    /// Handler of the USBDetector drive arrival and removal events.
    /// </summary>
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);
}
