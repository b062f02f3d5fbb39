using Ralsanex.Protocol.Application.UI; 

namespace Ralsanex.Protocol.Client.SonetSdh
{
  /// <summary>
  /// Defines the object sonet sdh view item extensions
  /// </summary>
  public static class SonetSdhApplicationUIFactoryExtensions
  {
    /// <summary>
    /// Creates the OH byte display view item.
    /// </summary>
    /// <param name="applicationUIFactory">The application UI factory.</param>
    /// <param name="byteDisplay">The byte display.</param>
    /// <returns>The OH byte display view item</returns>
    public static IOhByteDisplayViewItem CreateOhByteDisplayViewItem(this IApplicationUIFactory applicationUIFactory, OHByteDisplay byteDisplay)
    {
      // The factory argument is used only as the extension target; each call builds a new view
      // item wrapping the given display.
      return new OhByteDisplayViewItem(byteDisplay);
    }

    /// <summary>
    /// Creates the OH byte button view item.
    /// </summary>
    /// <param name="applicationUIFactory">The application UI factory.</param>
    /// <param name="byteButton">The byte button.</param>
    /// <returns>The OH byte button view item</returns>
    public static IOhByteButtonViewItem CreateOhByteButtonViewItem(this IApplicationUIFactory applicationUIFactory, GridValueButton byteButton)
    {
      // The factory argument is not read; each call wraps the given button in a new view item.
      return new OhByteButtonViewItem(byteButton);
    }
  }
}
