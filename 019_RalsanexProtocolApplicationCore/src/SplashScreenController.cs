/*
 * Runs a splash screen on its own UI thread during startup and forwards progress and product
 * information to it. ShowSplashScreen starts that thread and blocks until the form has loaded;
 * from then on, every update is queued to the splash thread. ShowDialog shows a modal form owned
 * by the splash screen and keeps the calling thread pumping messages until the dialog closes.
 * CloseSplashScreen closes the splash and activates the main form.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Controls the splash screen shown while the application starts.
    /// </summary>
    public class SplashScreenController : ISplashScreenController, IInitializationFormLoader
    {
        #region Fields

        private Thread m_splashScreenThread;
        private readonly SplashScreenForm m_splashScreenForm;
        private readonly IMainFormService m_mainFormService;
        private bool m_isDialogShown = false;

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        #endregion

        #region Properties

        public string ProductName { get; private set; }
        public string ApplicationName { get; private set; }

        #endregion Properties

        public object SplashScreenWindow
        {
            get { return m_splashScreenForm; }
        }

        /// <summary>
        /// Signaled by the form's Load handler. ShowSplashScreen waits on it and then closes it, so
        /// the splash screen can be shown only once per controller.
        /// </summary>
        readonly AutoResetEvent m_splashScreenFormReady = new AutoResetEvent(false);

        /// <summary>
        /// Create an instance of <see cref="SplashScreenController"/>, to be used to control the <see cref="SplashScreenForm"/>.
        /// </summary>
        /// <param name="mainFormService">The service which gives access to the application MainForm.</param>
        /// <param name="splashScreenForm">The single instance of <see cref="SplashScreenForm"/>.</param>
        /// <param name="productName">The name of the product.</param>
        /// <param name="productVersion">The version of the product.</param>
        /// <param name="nbOfSteps">Number of steps lies within the progress bar.</param>
        public SplashScreenController(IMainFormService mainFormService, SplashScreenForm splashScreenForm, string productName, string productVersion, int nbOfSteps)
        {
            Guard.ThrowIfParamNull(splashScreenForm, "splashScreenForm");
            Guard.ThrowIfParamNull(mainFormService, "mainFormService");
            Guard.ThrowIfParamNull(productName, "productName");

            m_splashScreenForm = splashScreenForm;
            m_mainFormService = mainFormService;

            // Splits on single spaces: "Alpha Beta" gives ProductName "Alpha" and ApplicationName
            // "Beta". Any further words are dropped, and a single word leaves ApplicationName
            // null.
            string[] productNames = productName.Split(' ');
            if (productNames.Length > 1)
            {
                SetProductName(productNames[0]);
                SetApplicationName(productNames[1]);
            }
            else
            {
                SetProductName(productName);
            }

            // Before the form is shown, its handle normally does not exist yet; InvokeRequired
            // then reports false and the form is updated directly on the constructing thread.
            SetProductVersion(productVersion);
            ResetProgressBar(nbOfSteps);
        }

        public void UpdateProgressBar()
        {
            BeginInvokeIfRequired(m_splashScreenForm.UpdateProgressBar);
        }

        public void UpdateProgressBar(int nbOfSteps)
        {
            BeginInvokeIfRequired(delegate
            {
                m_splashScreenForm.UpdateProgressBar(nbOfSteps);
            });
        }

        public void UpdateStepInProgress(string stepDescription)
        {
            BeginInvokeIfRequired(delegate
            {
                m_splashScreenForm.UpdateStepInProgress(stepDescription);
            });
        }

        public void UpdateStepDetails(string details)
        {
            BeginInvokeIfRequired(delegate
            {
                m_splashScreenForm.UpdateStepDetails(details);
            });
        }

        public void EnableProgressBar(bool enable, int nbOfSteps)
        {
            BeginInvokeIfRequired(delegate
            {
                m_splashScreenForm.EnableProgressBar(enable, nbOfSteps);
            });
        }

        public void SetProductName(string productName)
        {
            ProductName = productName;

            BeginInvokeIfRequired(delegate
            {
                m_splashScreenForm.SetProductName(productName);
            });
        }

        public void SetApplicationName(string applicationName)
        {
            ApplicationName = applicationName;

            BeginInvokeIfRequired(delegate
            {
                m_splashScreenForm.SetApplicationName(applicationName);
            });
        }

        public void SetProductVersion(string productVersion)
        {
            BeginInvokeIfRequired(delegate
            {
                m_splashScreenForm.SetProductVersion(productVersion);
            });
        }

        public void ResetProgressBar(int nbOfSteps)
        {
            BeginInvokeIfRequired(delegate
            {
                m_splashScreenForm.ResetProgressBar(nbOfSteps);
            });
        }

        public void ShowSplashScreen()
        {
            m_splashScreenThread = new Thread(delegate()
                                              {
                                                  System.Windows.Forms.Application.Run(m_splashScreenForm);
                                              });
            // Load is subscribed before the thread starts so the signal cannot be missed. The
            // caller then waits until the form has loaded on its own message loop, so later
            // BeginInvoke calls have a handle to post to.
            m_splashScreenForm.Load += SplashScreenFormLoad;
            m_splashScreenThread.Start();
            m_splashScreenFormReady.WaitOne();
            m_splashScreenFormReady.Close();
        }

        public void CloseSplashScreen()
        {
            // The close is only queued to the splash thread; the main form is activated on the
            // calling thread without waiting for the splash to close.
            BeginInvokeIfRequired(m_splashScreenForm.Close);

            m_mainFormService.GetMainForm().Activate();
        }

        #region Private Methods

        private void BeginInvokeIfRequired(System.Action delegateToExecute)
        {
            if (m_splashScreenForm.InvokeRequired)
            {
                m_splashScreenForm.BeginInvoke(delegateToExecute);
            }
            else
            {
                delegateToExecute();
            }
        }

        private void SplashScreenFormLoad(object sender, EventArgs e)
        {
            m_splashScreenFormReady.Set();
        }

        #endregion

        public void ShowDialog(Form form)
        {
            // The flag is set before the dialog is queued, so Block cannot read it as false before
            // form_Closed has had a chance to run.
            m_isDialogShown = true;

            BeginInvokeIfRequired(() =>
                                  {
                                      form.Closed += form_Closed;
                                      form.ShowDialog(m_splashScreenForm);
                                  });
            // If this runs on the splash thread itself, ShowDialog above has already returned and
            // cleared the flag, so Block exits at once; otherwise the caller waits here.
            Block();
        }

        #region Private Methods

        private void form_Closed(object sender, EventArgs e)
        {
            // Runs on the splash thread when the dialog closes, ending the wait in Block on the
            // other thread.
            m_isDialogShown = false;
        }

        private void Block()
        {
            while (m_isDialogShown)
            {
                // DoEvents keeps the calling thread's own windows responsive while it waits, and
                // Sleep(0) gives up the rest of the time slice between checks.
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(0);
            }
        }

        #endregion
    }
}
