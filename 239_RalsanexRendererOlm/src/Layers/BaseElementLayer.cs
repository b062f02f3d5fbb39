/*
 * Abstract layer that adds an optional header string; setting it to a different value marks the
 * layer's canvas dirty so the next draw reflects it.
 */
using System.Drawing.Drawing2D;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Olm.Interfaces;
using Ralsanex.Renderer.Olm.Properties;

using assert = System.Diagnostics.Debug;

namespace Ralsanex.Renderer.Olm.Layers
{
	public abstract class BaseElementLayer : Layer
	{
        private string customHeader;

        protected BaseElementLayer(Ralsanex.Renderer.Interfaces.IRenderer renderer) : base(renderer) {}

        public string CustomHeader
        {
            get { return customHeader; }
            set
            {
                if (value != customHeader)
                {
                    customHeader = value;
                    // With no canvas there is nothing to redraw, so only an existing canvas is
                    // flagged.
                    if (Canvas != null)
                        Canvas.Dirty = true;
                }
            }
        }
	}
}
