/*
 * Label layer that adds a MeasureState and an Enable flag, starting as STABLE and enabled, for the
 * label renderer to use.
 */
using Ralsanex.Kernos;
using Ralsanex.Renderer.Interfaces;

namespace Ralsanex.Renderer.Layers
{
    public class MeasureStateLabelLayer : LabelLayer
    {
        public MeasureStateLabelLayer(ILabelRenderer renderer)
            : base(renderer)
        {
            this.Enable = true;
            this.MeasureState = MeasureState.STABLE;
        }

        #region Properties

        public MeasureState MeasureState { get; set; }

        public bool Enable { get; set; }

        private ILabelRenderer LabelRenderer
        {
            get { return this.Renderer as ILabelRenderer; }
        }

        #endregion

        /// <summary>
        /// This calls RenderChildLayers directly instead of base.Render, so LabelLayer.Render does
        /// not run and draw the label a second time.
        /// </summary>
        public override void Render(bool force)
        {
            this.LabelRenderer.Render(ref this.canvas, this, force);

            this.RenderChildLayers(force);
        }
    }
}
