namespace Ralsanex.Selnerix.FiberScope
{
	/// <summary>
	/// Operation mode of the application: live video from the probe, or a still image.
	/// </summary>
	internal enum ApplicationMode
	{
		StillImage,
		LiveVideo
	}
}
