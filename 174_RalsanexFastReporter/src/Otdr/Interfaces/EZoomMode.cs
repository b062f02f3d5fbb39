/*
 * Lists three zoom modes, the last one working from four markers.
 */
namespace Ralsanex.FastReporter.Otdr.Interfaces
{
	public enum EZoomMode
	{
		Zoom1,
		Zoom2,
		ZoomWith4Markers
	}
}
