using System;

namespace Ralsanex.Protocol.Design.Presentation
{
	/// <summary>
	/// class to contain and store the information to be passed to and from the drive detected event handler
	/// </summary>
	public class DriveDetectorEventArgs : EventArgs
	{
		/// <summary>
		/// Indicates whether an operation should be cancelled
		/// </summary>
		public Boolean Cancel;
		
		/// <summary>
		/// String indicating the drive that changed
		/// </summary>
		public String Drive;

		/// <summary>
		/// Switch to indicate that the event is a hook for either an attach or detatch
		/// </summary>
		public Boolean HookQueryRemove;

		/// <summary>
		/// Constructor for the DriveDetectorEventArgs class
		/// </summary>
		public DriveDetectorEventArgs()
			: base()
		{
			// Starts false, so the operation goes ahead unless a handler sets Cancel to true.
			Cancel = false;
			// Starts non-null, so handlers can read Drive before it is assigned.
			Drive = "";
			HookQueryRemove = false;
		}
	}
}
