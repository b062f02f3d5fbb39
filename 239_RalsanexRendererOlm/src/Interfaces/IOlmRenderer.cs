/*
 * Defines the top-level OLM renderer, which exposes one sub-renderer per part of the view and a
 * single Render entry point for the whole OlmData.
 */
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Olm;

namespace Ralsanex.Renderer.Olm.Interfaces
{
    using Canvas = Ralsanex.Renderer.Canvas.Canvas;

    public interface IOlmRenderer : IRenderer, IDpiScaling
    {
        IControlRenderer ControlRenderer { get; }
        ITableRenderer TableRenderer { get; }
        IMeasurementRenderer MeasurementRenderer { get; }
        IMeasurementOverviewRenderer MeasurementOverviewRenderer { get; }
        IBlankRenderer BlankRenderer { get; }
        ILabelRenderer LabelRenderer { get; }

        void Render(ref Canvas canvasParam, OlmData data);
    }
}
