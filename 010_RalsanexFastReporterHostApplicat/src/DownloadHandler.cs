/*
 * Lets the embedded browser download any file without asking where to save it, storing it under
 * the current directory or the user's Documents folder. When a download completes, it closes the
 * popup browser and opens the downloaded file by starting a new instance of this application with
 * the file path as argument.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CefSharp;

namespace Ralsanex.FastReporter.HostApplication
{
  internal sealed class DownloadHandler : MarshalByRefObject, IDownloadHandler
  {
    public bool CanDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, string url, string requestMethod)
    {
      return true;
    }

    public bool OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback)
    {
      if (callback.IsDisposed)
      {
        return true;
      }

      using (callback)
      {
        string directory;
        // When the working directory is still the executable's folder, downloads go to Documents,
        // and the working directory is switched there so later downloads use it too.
        if (Path.GetDirectoryName(Application.ExecutablePath) == Environment.CurrentDirectory)
        {
          directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
          Environment.CurrentDirectory = directory;
        }
        else
        {
          directory = Environment.CurrentDirectory;
        }
        // The second argument false means no save dialog is shown.
        callback.Continue(Path.Combine(directory, downloadItem.SuggestedFileName), false);
      }
      return true;
    }

    public void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback)
    {
      // Runs when the end time has been reached or the download reports complete; the popup
      // browser is closed in either case.
      if (downloadItem.EndTime <= DateTime.Now || downloadItem.IsComplete)
      {
        if (browser.IsPopup)
        {
          browser.CloseBrowser(true);
        }
        if (downloadItem.IsComplete)
        {
          // The path is wrapped in quotes so a path containing spaces stays one argument.
          Process.Start(Application.ExecutablePath, "\"" + downloadItem.FullPath + "\"");
        }
      }
    }
  }
}
