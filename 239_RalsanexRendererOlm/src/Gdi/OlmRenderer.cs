/*
 * Builds a GDI renderer for OLM data that owns six sub-renderers: controls, tables, measurements,
 * measurement overviews, blanks and labels. The constructor creates all six, and since their
 * setters are private they are replaced only inside this class. Setting ScaleFactor or
 * BackgroundColor first stores the value in the base class, then copies it to sub-renderers, so
 * one assignment keeps them in step. Render supplies a starting canvas only when the caller has
 * none.
 */
using System.Drawing;

using CanvasClass = Ralsanex.Renderer.Canvas.Canvas;
using CanvasGdiClass = Ralsanex.Renderer.Canvas.GdiCanvas;
using Canvas2DClass = Ralsanex.Renderer.Canvas.Canvas2D;

using ControlRendererClass = Ralsanex.Renderer.Gdi.ControlRenderer;
using TableRendererClass = Ralsanex.Renderer.Gdi.TableRenderer;

using MeasurementRendererClass = Ralsanex.Renderer.Olm.Gdi.MeasurementRenderer;
using MeasurementOverviewRendererClass = Ralsanex.Renderer.Olm.Gdi.MeasurementOverviewRenderer;

using BlankRendererClass = Ralsanex.Renderer.Gdi.BlankRenderer;
using LabelRendererClass = Ralsanex.Renderer.Gdi.LabelRenderer;

using Ralsanex.Olm;
using Ralsanex.Renderer.Olm.Interfaces;

namespace Ralsanex.Renderer.Olm.Gdi
{
	public class OlmRenderer : CommonRenderer, IOlmRenderer
	{
		public OlmRenderer()
		{
			this.ControlRenderer = new ControlRendererClass();
			this.TableRenderer = new TableRendererClass();

			this.MeasurementRenderer = new MeasurementRendererClass();
			this.MeasurementOverviewRenderer = new MeasurementOverviewRendererClass();
            
			this.BlankRenderer = new BlankRendererClass();
			this.LabelRenderer = new LabelRendererClass();
		}


		public Ralsanex.Renderer.Interfaces.IControlRenderer ControlRenderer { get; private set; }
		public Ralsanex.Renderer.Interfaces.ITableRenderer TableRenderer { get; private set; }

		public IMeasurementRenderer MeasurementRenderer { get; private set; }
		public IMeasurementOverviewRenderer MeasurementOverviewRenderer { get; private set; }

		public Ralsanex.Renderer.Interfaces.IBlankRenderer BlankRenderer { get; private set; }
		public Ralsanex.Renderer.Interfaces.ILabelRenderer LabelRenderer { get; private set; }

		/// <summary>
		/// Fills only a null canvas reference; a canvas passed in is returned untouched. Valid OLM
		/// data gets a 0 by 0 Canvas2D, while null or invalid data gets a 1 by 1 GDI canvas that
		/// carries the base DPI values.
		/// </summary>
		public void Render(ref CanvasClass canvasParam, OlmData olmData)
		{

			if (canvasParam != null)
				return;
			
			if (olmData != null && olmData.IsOlmDataValid)
			{
				canvasParam = new Canvas2DClass(0, 0);
			}
			else
			{
				canvasParam = new CanvasGdiClass(1, 1, base.DpiX, base.DpiY);
			}
		}
		
		public override SizeF ScaleFactor
		{
			get
			{
				return base.ScaleFactor;
			}
			set
			{
				// The base value is set before the sub-renderers. Each cast to IDpiScaling throws
				// InvalidCastException if that sub-renderer does not implement the interface.
				base.ScaleFactor = value;
				
				((Ralsanex.Renderer.Interfaces.IDpiScaling)ControlRenderer).ScaleFactor = value;
				((Ralsanex.Renderer.Interfaces.IDpiScaling)TableRenderer).ScaleFactor = value;

				((Ralsanex.Renderer.Interfaces.IDpiScaling)MeasurementRenderer).ScaleFactor = value;
				((Ralsanex.Renderer.Interfaces.IDpiScaling)MeasurementOverviewRenderer).ScaleFactor = value;
				
				((Ralsanex.Renderer.Interfaces.IDpiScaling)BlankRenderer).ScaleFactor = value;
				((Ralsanex.Renderer.Interfaces.IDpiScaling)LabelRenderer).ScaleFactor = value;
			}
		}

		public override Color BackgroundColor
		{
			get
			{
				return base.BackgroundColor;
			}
			set
			{
				// Only the two measurement renderers receive the colour, and the cast requires
				// both to derive from CommonRenderer.
				base.BackgroundColor = value;
				
				((CommonRenderer)this.MeasurementRenderer).BackgroundColor = value;
				((CommonRenderer)this.MeasurementOverviewRenderer).BackgroundColor = value;
			}
		}
	}
}
