namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Vertical text orientation
    /// </summary>
    public enum VerticalTextOrientation
    {
        /// <summary>
        /// Text is horizontal from top to bottom
        /// </summary>
        TopToBottom,
        /// <summary>
        /// Text is horizontal from bottom to top
        /// </summary>
        BottomToTop
    }
}
