/*
 * Groups five GDI sub-renderers for OTDR output behind one object. The constructor builds the
 * control, table, measurement, label and details-table renderers. Setting the scale factor
 * forwards it to each of them so they all draw at one scale. Render only supplies a canvas when
 * the caller passes none.
 */
using Ralsanex.Renderer.Canvas;
using Ralsanex.Renderer.Gdi;
using Ralsanex.Renderer.Otdr.Interfaces;
using RalsanexCoreOtdrData = Ralsanex.Otdr.OtdrData;
using System.Drawing;

namespace Ralsanex.Renderer.Otdr.Gdi
{
    public class OtdrRenderer : CommonRenderer, IOtdrRenderer
    {
        /// <summary>
        /// All sub-renderers are created here because their setters are private and the ScaleFactor
        /// setter dereferences each one.
        /// </summary>
        public OtdrRenderer() : base()
        {
            ControlRenderer = new Ralsanex.Renderer.Gdi.ControlRenderer();
            TableRenderer = new Ralsanex.Renderer.Gdi.TableRenderer();
            MeasurementRenderer = new MeasurementRenderer();
            LabelRenderer = new Ralsanex.Renderer.Gdi.LabelRenderer();
            DetailsTableRenderer = new DetailsTableRenderer();
        }

        public Ralsanex.Renderer.Interfaces.IControlRenderer ControlRenderer { get; private set; }
        public Ralsanex.Renderer.Interfaces.ITableRenderer TableRenderer { get; private set; }
        public IMeasurementRenderer MeasurementRenderer { get; private set; }
        public Ralsanex.Renderer.Interfaces.ILabelRenderer LabelRenderer { get; private set; }
        public IDetailsTableRenderer DetailsTableRenderer { get; private set; }

        #region IOtdrRenderer Members

        public void Render(ref Ralsanex.Renderer.Canvas.Canvas canvasParam, RalsanexCoreOtdrData data)
        {
            // A non-null canvas is left as it is; only a null reference is replaced, through ref,
            // with a new zero-size Canvas2D.
            if (canvasParam != null)
                return;
            canvasParam = new Canvas2D(0, 0);
        }
        #endregion IOtdrRenderer Members

        public override SizeF ScaleFactor
        {
            get { return base.ScaleFactor; }
            set
            {
                // The base value is set first, then copied to each sub-renderer; any renderer
                // added later must be updated here too.
                base.ScaleFactor = value;
                ControlRenderer.ScaleFactor = value;
                TableRenderer.ScaleFactor = value;
                MeasurementRenderer.ScaleFactor = value;
                LabelRenderer.ScaleFactor = value;
                DetailsTableRenderer.ScaleFactor = value;
            }
        }
    }
}
