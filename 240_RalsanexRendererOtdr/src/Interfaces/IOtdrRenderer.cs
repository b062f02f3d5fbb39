/*
 * Top-level renderer contract. It exposes the control, table, measurement, label and details table
 * renderers and draws whole OTDR data into a canvas passed by reference.
 */
using Ralsanex.Otdr;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Interfaces;

namespace Ralsanex.Renderer.Otdr.Interfaces
{
	public interface IOtdrRenderer : IRenderer, IDpiScaling
	{
		IControlRenderer ControlRenderer { get; }
		ITableRenderer TableRenderer { get; }
		IMeasurementRenderer MeasurementRenderer { get; }
		ILabelRenderer LabelRenderer { get; }
	    IDetailsTableRenderer DetailsTableRenderer { get; }

		void Render(ref Canvas.Canvas canvasParam, OtdrData data);
	}
}
