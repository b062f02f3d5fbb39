/*
 * Layer with no content of its own that passes its stored width and height to an IBlankRenderer to
 * produce its canvas.
 */
using Ralsanex.Renderer.Interfaces;

namespace Ralsanex.Renderer.Layers
{
    public class BlankLayer : Layer
    {
        private int width;
        private int height;

        /// <summary>
        /// Both sizes default to zero when none are given.
        /// </summary>
        public BlankLayer(IBlankRenderer blankRenderer)
            : this(blankRenderer, 0, 0)
        {
        }

        public BlankLayer(IBlankRenderer blankRenderer, int width, int height)
            : base(blankRenderer)
        {
            this.width = width;
            this.height = height;
        }

        #region Properties

        private IBlankRenderer BlankRenderer
        {
            get { return Renderer as IBlankRenderer; }
        }

        #endregion

        /// <summary>
        /// The renderer fills the shared canvas field by reference before base.Render runs.
        /// </summary>
        public override void Render(bool force)
        {
            BlankRenderer.Render(ref canvas, width, height);

            base.Render(force);
        }
    }
}
