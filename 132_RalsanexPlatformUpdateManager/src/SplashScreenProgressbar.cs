/*
 * Maps a startup progress state to a fixed percentage and shows it on a splash screen together
 * with the initializing message. When the caller is not on the splash screen's UI thread, the
 * update is marshalled there with Invoke, so both the progress bar value and the message are set
 * on the owning thread.
 */
using System.Windows.Forms;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager
{
    class SplashScreenProgressbar
    {
        #region Methods(1)

        private delegate void UpdateProgressDelegate(int percentComplete, string progress);
        public static void UpdateProgress(ProgressActivity progressActivity, ProgressState progressState, ISplashInformation splashScreen)
        {
            // The values are Start 10, SuiInitialization 30, LocalConnection 40,
            // ManagementConnection 60, RemoteConnection 80, Finish and Abort 100, and Error 0.
            // None and any unlisted value keep the initial 0.
            int percentComplete = 0;
            switch (progressState)
            {
                case ProgressState.Start:
                    percentComplete = 10;
                    break;

                case ProgressState.SuiInitializationInProgres:
                    percentComplete = 30;
                    break;

                case ProgressState.LocalConnectionInProgres:
                    percentComplete = 40;
                    break;

                case ProgressState.ManagementConnectionInProgres:
                    percentComplete = 60;
                    break;

                case ProgressState.RemoteConnectionInProgres:
                    percentComplete = 80;
                    break;

                case ProgressState.Finish:
                    percentComplete = 100;
                    break;

                case ProgressState.Error:
                    percentComplete = 00;
                    break;

                case ProgressState.Abort:
                    percentComplete = 100;
                    break;

                case ProgressState.None:
                    break;
            }

            // The message is the same initializing text for every state and activity.
            string progress = string.Format(Ralsanex.Platform.UpdateManager.Properties.Resources.SplashView_Initializing);

            if (splashScreen != null)
            {
                // The splash screen must derive from Control, because the cast throws for any
                // other ISplashInformation implementation.
                if (((Control)splashScreen).InvokeRequired)
                {
                    // Invoke blocks until the UI thread has applied both the bar value and the
                    // message, so the method returns only after the screen is updated.
                    UpdateProgressDelegate Progres = delegate(int percentComplete_syn, string progress_syn)
                    {
                        splashScreen.UpdateProgress(percentComplete_syn);
                        splashScreen.ProgressMessage = progress_syn;
                    };
                    ((Control)splashScreen).Invoke(Progres, percentComplete, progress);
                    return;
                }
                else
                {
                    splashScreen.UpdateProgress(percentComplete);
                    splashScreen.ProgressMessage = progress;
                }
            }
        }

        #endregion Methods
    }
}
