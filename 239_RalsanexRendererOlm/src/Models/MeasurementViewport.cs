/*
 * Records the first and last visible objects of a measurement view, both untyped.
 */
namespace Ralsanex.Renderer.Olm.Models
{
	public class MeasurementViewport
	{
		public object FirstVisibleObject { get; set; }
		public object LastVisibleObject { get; set; }
		
		public MeasurementViewport()
		{
		}
	}
}
