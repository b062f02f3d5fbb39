namespace Ralsanex.Selnerix.FiberScope
{
	/// <summary>
	/// What the video area shows: nothing yet (no grabber), live video, a still capture or an opened file.
	/// </summary>
	internal enum CaptureMode
	{
		InitNotDoneOrNoVideoGrabber,
		LiveVideo,
		StillImage,
		FileOpened
	}
}
