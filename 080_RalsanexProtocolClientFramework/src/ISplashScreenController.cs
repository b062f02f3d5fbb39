namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API used to show and close the splash screen.
    /// </summary>
    public interface ISplashScreenController : ISplashScreen
    {
        /// <summary>
        /// Shows the splash screen.
        /// </summary>
        void ShowSplashScreen();

        /// <summary>
        /// Closes the splash screen.
        /// </summary>
        void CloseSplashScreen();

        /// <summary>
        /// Gets the product name.
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// Gets the application name.
        /// </summary>
        string ApplicationName { get; }

        /// <summary>
        /// Gets the splash screen window.
        /// </summary>
        object SplashScreenWindow { get; }
    }
}
