namespace Ralsanex.Selnerix.FiberScope
{
	/// <summary>
	/// Image file formats the application saves.
	/// </summary>
	internal enum FileFormat
	{
		Bmp,
		Jpeg
	}
}
