/*
 * Shows either graph content or a web page in a dockable form. It swaps between a "graphics not
 * available" label, an error label, and a table layout that holds back and forward buttons, an
 * address box and an embedded Chromium browser. ManageFlicker decides which of these top-level
 * controls is present by adding the chosen one and removing all others. GraphicWindowMode records
 * the current mode: ShowGraphicsMessageGeneral re-shows it, SwitchGraphMode flips it, and a web
 * setting change re-shows it. Browser events refresh the navigation buttons and address box once a
 * page finishes loading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.ContractLayer;
using System.Net;
using CefSharp;
using CefSharp.WinForms;
using UIResources = Ralsanex.FastReporter.HostApplication.Properties.Resources;
using Settings = Ralsanex.FastReporter.HostApplication.Properties.Settings;

namespace Ralsanex.FastReporter.HostApplication.DockContent
{
    internal sealed partial class GraphForm : DockForm
    {
        public int GraphWidth;

        /// <summary>
        /// The base constructor reads the main form's barLeft, so the MainForm service must be
        /// registered before this form is created.
        /// </summary>
        internal GraphForm() : base(FastReporterHaServices.CreateInstance().GetService<MainForm>().barLeft)
        {
            InitializeComponent();
            
            StartPosition = FormStartPosition.CenterParent;
            
            Text = UIResources.Graph;

            DpiSetter.SetSizeAndLocation(this);
            DpiSetter.SetSizeAndLocation(lblGraphicsNotAvailable);
            DpiSetter.SetSizeAndLocation(lblErrorLoadingGraphics);

            // Label fonts are rebuilt at their size times DpiFactor; for example, 9 pt with a
            // factor of 1.25 becomes 11.25 pt.
            float emSize = lblGraphicsNotAvailable.Font.Size * DpiSetter.DpiFactor;
            Font newFont = new Font(lblGraphicsNotAvailable.Font.FontFamily, emSize);
            lblGraphicsNotAvailable.Font = newFont;
            lblGraphicsNotAvailable.Text = Resources.GraphicsNotAvailableMessage;

            emSize = lblErrorLoadingGraphics.Font.Size * DpiSetter.DpiFactor;
            newFont = new Font(lblErrorLoadingGraphics.Font.FontFamily, emSize);
            lblErrorLoadingGraphics.Font = newFont;
            lblErrorLoadingGraphics.Text = UIResources.ErrorLoadingGraphics;

            var haGraphicSettingService = FastReporterHaServices.CreateInstance().GetService<IGraphicSetting>();

            // The browser is created with an empty address, so nothing loads until ShowWebPage or
            // another navigation calls Load.
            webBrowser1 = new ChromiumWebBrowser(string.Empty)
            {
                Dock = DockStyle.Fill,
                LifeSpanHandler = new LifeSpanHandler(),
                DownloadHandler = new DownloadHandler(),
                RequestHandler = new RequestHandler(),
                MenuHandler = new CustomMenuHandler()
            };
            
            webBrowser1.FrameLoadStart += WebBrowser1_FrameLoadStart;

            // Row 1, spanning all three columns, puts the browser below the designer's row of two
            // buttons and the address box.
            tableLayoutPanel1.Controls.Add(webBrowser1,0,1);
            tableLayoutPanel1.SetColumnSpan(webBrowser1, 3);

            webBrowser1.LoadingStateChanged += WebBrowser1_LoadingStateChanged;
            
            haGraphicSettingService.WebGraphicSettingChanged += all2_WebGraphicSettingChanged;

            // The saved setting picks the starting mode, and the matching view is shown at once.
            if (Settings.Default.DisplayWebInGraphic)
            {
                GraphicWindowMode = GraphWindowMode.WebPage;
                HandleTestFlowOpenBrowser(true);
            }
            else
            {
                GraphicWindowMode = GraphWindowMode.Graph;
                HandleTestFlowOpenBrowser(false);
            }
        }


        /// <summary>
        /// When raised off the UI thread, the handler re-enters itself on the UI thread through
        /// Invoke and returns, so only the UI-thread pass touches controls.
        /// </summary>
        private void WebBrowser1_LoadingStateChanged(object sender, CefSharp.LoadingStateChangedEventArgs e)
        {
            if (InvokeRequired)
            {

                try
                {
                    Invoke(
                        new EventHandler<CefSharp.LoadingStateChangedEventArgs>(WebBrowser1_LoadingStateChanged),
                        new[] { sender, e });
                    
                }
                catch (Exception exception)
                {
                    
                }

                return;
            }

            // Button state and address text are refreshed only once loading has finished, when
            // CanGoBack and CanGoForward reflect the new history.
            if (e.IsLoading == false)
            {
                btnFrward.Enabled = webBrowser1.CanGoForward;
                btnBackward.Enabled = webBrowser1.CanGoBack;
                textBox1.Text = e.Browser.FocusedFrame.Url;
            }
        }



        private void WebBrowser1_FrameLoadStart(object sender, CefSharp.FrameLoadStartEventArgs e)
        {

            var browser = (ChromiumWebBrowser) sender;

            using (Graphics g = webBrowser1.CreateGraphics())
            {
                // Maps screen DPI to a browser zoom level: 96 DPI gives 0, 120 gives 1 and 144
                // gives 2.
                var dipFactor = (g.DpiX - 96) / 24d;
                browser.SetZoomLevel(dipFactor);
            }
        }

        internal GraphWindowMode GraphicWindowMode { get; set; }

        /// <summary>
        /// First updates the toolbar toggle to the new DisplayWebInGraphic value. Then, unless
        /// IsGraphAvailable is true, it re-shows the current mode with forced navigation so that a
        /// changed URL is loaded.
        /// </summary>
        private void all2_WebGraphicSettingChanged(object sender, EventArgs e)
        {
            var viewController = FastReporterHaServices.CreateInstance().GetService<IHaViewControllerServices>() as ViewController;
            if (viewController != null)
            {
                var haGraphicSettingService = FastReporterHaServices.CreateInstance().GetService<IGraphicSetting>();
                viewController.UpdateDisplayWebPageToolStrip(haGraphicSettingService.DisplayWebInGraphic);
            }
            if (!IsGraphAvailable)
            {
                ShowGraphicsMessageGeneral(null, true);
            }
        }

        /// <summary>
        /// Keeps the current mode and redraws it; testFlowURl and forceNavigate matter only in web
        /// page mode.
        /// </summary>
        public void ShowGraphicsMessageGeneral(string testFlowURl = null, bool forceNavigate = false)
        {
            switch (GraphicWindowMode)
            {
                case GraphWindowMode.Graph:
                    GraphicWindowMode = GraphWindowMode.Graph;
                    ShowGraph();
                    break;

                case GraphWindowMode.WebPage:
                    GraphicWindowMode = GraphWindowMode.WebPage;
                    ShowWebPage(testFlowURl, forceNavigate);
                    break;
            }
        }

        /// <summary>
        /// Flips the mode and shows the other view. The web page is shown without forceNavigate, so
        /// a page that is already loaded is kept.
        /// </summary>
        public void SwitchGraphMode(string testFlowURl = null)
        {
            switch (GraphicWindowMode)
            {
                case GraphWindowMode.Graph:
                    GraphicWindowMode = GraphWindowMode.WebPage;
                    ShowWebPage(testFlowURl);
                    break;

                case GraphWindowMode.WebPage:
                    GraphicWindowMode = GraphWindowMode.Graph;
                    ShowGraph();
                    break;
            }
        }

        private void HandleTestFlowOpenBrowser(bool openBrowser, string testFlowURl = null)
        {
            if (openBrowser)
            {
                ShowWebPage(testFlowURl);
            }
            else
            {
                ShowGraph();
            }
        }

        /// <summary>
        /// Shows the not-available label, sets IsGraphAvailable to false and asks the
        /// ViewController to update the graph. The tooltip then offers the web page as the other
        /// view.
        /// </summary>
        private void ShowGraph()
        {
            ManageFlicker(lblGraphicsNotAvailable);
            IsGraphAvailable = false;

            FastReporterHaServices.CreateInstance().GetService<ViewController>().UpdateGraph(true);

            MainForm mainForm = FastReporterHaServices.CreateInstance().GetService<MainForm>();
            
            mainForm.UpdateGraphicsToolTip(UIResources.DisplayWebpage);
        }

        internal void ShowErrorLoadingGraphMessage()
        {
            ManageFlicker(lblErrorLoadingGraphics);
        }

        private void ShowWebPage(string testFlowURl, bool forceNavigate = false)
        {
            try
            {
                webBrowser1.Show();
                
                string url;

                if (string.IsNullOrEmpty(testFlowURl))
                {
                    if (Settings.Default.WebURL.StartsWith("http://", StringComparison.Ordinal) || Settings.Default.WebURL.StartsWith("https://", StringComparison.Ordinal))
                    {
                        url = Settings.Default.WebURL;
                    }
                    else
                    {
                        url = "http://" + Settings.Default.WebURL;
                    }
                }
                else
                {
                    if (testFlowURl.StartsWith("http://", StringComparison.Ordinal) || testFlowURl.StartsWith("https://", StringComparison.Ordinal))
                    {
                        url = testFlowURl;
                    }
                    else
                    {
                        url = "http://" + testFlowURl;
                    }
                }

                // Loads only when forced, or when the current address contains no "http", as with
                // the empty initial address. Otherwise the page already shown is left as it is.
                if (forceNavigate || webBrowser1.Address.Contains("http") == false)
                {
                    webBrowser1.Tag = true;
                    webBrowser1.Load(url);
                    textBox1.Text = url;
                }

                ManageFlicker(tableLayoutPanel1);
                IsGraphAvailable = false;
                // Both navigation buttons start disabled; WebBrowser1_LoadingStateChanged enables
                // them when loading finishes.
                btnBackward.Enabled = false;
                btnFrward.Enabled = false;   
            }
            catch
            {
                // Any exception while showing the page replaces it with inline HTML that points
                // the user to the URL option.
                webBrowser1.LoadHtml("<html><h2>Page can't be displayed, Please check if you have set valid URL in Tools\\Option.</h2></html>", "");
                ManageFlicker(tableLayoutPanel1);
                IsGraphAvailable = false;
            }
            // Runs on both the success and the exception path, so the tooltip offers the graph as
            // the other view either way.
            MainForm mainForm = FastReporterHaServices.CreateInstance().GetService<MainForm>();
            mainForm.UpdateGraphicsToolTip(UIResources.DisplayGraphic);
        }

        internal void ManageWebPageDisplay()
        {
            if (GraphicWindowMode == GraphWindowMode.WebPage && Settings.Default.DisplayWebInGraphic &&
                IsConnectedToInternet())
            {
                try
                {
                    webBrowser1.Tag = true;
                    webBrowser1.Show();
                    webBrowser1.Load(Settings.Default.WebURL);
                    ManageFlicker(tableLayoutPanel1);
                    IsGraphAvailable = false;
                }
                catch
                {
                    webBrowser1.LoadHtml("<html><h2>Page can't be displayed, Please check if you have set valid URL in Tools\\Option.</h2></html>", "");
                    ManageFlicker(tableLayoutPanel1);
                    IsGraphAvailable = false;
                }
            }
            else
            {
                ManageFlicker(lblGraphicsNotAvailable);
                IsGraphAvailable = false;
            }
        }

        /// <summary>
        /// Adds the chosen control first, then gathers every other control into a list before
        /// removing any, because removing while indexing Controls would shift the indexes.
        /// </summary>
        private void ManageFlicker(Control controlToShow)
        {
            Controls.Add(controlToShow);
            int numberOfControls = Controls.Count;
            List<Control> controlsToRemove = new List<Control>();
            for (int i = 0; i <= numberOfControls - 1; i++)
            {
                if (!ReferenceEquals(Controls[i], controlToShow))
                {
                    controlsToRemove.Add(Controls[i]);
                }
            }

            foreach (Control control in controlsToRemove)
            {
                controlToShow.ContextMenuStrip = null;

                // The browser sits inside the table layout, so it is matched by Name and hidden
                // when its parent is removed.
                foreach (Control controlToRemove in control.Controls)
                {
                    if (webBrowser1 != null && controlToRemove.Name == webBrowser1.Name)
                        webBrowser1.Hide();
                }
                Controls.Remove(control);
            }
        }

        public bool IsGraphAvailable { get; set; }
        
        /// <summary>
        /// Goes back only when history allows it and no load is in progress, so a click during a
        /// load does nothing.
        /// </summary>
        private void btnBackward_Click(object sender, EventArgs e)
        {
            webBrowser1.Tag = true;
            if (webBrowser1.GetBrowser().CanGoBack)
            {
                if (webBrowser1.GetBrowser().IsLoading == false)
                {
                    webBrowser1.GetBrowser().GoBack();
                }
            }
        }

        private void btnForward_Click(object sender, EventArgs e)
        {
            webBrowser1.Tag = true;
            if (webBrowser1.GetBrowser().CanGoForward)
            {
                if (webBrowser1.GetBrowser().IsLoading == false)
                {
                    webBrowser1.GetBrowser().GoForward();
                }
            }
        }

        /// <summary>
        /// Treats a successful DNS lookup of a fixed host name as being online; any exception
        /// returns false. The lookup blocks the calling thread until it completes.
        /// </summary>
        private static bool IsConnectedToInternet()
        {
            try
            {
                Dns.GetHostEntry("www.google.com");
                return (true);
            }
            catch (Exception)
            {
                return (false);
            }
        }

 
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            var enterKey = Convert.ToChar(13);
            if (e.KeyChar == enterKey)
            {
                webBrowser1.Tag = true;
                // The loading handler is detached before Load and reattached straight after it, so
                // it is not attached while Load itself runs.
                webBrowser1.LoadingStateChanged -= WebBrowser1_LoadingStateChanged;
                webBrowser1.Load(textBox1.Text);
                webBrowser1.LoadingStateChanged += WebBrowser1_LoadingStateChanged;
            }
        }

        /// <summary>
        /// Both labels share this handler, and keys are forwarded only while one of the labels is
        /// the active control.
        /// </summary>
        private void lblGraphicsNotAvailable_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (ReferenceEquals(ActiveControl, lblGraphicsNotAvailable) || ReferenceEquals(ActiveControl,lblErrorLoadingGraphics ))
            {
                control_PreviewKeyDown(sender, e);
            }
        }

        private void control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Ctrl+W switches between the web and graph views and returns, so F1 is not checked
            // for that key press.
            if (e.Control && e.KeyCode == Keys.W)
            {
                FastReporterHaServices.CreateInstance().GetService<ViewController>().SwitchBetweenWebAndGraphView(true);
                return;
            }
            if (e.KeyCode == Keys.F1)
            {
                FastReporterHaServices.CreateInstance().GetService<ViewController>().LaunchHelp();
            }
        }

        /// <summary>
        /// Keeps the last positive width in GraphWidth, and if the error label is showing, a resize
        /// retries ShowGraph.
        /// </summary>
        private void GraphForm_SizeChanged(object sender, EventArgs e)
        {
            if (Width > 0)
            {
                GraphWidth = Width;
            }
            if (Controls.Contains(lblErrorLoadingGraphics))
            {
                ShowGraph();
            }
        }
    }
}
