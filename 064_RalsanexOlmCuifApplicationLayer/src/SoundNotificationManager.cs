/*
 * Plays short WAV notifications for application events, but only while the user's sound preference
 * is enabled. Each public Play method passes a fixed file name to playAsyncSound. That method
 * reads the preference again on every call and builds a path in the executable's folder. It does
 * nothing when the file is not there, so a missing sound never raises an error to the caller.
 */
using Ralsanex.Kernos.Framework.Core;
using System.Media;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Sound Notification Manager
    /// </summary>
    public class SoundNotificationManager : ISoundNotification
    {
        #region Private Members

        /// <summary>
        /// These names are resolved against the application startup folder, not the current working
        /// directory.
        /// </summary>
        private const string SOUND_ACQUISITION_COMPLETED = "AcquisitionCompleted.wav";
        private const string SOUND_GLOBAL_STATUS_FAIL = "GlobalStatusFail.wav";
        private const string SOUND_FILE_SAVED = "FileSaved.wav";
        private const string SOUND_DIAGNOSTIC_MESSAGE = "DiagnosticMessage.wav";
        private const string SOUND_END_OF_LINKVIEW = "EndOfLinkView.wav";

        private IWorkContext workContext;
        /// <summary>
        /// Holds the most recently created player; each call that finds its file replaces it.
        /// </summary>
        private SoundPlayer soundPlayer;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workContext"></param>
        public SoundNotificationManager(IWorkContext workContext)
        {
            this.workContext = workContext;
        }

        #endregion
        
        #region Private methods

        /// <summary>
        /// Play a sound
        /// </summary>
        /// <param name="fileName"></param>
        private void playAsyncSound(string fileName)
        {
            // The preference is read on every call, so turning sounds on or off applies to the
            // next notification without a restart.
            if (workContext.Services.GetService<IAppPreferenceModel>().EnableSoundNotifications)
            {
                // The executable's folder and the file name are joined with a backslash.
                string path = System.Windows.Forms.Application.StartupPath + "\\" + fileName;

                if (System.IO.File.Exists(path))
                {
                    soundPlayer = new SoundPlayer(path);
                    // Play loads and plays the file on another thread and returns at once, so
                    // callers are not blocked while the sound plays.
                    soundPlayer.Play();
                }
            }
        }

        #endregion

        #region ISoundNotification Members

        /// <summary>
        /// Play acquisition completed wav file...
        /// </summary>
        public void PlayAcquisitionCompleted()
        {
            playAsyncSound(SOUND_ACQUISITION_COMPLETED);
        }

        /// <summary>
        /// Play Global status fail message
        /// </summary>
        public void PlayGlobalStatusFail()
        {
            playAsyncSound(SOUND_GLOBAL_STATUS_FAIL);
        }

        /// <summary>
        /// Play the saved file...
        /// </summary>
        public void PlayFileSaved()
        {
            playAsyncSound(SOUND_FILE_SAVED);
        }

        /// <summary>
        /// play diagnostic message found..
        /// </summary>
        public void PlayDiagnosticMessageFound()
        {
            playAsyncSound(SOUND_DIAGNOSTIC_MESSAGE);
        }

        /// <summary>
        /// play end of link view..
        /// </summary>
        public void PlayEndOfLinkView()
        {
            playAsyncSound(SOUND_END_OF_LINKVIEW);
        }

        #endregion
    }
}
