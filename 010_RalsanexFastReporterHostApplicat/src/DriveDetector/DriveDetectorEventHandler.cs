using System.Management;
using System.Collections;  //for the ArrayList class

namespace DriveDetector
{
    /// <summary>
    /// A delegate type for handling a DriveDetector event. 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);
}
