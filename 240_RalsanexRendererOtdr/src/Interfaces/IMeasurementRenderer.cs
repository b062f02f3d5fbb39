/*
 * Contract for drawing the measurement strip. It exposes large and small sizes for events and
 * fiber sections, a screen-fit flag and a small-image switch. It draws fiber sections and physical
 * events into a canvas passed by reference and supplies the animation for a layer.
 */
using System;
using System.Drawing;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Otdr.Models;

namespace Ralsanex.Renderer.Otdr.Interfaces
{
	public interface IMeasurementRenderer : IRenderer, IDpiScaling
	{
		Boolean FitScreen { get; }

		Size EventLargeSize { get; }
		Size EventSmallSize { get; }
		
		Size FiberSectionLargeSize { get; }
		Size FiberSectionSmallSize { get; }

		void Render(ref Canvas.Canvas canvasParam, FiberSectionState state,
			Boolean fiberSectionEnable, Boolean isLastElement, Boolean hasComment, Boolean hasChanged);

		void Render(ref Canvas.Canvas canvasParam, PhysicalEventInfo physicalEventInfo, Boolean fiberSectionEnable);
        
		Animation.Animation GetAnimation(Layer layer);

		Boolean UseSmallImages { get; set; }
	}
}
