/*
 * A non-hittable layer that draws the scroll indicator through the shared overview renderer,
 * positioned by OverviewMeasurementLayer.PositionScrollIndicator.
 */
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Interfaces;

namespace Ralsanex.Renderer.Olm.Layers.Overview
{
    public class OverviewScrollIndicatorLayer : Layer
    {
        public OverviewScrollIndicatorLayer(IOlmRenderer renderer)
            : base(renderer)
        {
            this.Hitable = false;
        }

        private IOlmRenderer OlmRenderer
        {
            get { return Renderer as IOlmRenderer; }
        }

        public override void Render(bool force)
        {
            // The renderer fills the canvas first, then the base Render runs with the same force
            // flag.
            OlmRenderer.MeasurementOverviewRenderer.RenderScrollIndicator(ref canvas, force);
            base.Render(force);
        }
    }
}
