/*
 * Contract for drawing the measurement overview. The renderer holds the measurement, the filtered
 * link elements and the container width, and draws onto a canvas passed by reference, so an
 * implementation may replace it. Render overloads cover the whole overview, a fiber section at a
 * percentage of the link, a link element, a sub element collection and a single sub element.
 * Selection changes are returned as animations for a layer.
 */
namespace Ralsanex.Renderer.Olm.Interfaces
{
    using System.Collections.Generic;

    using Kernos;
    using Kernos.Optical;
    
    using Ralsanex.Olm;
    using Ralsanex.Renderer.Animation;
    using Ralsanex.Renderer.Canvas;
    using Ralsanex.Renderer.Interfaces;
    using Ralsanex.Renderer.Layers;
    using Ralsanex.Renderer.Olm.Models;

    public interface IMeasurementOverviewRenderer : IRenderer, IDpiScaling
    {
        Measure Measurement { get; set; }

        LinkElementCollection FilteredLinkElements { get; set; }

        int ContainerWidth { get; set; }

        List<Animation> GetSelectFiberSectionAnimations(Layer layer, bool selected);

        Animation GetSelectElementAnimation(Layer layer, bool selected);

        void Render(ref Canvas canvasParam, bool force);

        void Render(ref Canvas canvasParam, bool force, OlmFiberSection section, double linkPercentage, bool groupSection, bool selected);

        void Render(ref Canvas canvasParam, LinkElement element, MeasureState state, LinkElementPosition position, List<Overlay> overlays, bool selected);

        void Render(ref Canvas canvasParam, SubLinkElementCollection elements, MeasureState state, int totalGroupSectionsWidth);

        void Render(ref Canvas canvasParam, SubLinkElement subElement, MeasureState state, LinkElementPosition position, List<Overlay> overlays, bool selected);

        void RenderScrollIndicator(ref Canvas canvasParam, bool force);
    }
}
