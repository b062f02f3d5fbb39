// Stand-in for the CefSharp embedded browser (not served; a renderer): a plain control that shows the address it
// is given (or the text of the HTML it is given), keeps a back/forward history and raises the load events.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly List<string> history = new List<string>();
        private readonly Label page = new Label { Dock = DockStyle.Fill, BackColor = Color.White, Padding = new Padding(8) };
        private readonly BrowserView browser;
        private int current = -1;

        public ChromiumWebBrowser(string address)
        {
            browser = new BrowserView(this);
            Controls.Add(page);
            if (!string.IsNullOrEmpty(address))
            {
                Load(address);
            }
        }

        public event EventHandler<FrameLoadStartEventArgs> FrameLoadStart;

        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        public ILifeSpanHandler LifeSpanHandler { get; set; }

        public IDownloadHandler DownloadHandler { get; set; }

        public IRequestHandler RequestHandler { get; set; }

        public IContextMenuHandler MenuHandler { get; set; }

        public string Address => current >= 0 ? history[current] : string.Empty;

        public bool CanGoBack => current > 0;

        public bool CanGoForward => current < history.Count - 1;

        public double ZoomLevel { get; private set; }

        public void SetZoomLevel(double zoomLevel)
        {
            ZoomLevel = zoomLevel;
        }

        public IBrowser GetBrowser() => browser;

        public void Load(string url)
        {
            history.RemoveRange(current + 1, history.Count - current - 1);
            history.Add(url ?? string.Empty);
            current = history.Count - 1;
            Show(Address, Address);
        }

        public void LoadHtml(string html, string url)
        {
            Show(url ?? string.Empty, Regex.Replace(html ?? string.Empty, "<[^>]*>", " ").Trim());
        }

        private void Navigate(int index)
        {
            current = index;
            Show(Address, Address);
        }

        private void Show(string url, string text)
        {
            browser.Url = url;
            FrameLoadStart?.Invoke(this, new FrameLoadStartEventArgs(browser, browser));
            page.Text = text;
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(browser, CanGoBack, CanGoForward, false));
        }

        private sealed class BrowserView : IBrowser, IFrame
        {
            private readonly ChromiumWebBrowser owner;

            public BrowserView(ChromiumWebBrowser owner)
            {
                this.owner = owner;
            }

            public string Url { get; set; } = string.Empty;
            public bool CanGoBack => owner.CanGoBack;
            public bool CanGoForward => owner.CanGoForward;
            public bool IsLoading => false;
            public bool IsPopup => false;
            public IFrame FocusedFrame => this;

            public void GoBack()
            {
                if (owner.CanGoBack)
                {
                    owner.Navigate(owner.current - 1);
                }
            }

            public void GoForward()
            {
                if (owner.CanGoForward)
                {
                    owner.Navigate(owner.current + 1);
                }
            }

            public void CloseBrowser(bool forceClose)
            {
            }
        }
    }
}
