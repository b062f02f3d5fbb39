/*
 * Suppresses the embedded browser's right-click menu by removing every item before it is built,
 * and leaves command handling and menu display to the browser's default behaviour.
 */
using CefSharp;

namespace Ralsanex.FastReporter.HostApplication
{
  internal sealed class CustomMenuHandler : IContextMenuHandler
  {
    public void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
    {
      model.Clear();
    }

    public bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
    {
      return false;
    }

    public void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
    {
    }

    public bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
    {
      // Returning false lets the browser show its own menu, which is empty after
      // OnBeforeContextMenu.
      return false;
    }
  }
}
