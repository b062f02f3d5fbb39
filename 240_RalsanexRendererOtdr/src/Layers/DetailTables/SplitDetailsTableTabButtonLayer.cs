/*
 * A tab button that records which details table it stands for and whether it is selected. Drawing
 * and the selection animation both come from the OTDR renderer's details table renderer, and an
 * animation is queued only when Selected actually changes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Ralsanex.Renderer.Layers;
using Ralsanex.Renderer.Otdr.Interfaces;

namespace Ralsanex.Renderer.Otdr.Layers.DetailTables
{
    public class SplitDetailsTableTabButtonLayer : Layer
    {
        public enum ImageToDisplay
        {
            Event,
            FiberSection
        }

        /// <summary>
        /// Unscaled size; SplitDetailsTableLayer passes the width through ScaleX for its first
        /// column.
        /// </summary>
        public static readonly Size SPLIT_DETAILS_TABLE_TAB_BUTTON_SIZE = new Size(25, 30);

        private bool selected;

        public SplitDetailsTableTabButtonLayer(IOtdrRenderer renderer, ImageToDisplay displayedImage) :
            base(renderer)
        {
            DisplayedImage = displayedImage;
        }

        public ImageToDisplay DisplayedImage { get; private set; }

        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                // Setting the current value again queues no animation.
                if (value != selected)
                {
                    selected = value;
                    Animations.Add(OtdrRenderer.DetailsTableRenderer.GetSplitDetailsTableTabButtonSelectedAnimation(this));
                }
            }
        }

        private IOtdrRenderer OtdrRenderer
        {
            get { return Renderer as IOtdrRenderer; }
        }

        public override void Render(bool force)
        {
            OtdrRenderer.DetailsTableRenderer.Render(ref canvas, this);
            base.Render(force);
        }
    }
}
