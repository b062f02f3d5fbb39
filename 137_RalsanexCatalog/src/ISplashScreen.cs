namespace Ralsanex.Catalog
{
    /// <summary>
    /// SplashScreen Interface; Implemented by core application's SplashScreen.
    /// </summary>
    public interface ISplashScreen
    {
        /// <summary>
        /// Show the splash screen.
        /// </summary>
        void ShowSplash();
        /// <summary>
        /// Close the splash screen.
        /// </summary>
        void CloseSplash();
    }
}
