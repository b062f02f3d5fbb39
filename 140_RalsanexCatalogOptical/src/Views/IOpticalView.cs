using System.Drawing;

namespace Ralsanex.Catalog.Optical.Views
{
    public interface IOpticalView : IPresenterFactory
    {
        /// <summary>
        /// Attach this view
        /// </summary>
        void Attach();

        /// <summary>
        /// Detach this view from the current window.
        /// </summary>
        void Detach();

        /// <summary>
        /// Gets the minimal size the view can accept
        /// </summary>
        Size MinSize { get; }
        /// <summary>
        /// Largest size the view can accept, counterpart of MinSize.
        /// </summary>
        Size MaxSize { get; }

        /// <summary>
        /// Places the view at the given point within its host.
        /// </summary>
        void SetLocation(Point location);
    }
}
