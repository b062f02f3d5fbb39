/*
 * Runs a splash form on its own thread with its own message loop and forwards startup progress and
 * product text to it from other threads. ShowSplashScreen starts that thread and blocks until the
 * form's Load event fires, so the form's handle exists before updates are marshalled. Every update
 * goes through BeginInvokeIfRequired, which queues the call on the splash thread without waiting
 * for it to finish. CloseSplashScreen queues the close and then activates the main form.
 */
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif.ApplicationLayer.View;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    public class SplashScreenController
    {
        private Thread m_splashScreenThread;
        private readonly SplashScreenForm m_splashScreenForm;
        private readonly IMainFormService m_mainFormService;
        /// <summary>
        /// Set by the form's Load handler on the splash thread and waited on by ShowSplashScreen;
        /// it is closed after that single wait, so the show sequence runs once per controller.
        /// </summary>
        private readonly AutoResetEvent m_splashScreenFormReady = new AutoResetEvent(false);

        /// <summary>
        /// Splash screen controller handles the splash screen's view.
        /// </summary>
        /// <param name="mainFormService"></param>
        /// <param name="splashScreenForm"></param>
        public SplashScreenController(IMainFormService mainFormService,SplashScreenForm splashScreenForm)
        {
            Guard.ThrowIfParamNull(splashScreenForm, "splashScreenForm");
            Guard.ThrowIfParamNull(mainFormService, "mainFormService");

            m_splashScreenForm = splashScreenForm;
            m_mainFormService = mainFormService;
        }

        public void UpdateProgressBar()
        {
            BeginInvokeIfRequired(delegate { m_splashScreenForm.UpdateProgressBar(); });
        }
        public void UpdateProgressBar(int nbOfSteps)
        {
            BeginInvokeIfRequired(delegate { m_splashScreenForm.UpdateProgressBar(nbOfSteps); });
        }

        public void UpdateStepInProgress(string stepDescription)
        {
            BeginInvokeIfRequired(delegate { m_splashScreenForm.UpdateStepInProgress(stepDescription); });
        }

        public void UpdateStepDetails(string details)
        {
            BeginInvokeIfRequired(delegate { m_splashScreenForm.UpdateStepDetails(details); });
        }
        public void EnableProgressBar(bool enable, int nbOfSteps)
        {
            BeginInvokeIfRequired(delegate { m_splashScreenForm.EnableProgressBar(enable, nbOfSteps); });
        }

        public void SetProductLongName(string productLongName)
        {
            BeginInvokeIfRequired(delegate { m_splashScreenForm.SetProductLongName(productLongName); });
        }
        public void SetProductShortName(string productShortName)
        {
            BeginInvokeIfRequired(delegate { m_splashScreenForm.SetProductShortName(productShortName); });
        }
        public void SetProductVersion(string productVersion)
        {
            BeginInvokeIfRequired(delegate { m_splashScreenForm.SetProductVersion(productVersion); });
        }

        public void ResetProgressBar(int nbOfSteps)
        {
            BeginInvokeIfRequired(delegate { m_splashScreenForm.ResetProgressBar(nbOfSteps); });
        }

        public void ShowSplashScreen()
        {
            // Application.Run gives the splash its own message loop, so it keeps painting while
            // the calling thread does the startup work.
            m_splashScreenThread = new Thread(delegate() { Application.Run(m_splashScreenForm); });
            // The handler is attached before the thread starts, so Load cannot fire before anyone
            // is subscribed.
            m_splashScreenForm.Load += SplashScreenFormLoad;
            m_splashScreenThread.Start();

            // Blocks until Load has run; updates made after this point are marshalled to the
            // splash thread instead of touching the form across threads.
            m_splashScreenFormReady.WaitOne();
            m_splashScreenFormReady.Close();
        }

        public void CloseSplashScreen()
        {
            // Close is only queued here, so the main form may be activated before the splash has
            // actually closed.
            BeginInvokeIfRequired(delegate { m_splashScreenForm.Close(); });
            m_mainFormService.GetMainForm().Activate();
        }

        private void BeginInvokeIfRequired(MethodInvoker delegateToExecute)
        {
            // Calls from other threads are queued with BeginInvoke and do not wait. Calls on the
            // splash thread run at once, and so do calls once the splash is closed (its handle gone:
            // no invoke is required then; Mono still reports its creating thread as the one to use).
            if (m_splashScreenForm.InvokeRequired && m_splashScreenForm.IsHandleCreated)
            {
                m_splashScreenForm.BeginInvoke(delegateToExecute);
            }
            else
            {
                delegateToExecute();
            }
        }

        private void SplashScreenFormLoad(object sender, System.EventArgs e)
        {
            // Releases the wait in ShowSplashScreen; this runs on the splash thread.
            m_splashScreenFormReady.Set();
        }
    }
}
