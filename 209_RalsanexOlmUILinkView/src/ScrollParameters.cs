using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// Scroll parameters for nSplitter Bar
    /// </summary>
    public static class ScrollParameters
    {
        /// <summary>
        /// Static fields hold one drag state shared by every splitter view, so only one drag can be
        /// tracked at a time.
        /// </summary>
        private static int originalMousePosition;

        /// <summary>
        /// Scroll bar value captured at drag start; the new position is computed relative to it.
        /// </summary>
        private static int originalScrollBarPosition;

        /// <summary>
        /// Direction of the drag currently in progress, kept alongside the two start positions.
        /// </summary>
        private static Direction currentScrollDirection;

        /// <summary>
        /// Gets or sets the original scroll bar position.
        /// </summary>
        public static int OriginalScrollBarPosition
        {
            get { return originalScrollBarPosition; }
            set { originalScrollBarPosition = value; }
        }

        /// <summary>
        /// Gets or sets the current scroll direction.
        /// </summary>
        public static Direction CurrentScrollDirection
        {
            get { return currentScrollDirection; }
            set { currentScrollDirection = value; }
        }

        /// <summary>
        /// Gets or sets the orignal mouse position.
        /// </summary>
        public static int OriginalMousePosition
        {
            get { return originalMousePosition; }
            set { originalMousePosition = value; }
        }
    }
}
