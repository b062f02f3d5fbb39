namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Holds the public interface for the Sound Notification service.
    /// </summary>
    internal interface ISoundNotification
    {
        /// <summary>
        /// Plays the sound on RMI robustness.
        /// In case of sound played but the application did not have the focus:
        /// this is the same behavior as for the trace acquisition with the platform namespace ITestManagerPlayer
        /// </summary>
        void PlayAcquisitionCompleted();

        /// <summary>
        /// Plays the sound when Global status is failed.
        /// </summary>
        void PlayGlobalStatusFail();

        /// <summary>
        /// Plays the sound when file is saved.
        /// </summary>
        void PlayFileSaved();

        /// <summary>
        /// Plays the sound when Diagnostic Warning is found
        /// </summary>
        void PlayDiagnosticMessageFound();

        /// <summary>
        ///  Plays the sound when out of range is found end of Link in link view page.
        /// </summary>
        void PlayEndOfLinkView();
    }
}
