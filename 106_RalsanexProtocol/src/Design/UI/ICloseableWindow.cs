namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Provides the ability to close a window.
    /// </summary>
    public interface ICloseableWindow
    {
        /// <summary>
        /// Requests the window to close and returns.
        /// </summary>
        void CloseWindow( );
    }
}
