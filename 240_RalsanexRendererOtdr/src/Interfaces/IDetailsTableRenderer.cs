/*
 * Contract for drawing details tables. It has one Render overload for each of table layout, split
 * details table and split tab button, each drawing into a canvas passed by reference, and it
 * supplies the animation for a selected tab button.
 */
using Ralsanex.Renderer.Animation;
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Interfaces;
using Ralsanex.Renderer.Layouts.TableLayout;
using Ralsanex.Renderer.Otdr.Layers.DetailTables;

namespace Ralsanex.Renderer.Otdr.Interfaces
{
	public interface IDetailsTableRenderer : IRenderer, IDpiScaling
	{
		void Render(ref Canvas.Canvas canvasParam, TableLayout detailsTableLayer);
		void Render(ref Canvas.Canvas canvasParam, SplitDetailsTableLayer splitDetailsTableLayer);
		void Render(ref Canvas.Canvas canvasParam, SplitDetailsTableTabButtonLayer splitDetailsTableTabButtonLayer);

		Animation.Animation GetSplitDetailsTableTabButtonSelectedAnimation(SplitDetailsTableTabButtonLayer splitDetailsTableTabButtonLayer);
	}
}
