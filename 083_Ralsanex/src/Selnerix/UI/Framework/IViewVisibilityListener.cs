#region Using Directives


#endregion

namespace Ralsanex.Kernos.UI.Framework
{
  /// <summary>
  /// When a ViewVisibilityConnector is instantiated, it uses this interface to report
  /// whether a requested view became visible.
  /// </summary>
  public interface IViewVisibilityListener
  {
    /// <summary>
    /// Notify a test fixture listening in on publication activities occurring within our
    /// workspace and with its viewation.
    /// </summary>
    /// <param name="isViewVisible">Tells us whether or not the view in question has
    /// become visible. A true value means that the view in question has become visible,
    /// as was requested. A false value means that the view in question has not become
    /// visible, as was requested.</param>
    void NotifyViewVisibility( bool isViewVisible );
  }

}
